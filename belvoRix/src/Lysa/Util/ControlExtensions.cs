/*
 * Suspends or resumes layout on a control and on all its descendants, depth-first, parent before
 * children.
 */
using System.Windows.Forms;

namespace belvoRix.Lysa.Util
{
    public static class ControlExtensions
    {
        public static void SuspendLayoutRecursive(this Control control)
        {
            control.SuspendLayout();
            foreach (Control c in control.Controls)
            {
                c.SuspendLayoutRecursive();
            }
        }

        public static void ResumeLayoutRecursive(this Control control)
        {
            // Should pair with a SuspendLayoutRecursive on the same tree so that each control's
            // suspend count is balanced.
            control.ResumeLayout();
            foreach (Control c in control.Controls)
            {
                c.ResumeLayoutRecursive();
            }
        }
    }
}
