/*
 * Double-buffered GroupBox whose setup only suspends and resumes layout. No component container is
 * ever created for it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace belvoRix
{
    public class CustomGroupBox : GroupBox
    {

        private IContainer components;

        public CustomGroupBox()
        {
            base.DoubleBuffered = true;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates no container, so the components field stays null and Dispose skips it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomGroupBox
            // 
            this.ResumeLayout(false);
        }
    }
}
