/*
 * Keeps the autostart settings of a LysaLaser in sync with the screen and sends the user's changes
 * back to it. The form calls SetupWith once for the session and once for the laser. From then on,
 * laser update events and login changes drive the checkboxes, the state list and which controls
 * are enabled. Clicks on the checkboxes and buttons call the matching laser commands, then
 * recompute the enabled states. The state list is display-only: it shows the state the laser
 * reports.
 */
#region

using System;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

#endregion

namespace belvoRix.GUI
{
    public partial class LysaAutostartControl : UserControl, ISessionAware
    {
        private LysaLaser _laser;
        private Session _session;

        #region Public Methods

        public LysaAutostartControl()
        {
            InitializeComponent();

            if (DesignMode)
            {
                return;
            }

            // Detaches from the laser and session events when the control is disposed, so later
            // events do not reach a control that is gone.
            Disposed += OnControlDisposed;

            // At this point neither session nor laser is set, so UpdateGui treats the user as
            // logged out and disables the login-gated controls.
            UpdateGui();
        }

        private void OnControlDisposed(object sender, EventArgs e)
        {
            if (_laser != null)
            {
                _laser.LaserUpdatedEvent -= OnLaserCommandResponse;
            }

            if (_session != null)
            {
                _session.LoggedIn -= HandleLoginChangeEvent;
                _session.LoggedOut -= HandleLoginChangeEvent;
            }
        }

        /// <summary>
        /// Runs the same unsubscription as OnControlDisposed.
        /// </summary>
        ~LysaAutostartControl()
        {
            if (DesignMode)
            {
                return;
            }

            if (_laser != null)
            {
                _laser.LaserUpdatedEvent -= OnLaserCommandResponse;
            }

            if (_session != null)
            {
                _session.LoggedIn -= HandleLoginChangeEvent;
                _session.LoggedOut -= HandleLoginChangeEvent;
            }
        }

        public void SetupWith(LysaLaser laser)
        {
            _laser = laser;
            // Subscribes before requesting set points, so the handler is attached when the
            // ReadAllSetPoints response is raised.
            _laser.LaserUpdatedEvent += OnLaserCommandResponse;
            
            _laser.GetSetPoints(); // Update key and direct input flags
            ReloadStateList(); // Reload options available with direct input and key.
            
            UpdateGui();
        }

        public void SetupWith(Session session)
        {
            _session = session;
            _session.LoggedIn += HandleLoginChangeEvent;
            _session.LoggedOut += HandleLoginChangeEvent;

            UpdateGui();
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Adds one row per index 0–7 of AutostartStateStereotype, so each row index equals the
        /// enum value. OnLaserCommandResponse and the selection handler rely on this to use
        /// (int)state as SelectedIndex.
        /// </summary>
        public void ReloadStateList()
        {
            // Clearing the items also drops the current selection. The next ReadAll response
            // selects a row again.
            _autostartStateListBox.Items.Clear();
            for (int i = 0; i < 8; i++)
            {
                AutostartStateStereotype state = (AutostartStateStereotype) i;
                // Unavailable modes keep their slot as a "---" row instead of being removed, so
                // the rows stay aligned with the enum. For example, with the key switch unchecked,
                // the wait_key row shows "---" and every later row keeps its index.
                if (state == AutostartStateStereotype.wait_key && _keySwitchCheckbox.Checked == false)
                {
                    _autostartStateListBox.Items.Add("---");
                    continue;
                }
                else if (state == AutostartStateStereotype.wait_remote && _directInputCheckbox.Checked == false) 
                {
                    _autostartStateListBox.Items.Add("---");
                    continue;
                }
                _autostartStateListBox.Items.Add(state.Description());
            }
            
        }

        private void HandleLoginChangeEvent(Session session)
        {
            UpdateGui();
        }

        private void OnLaserCommandResponse(object sender, LaserUpdatedEvent e)
        {
            // Laser events may arrive on a non-UI thread. BeginInvoke re-runs this handler on the
            // UI thread without blocking the caller.
            if (InvokeRequired)
            {
                var updateGuiDelegate = new UpdateGuiDelegate(OnLaserCommandResponse);
                BeginInvoke(updateGuiDelegate, sender, e);
                return;
            }

            switch (e.CommandResponse.CommandId)
            {
                case CommandId.ReadAll:
                    _autostartStateListBox.SelectedIndex = (int)_laser.AutostartStateStereotype;
                    break;
                
                case CommandId.ReadAllSetPoints:
                    _autostartCheckbox.Checked = _laser.AutoStart;
                    _keySwitchCheckbox.Checked = _laser.Cdrh;
                    _directInputCheckbox.Checked = _laser.DirectInput;
                    // The key switch and direct input flags may have changed, so the list is
                    // rebuilt to show or hide the wait_key and wait_remote rows.
                    ReloadStateList();
                    break;

                case CommandId.GetAutostartState:
                    _autostartCheckbox.Checked = _laser.AutoStart;
                    break;
            }

            UpdateGui();
        }

        private void UpdateGui()
        {
            bool loggedIn = _session?.IsLoggedIn ?? false;
            _autostartCheckbox.Enabled = loggedIn;
            _abortButton.Enabled = _laser != null && _laser.AutoStart;
            _restartButton.Enabled = _laser != null && _laser.AutoStart;
            // The key switch and direct input options exclude each other. Each one is enabled only
            // while autostart is on, the other is unchecked and a user is logged in.
            _keySwitchCheckbox.Enabled = _autostartCheckbox.Checked && !_directInputCheckbox.Checked && loggedIn;
            _directInputCheckbox.Enabled = _autostartCheckbox.Checked && !_keySwitchCheckbox.Checked && loggedIn;
            _restartButton.Enabled = _autostartCheckbox.Checked;
            _abortButton.Enabled = _autostartCheckbox.Checked;
        }

        private void AutostartStateListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any selection the user makes is put back to the state the laser last reported. If
            // that index is past the end of the list, the selection is left as it is.
            int stateIndex = (int)_laser.AutostartStateStereotype;
            if (stateIndex >= _autostartStateListBox.Items.Count)
            {
                return;
            }
            _autostartStateListBox.SelectedIndex = stateIndex;
        }

        private void AutostartCheckbox_Clicked(object sender, EventArgs e)
        {
            // For a WinForms CheckBox, Checked has already toggled when Click is raised, so this
            // reads the new value.
            if (_autostartCheckbox.Checked)
            {
                _laser.EnableAutoStart();
            }
            else
            {
                _laser.DisableAutoStart();
            }

            UpdateGui();
        }

        private void KeySwitchCheckbox_Clicked(object sender, EventArgs e)
        {
            if (_keySwitchCheckbox.Checked)
            {
                _laser.EnableKeySwitch();
            }
            else
            {
                _laser.DisableKeySwitch();
            }

            // UpdateGui runs first so the direct input checkbox is locked against the new key
            // switch state. The list is then rebuilt so the wait_key row matches.
            UpdateGui();
            ReloadStateList();
        }
        
        private void DirectInputCheckbox_Clicked(object sender, EventArgs e)
        {
            if (_directInputCheckbox.Checked)
            {
                _laser.Enable5VDirectInputStart();
            }
            else
            {
                _laser.Disable5VDirectInputStart();
            }

            UpdateGui();
            // The list is rebuilt so the wait_remote row matches the new checkbox state.
            ReloadStateList();
        }

        private void AbortButton_Clicked(object sender, EventArgs e)
        {
            _laser.Abort();
        }

        private void RestartButton_Clicked(object sender, EventArgs e)
        {
            _laser.Restart();
        }

        #endregion

        /// <summary>
        /// Matches the LaserUpdatedEvent handler signature, so OnLaserCommandResponse can be
        /// marshalled through BeginInvoke.
        /// </summary>
        public delegate void UpdateGuiDelegate(object objSender,
            LaserUpdatedEvent dataReceivedEventArgs);
    }
}
