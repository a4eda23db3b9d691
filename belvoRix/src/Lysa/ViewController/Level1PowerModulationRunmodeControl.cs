/*
 * Shows one power-modulation runmode as a panel with Digital and Analog checkboxes and a single
 * power setpoint. The constructor binds the setpoint, subscribes to the runmode's command
 * responses and the session's login events, and fills the panel once. Settings reports are moved
 * to the UI thread and copied from the runmode into the checkboxes and setpoint. Status reports
 * change nothing, and checkbox clicks write the user's choice back to the runmode. Both Dispose,
 * when called with true, and the finalizer remove the subscriptions.
 */
using belvoRix.Infrastructure;
using static belvoRix.Infrastructure.Power;
using belvoRix.Lysa.GuiExtensions;
using belvoRix.Lysa.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace belvoRix.Lysa.ViewController
{
    public class Level1PowerModulationRunmodeControl : UserControl
    {
        /// <summary>
        /// UpdateSettingsInGui reads from this runmode and the checkbox Click handlers write to it.
        /// </summary>
        PowerModulationRunmode _runmode;
        Session _session;
        Unit _powerUnit;

        private IContainer components;
        private CheckBox _digitalModulationEnabledCheckBox;
        private CheckBox _analogModulationEnabledCheckBox;
        private SetpointControl _powerSetpointControl;

        public Level1PowerModulationRunmodeControl(PowerModulationRunmode runmode, Session session, Unit powerUnit)
        {
            // Creates the setpoint control that Bind uses next, so this call must stay first.
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _powerUnit = powerUnit;

            // Binds the setpoint to the runmode's PowerSetpoint property, labelled with the unit's
            // name.
            _powerSetpointControl.Bind(_runmode, "PowerSetpoint", _powerUnit.ToString());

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

            // Also runs when logged out, since OnLogOut does nothing; without it, visibility and
            // the checkbox states would keep their designer defaults until the first settings
            // report.
            UpdateSettingsInGui();
        }

        /// <summary>
        /// Removes the handlers added in the constructor.
        /// </summary>
        ~Level1PowerModulationRunmodeControl()
        {
            _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;
            _session.LoggedIn -= OnLogIn;
            _session.LoggedOut -= OnLogOut;
        }

        /// <summary>
        /// Lets the handler queue itself through BeginInvoke; the queued call finds InvokeRequired
        /// false and goes on to the switch.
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
            // Layout is suspended so the visibility and value changes cause a single layout pass.
            this.SuspendLayout();

            this.Visible = _runmode.Selected;

            _powerSetpointControl.Update();

            // Assigning Checked from code does not raise Click, so the runmode is not written back
            // to.
            _digitalModulationEnabledCheckBox.Checked = _runmode.DigitalModulationEnabled;
            _analogModulationEnabledCheckBox.Checked = _runmode.AnalogModulationEnabled;

            // Lays out once for all the changes above, so the auto-sized panel fits its children.
            this.ResumeLayout();
        }

        /// <summary>
        /// Status reports reach this method but change nothing, since the panel has no reading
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
        /// Logging out leaves the panel unchanged.
        /// </summary>
        void OnLogOut(Session session)
        {
        }

        /// <summary>
        /// Click fires after the user's toggle has updated Checked, so the new state is what gets
        /// sent.
        /// </summary>
        private void _digitalModulationEnabledCheckBox_Click(object sender, EventArgs e)
        {
            _runmode.DigitalModulationEnabled = _digitalModulationEnabledCheckBox.Checked;
        }

        /// <summary>
        /// Works like the digital handler, for the analog input.
        /// </summary>
        private void _analogModulationEnabledCheckBox_Click(object sender, EventArgs e)
        {
            _runmode.AnalogModulationEnabled = _analogModulationEnabledCheckBox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Here the handlers are removed only on an explicit Dispose; otherwise the destructor
            // above removes them.
            if (disposing)
            {
                _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;
                _session.LoggedIn -= OnLogIn;
                _session.LoggedOut -= OnLogOut;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The setpoint sits at x 121 and is 75 pixels wide, so it ends at 196 inside the 200-pixel
        /// panel, and its description is switched off. The analog checkbox ends at y 43, within the
        /// panel's 46-pixel height.
        /// </summary>
        private void InitializeComponent()
        {
            this._digitalModulationEnabledCheckBox = new CheckBox();
            this._analogModulationEnabledCheckBox = new CheckBox();
            this._powerSetpointControl = new SetpointControl();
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
            this._analogModulationEnabledCheckBox.Location = new Point(7, 26);
            this._analogModulationEnabledCheckBox.Name = "_analogModulationEnabledCheckBox";
            this._analogModulationEnabledCheckBox.Size = new Size(59, 17);
            this._analogModulationEnabledCheckBox.TabIndex = 77;
            this._analogModulationEnabledCheckBox.Text = "Analog";
            this._analogModulationEnabledCheckBox.UseVisualStyleBackColor = true;
            this._analogModulationEnabledCheckBox.Click += new EventHandler(this._analogModulationEnabledCheckBox_Click);
            // 
            // _powerSetpointControl
            // 
            this._powerSetpointControl.Description = "";
            this._powerSetpointControl.DescriptionEnabled = false;
            this._powerSetpointControl.DescriptionWidth = 0;
            this._powerSetpointControl.Location = new Point(121, 3);
            this._powerSetpointControl.MaximumSize = new Size(75, 23);
            this._powerSetpointControl.MinimumSize = new Size(75, 23);
            this._powerSetpointControl.Name = "_powerSetpointControl";
            this._powerSetpointControl.NudEnabled = false;
            this._powerSetpointControl.NudStep = 0.05D;
            this._powerSetpointControl.ShowUnitLabel = true;
            this._powerSetpointControl.Size = new Size(75, 23);
            this._powerSetpointControl.TabIndex = 78;
            this._powerSetpointControl.Unitless = false;
            this._powerSetpointControl.UnitWidth = 25;
            this._powerSetpointControl.ValueWidth = 50;
            // 
            // Level1PowerModulationRunmodeControl
            // 
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._powerSetpointControl);
            this.Controls.Add(this._digitalModulationEnabledCheckBox);
            this.Controls.Add(this._analogModulationEnabledCheckBox);
            this.MinimumSize = new Size(200, 35);
            this.Name = "Level1PowerModulationRunmodeControl";
            this.Size = new Size(200, 46);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
