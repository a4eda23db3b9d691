/*
 * Builds a laser's detail form on top of Level2BaseForm. The constructor hands the session and
 * then the laser to each child control, and registers the measured readings, which differ by laser
 * head. Later login changes show or hide the measured-values and command panels.
 */
using System.Globalization;

namespace belvoRix.GUI
{
    using belvoRix.Infrastructure;
    using belvoRix.Logic;
    using belvoRix.Logic.Lasers;
    using System.Windows.Forms;


    public partial class MDPLForm : Level2BaseForm
    {
        public MDPLForm(Laser laser, Session session)
            : base(laser, session)
        {
            this.InitializeComponent();

            // When DesignMode is true, the constructor returns before any control is given the
            // session or the laser.
            if (this.DesignMode) {
                return;
            }

            this.tecSettingsControl1.SetupWith(this._session);
            this.operationModesControl1.SetupWith(this._session);
            this.autostartControl1.SetupWith(this._session);

            this.tecSettingsControl1.SetupWith(laser);
            this.ledStatusControl1.SetupWith(laser);
            this.operationModesControl1.SetupWith(laser);
            this.measuredControl1.SetupWith(laser);
            this.autostartControl1.SetupWith(laser);
            this.faultStatusControl1.SetupWith(laser);
            this.cmdControl1.SetupWith(laser);

            // Heads other than TorXs list photodiode voltage in row 0 and board temperature in row
            // 1 (pixel rows 0 and 23). TorXs lists only board temperature, in row 0.
            if (laser.Head != LaserHead.TorXs) {
                this.measuredControl1.AddDelegate(0, 0, "Photo diode voltage",
                    delegate {
                        // The en-US culture keeps a point as the decimal separator on any machine,
                        // so a reading of 1.5 shows as "1.50 V".
                        return laser.PhotoDiodeVoltage.ToString("0.00", new CultureInfo("en-US")) +
                               " V";
                    });
                this.measuredControl1.AddDelegate(1, 0, "Board temperature",
                    delegate {
                        return laser.BoardTemp.ToString("0.00", new CultureInfo("en-US")) +
                               " °C";
                    });
            }
            else {
                this.measuredControl1.AddDelegate(0, 0, "Board temperature",
                    delegate {
                        return laser.BoardTemp.ToString("0.00", new CultureInfo("en-US")) +
                               " °C";
                    });
            }
        }

        protected override void LoginState_Changed(Session session)
        {
            base.LoginState_Changed(session);
            // MeasuredControl skips its refreshes while hidden, so hiding it here also stops its
            // updates until a user logs in.
            this.measuredControl1.Visible = this._session.IsLoggedIn;
            this.cmdControl1.Visible = this._session.IsLoggedIn;
        }
    }
}
