/*
 * A level-1 control for one laser that keeps the base control's buttons, hides the mode button and
 * its wrapper panel, and enables the On button only while the laser is not armed.
 */
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Infrastructure;


namespace belvoRix.GUI
{
    public partial class Level1TorXsControl : Level1BaseControl
    {
        public Level1TorXsControl(Laser laser, Session session)
            : base(laser, session)
        {
            InitializeComponent();
            if (this.DesignMode)
                return;

            btnMode.Visible = false;
            pnlModeWrapper.Visible = false;
        }

        public enum CustomAutostartState
        {
            off = 0,
            wait_tec,
            wait_key,
            warm_up,
            completed,
            fault,
            aborted,
            modulation,
            /// <summary>
            /// __count__ follows modulation, so it equals 8, the number of states before it.
            /// </summary>
            __count__
        }

        protected override void UpdateOnOffButtons()
        {
            btnLaserOn.Enabled = !_laser.Armed;
        }
    }
}
