/*
 * Binds one power-modulation runmode to a panel of controls and keeps the two in step in both
 * directions. The constructor binds the three setpoint controls, fills the modulator dropdown and
 * subscribes to runmode command responses and session login changes, then draws the initial state.
 * Responses for settings, and every login change, go through UpdateSettingsInGui, which copies
 * runmode values into the controls. User clicks and dropdown picks write straight back to the
 * runmode properties.
 */
namespace belvoRix.Lysa.ViewController
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using belvoRix.Infrastructure;
    using belvoRix.Lysa.GuiExtensions;
    using belvoRix.Lysa.Model;

    public partial class Level2PowerModulationRunmodeControl : UserControl
    {
        private readonly PowerModulationRunmode _runmode;
        private readonly Session _session;
        private readonly belvoRix.Infrastructure.Power.Unit _powerUnit;
        private readonly belvoRix.Infrastructure.Current.Unit _currentUnit;
        private delegate void UpdateGuiDelegate(CommandPath commandContext);

        public Level2PowerModulationRunmodeControl(PowerModulationRunmode runmode, Session session, belvoRix.Infrastructure.Power.Unit powerUnit, belvoRix.Infrastructure.Current.Unit currentUnit)
        {
            InitializeComponent();
            _runmode = runmode;
            _session = session;
            _powerUnit = powerUnit;
            _currentUnit = currentUnit;

            _lowCurrentSetpointControl.Bind(_runmode, "LowCurrentSetpoint", _currentUnit.ToString());
            _gainSetpointControl.Bind(_runmode, "GainSetpoint");
            _powerSetpointControl.Bind(_runmode, "PowerSetpoint", _powerUnit.ToString());
            // Items hold the spaced form of each modulator name, so any later SelectedItem
            // assignment must use the same AddWhitespaces transform to match.
            _analogModulatorsDropdown.Items.AddRange(_runmode.AnalogModulators.Select(AddWhitespaces).ToArray());

            _runmode.GetCommandResponseEventHandler += OnGetCommandResponse;
            _session.LoggedIn += OnLogIn;
            _session.LoggedOut += OnLogOut;
            // Unsubscribing on dispose stops the runmode and session from calling into a control
            // that no longer exists.
            Disposed += (sender, e) =>
            {
                _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;
                _session.LoggedIn -= OnLogIn;
                _session.LoggedOut -= OnLogOut;
            };

            // Both handlers end in UpdateSettingsInGui, so this fills the controls once before any
            // event has fired.
            if (session.IsLoggedIn)
            {
                OnLogIn(session);
            }
            else
            {
                OnLogOut(session);
            }
        }

        ~Level2PowerModulationRunmodeControl()
        {
            _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;
            _session.LoggedIn -= OnLogIn;
            _session.LoggedOut -= OnLogOut;
        }

        /// <summary>
        /// Inserts a space before each capital letter that is not the first character, e.g.
        /// "HighPrecision" becomes "High Precision".
        /// </summary>
        private string AddWhitespaces(string str)
        {
            return System.Text.RegularExpressions.Regex.Replace(str, "(?<!^)([A-Z])", " $1");
        }

        private void OnGetCommandResponse(CommandPath commandContext)
        {
            // Responses may arrive on a non-UI thread; BeginInvoke queues this same method on the
            // UI thread without waiting, and the second pass takes the else branch. Command paths
            // other than the two below are ignored.
            if (InvokeRequired)
            {
                var d = new UpdateGuiDelegate(OnGetCommandResponse);
                BeginInvoke(d, new object[] { commandContext });
            }
            else
            {
                switch (commandContext)
                {
                    case CommandPath.status__values:
                        {
                            UpdateStatusInGui();
                            break;
                        }

                    case CommandPath.settings__values:
                        {
                            UpdateSettingsInGui();
                            break;
                        }
                }
            }
        }

        private void UpdateSettingsInGui()
        {
            _runmodeSelectRadioButton.Checked = _runmode.Selected;

            // Gain and low-current setpoints show only when the runmode supports them and a user
            // is logged in; hidden ones are not refreshed below.
            _gainSetpointControl.Visible = _runmode.SupportsGainSetpoint() && _session.IsLoggedIn;
            _lowCurrentSetpointControl.Visible = _runmode.SupportsLowCurrentSetpoint() && _session.IsLoggedIn;
            _digitalModulationEnabledCheckBox.Checked = _runmode.DigitalModulationEnabled;
            _analogModulationEnabledCheckBox.Checked = _runmode.AnalogModulationEnabled;

            _analogModulatorsDropdown.Visible = _runmode.ShowAnalogModulatorsDropdown();
            _analogModulatorsDropdownLabel.Visible = _analogModulatorsDropdown.Visible;
            // If the converted name matches no item, nothing is selected, and the dropdown
            // handler's null check keeps that from writing back.
            _analogModulatorsDropdown.SelectedItem = AddWhitespaces(_runmode.AnalogModulator);

            _powerSetpointControl.Update();

            if (_gainSetpointControl.Visible)
            {
                _gainSetpointControl.Update();
            }

            if (_lowCurrentSetpointControl.Visible)
            {
                _lowCurrentSetpointControl.Update();
            }
        }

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

        private void _runmodeSelectRadioButton_Click(object sender, EventArgs e)
        {
            _runmode.Select();
        }

        /// <summary>
        /// Click fires after the check box has toggled itself, so Checked already holds the user's
        /// new choice.
        /// </summary>
        private void _digitalModulationEnabledCheckBox_Click(object sender, EventArgs e)
        {
            _runmode.DigitalModulationEnabled = _digitalModulationEnabledCheckBox.Checked;
        }

        private void _analogModulationEnabledCheckBox_Click(object sender, EventArgs e)
        {
            _runmode.AnalogModulationEnabled = _analogModulationEnabledCheckBox.Checked;
        }

        private void ComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_analogModulatorsDropdown.SelectedItem == null)
                return;

            // Removing the spaces turns the displayed text back into the runmode's name, e.g.
            // "High Precision" becomes "HighPrecision".
            _runmode.AnalogModulator = _analogModulatorsDropdown.SelectedItem.ToString().Replace(" ", "");
        }
    }
}
