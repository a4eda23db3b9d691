/*
 * Shows a constant repetition-rate runmode in a WinForms user control. It binds one setpoint
 * control to ReprateSetpoint, and a reading label appears only if the runmode reports
 * SupportsReprateReading. Runmode responses are moved onto the UI thread. Settings responses then
 * refresh visibility and the setpoint, and status responses reformat the reading. Login events
 * refresh the settings, and Dispose detaches both handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using static belvoRix.Infrastructure.Frequency;
using belvoRix.Lysa.GuiExtensions;
using belvoRix.Lysa.Model;
using FrequencyUnit = belvoRix.Infrastructure.Frequency.Unit;

namespace belvoRix.Lysa.ViewController
{
    public class Level1ConstantReprateRunmodeControl : UserControl
    {
        private readonly ConstantReprateRunmode _runmode;
        private readonly Session _session;
        private readonly FrequencyUnit _frequencyUnit;

        private IContainer components;
        private SetpointControl _reprateSetpointControl;
        private Label _reprateReadingLabel;

        public Level1ConstantReprateRunmodeControl(ConstantReprateRunmode runmode, Session session, FrequencyUnit frequencyUnit)
        {
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _frequencyUnit = frequencyUnit;

            _reprateSetpointControl.Bind(_runmode, "ReprateSetpoint",_frequencyUnit.ToString());
            // Label visibility is decided once, here. UpdateStatusInGui checks the same call
            // before writing any text.
            _reprateReadingLabel.Visible = _runmode.SupportsReprateReading();

            _runmode.GetCommandResponseEventHandler += OnGetCommandResponse;
            // Only the LoggedIn event is subscribed, so the login state triggers a refresh only
            // when a login happens.
            _session.LoggedIn += OnLoginStateChanged;

            UpdateSettingsInGui();
        }

        protected override void Dispose(bool disposing)
        {
            // The handlers are removed on every call, whether disposing is true or false.
            _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;
            _session.LoggedIn -= OnLoginStateChanged;

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void OnGetCommandResponse(CommandPath commandContext)
        {
            // A call from a non-UI thread is queued onto the control's thread without blocking the
            // caller, and this pass returns.
            if (InvokeRequired)
            {
                var updateGui = new UpdateGuiDelegate(OnGetCommandResponse);

                BeginInvoke(updateGui, new object[] { commandContext });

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
            // Suspending layout groups the visibility and setpoint changes into one layout pass.
            SuspendLayout();

            Visible = _runmode.Selected;
            
            _reprateSetpointControl.Update();

            ResumeLayout();
        }

        private void UpdateStatusInGui()
        {
            SuspendLayout();

            if (_runmode.SupportsReprateReading())
            {
                // The reading is converted to the display unit and formatted with one decimal
                // under en-US rules, so the separator is a point. For example, 1000.14 becomes
                // "1000.1", then a space and the unit's name.
                _reprateReadingLabel.Text = _runmode.ReprateReading.InUnit(_frequencyUnit).ToString("#0.0",new CultureInfo("en-US")) + " " + _frequencyUnit.ToString();
            }

            ResumeLayout();
        }

        private void OnLoginStateChanged(Session session)
        {
            UpdateSettingsInGui();
        }

        private void InitializeComponent()
        {
            _reprateSetpointControl = new SetpointControl();
            _reprateReadingLabel = new Label();
            SuspendLayout();

            _reprateSetpointControl.Description = "Rep. Rate:";
            _reprateSetpointControl.DescriptionEnabled = true;
            _reprateSetpointControl.DescriptionWidth = 60;
            _reprateSetpointControl.Location = new Point(4, 5);
            _reprateSetpointControl.MaximumSize = new Size(0, 28);
            _reprateSetpointControl.Name = "_reprateSetpointControl";
            _reprateSetpointControl.Size = new Size(126, 28);
            _reprateSetpointControl.TabIndex = 20;
            _reprateSetpointControl.ValueWidth = 40;

            _reprateReadingLabel.AutoSize = true;
            _reprateReadingLabel.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _reprateReadingLabel.Location = new Point(159, 12);
            _reprateReadingLabel.Name = "_reprateReadingLabel";
            _reprateReadingLabel.Size = new Size(47, 12);
            _reprateReadingLabel.TabIndex = 21;
            _reprateReadingLabel.Text = "1000.1";
            _reprateReadingLabel.TextAlign = ContentAlignment.MiddleLeft;

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(_reprateReadingLabel);
            Controls.Add(_reprateSetpointControl);
            Margin = new Padding(3, 0, 3, 0);
            MinimumSize = new Size(200, 30);
            Name = "Level1ConstantReprateRunmodeControl";
            Size = new Size(209, 36);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
