/*
 * Shows one constant-power runmode as a row holding a bound setpoint control and a label with the
 * latest power reading. The runmode's command-response event is re-posted to the UI thread before
 * anything is touched. Status values then rewrite the reading, and settings values toggle
 * visibility and refresh the setpoint. A login refreshes settings too, and Dispose detaches every
 * handler the constructor attached.
 */
using belvoRix.Infrastructure;
using static belvoRix.Infrastructure.Power;
using belvoRix.Lysa.GuiExtensions;
using belvoRix.Lysa.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace belvoRix.Lysa.ViewController
{
    public class Level1ConstantPowerRunmodeControl : UserControl
    {
        ConstantPowerRunmode _runmode;
        Session _session;
        Unit _powerUnit;

        private IContainer components;
        private SetpointControl _powerSetpointControl;
        private Label _powerReadingLabel;

        public Level1ConstantPowerRunmodeControl(ConstantPowerRunmode runmode, Session session, Unit powerUnit)
        {
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _powerUnit = powerUnit;

            // The runmode property is named by a string, so renaming it is not caught by the
            // compiler here.
            _powerSetpointControl.Bind(_runmode, "PowerSetpoint", _powerUnit.ToString());

            _runmode.GetCommandResponseEventHandler += OnGetCommandResponse;
            _session.LoggedIn += OnLogIn;
            _session.LoggedOut += OnLogOut;

            if (session.IsLoggedIn)
            {
                OnLogIn(session);
            }
            else
            {
                OnLogOut(session);
            }

            UpdateSettingsInGui();
        }

        ~Level1ConstantPowerRunmodeControl()
        {
            _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;
            _session.LoggedIn -= OnLogIn;
            _session.LoggedOut -= OnLogOut;
        }

        delegate void UpdateGuiDelegate(CommandPath commandContext);

        private void OnGetCommandResponse(CommandPath commandContext)
        {
            // When raised from a worker thread, the handler queues itself on the UI thread with
            // BeginInvoke and returns; the queued call then does the update.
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
            // Hides the row whenever this runmode is not the selected one.
            this.Visible = _runmode.Selected;

            _powerSetpointControl.Update();
        }

        private void UpdateStatusInGui()
        {
            // Power always gets one decimal with a leading digit, so 0.04 shows as "0.0" and
            // 1234.56 as "1234.6", followed by the unit name.
            _powerReadingLabel.Text = _runmode.PowerReading.InUnit(_powerUnit).ToString("#0.0", new CultureInfo("en-US")) + " " + _powerUnit.ToString();
        }

        void OnLogIn(Session session)
        {
            UpdateSettingsInGui();
        }

        void OnLogOut(Session session)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the subscriptions so the runmode and session no longer reach this
                // control after disposal.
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
        /// Equal minimum and maximum sizes pin the setpoint control at 75 by 23. The label is
        /// anchored top-right so it keeps to the right edge when the row widens.
        /// </summary>
        private void InitializeComponent()
        {
            this._powerSetpointControl = new SetpointControl();
            this._powerReadingLabel = new Label();
            this.SuspendLayout();
            // 
            // _powerSetpointControl
            // 
            this._powerSetpointControl.Description = ":";
            this._powerSetpointControl.DescriptionEnabled = false;
            this._powerSetpointControl.DescriptionWidth = 0;
            this._powerSetpointControl.Location = new Point(4, 5);
            this._powerSetpointControl.MaximumSize = new Size(75, 23);
            this._powerSetpointControl.MinimumSize = new Size(75, 23);
            this._powerSetpointControl.Name = "_powerSetpointControl";
            this._powerSetpointControl.NudEnabled = false;
            this._powerSetpointControl.NudStep = 0.05D;
            this._powerSetpointControl.ShowUnitLabel = true;
            this._powerSetpointControl.Size = new Size(75, 23);
            this._powerSetpointControl.TabIndex = 20;
            this._powerSetpointControl.Unitless = false;
            this._powerSetpointControl.UnitWidth = 25;
            this._powerSetpointControl.ValueWidth = 50;
            // 
            // _powerReadingLabel
            // 
            this._powerReadingLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._powerReadingLabel.AutoSize = true;
            this._powerReadingLabel.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._powerReadingLabel.Location = new Point(128, 12);
            this._powerReadingLabel.Name = "_powerReadingLabel";
            this._powerReadingLabel.Size = new Size(68, 12);
            this._powerReadingLabel.TabIndex = 21;
            this._powerReadingLabel.Text = "0000.0 mW";
            this._powerReadingLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Level1ConstantPowerRunmodeControl
            // 
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._powerReadingLabel);
            this.Controls.Add(this._powerSetpointControl);
            this.Margin = new Padding(3, 0, 3, 0);
            this.MinimumSize = new Size(200, 30);
            this.Name = "Level1ConstantPowerRunmodeControl";
            this.Size = new Size(200, 31);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
