/*
 * Places the operation-mode panel under the common display. The session is passed to that panel at
 * construction, and the laser is passed in SetupWith after the base has stored it and subscribed
 * to it.
 */
using System.Drawing;
using belvoRix.Infrastructure;

namespace belvoRix.GUI
{
    public partial class MultilineMLDLevel2Form : MultilineCommonLevel2Control
    {
        public MultilineMLDLevel2Form(Session session)
        {
            InitializeComponent();

            if (DesignMode)
            {
                return;
            }
            if (Site == null || Site.DesignMode == false)
            {
                Size = new Size(Size.Width, Size.Height);
                Invalidate();
            }

            _session = session;
            operationModesMLDControl1.SetupWith(_session);
        }

        public override void SetupWith(Logic.Lasers.Laser _laser)
        {
            base.SetupWith(_laser);
            operationModesMLDControl1.SetupWith(_laser);
        }
    }
}
