/*
 * User control that lists one row per selected TEC of a laser, under a header row, inside a group
 * box. SetupWith(Laser) chooses which TEC indices to show. SetupWith(Session) subscribes to login
 * and logout, so the list is rebuilt whenever the login state changes. While logged out, only
 * enabled TECs appear. Resizing toggles short fault names on the rows for multiline heads,
 * throttled to once per 100 ms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;

namespace belvoRix.GUI
{
    public partial class TecSettingsControl : UserControl, ISessionAware
    {
        // variables
        private Laser _laser;
        private Session _session;
        // type
        List<int> _usedTecs = new List<int>();
        // other
        long ticksMs;

        #region constructors & destructor - Instantiate & Setup & Clean up

        public TecSettingsControl()
        {
            InitializeComponent();
            Disposed += TecSettingsControl_Disposed;
        }

        /// <summary>
        /// Unsubscribes from the session on dispose, so the session no longer holds a reference to
        /// this control.
        /// </summary>
        private void TecSettingsControl_Disposed(object sender, EventArgs e)
        {
            if (_session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }
        }

        ~TecSettingsControl()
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

            // Takes the indices 0 to NumberOfTecs - 1. Indices are appended to _usedTecs rather
            // than replacing it, so calling a Laser overload twice lists every row twice.
            for (int i = 0; i < laser.NumberOfTecs; i++)
                _usedTecs.Add(i);

            ReloadOrHideTecControls();
        }

        public void SetupWith(Laser laser, List<int> tecs)
        {
            _laser = laser;

            foreach (int tec in tecs)
                _usedTecs.Add(tec);

            ReloadOrHideTecControls();
        }

        #endregion

        private void UpdateGuiAccordingToLoginState()
        {
            ReloadOrHideTecControls();
        }

        public void ReloadOrHideTecControls()
        {
            if (_laser == null) return;

            bool isLoggedIn = _session?.IsLoggedIn ?? false;
            // Rebuilds the list from scratch on every call, with the header row always first.
            // The old rows are disposed, so they let go of the laser and the session.
            for (int i = flowPnlTecList.Controls.Count - 1; i >= 0; i--)
                flowPnlTecList.Controls[i].Dispose();
            flowPnlTecList.Controls.Clear();
            flowPnlTecList.Controls.Add(new TecHeaderControl());

            // Logged in shows every chosen TEC; logged out shows only those whose GetTecs() entry
            // at that index is Enabled. Each index must be valid for GetTecs().
            foreach (int tec in _usedTecs)
                if (isLoggedIn || _laser.GetTecs()[tec].Enabled)
                    flowPnlTecList.Controls.Add(new TecControl(_laser, tec));

            // Rows get the session only once one is set, and the header row is skipped.
            if (_session != null)
                foreach (Control control in flowPnlTecList.Controls)
                    if (control is TecControl)
                        ((TecControl) control).SetupWith(_session);
        }

        public void SetupWith(Session session)
        {
            // Watch for authorization level changes
            _session = session;
            // Each call adds another pair of handlers, so after two calls every login change
            // rebuilds the list twice.
            _session.LoggedIn += LoginState_Changed;
            _session.LoggedOut += LoginState_Changed;
            UpdateGuiAccordingToLoginState();
        }

        private void LoginState_Changed(Session session)
        {
            UpdateGuiAccordingToLoginState();
        }

        #region "GUI routines"

        private void grpBoxTec_SizeChanged(object sender, EventArgs e)
        {
            // Handles at most one resize per 100 ms. If the last handled event was at 1000 ms, an
            // event at 1080 ms is dropped and one at 1101 ms is handled. A dropped final event
            // leaves the rows as the previous handled event set them.
            long nowMs = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            if (nowMs > (ticksMs + 100))
                ticksMs = nowMs;
            else
                return;

            foreach (Control t in flowPnlTecList.Controls)
            {
                if (!(t is TecControl)) continue;

                if (_laser.Head == LaserHead.Multiline)
                {
                    // The gap between 520 and 540 pixels is a dead band, so a width near one limit
                    // does not flip the setting back and forth. The check uses the control's
                    // width, not the group box's width.
                    if (Width > 540)
                    {
                        ((TecControl) t).ShowShortFaultName = false;
                    }
                    else if (Width < 520)
                    {
                        ((TecControl) t).ShowShortFaultName = true;
                    }
                }
            }
        }

        #endregion
    }
}
