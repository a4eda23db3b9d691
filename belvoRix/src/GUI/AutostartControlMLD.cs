/*
 * Shows a laser's autostart settings and lets a logged-in user change them. SetupWith(Laser)
 * subscribes to laser updates and requests set points, and SetupWith(Session) subscribes to login
 * and logout. Both setup calls and each login change run UpdateGuiAccordingToLoginState, which
 * waits until a laser is set, so the two setups may come in either order. Laser updates are moved
 * onto the UI thread and then refresh the checkboxes, buttons and state list according to the
 * command id. Clicks go straight to the laser, and the Disposed handler and the finalizer remove
 * the subscriptions.
 */
namespace belvoRix.GUI
{
    using System;
    using System.Windows.Forms;
    using belvoRix.Infrastructure;
    using belvoRix.Logic;
    using belvoRix.Logic.Lasers;
    using belvoRix.Logic.Lasers.Support;

    public partial class AutostartControlMLD : UserControl, ISessionAware
    {
        private Laser _laser;

        private Session _session;
        
        public AutostartControlMLD()
        {
            InitializeComponent();
            // Unsubscribing here on disposal stops the laser and session events from keeping this
            // control alive or calling into it afterwards.
            Disposed += AutostartControlMLD_Disposed;
        }

        private void AutostartControlMLD_Disposed(object sender, EventArgs e)
        {
            if (_laser != null)
            {
                _laser.LaserUpdatedEvent -= UpdateGui;
            }

            if (_session != null)
            {
                _session.LoggedIn -= HandleLoginChangeEvent;
                _session.LoggedOut -= HandleLoginChangeEvent;
            }
        }

        ~AutostartControlMLD()
        {
            // In design mode the finalizer returns without touching the event sources.
            if (DesignMode)
            {
                return;
            }

            if (_laser != null)
            {
                _laser.LaserUpdatedEvent -= UpdateGui;
            }

            if (_session != null)
            {
                _session.LoggedIn -= HandleLoginChangeEvent;
                _session.LoggedOut -= HandleLoginChangeEvent;
            }
        }

        public void SetupWith(Laser laser)
        {
            _laser = laser;
            _laser.LaserUpdatedEvent += UpdateGui;
            // The subscription is made before the set points are requested, so an update event
            // raised by that request reaches UpdateGui.
            _laser.GetSetPoints();
            UpdateGuiAccordingToLoginState();
        }

        public void SetupWith(Session session)
        {
            _session = session;
            _session.LoggedIn += HandleLoginChangeEvent;
            _session.LoggedOut += HandleLoginChangeEvent;
            UpdateGuiAccordingToLoginState();
        }

        private void HandleLoginChangeEvent(Session session)
        {
            UpdateGuiAccordingToLoginState();
        }

        private void UpdateGuiAccordingToLoginState()
        {
            if (_laser == null)
            {
                return;
            }

            // A missing session counts as logged out.
            bool isLoggedIn = _session?.IsLoggedIn ?? false;
            cbAutoStart.Enabled = isLoggedIn;
            // The key switch can be edited only when autostart is on and a user is logged in. For
            // example, AutoStart true while logged out leaves it disabled.
            cbKeySwitch.Enabled = _laser.AutoStart & isLoggedIn;

            // For NLD_STM heads, entries 3 and 4 show "---" while logged out and get their names
            // back on login. Other heads keep the designer text.
            if (_laser.Head == LaserHead.NLD_STM)
            {
                lbAutostartState.Items[3] = isLoggedIn ? "On/Off Modulation" : "---";
                lbAutostartState.Items[4] = isLoggedIn ? "Modulation" : "---";
            }
        }

        /// <summary>
        /// Has the same signature as UpdateGui, so BeginInvoke can post the call again.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // Updates from another thread are queued to the UI thread without waiting, and this
            // call returns at once.
            if (InvokeRequired)
            {
                UpdateSerialData updateSerialData = UpdateGui;
                BeginInvoke(updateSerialData, sender, e);
                return;
            }

            bool isLoggedIn = _session?.IsLoggedIn ?? false;

            switch (e.CommandResponse.CommandId)
            {
                case (CommandId.ReadAll):
                    // A state id past the list keeps the current selection. For example, id 9 with
                    // seven items changes nothing.
                    lbAutostartState.SelectedIndex = _laser.AutostartStateId < lbAutostartState.Items.Count
                                                       ? _laser.AutostartStateId
                                                       : lbAutostartState.SelectedIndex;
                    break;
                case (CommandId.ReadAllSetPoints):
                    cbAutoStart.Checked = _laser.AutoStart;
                    btnAbort.Enabled = _laser.AutoStart;
                    btnRestart.Enabled = _laser.AutoStart;
                    cbKeySwitch.Enabled = _laser.AutoStart & isLoggedIn;
                    // The Cdrh flag sets the key switch checkbox.
                    cbKeySwitch.Checked = _laser.Cdrh;
                    // Item 1 reads "Waiting for Key" only when both autostart and the key switch
                    // are on, and "---" otherwise.
                    if (_laser.AutoStart)
                    {
                        if (cbKeySwitch.Checked)
                        {
                            lbAutostartState.Items[1] = "Waiting for Key";
                        }
                        else
                        {
                            lbAutostartState.Items[1] = "---";
                        }
                    }
                    else
                    {
                        lbAutostartState.Items[1] = "---";
                    }
                    break;
                case (CommandId.GetAutostartState):
                    cbAutoStart.Checked = _laser.AutoStart;
                    cbKeySwitch.Enabled = _laser.AutoStart & isLoggedIn;
                    break;

            }
        }                                  

        private void lbAutostartState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Puts the selection back to the laser's reported state, so the list only displays the
            // state and user clicks cannot change it.
            if (_laser != null && _laser.AutostartStateId < lbAutostartState.Items.Count)
            {
                lbAutostartState.SelectedIndex = _laser.AutostartStateId;
            }
        }

        private void cbAutoStart_Click(object sender, EventArgs e)
        {
            // For an auto-checking CheckBox, Checked has already toggled when Click fires, so it
            // holds the newly requested state.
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

        private void btnAbort_Click(object sender, EventArgs e)
        {
            _laser.Abort();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            _laser.Restart();
        }
    }
}
