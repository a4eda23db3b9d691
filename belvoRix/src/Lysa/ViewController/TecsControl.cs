/*
 * Lists one row per TEC of a laser under a fixed header row and shows or hides rows by login
 * state. SetupWith(Session) must run before SetupWith(Laser), because row creation reads the
 * session's login state. Every login change, and each setup call, goes through UpdateTecControls.
 * A throttled size handler switches multiline-head rows between short and full fault names.
 */
namespace belvoRix.Lysa.ViewController
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using belvoRix.GUI;
    using belvoRix.Infrastructure;
    using belvoRix.Logic;
    using belvoRix.Lysa.Model;
    using belvoRix.Lysa.Util;

    public partial class TecsControl : UserControl, ISessionAware
    {
        private Laser _laser = null;
        private Session _session = null;
        private int ticksMs=0;
        private readonly List<int> _usedTecs = new List<int>();

        public TecsControl()
        {
            InitializeComponent();
            AutoSize = true;
            // Added first so the header stays at the top of the top-down panel, ahead of the TEC
            // rows.
            _tecsListPanel.Controls.Add(new TecHeaderControl());
        }

        ~TecsControl()
        {
            if (DesignMode)
            {
                return;
            }

            if(_session!=null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }
        }

        public void SetupWith(Laser laser)
        {
            _laser = laser;
            // Indices run from 0 to NumberOfTecs - 1, one row per index.
            foreach (int i in Enumerable.Range(0, laser.NumberOfTecs))
            {
                _usedTecs.Add(i);
            }

            foreach (var usedTec in _usedTecs)
            {
                var tecControl = new TecControl(_laser, _session.IsLoggedIn, usedTec);
                _tecsListPanel.Controls.Add(tecControl);
            }

            UpdateTecControls();
        }

        private void UpdateGuiAccordingToLoginState()
        {
            this.SuspendLayoutRecursive();
            UpdateTecControls();
            this.ResumeLayoutRecursive();
        }

        public void UpdateTecControls()
        {
            if(_laser == null)
            {
                return;
            }

            // With no session the rows are shown as if logged out.
            bool loggedIn = _session?.IsLoggedIn ?? false;

            this.SuspendLayoutRecursive();

            foreach(Control c in _tecsListPanel.Controls)
            {
                // The header row is not a TecControl and is left untouched.
                if(c is TecControl)
                {
                    var tecControl = (TecControl)c;
                    // Logged in, every row is visible; logged out, only enabled TECs stay visible
                    // and disabled ones are also collapsed.
                    tecControl.Visible = loggedIn || tecControl.Tec.Enabled;
                    tecControl.Collapsed = !loggedIn && !tecControl.Tec.Enabled;
                    tecControl.LoggedIn = loggedIn;
                }
            }

            this.ResumeLayoutRecursive();
        }

        public void SetupWith(Session session)
        {
            _session = session;
            _session.LoggedIn += LoginState_Changed;
            _session.LoggedOut += LoginState_Changed;
            UpdateGuiAccordingToLoginState();
        }

        private void LoginState_Changed(Session session)
        {
            UpdateGuiAccordingToLoginState();
        }

        private void grpBoxTec_SizeChanged(object sender, EventArgs e)
        {
            var now = Environment.TickCount;
            // At most one resize is handled per 100 ms of tick count; calls inside that window are
            // dropped.
            if ((now - ticksMs) > 100)
            {
                ticksMs = now;
            }
            else
            {
                // This function has been called too recently. Defer until next notification
                return;
            }
            foreach (Control c in _tecsListPanel.Controls)
            {
                if (c is TecControl)
                {
                    if (_laser.Head == LaserHead.Multiline)
                    {
                        // Widths between 520 and 540 leave the current setting unchanged, so a
                        // width wobbling near one limit does not keep flipping the names; e.g. 530
                        // keeps whatever was last set.
                        if (Width > 540)
                        {
                            ((TecControl)c).ShowShortFaultName = false;
                        }
                        else if (Width < 520)
                        {
                            ((TecControl)c).ShowShortFaultName = true;
                        }
                    }
                }
            }
        }
    }
}
