/*
 * Shows one row per TEC of a laser in a top-down panel under a header row, and shows or hides each
 * row from the login state and that TEC's Enabled flag. SetupWith(Laser) or SetupWith(Laser,
 * List<int>) creates the rows, and SetupWith(Session) hooks the login events. UpdateTecControls
 * recomputes visibility; it runs after setup, on every login change, and on settings-value
 * responses from the laser. Resizing the group box also switches rows of multiline lasers between
 * short and long fault names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    public partial class LEGACY_TecSettingsControl : UserControl, ISessionAware
    {
        /// <summary>
        /// Indices that got a TecControl; each SetupWith call appends to it and nothing here
        /// removes entries.
        /// </summary>
        private List<int> _usedTecs = new List<int>();

        private Laser _laser;
        private Session _session;

        /// <summary>
        /// Tick count of the last resize pass that ran; it starts at 0.
        /// </summary>
        private int ticksMs;

        public LEGACY_TecSettingsControl()
        {
            InitializeComponent();

            // Added before any TEC row, so the header stays first in the top-down flow.
            flowPnlTecList.Controls.Add(new TecHeaderControl());
        }

        ~LEGACY_TecSettingsControl()
        {
            if (DesignMode)
                return;
            if (_session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }
        }

        public void SetupWith(Laser laser)
        {
            _laser = laser;

            // Makes rows for indices 0 to NumberOfTecs-1; with NumberOfTecs 3 that gives rows 0, 1
            // and 2. Unlike the list overload, this overload does not subscribe to
            // LaserUpdatedEvent.
            for (int i = 0; i < laser.NumberOfTecs; i++)
            {
                _usedTecs.Add(i);
            }

            foreach (int tecIndex in _usedTecs)
            {
                TecControl tecControl = new TecControl(_laser, tecIndex);
                flowPnlTecList.Controls.Add(tecControl);
            }

            UpdateTecControls();
        }

        public void SetupWith(Laser laser, List<int> tecs)
        {
            _laser = laser;
            foreach (int tec_index in tecs)
            {
                _usedTecs.Add(tec_index);

                TecControl tecControl = new TecControl(_laser, tec_index);
                flowPnlTecList.Controls.Add(tecControl);
            }
            UpdateTecControls();

            // From here on, each GetSettingsValues response reruns UpdateTecControls.
            _laser.LaserUpdatedEvent += UpdateGui;
        }

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // Called off the UI thread, the update is re-queued on it with BeginInvoke. With no
            // handle yet, the update is dropped, and an exception from BeginInvoke is swallowed,
            // which also drops it.
            if (InvokeRequired || !IsHandleCreated)
            {
                if (IsHandleCreated)
                {
                    Action action = () => UpdateGui(sender, e);
                    try
                    {
                        BeginInvoke(action);
                    }
                    catch
                    {
                    }
                }
                return;
            }
            // Only settings-value responses change the rows; all other responses are ignored.
            if (e.CommandResponse.CommandId == CommandId.GetSettingsValues)
            {

                UpdateTecControls();
            }
        }

        private void UpdateGuiAccordingToLoginState()
        {
            SuspendLayout();

            UpdateTecControls();

            ResumeLayout();
        }

        public void UpdateTecControls()
        {
            if (_laser == null)
                return;

            // No session yet counts as logged out.
            bool isLoggedIn = _session?.IsLoggedIn ?? false;

            SuspendLayout();

            foreach (Control ctrl in flowPnlTecList.Controls)
            {
                if (ctrl is TecControl)
                {
                    // Logged out with a disabled TEC gives Visible false; logged in, every row
                    // shows whatever its Enabled flag is.
                    var tecControl = (TecControl)ctrl;
                    //Only show TECs which are active or only show TECs for logged in users
                    tecControl.Visible = isLoggedIn || tecControl.Tec.Enabled;
                    tecControl.LoggedIn = isLoggedIn;
                }
            }

            ResumeLayout();
        }

        //-----------------------------------------------------
        // ISessionAware
        //-----------------------------------------------------

        public void SetupWith(Session session)
        {
            _session = session;
            _session.LoggedIn += LoginState_Changed;
            _session.LoggedOut += LoginState_Changed;

            // Applies the current login state at once, because the events only report later
            // changes.
            UpdateGuiAccordingToLoginState();
        }

        private void LoginState_Changed(Session session)
        {
            UpdateGuiAccordingToLoginState();
        }

        private void grpBoxTec_SizeChanged(object sender, EventArgs e)
        {
            // This gets called ~20 times, before I added the if, it looped and super lagged, It could cause problems because if there are multiple lasers, it will be 20*the number of lasers
            // Throttled to 100ms by comparing the current tick count against a stored value.
            int now = Environment.TickCount;
            // With ticksMs at 5000, a call at 5050 returns early, and a call at 5150 runs and
            // stores 5150.
            if (now - ticksMs > 100)
            {
                ticksMs = now;
            }
            else
            {
                return;
            }
            foreach (Control ctrl in flowPnlTecList.Controls)
            {
                // The type check comes first, so _laser is read only once a TecControl exists, and
                // those are added only after SetupWith sets _laser.
                if (ctrl is TecControl && _laser.Head == LaserHead.Multiline)
                {
                    // Widths from 520 to 540 keep the current setting, so a width near one
                    // threshold does not flip the names back and forth.
                    if (Width > 540)
                    {
                        ((TecControl)ctrl).ShowShortFaultName = false;
                    }
                    else if (Width < 520)
                    {
                        ((TecControl)ctrl).ShowShortFaultName = true;
                    }
                }
            }
        }
    }
}
