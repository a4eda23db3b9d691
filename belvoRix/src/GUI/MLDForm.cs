/*
 * Shows a laser's settings and status. The constructor gives each child control the session and
 * the laser, and enables modulation mode only for NLD_STM heads. Later login changes show or hide
 * the command panel and re-apply that modulation rule.
 */
namespace belvoRix.GUI
{
    using belvoRix.Infrastructure;
    using belvoRix.Logic;
    using belvoRix.Logic.Lasers;
    using System.Windows.Forms;


    public partial class MLDForm : Level2BaseForm
    {
        /// <summary>
        /// Keeps the head type from construction, so LoginState_Changed can check it without
        /// holding the laser.
        /// </summary>
        private readonly LaserHead head;
        public MLDForm(Laser laser, Session session)
            : base(laser, session)
        {
            this.InitializeComponent();

            if (this.DesignMode) {
                return;
            }

            this.head = laser.Head;

            this.autostartControl1.SetupWith(session);
            this.tecSettingsControl1.SetupWith(session);
            this.operationModesControl1.SetupWith(session);

            this.tecSettingsControl1.SetupWith(laser);
            this.ledStatusControl1.SetupWith(laser);
            this.operationModesControl1.SetupWith(laser);
            // For NLD_STM heads, modulation mode starts enabled only if a user is already logged
            // in, and LoginState_Changed re-applies the same rule.
            if (laser.Head == LaserHead.NLD_STM) {
                this.operationModesControl1.EnableModulationMode(this._session.IsLoggedIn);
            }
            this.autostartControl1.SetupWith(laser);
            this.faultStatusControl1.SetupWith(laser);
            this.basePlateControl1.SetupWith(laser);
            this.cmdControl1.SetupWith(laser);
        }

        protected override void LoginState_Changed(Session session)
        {
            base.LoginState_Changed(session);
            this.cmdControl1.Visible = session.IsLoggedIn;
            if (this.head == LaserHead.NLD_STM) {
                this.operationModesControl1.EnableModulationMode(session.IsLoggedIn);
            }

        }
    }
}
