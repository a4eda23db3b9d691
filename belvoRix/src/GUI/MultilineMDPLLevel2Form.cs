/*
 * Adds operation-mode, autostart and measured-value panels beneath the common wavelength and hours
 * display. The constructor keeps the session, and SetupWith then hands the session and the laser
 * to each child and registers a photodiode-voltage readout.
 */
using System.Drawing;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using System.Globalization;
using belvoRix.Logic.Lasers;

namespace belvoRix.GUI
{
    public partial class MultilineMDPLLevel2Form : MultilineCommonLevel2Control
    {
        public MultilineMDPLLevel2Form(Session session)
        {
            InitializeComponent();
            if (DesignMode)
            {
                return;
            }
            _session = session;
            Size = new Size(Size.Width, Size.Height);
            Invalidate();
        }

        public override void SetupWith(Logic.Lasers.Laser laser)
        {
            // Base setup runs first so _laser is assigned before the children receive it.
            base.SetupWith(laser);
            multilineAutostartControl1.SetupWith(_session);
            operationModesMLDControl1.SetupWith(_session);

            operationModesMLDControl1.SetupWith(_laser);
            measuredControl1.SetupWith(_laser);
            multilineAutostartControl1.SetupWith(_laser);

            measuredControl1.AddDelegate(0, 0, "Photo diode voltage",
                delegate
                {
                    // Formats with two decimals and a period separator whatever the system
                    // culture, for example 3.456 becomes "3.46 V".
                    return _laser.PhotoDiodeVoltage.ToString("0.00",new CultureInfo("en-US")) + " V";
                });
        }

        protected override void LoginState_Changed(Session session)
        {
            base.LoginState_Changed(session);
            // Measured values are shown only while logged in.
            measuredControl1.Visible = _session.IsLoggedIn;
        }
    }
}
