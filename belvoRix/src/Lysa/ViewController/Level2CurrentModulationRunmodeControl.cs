/*
 * Shows a current-modulation runmode with a select button, digital and analog enable boxes, and
 * high and low current setpoints. Both setpoints are bound to runmode properties by name and share
 * the unit passed in. The command-response, login and logout subscriptions are added in the
 * constructor and removed in OnDisposed. Every refresh reads the selection, both enable flags, the
 * low setpoint's visibility and both setpoint values from the model. Clicks on the select button
 * or either checkbox write straight to the model.
 */
using System;
using System.Windows.Forms;

using static belvoRix.Infrastructure.Current;

namespace belvoRix.Lysa.ViewController
{
    public partial class Level2CurrentModulationRunmodeControl : UserControl
    {
        private Model.CurrentModulationRunmode _runmode;
        private Infrastructure.Session _session;
        private Unit _currentUnit;

        /// <summary>
        /// Matches OnGetCommandResponse so it can be handed to BeginInvoke.
        /// </summary>
        private delegate void UpdateGuiDelegate(CommandPath commandContext);

        public Level2CurrentModulationRunmodeControl(Model.CurrentModulationRunmode runmode, Infrastructure.Session session, Unit currentUnit)
        {
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _currentUnit = currentUnit;

            // Both boxes take the same unit text; only the property name differs.
            _highCurrentSetpointControl.Bind(_runmode, "HighCurrentSetpoint", _currentUnit.ToString());
            _lowCurrentSetpointControl.Bind(_runmode, "LowCurrentSetpoint", _currentUnit.ToString());

            _runmode.GetCommandResponseEventHandler += this.OnGetCommandResponse;
            _session.LoggedIn += this.OnLogIn;
            _session.LoggedOut += this.OnLogOut;
            this.Disposed += this.OnDisposed;

            // Refreshes the view at once, which also sets the low setpoint's initial visibility
            // for the current session state.
            if (session.IsLoggedIn)
            {
                this.OnLogIn(session);
            }
            else
            {
                this.OnLogOut(session);
            }
        }

        ~Level2CurrentModulationRunmodeControl()
        {
            // Runs only at finalization; the handlers are normally removed when the control is
            // disposed.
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

        private void OnGetCommandResponse(CommandPath commandContext)
        {
            if (this.InvokeRequired)
            {
                UpdateGuiDelegate d = new UpdateGuiDelegate(OnGetCommandResponse);
                this.BeginInvoke(d, commandContext);
            }
            else
            {
                // Only settings__values refreshes; other paths are ignored.
                switch (commandContext)
                {
                    case CommandPath.settings__values:
                        this.UpdateSettingsInGui();
                        break;
                }
            }
        }

        private void UpdateSettingsInGui()
        {
            _runmodeSelectRadioButton.Checked = _runmode.Selected;
            _digitalModulationEnabledCheckbox.Checked = _runmode.DigitalModulationEnabled;
            _analogModulationEnabledCheckbox.Checked = _runmode.AnalogModulationEnabled;
            // Visible only when the runmode supports a low setpoint and the session is logged in;
            // for example, a supporting runmode still hides the box after logout.
            _lowCurrentSetpointControl.Visible = _runmode.SupportsLowCurrentSetpoint() && _session.IsLoggedIn;
            
            _highCurrentSetpointControl.Update();
            _lowCurrentSetpointControl.Update();
        }

        private void OnLogIn(Infrastructure.Session session)
        {
            this.UpdateSettingsInGui();
        }

        /// <summary>
        /// Unlike the other runmode controls, logout refreshes here, because the low setpoint's
        /// visibility depends on IsLoggedIn.
        /// </summary>
        private void OnLogOut(Infrastructure.Session session)
        {
            this.UpdateSettingsInGui();
        }

        private void _runmodeSelectRadioButton_Click(object sender, EventArgs e)
        {
            _runmode.Select();
        }

        private void _highCurrentControl_Click(object sender, EventArgs e)
        {
            _highCurrentSetpointControl.SelectAll();
        }

        /// <summary>
        /// CheckBox toggles Checked before raising Click, so this writes the new state; setting
        /// Checked in code does not raise Click, so a refresh never writes back.
        /// </summary>
        private void _digitalModulationEnabledCheckbox_Click(object sender, EventArgs e)
        {
            _runmode.DigitalModulationEnabled = _digitalModulationEnabledCheckbox.Checked;
        }

        /// <summary>
        /// Same as the digital box: the toggled state goes to the model, and a refresh from the
        /// model does not write back.
        /// </summary>
        private void _analogModulationEnabledCheckbox_Click(object sender, EventArgs e)
        {
            _runmode.AnalogModulationEnabled = _analogModulationEnabledCheckbox.Checked;
        }
    }
}
