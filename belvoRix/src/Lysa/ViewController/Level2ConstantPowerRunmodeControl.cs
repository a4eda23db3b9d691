/*
 * Shows a constant-power runmode as a radio button and a setpoint box bound to the runmode's
 * PowerSetpoint property. The control subscribes to the runmode's command responses and the
 * session's login and logout events, and OnDisposed removes those same three subscriptions. A
 * response is marshalled onto the UI thread, and a settings__values response refreshes the box and
 * the radio button from the model. A mouse click on the radio button selects the runmode in the
 * model.
 */
using System;
using System.Windows.Forms;

using static belvoRix.Infrastructure.Power;

namespace belvoRix.Lysa.ViewController
{
    public partial class Level2ConstantPowerRunmodeControl : UserControl
    {
        private Model.ConstantPowerRunmode _runmode;
        private Infrastructure.Session _session;
        private Unit _powerUnit;

        /// <summary>
        /// Same signature as OnGetCommandResponse, used to re-post that method through BeginInvoke.
        /// </summary>
        private delegate void OnGetCommandResponseDelegate(CommandPath commandPath);

        public Level2ConstantPowerRunmodeControl(Model.ConstantPowerRunmode runmode, Infrastructure.Session session, Unit powerUnit)
        {
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _powerUnit = powerUnit;

            // The unit text shown next to the value comes from the unit passed in.
            _powerSetpointControl.Bind(_runmode, "PowerSetpoint", _powerUnit.ToString());

            _runmode.GetCommandResponseEventHandler += this.OnGetCommandResponse;
            _session.LoggedIn += this.OnLogIn;
            _session.LoggedOut += this.OnLogOut;
            // A named handler rather than a lambda, holding the same three removals as the
            // finalizer.
            this.Disposed += this.OnDisposed;

            if (session.IsLoggedIn)
            {
                this.OnLogIn(session);
            }
            else
            {
                this.OnLogOut(session);
            }
        }

        ~Level2ConstantPowerRunmodeControl()
        {
            // Also detached in the finalizer, which cannot run while the runmode or session still
            // reference this control through these delegates.
            _runmode.GetCommandResponseEventHandler -= this.OnGetCommandResponse;
            _session.LoggedIn -= this.OnLogIn;
            _session.LoggedOut -= this.OnLogOut;
        }

        private void OnDisposed(object sender, EventArgs e)
        {
            _runmode.GetCommandResponseEventHandler -= this.OnGetCommandResponse;
            _session.LoggedIn -= this.OnLogIn;
            _session.LoggedOut -= this.OnLogOut;
        }

        private void OnGetCommandResponse(CommandPath commandPath)
        {
            if (this.InvokeRequired)
            {
                OnGetCommandResponseDelegate d = new OnGetCommandResponseDelegate(OnGetCommandResponse);
                // Queued without waiting; the call runs again on the UI thread, where
                // InvokeRequired is false.
                this.BeginInvoke(d, commandPath);
            }
            else
            {
                // Only settings__values leads to a refresh; other paths fall through with no
                // effect.
                switch (commandPath)
                {
                    case CommandPath.settings__values:
                        this.UpdateSettingsInGui();
                        break;
                }
            }
        }

        private void UpdateSettingsInGui()
        {
            _powerSetpointControl.Update();
            _runmodeSelectRadioButton.Checked = _runmode.Selected;
        }

        private void OnLogIn(Infrastructure.Session session)
        {
            this.UpdateSettingsInGui();
        }

        private void OnLogOut(Infrastructure.Session session)
        {
        }

        /// <summary>
        /// The designer wires this to MouseClick, so it runs on mouse clicks only; its EventArgs
        /// parameter accepts the MouseEventArgs.
        /// </summary>
        private void _runmodeSelectRadioButton_Click(object sender, EventArgs e)
        {
            _runmode.Select();
        }
    }
}
