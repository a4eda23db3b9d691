/*
 * Shows one current-modulation runmode as a panel with Digital and Analog checkboxes and high and
 * low current setpoints. The constructor binds the setpoints, subscribes to the runmode's command
 * responses and the session's login events, then fills the panel once. After that, each settings
 * report is moved to the UI thread and copied into the controls, while status reports change
 * nothing. Checkbox clicks go the other way and write the new state straight to the runmode.
 * Dispose removes the three subscriptions, so the runmode and session stop calling into a disposed
 * control.
 */
using belvoRix.Infrastructure;
using static belvoRix.Infrastructure.Current;
using belvoRix.Lysa.GuiExtensions;
using belvoRix.Lysa.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace belvoRix.Lysa.ViewController
{
    public class Level1CurrentModulationRunmodeControl : UserControl
    {
        /// <summary>
        /// Holds every value the panel shows: UpdateSettingsInGui reads from it and the checkbox
        /// Click handlers write to it.
        /// </summary>
        CurrentModulationRunmode _runmode;
        /// <summary>
        /// Kept so that Dispose can remove the login and logout handlers.
        /// </summary>
        Session _session;
        Unit _currentUnit;

        private IContainer components;
        private CheckBox _digitalModulationEnabledCheckBox;
        private CheckBox _analogModulationEnabledCheckBox;
        private SetpointControl _highCurrentSetpointControl;
        private SetpointControl _lowCurrentSetpointControl;

        public Level1CurrentModulationRunmodeControl(CurrentModulationRunmode runmode, Session session, Unit currentUnit)
        {
            // Must run first, because Bind below uses the setpoint controls that it creates.
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _currentUnit = currentUnit;

            // Both setpoints share the same unit label but bind to separate runmode properties.
            _highCurrentSetpointControl.Bind(_runmode, "HighCurrentSetpoint", _currentUnit.ToString());
            _lowCurrentSetpointControl.Bind(_runmode, "LowCurrentSetpoint", _currentUnit.ToString());

            _runmode.GetCommandResponseEventHandler += OnGetCommandResponse;
            _session.LoggedIn += OnLogIn;
            _session.LoggedOut += OnLogOut;

            // Runs the login or logout handler once at startup, so the panel matches the session's
            // current state.
            if (session.IsLoggedIn)
            {
                OnLogIn(session);
            }
            else
            {
                OnLogOut(session);
            }

            // Runs even when OnLogIn has already done so, so a logged-out panel still gets its
            // visibility and values; when logged in, the settings are just applied twice.
            UpdateSettingsInGui();
        }

        /// <summary>
        /// Unsubscribes whether or not disposing is true. The null checks cover a failure in
        /// InitializeComponent before the fields were assigned.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (null != _runmode)
            {
                _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;
            }
            if (null != _session)
            {
                _session.LoggedIn -= OnLogIn;
                _session.LoggedOut -= OnLogOut;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Has the same signature as OnGetCommandResponse, so the method can queue itself through
        /// BeginInvoke; the queued call then finds InvokeRequired false and reaches the switch.
        /// </summary>
        delegate void UpdateGuiDelegate(CommandPath commandContext);

        /// <summary>
        /// Reports may arrive off the UI thread. They are then requeued onto it with BeginInvoke
        /// without waiting, and command paths other than the two below are ignored.
        /// </summary>
        private void OnGetCommandResponse(CommandPath commandContext)
        {
            if (this.InvokeRequired)
            {
                UpdateGuiDelegate del = OnGetCommandResponse;

                this.BeginInvoke(del, commandContext);
                return;
            }

            /* update data in UI components */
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

        private void UpdateSettingsInGui()
        {
            // Layout is suspended while visibility and values change, so the auto-sized panel lays
            // out only once, in ResumeLayout.
            this.SuspendLayout();

            this.Visible = _runmode.Selected;

            // Setting Checked from code raises CheckedChanged but not Click, so this does not
            // write the value back to the runmode.
            _digitalModulationEnabledCheckBox.Checked = _runmode.DigitalModulationEnabled;
            _analogModulationEnabledCheckBox.Checked = _runmode.AnalogModulationEnabled;

            _highCurrentSetpointControl.Update();
            _lowCurrentSetpointControl.Update();

            // The low setpoint is hidden when the runmode does not support it, and the auto-sized
            // panel then shrinks.
            _lowCurrentSetpointControl.Visible = _runmode.SupportsLowCurrentSetpoint();

            // Performs the pending layout once, so the auto-sized panel resizes to fit whichever
            // children are now visible.
            this.ResumeLayout();
        }

        /// <summary>
        /// Status reports reach this method but change nothing, since this panel has no reading
        /// label.
        /// </summary>
        private void UpdateStatusInGui()
        {
        }

        void OnLogIn(Session session)
        {
            UpdateSettingsInGui();
        }

        /// <summary>
        /// Logging out leaves the panel as it is.
        /// </summary>
        void OnLogOut(Session session)
        {
        }

        /// <summary>
        /// Click fires after the user's toggle has already updated Checked, so the new state is
        /// what gets sent.
        /// </summary>
        private void _digitalModulationEnabledCheckBox_Click(object sender, EventArgs e)
        {
            _runmode.DigitalModulationEnabled = _digitalModulationEnabledCheckBox.Checked;
        }

        /// <summary>
        /// Works like the digital handler: the toggled Checked value is written to the runmode.
        /// </summary>
        private void _analogModulationEnabledCheckBox_Click(object sender, EventArgs e)
        {
            _runmode.AnalogModulationEnabled = _analogModulationEnabledCheckBox.Checked;
        }

        /// <summary>
        /// The low setpoint sits below the high one (y 27 against y 3), to the right of the
        /// checkboxes, and is left out of the tab order. MinimumSize keeps the panel at least 200
        /// by 35 pixels when the low setpoint is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this._digitalModulationEnabledCheckBox = new CheckBox();
            this._analogModulationEnabledCheckBox = new CheckBox();
            this._lowCurrentSetpointControl = new SetpointControl();
            this._highCurrentSetpointControl = new SetpointControl();
            this.SuspendLayout();
            // 
            // _digitalModulationEnabledCheckBox
            // 
            this._digitalModulationEnabledCheckBox.AutoSize = true;
            this._digitalModulationEnabledCheckBox.Location = new Point(7, 4);
            this._digitalModulationEnabledCheckBox.Name = "_digitalModulationEnabledCheckBox";
            this._digitalModulationEnabledCheckBox.Size = new Size(55, 17);
            this._digitalModulationEnabledCheckBox.TabIndex = 76;
            this._digitalModulationEnabledCheckBox.Text = "Digital";
            this._digitalModulationEnabledCheckBox.UseVisualStyleBackColor = true;
            this._digitalModulationEnabledCheckBox.Click += new EventHandler(this._digitalModulationEnabledCheckBox_Click);
            // 
            // _analogModulationEnabledCheckBox
            // 
            this._analogModulationEnabledCheckBox.AutoSize = true;
            this._analogModulationEnabledCheckBox.Location = new Point(7, 27);
            this._analogModulationEnabledCheckBox.Name = "_analogModulationEnabledCheckBox";
            this._analogModulationEnabledCheckBox.Size = new Size(59, 17);
            this._analogModulationEnabledCheckBox.TabIndex = 77;
            this._analogModulationEnabledCheckBox.Text = "Analog";
            this._analogModulationEnabledCheckBox.UseVisualStyleBackColor = true;
            this._analogModulationEnabledCheckBox.Click += new EventHandler(this._analogModulationEnabledCheckBox_Click);
            // 
            // _lowCurrentSetpointControl
            // 
            this._lowCurrentSetpointControl.AutoSize = true;
            this._lowCurrentSetpointControl.Description = "Low:";
            this._lowCurrentSetpointControl.DescriptionEnabled = true;
            this._lowCurrentSetpointControl.DescriptionWidth = 38;
            this._lowCurrentSetpointControl.Location = new Point(83, 27);
            this._lowCurrentSetpointControl.Margin = new Padding(0);
            this._lowCurrentSetpointControl.MaximumSize = new Size(113, 23);
            this._lowCurrentSetpointControl.MinimumSize = new Size(113, 23);
            this._lowCurrentSetpointControl.Name = "_lowCurrentSetpointControl";
            this._lowCurrentSetpointControl.NudEnabled = false;
            this._lowCurrentSetpointControl.NudStep = 0.05D;
            this._lowCurrentSetpointControl.ShowUnitLabel = true;
            this._lowCurrentSetpointControl.Size = new Size(113, 23);
            this._lowCurrentSetpointControl.TabIndex = 79;
            this._lowCurrentSetpointControl.TabStop = false;
            this._lowCurrentSetpointControl.Unitless = false;
            this._lowCurrentSetpointControl.UnitWidth = 25;
            this._lowCurrentSetpointControl.ValueWidth = 50;
            // 
            // _highCurrentSetpointControl
            // 
            this._highCurrentSetpointControl.AutoSize = true;
            this._highCurrentSetpointControl.Description = "High:";
            this._highCurrentSetpointControl.DescriptionEnabled = true;
            this._highCurrentSetpointControl.DescriptionWidth = 38;
            this._highCurrentSetpointControl.Location = new Point(83, 3);
            this._highCurrentSetpointControl.Margin = new Padding(0);
            this._highCurrentSetpointControl.MaximumSize = new Size(113, 23);
            this._highCurrentSetpointControl.MinimumSize = new Size(113, 23);
            this._highCurrentSetpointControl.Name = "_highCurrentSetpointControl";
            this._highCurrentSetpointControl.NudEnabled = false;
            this._highCurrentSetpointControl.NudStep = 0.05D;
            this._highCurrentSetpointControl.ShowUnitLabel = true;
            this._highCurrentSetpointControl.Size = new Size(113, 23);
            this._highCurrentSetpointControl.TabIndex = 78;
            this._highCurrentSetpointControl.Unitless = false;
            this._highCurrentSetpointControl.UnitWidth = 25;
            this._highCurrentSetpointControl.ValueWidth = 50;
            // 
            // Level1CurrentModulationRunmodeControl
            // 
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._lowCurrentSetpointControl);
            this.Controls.Add(this._highCurrentSetpointControl);
            this.Controls.Add(this._digitalModulationEnabledCheckBox);
            this.Controls.Add(this._analogModulationEnabledCheckBox);
            this.MinimumSize = new Size(200, 35);
            this.Name = "Level1CurrentModulationRunmodeControl";
            this.Size = new Size(200, 50);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
