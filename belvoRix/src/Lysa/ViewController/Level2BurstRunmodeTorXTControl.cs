/*
 * Presents a TorXT burst runmode with a high-current setpoint, a pulse-count setpoint, a mode list
 * and a Trigger button. The constructor binds the setpoints, loads mode names from AvailableModes,
 * and subscribes to runmode responses and session login and logout; OnControlDisposed removes
 * those same subscriptions. Settings responses, login and logout all call UpdateSettingsInGui,
 * which reads Selected and SelectedMode back from the runmode. Clicks and mode changes write to
 * the runmode. When the trigger is COMMAND at construction, a warning below the Trigger button
 * offers to set the burst trigger source on the laser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using belvoRix.Infrastructure;
using belvoRix.Lysa.Model;
using belvoRix.Lysa.GuiExtensions;

namespace belvoRix.Lysa.ViewController
{
    public partial class Level2BurstRunmodeTorXTControl : UserControl
    {

        private BurstRunmodeTorXT _runmode;
        private Session _session;
        private Laser _laser;
        private LowLatencyWarningControl _lowLatencyWarningControl;

        public Level2BurstRunmodeTorXTControl(BurstRunmodeTorXT runmode, Session session, Laser laser)
        {
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _laser = laser;

            // The bound property is given by name as a string, and the unit label comes from the
            // laser's CurrentUnit. The pulse count is bound without a unit, matching its Unitless
            // designer setting.
            _highCurrentSetpointControl.Bind(_runmode, "HighCurrentSetpoint", _laser.CurrentUnit.ToString());
            _pulseNumberSetpointControl.Bind(_runmode, "PulseCountSetpoint");

            // Loaded before the initial UpdateSettingsInGui so that SelectedMode can find a
            // matching item.
            _modesDropdown.Items.AddRange(_runmode.AvailableModes.Keys.ToArray());

            _runmode.GetCommandResponseEventHandler += OnGetCommandResponse;

            _session.LoggedIn += OnLogIn;
            _session.LoggedOut += OnLogOut;

            // OnControlDisposed undoes the three subscriptions made just above.
            Disposed += OnControlDisposed;

            // Either branch ends in UpdateSettingsInGui, so this sets the starting state of the
            // controls.
            if (session.IsLoggedIn)
                OnLogIn(session);
            else
                OnLogOut(session);

            //Show low latency warning control
            if (_runmode.SelectedTrigger == "COMMAND")
            {
                _lowLatencyWarningControl = new LowLatencyWarningControl();
                // Aligns the warning's right edge with the Trigger button's right edge and its top
                // with the current Height, below the other children. With the button at X 337 and
                // width 60, a warning 120 wide sits at X 277. GrowAndShrink auto-sizing can then
                // enlarge the control to show it.
                _lowLatencyWarningControl.Location = new Point(_trigButton.Location.X + _trigButton.Width - _lowLatencyWarningControl.Width, Height);
                _lowLatencyWarningControl.Visible = true;
                _lowLatencyWarningControl.DeactivateButtonClick += OnDeactivateLowLatencyButtonClick;

                Controls.Add(_lowLatencyWarningControl);
            }
        }

        /// <summary>
        /// Unsubscribes again if this object is finalized; the Disposed handler normally
        /// unsubscribes first.
        /// </summary>
        ~Level2BurstRunmodeTorXTControl()
        {
            _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;

            _session.LoggedIn -= OnLogIn;
            _session.LoggedOut -= OnLogOut;
        }

        /// <summary>
        /// Removes exactly the handlers added in the constructor, so later runmode responses or
        /// session changes no longer reach this disposed control.
        /// </summary>
        private void OnControlDisposed(object sender, EventArgs e)
        {
            _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;

            _session.LoggedIn -= OnLogIn;
            _session.LoggedOut -= OnLogOut;
        }

        private delegate void UpdateGuiDelegate(CommandPath commandContext);

        private void OnGetCommandResponse(CommandPath commandContext)
        {
            // As Runmode doesn't derive from WinControl we must take care of invoking ourselves...

            if (InvokeRequired) // true if called from another thread
            {
                // BeginInvoke posts the call to the UI thread without waiting. There,
                // InvokeRequired is false and execution continues to the switch.
                UpdateGuiDelegate updater = OnGetCommandResponse;
                BeginInvoke(updater, commandContext);
                return;
            }

            // Command paths other than status and settings values fall through with no effect.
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
            _runmodeSelectRadioButton.Checked = _runmode.Selected;

            _modesDropdown.SelectedItem = _runmode.SelectedMode;

            // Pulse count and manual trigger apply only to the "PoD" mode; both are disabled if no
            // item is selected.
            _pulseNumberSetpointControl.Enabled = Convert.ToString(_modesDropdown.SelectedItem) == "PoD";
            _trigButton.Enabled = Convert.ToString(_modesDropdown.SelectedItem) == "PoD";

            // Both setpoint controls are updated after their enabled state has been set.
            _highCurrentSetpointControl.Update();
            _pulseNumberSetpointControl.Update();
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
            // Asks the runmode to select itself. The radio button is checked later from
            // _runmode.Selected when settings are refreshed.
            _runmode.Select();
        }

        private void _trigButton_Click(object sender, EventArgs e)
        {
            // Enabled only in PoD mode, per UpdateSettingsInGui.
            _runmode.triggerPulseOnDemand();
        }

        private void _comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // A missing selection is skipped so ToString is never called on null.
            if (_modesDropdown.SelectedItem == null)
                return;

            _runmode.SelectedMode = _modesDropdown.SelectedItem.ToString();
        }

        private void OnDeactivateLowLatencyButtonClick(object sender, EventArgs e)
        {
            // Only wired when the warning exists, so the field is non-null here. Hiding keeps the
            // warning in Controls.
            _laser.SendCommand(CommandAction.Set, CommandPath.laser1__burst__trigger__source, "External"); //Set safe value
            _lowLatencyWarningControl.Visible = false;
        }
    }
}
