/*
 * Empty user control with no child controls or logic of its own; disposal releases the designer's
 * component container before the base control.
 */
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;

namespace belvoRix.GUI
{
    public partial class NoModulationModeControl : UserControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();

            base.Dispose(disposing);
        }

        public NoModulationModeControl()
        {
            InitializeComponent();
        }
    }
}
