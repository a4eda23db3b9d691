namespace belvoRix.GUI
{
    partial class OdinForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MeasuredControl measuredControl1;
        private FaultStatusControl faultStatusControl1;
        private OperationModesControl operationModesControl1;
        private WavelenghtControl wavelenghtControl1;
        private AutostartControl autostartControl1;
        private belvoRix.GUI.TecSettingsControl tecSettingsControl1;
        private LedStatusControl ledStatusControl1;
        private belvoRix.GUI.CMDControl cmdControl1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OdinForm));
            this.measuredControl1 = new belvoRix.GUI.MeasuredControl();
            this.faultStatusControl1 = new belvoRix.GUI.FaultStatusControl();
            this.operationModesControl1 = new belvoRix.GUI.OperationModesControl();
            this.wavelenghtControl1 = new belvoRix.GUI.WavelenghtControl();
            this.autostartControl1 = new belvoRix.GUI.AutostartControl();
            this.tecSettingsControl1 = new belvoRix.GUI.TecSettingsControl();
            this.ledStatusControl1 = new belvoRix.GUI.LedStatusControl();
            this.cmdControl1 = new belvoRix.GUI.CMDControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // measuredControl1
            // 
            this.measuredControl1.BackColor = System.Drawing.Color.Transparent;
            this.measuredControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.measuredControl1.Location = new System.Drawing.Point(185, 3);
            this.measuredControl1.Name = "measuredControl1";
            this.measuredControl1.Size = new System.Drawing.Size(230, 87);
            this.measuredControl1.TabIndex = 67;
            // 
            // faultStatusControl1
            // 
            this.faultStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.faultStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.faultStatusControl1.Location = new System.Drawing.Point(3, 223);
            this.faultStatusControl1.Name = "faultStatusControl1";
            this.faultStatusControl1.Size = new System.Drawing.Size(416, 70);
            this.faultStatusControl1.TabIndex = 68;
            // 
            // operationModesControl1
            // 
            this.operationModesControl1.AutoSize = true;
            this.operationModesControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.operationModesControl1.BackColor = System.Drawing.Color.Transparent;
            this.operationModesControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.operationModesControl1.Location = new System.Drawing.Point(3, 3);
            this.operationModesControl1.MinimumSize = new System.Drawing.Size(416, 0);
            this.operationModesControl1.Name = "operationModesControl1";
            this.operationModesControl1.Size = new System.Drawing.Size(416, 59);
            this.operationModesControl1.TabIndex = 69;
            // 
            // wavelenghtControl1
            // 
            this.wavelenghtControl1.BackColor = System.Drawing.Color.Transparent;
            this.wavelenghtControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.wavelenghtControl1.Location = new System.Drawing.Point(3, 68);
            this.wavelenghtControl1.Name = "wavelenghtControl1";
            this.wavelenghtControl1.Size = new System.Drawing.Size(416, 85);
            this.wavelenghtControl1.TabIndex = 70;
            // 
            // autostartControl1
            // 
            this.autostartControl1.BackColor = System.Drawing.Color.Transparent;
            this.autostartControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.autostartControl1.Location = new System.Drawing.Point(439, 361);
            this.autostartControl1.Margin = new System.Windows.Forms.Padding(0);
            this.autostartControl1.Name = "autostartControl1";
            this.autostartControl1.Size = new System.Drawing.Size(131, 496);
            this.autostartControl1.TabIndex = 71;
            // 
            // tecSettingsControl1
            // 
            this.tecSettingsControl1.BackColor = System.Drawing.Color.Transparent;
            this.tecSettingsControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tecSettingsControl1.Location = new System.Drawing.Point(14, 142);
            this.tecSettingsControl1.Name = "tecSettingsControl1";
            this.tecSettingsControl1.Size = new System.Drawing.Size(556, 201);
            this.tecSettingsControl1.TabIndex = 72;
            // 
            // ledStatusControl1
            // 
            this.ledStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.ledStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ledStatusControl1.Location = new System.Drawing.Point(3, 3);
            this.ledStatusControl1.Name = "ledStatusControl1";
            this.ledStatusControl1.Size = new System.Drawing.Size(176, 87);
            this.ledStatusControl1.TabIndex = 73;
            // 
            // cmdControl1
            // 
            this.cmdControl1.BackColor = System.Drawing.Color.Transparent;
            this.cmdControl1.Location = new System.Drawing.Point(3, 159);
            this.cmdControl1.Name = "cmdControl1";
            this.cmdControl1.Size = new System.Drawing.Size(416, 58);
            this.cmdControl1.TabIndex = 74;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.operationModesControl1);
            this.flowLayoutPanel1.Controls.Add(this.wavelenghtControl1);
            this.flowLayoutPanel1.Controls.Add(this.cmdControl1);
            this.flowLayoutPanel1.Controls.Add(this.faultStatusControl1);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(11, 361);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(422, 404);
            this.flowLayoutPanel1.TabIndex = 75;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ledStatusControl1);
            this.panel1.Controls.Add(this.measuredControl1);
            this.panel1.Location = new System.Drawing.Point(3, 299);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(416, 102);
            this.panel1.TabIndex = 76;
            // 
            // OdinForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(597, 864);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tecSettingsControl1);
            this.Controls.Add(this.autostartControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OdinForm";
            this.Controls.SetChildIndex(this.lbModelNumber, 0);
            this.Controls.SetChildIndex(this.lbSerialNumber, 0);
            this.Controls.SetChildIndex(this.lbOperatingHours, 0);
            this.Controls.SetChildIndex(this.lbModelNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbSerialNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbOperatingHoursWrite, 0);
            this.Controls.SetChildIndex(this.autostartControl1, 0);
            this.Controls.SetChildIndex(this.tecSettingsControl1, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        
    }
}
