/*
 * A level-2 laser form: the designer lays out the child controls, then the constructor hands the
 * session and the laser to each of them through SetupWith.
 */
using System.Windows.Forms;
using belvoRix.Logic.Lasers;
using belvoRix.Logic;
using belvoRix.Infrastructure;

namespace belvoRix.GUI
{
    public partial class TorXsForm : Level2BaseForm
    {
        public TorXsForm(Laser laser, Session session)
            : base(laser, session)
        {
            InitializeComponent();
            if (this.DesignMode)
                return;

            // Only the autostart, TEC and operation-mode controls are given the session.
            autostartControl1.SetupWith(session);
            tecSettingsControl1.SetupWith(session);
            operationModesControl1.SetupWith(session);
            
            tecSettingsControl1.SetupWith(laser);
            ledStatusControl1.SetupWith(laser);
            operationModesControl1.SetupWith(laser);
            autostartControl1.SetupWith(laser);
            faultStatusControl1.SetupWith(laser);
            cmdControl1.SetupWith(laser);
        }

    }
}
