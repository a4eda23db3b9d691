using System.Globalization;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;

namespace belvoRix.GUI
{
    /// <summary>
    /// A basic form class containing all the elements needed for a TOR module.
    /// </summary>
    public partial class TorForm : Level2BaseForm
    {
        public TorForm(Laser laser, Session session)
            : base(laser, session)
        {
            InitializeComponent();
            if (DesignMode) return;

            // _session is used as the session from the base form; this and autostart are set up with the
            // session before the laser.
            tecSettingsControl1.SetupWith(_session);
            autostartControl1.SetupWith(_session);
            operationModesControl1.SetupWith(session);  // Operation mode control should not have a gui and should be static, so setup only with session!?
            tecSettingsControl1.SetupWith(laser);
            ledStatusControl1.SetupWith(laser);
            operationModesControl1.SetupWith(laser);
            measuredControl1.SetupWith(laser);
            autostartControl1.SetupWith(laser);
            faultStatusControl1.SetupWith(laser);
            cmdControl1.SetupWith(laser);

            // Trigger-capable heads give the operation modes control 40 pixels more height.
            if (laser.Head == LaserHead.TrigTor)
                operationModesControl1.Size = new System.Drawing.Size(operationModesControl1.Size.Width, operationModesControl1.Size.Height + 40);

            // Adds a measured value row showing the diode voltage in en-US format with two
            // decimals, e.g. 1.8 becomes "1.80 V".
            measuredControl1.AddDelegate(0, 0, "Laser diode voltage", new ValueDelegate(() => { return laser.LaserDiodeVoltage.ToString("0.00",new CultureInfo("en-US")) + " V"; }));

        }

        /// <summary>
        /// Measured values and the command panel are visible only while logged in; base state is
        /// updated first.
        /// </summary>
        protected override void LoginState_Changed(Session session)
        {
            base.LoginState_Changed(session);
            measuredControl1.Visible = _session.IsLoggedIn;
            cmdControl1.Visible = _session.IsLoggedIn;
        }
    }
}
