/*
 * Shows a laser's autostart settings and state, and sends the user's changes back to the laser.
 * SetupWith(Laser) subscribes UpdateGui to the laser's update event and requests set points.
 * UpdateGui moves each update onto the UI thread and, depending on the command id, refreshes the
 * checkboxes, the warm-up box and the highlighted row of the state list. SetupWith(Session) makes
 * login decide which controls can be edited. Checkbox clicks, Abort, Restart and Enter in the
 * warm-up box call laser methods, and later laser updates bring the display back in line.
 * SetupWith(Laser) must run before any click, because the click handlers use _laser without a null
 * check.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using belvoRix.GUIUtils;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    public partial class AutostartControlMultiline : UserControl, ISessionAware
    {
        /// <summary>
        /// Null until SetupWith(Laser) runs; UpdateGuiAccordingToLoginState skips its
        /// laser-dependent part while it is null.
        /// </summary>
        private Laser _laser;
        private Session _session;
        /// <summary>
        /// Set to "0" when the laser reports milliamperes and to "0.000" otherwise.
        /// </summary>
        private string ampereFormat;

        public AutostartControlMultiline()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Detaches the same handlers as Dispose(bool), and does nothing in the designer.
        /// </summary>
        ~AutostartControlMultiline()
        {
            if (DesignMode) return;
            if (_laser != null)
            {
                _laser.LaserUpdatedEvent -= this.UpdateGui;
            }
            if (_session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }
        }



        public void SetupWith(Session session)
        {
            _session = session;
            // Both login and logout go to one handler, so any change re-runs
            // UpdateGuiAccordingToLoginState.
            _session.LoggedIn += LoginState_Changed;
            _session.LoggedOut += LoginState_Changed;
            UpdateGuiAccordingToLoginState();
        }

        public void SetupWith(Laser laser)
        {
            _laser = laser;
            _laser.LaserUpdatedEvent += UpdateGui;
            _laser.GetSetPoints();
            ampereFormat = _laser.IsMilliAmpere ? "0" : "0.000";

        }

        public delegate void UpdateSerialData(Object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        void UpdateGui(Object sender, LaserUpdatedEvent e)
        {

            // Laser events can arrive off the UI thread; BeginInvoke queues this same call on the
            // UI thread without blocking the caller.
            if (this.InvokeRequired)
            {
                UpdateSerialData d = new UpdateSerialData(UpdateGui);
                BeginInvoke(d, new[] { sender, (object)e });
            }
            else
            {
                bool loggedIn = _session?.IsLoggedIn ?? false;
                switch (e.CommandResponse.CommandId)
                {
                    case CommandId.ReadAll:
                        // An id outside the list keeps the current selection; for example, id 9
                        // with 9 items leaves the row unchanged.
                        lbAutostartState.SelectedIndex = _laser.AutostartStateId >= 0 && _laser.AutostartStateId < lbAutostartState.Items.Count ? _laser.AutostartStateId :  lbAutostartState.SelectedIndex;
                        UpdateAutoStartState();
                        break;
                    case CommandId.ReadAllSetPoints:
                        cbAutoStart.Checked = _laser.AutoStart;



                        // Abort and Restart only need autostart to be on or forced; key switch and
                        // direct input also need a logged-in session.
                        this.btnAbort.Enabled = _laser.AutoStart || _laser.ForcedAutoStart;
                        this.btnRestart.Enabled = _laser.AutoStart || _laser.ForcedAutoStart;

                        this.cbKeySwitch.Enabled = _laser.AutoStart && loggedIn;
                        this.cbKeySwitch.Checked = _laser.Cdrh;

                        this.cbDirectInput.Enabled = _laser.AutoStart && loggedIn;
                        this.cbDirectInput.Checked = _laser.DirectInput;

                        // The "0" format writes no decimals, so WarmupTimeField_KeyPress can read
                        // the text back with int.TryParse.
                        this.tbWarmupTime.Text = _laser.WarmUpTime.ToString("0", new CultureInfo("en-US"));
                        // Runs after the checkboxes are set, because the row labels it picks
                        // depend on their Checked values.
                        UpdateAutoStartState();
                        break;
                    case CommandId.GetAutostartState:
                        cbAutoStart.Checked = _laser.AutoStart;
                        this.cbKeySwitch.Enabled = _laser.AutoStart && loggedIn;
                        break;
                    case CommandId.GetWarmUpDelay:
                        tbWarmupTime.Text = _laser.WarmUpTime.ToString("0", new CultureInfo("en-US"));
                        break;
                    // These responses trigger a fresh set-point read, and the ReadAllSetPoints
                    // update then refreshes the controls.
                    case CommandId.ForcedAutostart:
                        _laser.GetSetPoints();
                        break;
                    case CommandId.LaserDisable:
                    case CommandId.LaserDisable2:
                    case CommandId.LaserDisable3:
                        _laser.GetSetPoints();
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on setup and on each login change; without a laser, only the autostart checkbox and
        /// the warm-up box change.
        /// </summary>
        void UpdateGuiAccordingToLoginState()
        {
            bool loggedIn = _session?.IsLoggedIn ?? false;
            cbAutoStart.Enabled = loggedIn;
            tbWarmupTime.Enabled = loggedIn;
            if (_laser != null)
            {
                this.cbKeySwitch.Enabled = _laser.AutoStart && loggedIn;
                this.cbDirectInput.Enabled = _laser.AutoStart && loggedIn;
            }
        }

        /// <summary>
        /// Relabels rows 1 to 3 to match the active start path and leaves the other rows as they
        /// are. For example, with autostart on, both boxes checked and the key switch on, row 2
        /// reads "Waiting for 5V"; with autostart off, rows 1 to 3 read "---".
        /// </summary>
        void UpdateAutoStartState()
        {
            if (_laser.AutoStart || _laser.ForcedAutoStart)
            {
                lbAutostartState.Items[1] = "Waiting for Temp";
                if (cbKeySwitch.Checked)
                {
                    if (cbDirectInput.Checked)
                    {
                        if (_laser.KeySwitchState)
                        {
                            lbAutostartState.Items[2] = "Waiting for 5V";
                        }
                        else
                        {
                            lbAutostartState.Items[2] = "Waiting for Key";
                        }
                    }
                    else
                    {
                        lbAutostartState.Items[2] = "Waiting for Key";
                    }
                }
                else
                {
                    if (cbDirectInput.Checked)
                        lbAutostartState.Items[2] = "Waiting for 5V";
                    else
                        lbAutostartState.Items[2] = "---";
                }
                
                lbAutostartState.Items[3] = "Warming Up";

            }
            else
            {
                lbAutostartState.Items[1] = "---";
                lbAutostartState.Items[2] = "---";
                lbAutostartState.Items[3] = "---";

            }
        }

        /// <summary>
        /// Snaps any user selection back to the laser's state id, so the list only displays state.
        /// </summary>
        private void lbAutostartState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_laser != null && _laser.AutostartStateId < lbAutostartState.Items.Count)
            this.lbAutostartState.SelectedIndex = _laser.AutostartStateId;
        }

        private void cbAutoStart_Click(object sender, EventArgs e)
        {
            // Click fires after the box toggles, so Checked already holds the value the user
            // chose.
            if (cbAutoStart.Checked)
            {
                _laser.EnableAutoStart();
            }
            else
            {
                _laser.DisableAutoStart();
            }
        }

        private void cbKeySwitch_Click(object sender, EventArgs e)
        {
            if (cbKeySwitch.Checked)
            {
                _laser.EnableKeySwitch();
            }
            else
            {
                _laser.DisableKeySwitch();
            }

        }

        private void cbDirectInput_Click(object sender, EventArgs e)
        {
            if (cbDirectInput.Checked)
            {
                _laser.Enable5VDirectInputStart();
            }
            else
            {
                _laser.Disable5VDirectInputStart();
            }
        }

        #region ISessionAware implementation

        public void LoginState_Changed(Session session)
        {
            UpdateGuiAccordingToLoginState();
        }

        #endregion

        /// <summary>
        /// Waits 250 ms after the abort, then makes each laser in the multiline set re-read its
        /// state so the display catches up.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            _laser.Abort();
            Thread.Sleep(250);
            foreach (var indLaser in _laser.getMultilineLasers().Values)
            {
                    indLaser.ReadAll();
            }

        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            _laser.Restart();
            Thread.Sleep(250);
            foreach (var indLaser in _laser.getMultilineLasers().Values)
            {
                indLaser.ReadAll();
            }
        }

        /// <summary>
        /// Only Enter acts. Whether the value is accepted or rejected, GetWarmUpDelay reloads the
        /// laser's value, and its update overwrites any rejected text; Handled stops the Enter key
        /// from going further.
        /// </summary>
        private void WarmupTimeField_KeyPress(object sender, KeyPressEventArgs e)
        {                 
            var text = tbWarmupTime.Text;
            if (e.KeyChar == '\r')
            {
                int val;
                if (int.TryParse(text, out val))
                {
                    if (!_laser.SetWarmUpDelay(val))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine + "Warm up time must be greater than or equal to 0.", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid integer number.", "Bad number format");
                }

                _laser.GetWarmUpDelay();
                e.Handled = true;
            }
        }
    }
}
