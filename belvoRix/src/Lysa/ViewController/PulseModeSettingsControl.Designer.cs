namespace belvoRix.Lysa.ViewController
{
    partial class PulseModeSettingsControl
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
            this._pulseWidthSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this._highCurrentSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this._lowCurrentSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this._groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBox1
            // 
            this._groupBox1.Controls.Add(this._lowCurrentSetpointControl);
            this._groupBox1.Controls.Add(this._pulseWidthSetpointControl);
            this._groupBox1.Controls.Add(this._highCurrentSetpointControl);
            this._groupBox1.Location = new System.Drawing.Point(22, -4);
            this._groupBox1.Name = "_groupBox1";
            this._groupBox1.Size = new System.Drawing.Size(361, 72);
            this._groupBox1.TabIndex = 11;
            this._groupBox1.TabStop = false;
            // 
            // _pulseWidthSetpointControl
            // 
            this._pulseWidthSetpointControl.Description = "Pulse Width:";
            this._pulseWidthSetpointControl.DescriptionEnabled = true;
            this._pulseWidthSetpointControl.DescriptionWidth = 80;
            this._pulseWidthSetpointControl.Location = new System.Drawing.Point(9, 14);
            this._pulseWidthSetpointControl.MaximumSize = new System.Drawing.Size(0, 28);
            this._pulseWidthSetpointControl.Name = "_pulseWidthSetpointControl";
            this._pulseWidthSetpointControl.Size = new System.Drawing.Size(146, 28);
            this._pulseWidthSetpointControl.TabIndex = 8;
            this._pulseWidthSetpointControl.ValueWidth = 40;
            // 
            // _highCurrentSetpointControl
            // 
            this._highCurrentSetpointControl.Description = "High Current:";
            this._highCurrentSetpointControl.DescriptionEnabled = true;
            this._highCurrentSetpointControl.DescriptionWidth = 100;
            this._highCurrentSetpointControl.Location = new System.Drawing.Point(163, 14);
            this._highCurrentSetpointControl.MaximumSize = new System.Drawing.Size(0, 28);
            this._highCurrentSetpointControl.Name = "_highCurrentSetpointControl";
            this._highCurrentSetpointControl.Size = new System.Drawing.Size(166, 28);
            this._highCurrentSetpointControl.TabIndex = 6;
            this._highCurrentSetpointControl.ValueWidth = 40;
            // 
            // _lowCurrentSetpointControl
            // 
            this._lowCurrentSetpointControl.Description = "Low Current:";
            this._lowCurrentSetpointControl.DescriptionEnabled = true;
            this._lowCurrentSetpointControl.DescriptionWidth = 100;
            this._lowCurrentSetpointControl.Location = new System.Drawing.Point(163, 42);
            this._lowCurrentSetpointControl.MaximumSize = new System.Drawing.Size(0, 28);
            this._lowCurrentSetpointControl.Name = "_lowCurrentSetpointControl";
            this._lowCurrentSetpointControl.Size = new System.Drawing.Size(166, 28);
            this._lowCurrentSetpointControl.TabIndex = 7;
            this._lowCurrentSetpointControl.ValueWidth = 40;
            // 
            // PulseModeSettingsControl
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.MinimumSize = new System.Drawing.Size(400, 30);
            this.Name = "PulseModeSettingsControl";
            this.Size = new System.Drawing.Size(400, 71);
            this._groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox _groupBox1;
        private belvoRix.Lysa.GuiExtensions.SetpointControl _highCurrentSetpointControl;
        private belvoRix.Lysa.GuiExtensions.SetpointControl _lowCurrentSetpointControl;
        private belvoRix.Lysa.GuiExtensions.SetpointControl _pulseWidthSetpointControl;
    }
}
