/*
 * Shows a constant-current runmode as a radio button and a setpoint box, and keeps them in step
 * with the model. The constructor binds the box to the runmode's CurrentSetpoint property,
 * subscribes to the runmode's command responses and the session's login and logout, and detaches
 * all three on Disposed. Responses may arrive off the UI thread, so they are posted back to it
 * before the view is refreshed from the model. Clicking the radio button asks the model to select
 * this runmode.
 */
using System;
using System.Windows.Forms;

using static belvoRix.Infrastructure.Current;

namespace belvoRix.Lysa.ViewController
{
    public partial class Level2ConstantCurrentRunmodeControl : UserControl
    {
        private Model.ConstantCurrentRunmode _runmode;
        private Infrastructure.Session _session;
        private Unit _currentUnit;

        /// <summary>
        /// Matches OnGetCommandResponse so that method can be queued onto the UI thread.
        /// </summary>
        private delegate void UpdateGuiDelegate(CommandPath commandContext);

        public Level2ConstantCurrentRunmodeControl(Model.ConstantCurrentRunmode runmode, Infrastructure.Session session, Unit currentUnit)
        {
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _currentUnit = currentUnit;

            _currentSetpointControl.Bind(_runmode, "CurrentSetpoint", _currentUnit.ToString());

            _runmode.GetCommandResponseEventHandler += this.OnGetCommandResponse;
            _session.LoggedIn += this.OnLogIn;
            _session.LoggedOut += this.OnLogOut;
            // Ties the unsubscribes to this instance's disposal, so the runmode and session stop
            // referencing the control once it is disposed.
            this.Disposed += (sender, e) =>
            {
                _runmode.GetCommandResponseEventHandler -= this.OnGetCommandResponse;
                _session.LoggedIn -= this.OnLogIn;
                _session.LoggedOut -= this.OnLogOut;
            };

            // Brings the view into line with the current session state at once, without waiting
            // for the next login or logout event.
            if (session.IsLoggedIn)
            {
                this.OnLogIn(session);
            }
            else
            {
                this.OnLogOut(session);
            }
        }

        ~Level2ConstantCurrentRunmodeControl()
        {
            // Disposing the control already detaches these; removing them again here is harmless.
            _runmode.GetCommandResponseEventHandler -= this.OnGetCommandResponse;
            _session.LoggedIn -= this.OnLogIn;
            _session.LoggedOut -= this.OnLogOut;
        }

        private void OnGetCommandResponse(CommandPath commandContext)
        {
            // BeginInvoke queues the call without blocking the caller, and the re-entered call
            // then passes this check on the UI thread.
            if (this.InvokeRequired)
            {
                UpdateGuiDelegate d = new UpdateGuiDelegate(OnGetCommandResponse);
                this.BeginInvoke(d, commandContext);
            }
            else
            {
                // Only a settings__values response triggers a refresh, and every other path is
                // ignored.
                if (commandContext == CommandPath.settings__values)
                {
                    this.UpdateSettingsInGui();
                }
            }
        }

        private void UpdateSettingsInGui()
        {
            // Setting Checked in code mirrors the model's selection and does not raise Click, so
            // it never calls Select.
            _runmodeSelectRadioButton.Checked = _runmode.Selected;
            _currentSetpointControl.Update();
        }

        private void OnLogIn(Infrastructure.Session session)
        {
            this.UpdateSettingsInGui();
        }

        private void OnLogOut(Infrastructure.Session session)
        {
        }

        private void _runmodeSelectRadioButton_Click(object sender, EventArgs e)
        {
            _runmode.Select();
        }
    }
}
