namespace belvoRix.GUI
{
    partial class MDPLForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDPLForm));
            this.tecSettingsControl1 = new belvoRix.GUI.TecSettingsControl();
            this.operationModesControl1 = new belvoRix.GUI.OperationModesMLDControl();
            this.autostartControl1 = new belvoRix.GUI.AutostartControlMDPL();
            this.measuredControl1 = new belvoRix.GUI.MeasuredControl();
            this.faultStatusControl1 = new belvoRix.GUI.FaultStatusControl();
            this.ledStatusControl1 = new belvoRix.GUI.LedStatusControl();
            this.cmdControl1 = new belvoRix.GUI.CMDControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tecSettingsControl1
            // 
            this.tecSettingsControl1.AutoSize = true;
            this.tecSettingsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tecSettingsControl1.BackColor = System.Drawing.Color.Transparent;
            this.tecSettingsControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tecSettingsControl1.Location = new System.Drawing.Point(11, 129);
            this.tecSettingsControl1.Name = "tecSettingsControl1";
            this.tecSettingsControl1.Size = new System.Drawing.Size(560, 161);
            this.tecSettingsControl1.TabIndex = 65;
            // 
            // operationModesControl1
            // 
            this.operationModesControl1.AutoSize = true;
            this.operationModesControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.operationModesControl1.BackColor = System.Drawing.Color.Transparent;
            this.operationModesControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.operationModesControl1.Location = new System.Drawing.Point(3, 3);
            this.operationModesControl1.Name = "operationModesControl1";
            this.operationModesControl1.Size = new System.Drawing.Size(413, 59);
            this.operationModesControl1.TabIndex = 66;
            // 
            // autostartControl1
            // 
            this.autostartControl1.AutoSize = true;
            this.autostartControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.autostartControl1.BackColor = System.Drawing.Color.Transparent;
            this.autostartControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.autostartControl1.Location = new System.Drawing.Point(441, 306);
            this.autostartControl1.Margin = new System.Windows.Forms.Padding(0);
            this.autostartControl1.Name = "autostartControl1";
            this.autostartControl1.Size = new System.Drawing.Size(130, 432);
            this.autostartControl1.TabIndex = 67;
            // 
            // measuredControl1
            // 
            this.measuredControl1.AutoSize = true;
            this.measuredControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.measuredControl1.BackColor = System.Drawing.Color.Transparent;
            this.measuredControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.measuredControl1.Location = new System.Drawing.Point(3, 68);
            this.measuredControl1.Name = "measuredControl1";
            this.measuredControl1.Size = new System.Drawing.Size(417, 101);
            this.measuredControl1.TabIndex = 68;
            // 
            // faultStatusControl1
            // 
            this.faultStatusControl1.AutoSize = true;
            this.faultStatusControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.faultStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.faultStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.faultStatusControl1.Location = new System.Drawing.Point(3, 237);
            this.faultStatusControl1.Name = "faultStatusControl1";
            this.faultStatusControl1.Size = new System.Drawing.Size(417, 65);
            this.faultStatusControl1.TabIndex = 69;
            // 
            // ledStatusControl1
            // 
            this.ledStatusControl1.AutoSize = true;
            this.ledStatusControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ledStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.ledStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ledStatusControl1.Location = new System.Drawing.Point(3, 308);
            this.ledStatusControl1.Name = "ledStatusControl1";
            this.ledStatusControl1.Size = new System.Drawing.Size(176, 87);
            this.ledStatusControl1.TabIndex = 70;
            // 
            // cmdControl1
            // 
            this.cmdControl1.AutoSize = true;
            this.cmdControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmdControl1.BackColor = System.Drawing.Color.Transparent;
            this.cmdControl1.Location = new System.Drawing.Point(3, 175);
            this.cmdControl1.Name = "cmdControl1";
            this.cmdControl1.Size = new System.Drawing.Size(417, 56);
            this.cmdControl1.TabIndex = 71;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.operationModesControl1);
            this.flowLayoutPanel1.Controls.Add(this.measuredControl1);
            this.flowLayoutPanel1.Controls.Add(this.cmdControl1);
            this.flowLayoutPanel1.Controls.Add(this.faultStatusControl1);
            this.flowLayoutPanel1.Controls.Add(this.ledStatusControl1);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(11, 306);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(423, 398);
            this.flowLayoutPanel1.TabIndex = 72;
            // 
            // MDPLForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(606, 817);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.autostartControl1);
            this.Controls.Add(this.tecSettingsControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MDPLForm";
            this.Controls.SetChildIndex(this.tecSettingsControl1, 0);
            this.Controls.SetChildIndex(this.autostartControl1, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.lbModelNumber, 0);
            this.Controls.SetChildIndex(this.lbSerialNumber, 0);
            this.Controls.SetChildIndex(this.lbOperatingHours, 0);
            this.Controls.SetChildIndex(this.lbModelNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbSerialNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbOperatingHoursWrite, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TecSettingsControl tecSettingsControl1;
        private AutostartControlMDPL autostartControl1;
        private MeasuredControl measuredControl1;
        private FaultStatusControl faultStatusControl1;
        private LedStatusControl ledStatusControl1;
        private CMDControl cmdControl1;
        private OperationModesMLDControl operationModesControl1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
