/*
 * A WinForms panel that shows and edits a burst run mode's high current setpoint, pulse count and
 * gated or PoD choice. The constructor builds the child controls, binds the two setpoint controls
 * to model properties, then subscribes to the model's command responses and the session's login
 * and logout events. Each settings response, login or logout reruns UpdateSettingsInGui, which
 * shows the panel only while its model is selected, syncs the radio buttons and refreshes the
 * setpoint controls. Status responses reach an empty handler. Radio clicks write the mode string
 * to the model, and Dispose and the finalizer both remove the three handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using static belvoRix.Infrastructure.Frequency;
using belvoRix.Lysa.GuiExtensions;
using belvoRix.Lysa.Model;
using CurrentUnit = belvoRix.Infrastructure.Current.Unit;


namespace belvoRix.Lysa.ViewController
{
    /// <summary>
    /// Panel for burst run mode settings: gated or PoD selection, current setpoint and pulse count.
    /// It is shown only while its run mode is selected.
    /// </summary>
    public class Level1BurstRunmodeTorXTControl : UserControl
    {
        private BurstRunmodeTorXT _runmode;
        private Session _session;
        private CurrentUnit _currentUnit;

        private IContainer components;
        private SetpointControl _highCurrentSetpointControl;
        private RadioButton _podModeSelectedRadioButton;
        private RadioButton _gatedModeSelectedRadioButton;
        private SetpointControl _pulseNumberSetpointControl;

        public Level1BurstRunmodeTorXTControl(BurstRunmodeTorXT runmode, Session session, CurrentUnit currentUnit)
        {
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _currentUnit = currentUnit;

            // The unit label text comes from the current unit passed to the constructor. The pulse
            // count binding passes no unit, and its control is set Unitless in
            // InitializeComponent.
            _highCurrentSetpointControl.Bind(_runmode, "HighCurrentSetpoint", _currentUnit.ToString());
            _pulseNumberSetpointControl.Bind(_runmode, "PulseCountSetpoint");

            // Subscribing after binding means a response arriving this early finds both setpoint
            // controls already bound.
            _runmode.GetCommandResponseEventHandler += OnGetCommandResponse;
            _session.LoggedIn += OnLogIn;
            _session.LoggedOut += OnLogOut;

            // Brings the panel in line with the current login state, since the LoggedIn and
            // LoggedOut events only report later changes.
            if (session.IsLoggedIn)
            {
                OnLogIn(session);
            }
            else
            {
                OnLogOut(session);
            }

            // OnLogIn or OnLogOut has just run this same update, so settings are applied twice
            // during construction.
            UpdateSettingsInGui();

        }

        /// <summary>
        /// Also unsubscribes in the finalizer; Dispose removes the handlers first, so a disposed
        /// control is no longer held by the runmode and session events.
        /// </summary>
        ~Level1BurstRunmodeTorXTControl()
        {
            _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;
            _session.LoggedIn -= OnLogIn;
            _session.LoggedOut -= OnLogOut;
        }

        private void OnGetCommandResponse(CommandPath commandContext)
        {
            // Responses may arrive off the UI thread. BeginInvoke replays the call on the UI
            // thread without blocking the caller.
            if (InvokeRequired)
            {
                var  updateGui = new UpdateGuiDelegate(OnGetCommandResponse);

                BeginInvoke(updateGui, new object[] {commandContext});

                return;
            }

            switch (commandContext)
            {
                case CommandPath.status__values:
                    UpdateStatusInGui();
                    break;
                case CommandPath.settings__values:
                    UpdateSettingsInGui();
                    break;
            }
        }

        private delegate void UpdateGuiDelegate(CommandPath commandContext);

        private void UpdateSettingsInGui()
        {
            // While hidden, the panel still receives responses and updates its children.
            Visible = _runmode.Selected;

            // Mode strings must match exactly. Any other value leaves both buttons unchecked.
            _gatedModeSelectedRadioButton.Checked = _runmode.SelectedMode == "Gated";
            _podModeSelectedRadioButton.Checked = _runmode.SelectedMode == "PoD";

            // Pulse count applies only to PoD, so it is editable only in that mode.
            _pulseNumberSetpointControl.Enabled = _runmode.SelectedMode == "PoD";

            _highCurrentSetpointControl.Update();
            _pulseNumberSetpointControl.Update();
        }

        /// <summary>
        /// Status responses are dispatched here but change nothing in this panel.
        /// </summary>
        private void UpdateStatusInGui()
        {
            
        }

        private void OnLogIn(Session session)
        {
            UpdateSettingsInGui();
        }

        private void OnLogOut(Session session)
        {
            UpdateSettingsInGui();
        }

        /// <summary>
        /// Click rather than CheckedChanged, so setting Checked from the model never writes the
        /// mode back.
        /// </summary>
        private void _gatedModeSelectRadioButton_Click(object sender, EventArgs e)
        {
            // The click has already checked this button through AutoCheck. The pulse count
            // control's enabled state only changes on the next UpdateSettingsInGui, which also
            // resets both buttons from the model's SelectedMode.
            _runmode.SelectedMode = "Gated";
        }

        private void _podModeSelectRadioButton_Click(object sender, EventArgs e)
        {
            _runmode.SelectedMode = "PoD";
        }

        /// <summary>
        /// When disposing is false, as when called from finalization, this method leaves the
        /// handlers in place, and removing them falls to the finalizer body.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;
                _session.LoggedIn -= OnLogIn;
                _session.LoggedOut -= OnLogOut;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gated sits at the top left with the current setpoint beside it, and PoD sits below with
        /// the pulse count beside it. Both radio buttons share this control as parent, so WinForms
        /// unchecks one when the other is clicked.
        /// </summary>
        private void InitializeComponent()
        {
            _highCurrentSetpointControl = new SetpointControl();
            _podModeSelectedRadioButton = new RadioButton();
            _gatedModeSelectedRadioButton = new RadioButton();
            _pulseNumberSetpointControl = new SetpointControl();
            SuspendLayout();

            _highCurrentSetpointControl.Description = "Current:";
            _highCurrentSetpointControl.DescriptionEnabled = true;
            _highCurrentSetpointControl.DescriptionWidth = 70;
            _highCurrentSetpointControl.Location = new Point(68, 0);
            _highCurrentSetpointControl.MaximumSize = new Size(145, 23);
            _highCurrentSetpointControl.MinimumSize = new Size(145, 23);
            _highCurrentSetpointControl.Name = "_highCurrentSetpointControl";
            _highCurrentSetpointControl.NudEnabled = false;
            _highCurrentSetpointControl.NudStep = 0.05;
            _highCurrentSetpointControl.ShowUnitLabel = true;
            _highCurrentSetpointControl.Size = new Size(145, 23);
            _highCurrentSetpointControl.TabIndex = 78;
            _highCurrentSetpointControl.Unitless = false;
            _highCurrentSetpointControl.UnitWidth = 25;
            _highCurrentSetpointControl.ValueWidth = 50;

            _podModeSelectedRadioButton.Location = new Point(6, 29);
            _podModeSelectedRadioButton.Name = "_podModeSelectedRadioButton";
            _podModeSelectedRadioButton.Size = new Size(66, 17);
            _podModeSelectedRadioButton.TabIndex = 87;
            _podModeSelectedRadioButton.TabStop = true;
            _podModeSelectedRadioButton.Text = "PoD";
            _podModeSelectedRadioButton.UseVisualStyleBackColor = true;
            _podModeSelectedRadioButton.Click += _podModeSelectRadioButton_Click;

            _gatedModeSelectedRadioButton.Location = new Point(6, 4);
            _gatedModeSelectedRadioButton.Name = "_gatedModeSelectedRadioButton";
            _gatedModeSelectedRadioButton.Size = new Size(66, 17);
            _gatedModeSelectedRadioButton.TabIndex = 86;
            _gatedModeSelectedRadioButton.TabStop = true;
            _gatedModeSelectedRadioButton.Text = "Gated";
            _gatedModeSelectedRadioButton.UseVisualStyleBackColor = true;
            _gatedModeSelectedRadioButton.Click += _gatedModeSelectRadioButton_Click;

            _pulseNumberSetpointControl.Description = "Pulse Count:";
            _pulseNumberSetpointControl.DescriptionEnabled = true;
            _pulseNumberSetpointControl.DescriptionWidth = 80;
            _pulseNumberSetpointControl.Location = new Point(58, 25);
            _pulseNumberSetpointControl.MaximumSize = new Size(130, 23);
            _pulseNumberSetpointControl.MinimumSize = new Size(130, 23);
            _pulseNumberSetpointControl.Name = "_pulseNumberSetpointControl";
            _pulseNumberSetpointControl.NudEnabled = false;
            _pulseNumberSetpointControl.NudStep = 0.05;
            _pulseNumberSetpointControl.ShowUnitLabel = true;
            _pulseNumberSetpointControl.Size = new Size(130, 23);
            _pulseNumberSetpointControl.TabIndex = 89;
            _pulseNumberSetpointControl.Unitless = true;
            _pulseNumberSetpointControl.UnitWidth = 25;
            _pulseNumberSetpointControl.ValueWidth = 50;

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(_pulseNumberSetpointControl);
            Controls.Add(_podModeSelectedRadioButton);
            Controls.Add(_gatedModeSelectedRadioButton);
            Controls.Add(_highCurrentSetpointControl);
            MinimumSize = new Size(200, 35);
            Name = "Level1BurstRunmodeTorXTControl";
            Size = new Size(216, 51);
            ResumeLayout(false);
        }
    }
}
