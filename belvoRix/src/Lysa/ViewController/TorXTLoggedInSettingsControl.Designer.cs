namespace belvoRix.Lysa.ViewController
{
    partial class TorXTLoggedInSettingsControl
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
            this._groupBox1 = new System.Windows.Forms.GroupBox();
            this._lowCurrentSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this.SuspendLayout();
            // 
            // _groupBox1
            // 
            this._groupBox1.Location = new System.Drawing.Point(13, -4);
            this._groupBox1.Name = "_groupBox1";
            this._groupBox1.Size = new System.Drawing.Size(361, 44);
            this._groupBox1.TabIndex = 11;
            this._groupBox1.TabStop = false;
            // 
            // _lowCurrentSetpointControl
            // 
            this._lowCurrentSetpointControl.Description = "Low Current:";
            this._lowCurrentSetpointControl.DescriptionEnabled = true;
            this._lowCurrentSetpointControl.DescriptionWidth = 80;
            this._lowCurrentSetpointControl.Location = new System.Drawing.Point(22, 10);
            this._lowCurrentSetpointControl.MaximumSize = new System.Drawing.Size(0, 28);
            this._lowCurrentSetpointControl.Name = "_lowCurrentSetpointControl";
            this._lowCurrentSetpointControl.Size = new System.Drawing.Size(146, 28);
            this._lowCurrentSetpointControl.TabIndex = 7;
            this._lowCurrentSetpointControl.ValueWidth = 40;
            // 
            // TorXTLoggedInSettingsControl
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._lowCurrentSetpointControl);
            this.Controls.Add(this._groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.MinimumSize = new System.Drawing.Size(400, 30);
            this.Name = "TorXTLoggedInSettingsControl";
            this.Size = new System.Drawing.Size(400, 43);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox _groupBox1;
        private belvoRix.Lysa.GuiExtensions.SetpointControl _lowCurrentSetpointControl;
    }
}
