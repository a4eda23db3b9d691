/*
 * Shows one laser's window and connects its child controls to that laser and to the login session.
 * It passes the session to the controls that depend on login, then the laser to every control. It
 * adds two formatted readouts to the measured panel, which is visible only while a user is logged
 * in.
 */
#region

using System.Globalization;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic.Lasers;

#endregion

namespace belvoRix.GUI
{
    public partial class LysaForm : Level2BaseForm
    {
        private Session _session;

        #region Public API

        /// <summary>
        /// Builds no child controls; only the two-argument constructor sets up a working form.
        /// </summary>
        public LysaForm()
        {
        }

        public LysaForm(LysaLaser laser, Session session) : base(laser, session)
        {
            InitializeComponent();
            if (DesignMode)
            {
                return;
            }

            _session = session;

            // Sets the starting visibility. Later login and logout events keep it current through
            // OnLogInStatus_Changed.
            measuredControl.Visible = session.IsLoggedIn;

            session.LoggedIn += OnLogInStatus_Changed;
            session.LoggedOut += OnLogInStatus_Changed;
            Disposed += delegate
            {
                session.LoggedIn -= OnLogInStatus_Changed;
                session.LoggedOut -= OnLogInStatus_Changed;
            };
            
            // The session goes to each control before the laser, so the UpdateGui calls made when
            // the laser is set already see the login state.
            autostartControl1.SetupWith(session);
            tecSettingsControl1.SetupWith(session);
            operationModesControl1.SetupWith(session);

            tecSettingsControl1.SetupWith(laser);
            ledStatusControl1.SetupWith(laser);
            operationModesControl1.SetupWith(laser);
            measuredControl.SetupWith(laser);
            autostartControl1.SetupWith(laser);
            faultStatusControl1.SetupWith(laser);
            cmdControl1.SetupWith(laser);

            // Invariant en-US formatting always uses a point as the decimal separator and two
            // decimals, whatever the system locale. For example, 3.456 becomes "3.46 V".
            measuredControl.AddDelegate(0, 0, "Laser Diode Voltage", delegate {
                return laser.LaserDiodeVolt.ToString("0.00", new CultureInfo("en-US")) + " V";
            });
            measuredControl.AddDelegate(1, 0, "Board Temperature", delegate {
                return laser.BoardTemp.ToString("0.00", new CultureInfo("en-US")) + " °C";
            });
        }

        /// <summary>
        /// Repeats the unsubscription done by the Disposed handler.
        /// </summary>
        ~LysaForm()
        {
            if (_session != null)
            {
                _session.LoggedIn -= OnLogInStatus_Changed;
                _session.LoggedOut -= OnLogInStatus_Changed;
            }
        }

        #endregion

        #region Private Methods

        private void OnLogInStatus_Changed(Session session)
        {
            measuredControl.Visible = session.IsLoggedIn;
        }
        #endregion
    }
}
