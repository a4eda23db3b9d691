namespace belvoRix.GUI
{
    partial class MLDForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MLDForm));
            this.basePlateControl1 = new belvoRix.BasePlateControl();
            this.operationModesControl1 = new belvoRix.GUI.OperationModesMLDControl();
            this.faultStatusControl1 = new belvoRix.GUI.FaultStatusControl();
            this.tecSettingsControl1 = new belvoRix.GUI.TecSettingsControl();
            this.ledStatusControl1 = new belvoRix.GUI.LedStatusControlMLD();
            this.autostartControl1 = new belvoRix.GUI.AutostartControlMLD();
            this.cmdControl1 = new belvoRix.GUI.CMDControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // basePlateControl1
            // 
            this.basePlateControl1.BackColor = System.Drawing.Color.Transparent;
            this.basePlateControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.basePlateControl1.Location = new System.Drawing.Point(14, 268);
            this.basePlateControl1.Name = "basePlateControl1";
            this.basePlateControl1.Size = new System.Drawing.Size(556, 101);
            this.basePlateControl1.TabIndex = 65;
            // 
            // operationModesControl1
            // 
            this.operationModesControl1.AutoSize = true;
            this.operationModesControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.operationModesControl1.BackColor = System.Drawing.Color.Transparent;
            this.operationModesControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.operationModesControl1.Location = new System.Drawing.Point(3, 3);
            this.operationModesControl1.Name = "operationModesControl1";
            this.operationModesControl1.Size = new System.Drawing.Size(416, 59);
            this.operationModesControl1.TabIndex = 67;
            // 
            // faultStatusControl1
            // 
            this.faultStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.faultStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.faultStatusControl1.Location = new System.Drawing.Point(3, 130);
            this.faultStatusControl1.Name = "faultStatusControl1";
            this.faultStatusControl1.Size = new System.Drawing.Size(416, 57);
            this.faultStatusControl1.TabIndex = 69;
            // 
            // tecSettingsControl1
            // 
            this.tecSettingsControl1.BackColor = System.Drawing.Color.Transparent;
            this.tecSettingsControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tecSettingsControl1.Location = new System.Drawing.Point(14, 142);
            this.tecSettingsControl1.Name = "tecSettingsControl1";
            this.tecSettingsControl1.Size = new System.Drawing.Size(556, 120);
            this.tecSettingsControl1.TabIndex = 70;
            // 
            // ledStatusControl1
            // 
            this.ledStatusControl1.AutoSize = true;
            this.ledStatusControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ledStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.ledStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ledStatusControl1.Location = new System.Drawing.Point(3, 193);
            this.ledStatusControl1.Name = "ledStatusControl1";
            this.ledStatusControl1.Size = new System.Drawing.Size(176, 87);
            this.ledStatusControl1.TabIndex = 71;
            // 
            // autostartControl1
            // 
            this.autostartControl1.BackColor = System.Drawing.Color.Transparent;
            this.autostartControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.autostartControl1.Location = new System.Drawing.Point(439, 378);
            this.autostartControl1.Name = "autostartControl1";
            this.autostartControl1.Size = new System.Drawing.Size(131, 385);
            this.autostartControl1.TabIndex = 72;
            // 
            // cmdControl1
            // 
            this.cmdControl1.BackColor = System.Drawing.Color.Transparent;
            this.cmdControl1.Location = new System.Drawing.Point(3, 68);
            this.cmdControl1.Name = "cmdControl1";
            this.cmdControl1.Size = new System.Drawing.Size(416, 56);
            this.cmdControl1.TabIndex = 73;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.operationModesControl1);
            this.flowLayoutPanel1.Controls.Add(this.cmdControl1);
            this.flowLayoutPanel1.Controls.Add(this.faultStatusControl1);
            this.flowLayoutPanel1.Controls.Add(this.ledStatusControl1);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(15, 378);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(422, 283);
            this.flowLayoutPanel1.TabIndex = 74;
            // 
            // MLDForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(598, 786);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.autostartControl1);
            this.Controls.Add(this.tecSettingsControl1);
            this.Controls.Add(this.basePlateControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(614, 825);
            this.Name = "MLDForm";
            this.Controls.SetChildIndex(this.lbModelNumber, 0);
            this.Controls.SetChildIndex(this.lbSerialNumber, 0);
            this.Controls.SetChildIndex(this.lbOperatingHours, 0);
            this.Controls.SetChildIndex(this.lbModelNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbSerialNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbOperatingHoursWrite, 0);
            this.Controls.SetChildIndex(this.basePlateControl1, 0);
            this.Controls.SetChildIndex(this.tecSettingsControl1, 0);
            this.Controls.SetChildIndex(this.autostartControl1, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BasePlateControl basePlateControl1;
        private OperationModesMLDControl operationModesControl1;
        private FaultStatusControl faultStatusControl1;
        private TecSettingsControl tecSettingsControl1;
        private LedStatusControlMLD ledStatusControl1;
        private AutostartControlMLD autostartControl1;
        private CMDControl cmdControl1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
