/*
 * Shows one constant-current runmode as a compact row: a setpoint control bound to the runmode and
 * a label with the latest current reading. A command-response event from the runmode is moved onto
 * the UI thread. A status-values path then refreshes the reading, and a settings-values path
 * refreshes visibility and the setpoint. A session login also refreshes settings, and Dispose
 * removes the event subscriptions made in the constructor.
 */
using belvoRix.Infrastructure;
using static belvoRix.Infrastructure.Current;
using belvoRix.Lysa.GuiExtensions;
using belvoRix.Lysa.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace belvoRix.Lysa.ViewController
{
    public class Level1ConstantCurrentRunmodeControl : UserControl
    {
        ConstantCurrentRunmode _runmode;
        Session _session;
        Unit _currentUnit;

        private IContainer components;
        private Label _currentReadingLabel;
        private SetpointControl _currentSetpointControl;

        public Level1ConstantCurrentRunmodeControl(ConstantCurrentRunmode runmode, Session session, Unit currentUnit)
        {
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _currentUnit = currentUnit;

            _currentSetpointControl.Bind(_runmode, "CurrentSetpoint", _currentUnit.ToString());

            _runmode.GetCommandResponseEventHandler += OnGetCommandResponse;
            _session.LoggedIn += OnLogIn;
            _session.LoggedOut += OnLogOut;

            // Runs the matching session handler once now, so the control reflects the current
            // login state without waiting for an event.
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

        ~Level1ConstantCurrentRunmodeControl()
        {
            _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;
            _session.LoggedIn -= OnLogIn;
            _session.LoggedOut -= OnLogOut;
        }

        delegate void UpdateGuiDelegate(CommandPath commandContext);

        private void OnGetCommandResponse(CommandPath commandContext)
        {
            // The event can arrive off the UI thread; BeginInvoke posts this same method to the UI
            // thread without blocking, and the re-entered call passes this check.
            if (this.InvokeRequired)
            {
                UpdateGuiDelegate del = OnGetCommandResponse;

                this.BeginInvoke(del, commandContext);
                return;
            }

            /* update data in UI components */
            switch (commandContext)
            {
                // Only these two paths change the display; any other command path is ignored.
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
            // The whole row is hidden unless its runmode is the selected one.
            this.Visible = _runmode.Selected;

            _currentSetpointControl.Update();
        }

        private void UpdateStatusInGui()
        {
            // Amps get two decimals and any other unit one, so 0.456 A shows as "0.46 A" and
            // 12.345 in another unit as "12.3" plus the unit name.
            string format = (_currentUnit == Unit.A) ? "#0.00" : "#0.0";
            _currentReadingLabel.Text = _runmode.CurrentReading.InUnit(_currentUnit).ToString(format, new CultureInfo("en-US")) + " " + _currentUnit.ToString();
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
                // Detaching stops the runmode and session from calling into a disposed control.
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

        private void InitializeComponent()
        {
            this._currentReadingLabel = new Label();
            this._currentSetpointControl = new SetpointControl();
            this.SuspendLayout();
            // 
            // _currentReadingLabel
            // 
            this._currentReadingLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._currentReadingLabel.AutoSize = true;
            this._currentReadingLabel.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._currentReadingLabel.Location = new Point(128, 12);
            this._currentReadingLabel.Name = "_currentReadingLabel";
            this._currentReadingLabel.Size = new Size(68, 12);
            this._currentReadingLabel.TabIndex = 18;
            this._currentReadingLabel.Text = "0000.0 mA";
            this._currentReadingLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _currentSetpointControl
            // 
            this._currentSetpointControl.Description = ":";
            this._currentSetpointControl.DescriptionEnabled = false;
            this._currentSetpointControl.DescriptionWidth = 0;
            this._currentSetpointControl.Location = new Point(4, 5);
            this._currentSetpointControl.MaximumSize = new Size(75, 23);
            this._currentSetpointControl.MinimumSize = new Size(75, 23);
            this._currentSetpointControl.Name = "_currentSetpointControl";
            this._currentSetpointControl.NudEnabled = false;
            this._currentSetpointControl.NudStep = 0.05D;
            this._currentSetpointControl.ShowUnitLabel = true;
            this._currentSetpointControl.Size = new Size(75, 23);
            this._currentSetpointControl.TabIndex = 19;
            this._currentSetpointControl.Unitless = false;
            this._currentSetpointControl.UnitWidth = 25;
            this._currentSetpointControl.ValueWidth = 50;
            // 
            // Level1ConstantCurrentRunmodeControl
            // 
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._currentSetpointControl);
            this.Controls.Add(this._currentReadingLabel);
            this.MinimumSize = new Size(200, 30);
            this.Name = "Level1ConstantCurrentRunmodeControl";
            this.Size = new Size(200, 31);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
