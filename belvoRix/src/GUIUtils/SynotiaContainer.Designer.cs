using System.Drawing;
using System.Windows.Forms;

namespace belvoRix.GUIUtils
{
    public partial class SynotiaContainer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SynotiaContainer
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "SynotiaContainer";
            this.Paint += new PaintEventHandler(this.CustomUserControl_Paint);
            this.ResumeLayout(false);
        }
    }
}
