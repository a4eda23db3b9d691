/*
 * A level-2 laser form whose constructor wires each designer-built child control to the session
 * and the laser, adds four formatted measurement readouts, and shows the measurement and command
 * controls only when logged in.
 */
using System.Windows.Forms;
using belvoRix.Logic.Lasers;
using System.Globalization;
using belvoRix.Infrastructure;
using belvoRix.Logic;

namespace belvoRix.GUI
{
    public partial class ZoukIIIForm : Level2BaseForm
    {
        public ZoukIIIForm(Laser laser, Session session)
            : base(laser, session)
        {
            InitializeComponent();
            if(this.DesignMode)
                return;

            tecSettingsControl1.SetupWith(_session);
            autostartControl1.SetupWith(_session);
            operationModesControl1.SetupWith(session);

            tecSettingsControl1.SetupWith(laser);
            ledStatusControl1.SetupWith(laser);
            operationModesControl1.SetupWith(laser);
            measuredControl1.SetupWith(laser);
            autostartControl1.SetupWith(laser);
            faultStatusControl1.SetupWith(laser);
            cmdControl1.SetupWith(laser);

            // Each delegate reads the laser when it is called and formats with an en-US culture,
            // so the decimal mark is a point; a voltage of 1.234 shows as "1.23 V".
            measuredControl1.AddDelegate(0, 0, "Photo diode voltage", 
                delegate { return laser.PhotoDiodeVoltage.ToString("0.00", new CultureInfo("en-US")) + " V"; });
            measuredControl1.AddDelegate(1, 0, "Laser diode voltage", 
                delegate { return laser.LaserDiodeVoltage.ToString("0.00", new CultureInfo("en-US")) + " V"; });
            measuredControl1.AddDelegate(2, 0, "RMS voltage", 
                delegate { return laser.RmsVoltage.ToString("0.00", new CultureInfo("en-US")) + " V"; });
            // RMS percent keeps three decimals, so 0.1234 shows as "0.123%".
            measuredControl1.AddDelegate(2, 1, "RMS", 
                delegate { return laser.RmsPercent.ToString("0.000", new CultureInfo("en-US")) + "%"; });
        }

        /// <summary>
        /// After the base handling, the measurement and command controls follow the login state.
        /// </summary>
        protected override void LoginState_Changed(Session session)
        {
            base.LoginState_Changed(session);
            measuredControl1.Visible = session.IsLoggedIn;
            cmdControl1.Visible = session.IsLoggedIn;
        }

    }
}
