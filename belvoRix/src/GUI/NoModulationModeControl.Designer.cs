namespace belvoRix.GUI
{
    partial class NoModulationModeControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NoModulationModeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "NoModulationModeControl";
            this.Size = new System.Drawing.Size(117, 39);
            this.ResumeLayout(false);
        }
    }
}
