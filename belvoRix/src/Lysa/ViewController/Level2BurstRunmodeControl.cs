/*
 * Shows and edits one burst runmode. The constructor binds the repetition-rate and pulse-count
 * setpoint controls to the runmode, fills the mode list from the AvailableModes keys, and
 * subscribes to the runmode's command responses and to session login and logout. Each settings
 * response, login or logout leads to UpdateSettingsInGui, which copies the runmode's selection and
 * mode into the controls. User actions flow the other way: the radio button, mode list and Trigger
 * button call into the runmode. When the trigger is COMMAND at construction, a low-latency warning
 * is also shown, and it can send a laser command.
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
    public partial class Level2BurstRunmodeControl : UserControl
    {

        private BurstRunmode _runmode;
        private Session _session;
        private Laser _laser;
        private LowLatencyWarningControl _lowLatencyWarningControl;

        public Level2BurstRunmodeControl(BurstRunmode runmode, Session session, Laser laser)
        {
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _laser = laser;

            // The runmode property is named as a string and must match it exactly. The unit text
            // comes from the laser's FrequencyUnit, while pulse count gets no unit, matching its
            // Unitless setting.
            _reprateSetpointControl.Bind(_runmode, "ReprateSetpoint", _laser.FrequencyUnit.ToString());
            _pulseNumberSetpointControl.Bind(_runmode, "PulseCountSetpoint");

            // Filled before the first UpdateSettingsInGui call below, so SelectedMode can be
            // matched against these keys.
            _modesDropdown.Items.AddRange(_runmode.AvailableModes.Keys.ToArray());

            _runmode.GetCommandResponseEventHandler += OnGetCommandResponse;

            _session.LoggedIn += OnLogIn;
            _session.LoggedOut += OnLogOut;

            // Removes the handlers added above, so the runmode and session stop calling into this
            // control once it is disposed.
            Disposed += (sender, e) =>
            {
                _runmode.GetCommandResponseEventHandler -= OnGetCommandResponse;

                _session.LoggedIn -= OnLogIn;
                _session.LoggedOut -= OnLogOut;
            };

            // Both branches end in UpdateSettingsInGui, so this gives the controls their initial
            // state from the runmode.
            if (session.IsLoggedIn)
                OnLogIn(session);
            else
                OnLogOut(session);

            //Show low latency warning control
            if (_runmode.SelectedTrigger == "COMMAND")
            {
                _lowLatencyWarningControl = new LowLatencyWarningControl();
                // Right-aligns the warning with the Trigger button and places it at the current
                // Height, below the existing children. For example, with the button at X 337 and
                // width 60, a warning 100 wide lands at X 297. AutoSize with GrowAndShrink lets
                // the control grow to include it.
                _lowLatencyWarningControl.Location = new Point(_trigButton.Location.X + _trigButton.Width - _lowLatencyWarningControl.Width, Height);
                _lowLatencyWarningControl.Visible = true;
                _lowLatencyWarningControl.DeactivateButtonClick += OnDeactivateLowLatencyButtonClick;

                Controls.Add(_lowLatencyWarningControl);
            }
        }

        /// <summary>
        /// Backstop only; the Disposed handler normally unsubscribes first.
        /// </summary>
        ~Level2BurstRunmodeControl()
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
                // BeginInvoke queues this same method on the UI thread and returns at once. The
                // queued call sees InvokeRequired as false and reaches the switch.
                UpdateGuiDelegate updater = OnGetCommandResponse;
                BeginInvoke(updater, commandContext);
                return;
            }

            // Only status and settings responses are handled; any other command path is ignored.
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

            // Pulse count and the trigger button are enabled only in "PoD"; both are disabled if no
            // item is selected.
            _pulseNumberSetpointControl.Enabled = Convert.ToString(_modesDropdown.SelectedItem) == "PoD";
            _trigButton.Enabled = Convert.ToString(_modesDropdown.SelectedItem) == "PoD";

            // Both setpoint controls are updated right after their enabled states may have
            // changed.
            _reprateSetpointControl.Update();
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
            // Only asks the runmode to select itself. The radio button's Checked state is then set
            // from _runmode.Selected on the next settings refresh.
            _runmode.Select();
        }

        private void _trigButton_Click(object sender, EventArgs e)
        {
            // Reachable only while the mode is PoD, because UpdateSettingsInGui disables the
            // button otherwise.
            _runmode.triggerPulseOnDemand();
        }

        private void _comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // With no selection, the handler returns so ToString below is never called on null.
            if (_modesDropdown.SelectedItem == null)
                return;

            _runmode.SelectedMode = _modesDropdown.SelectedItem.ToString();
        }

        private void OnDeactivateLowLatencyButtonClick(object sender, EventArgs e)
        {
            // This handler is attached only when the warning was created, so
            // _lowLatencyWarningControl is non-null here. The warning is hidden, not removed, and
            // stays in Controls.
            _laser.SendCommand(CommandAction.Set, CommandPath.laser1__burst__trigger__source, "External"); //Set safe value
            _lowLatencyWarningControl.Visible = false;
        }
    }
}
