namespace belvoRix.GUI
{
    partial class TecControl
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
            this.lbFault = new System.Windows.Forms.Label();
            this.cbRunning = new System.Windows.Forms.CheckBox();
            this.lblNr = new System.Windows.Forms.Label();
            this.cbEnabled = new System.Windows.Forms.CheckBox();
            this.lblDrive = new System.Windows.Forms.Label();
            this.lblTemp = new System.Windows.Forms.Label();
            this.nudSetTemp = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetTemp)).BeginInit();
            this.SuspendLayout();
            // 
            // lbFault
            // 
            this.lbFault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFault.ForeColor = System.Drawing.Color.Green;
            this.lbFault.Location = new System.Drawing.Point(393, 4);
            this.lbFault.Name = "lbFault";
            this.lbFault.Size = new System.Drawing.Size(122, 18);
            this.lbFault.TabIndex = 44;
            this.lbFault.Text = "None";
            // 
            // cbRunning
            // 
            this.cbRunning.Location = new System.Drawing.Point(127, 4);
            this.cbRunning.Name = "cbRunning";
            this.cbRunning.Size = new System.Drawing.Size(15, 14);
            this.cbRunning.TabIndex = 41;
            this.cbRunning.UseVisualStyleBackColor = true;
            this.cbRunning.Click += new System.EventHandler(this.cbRunning_Click);
            // 
            // lblNr
            // 
            this.lblNr.Location = new System.Drawing.Point(13, 4);
            this.lblNr.Name = "lblNr";
            this.lblNr.Size = new System.Drawing.Size(47, 13);
            this.lblNr.TabIndex = 43;
            this.lblNr.Text = "1";
            this.lblNr.MouseEnter += new System.EventHandler(this.lblNr_MouseEnter);
            // 
            // cbEnabled
            // 
            this.cbEnabled.Location = new System.Drawing.Point(66, 4);
            this.cbEnabled.Name = "cbEnabled";
            this.cbEnabled.Size = new System.Drawing.Size(15, 14);
            this.cbEnabled.TabIndex = 39;
            this.cbEnabled.UseVisualStyleBackColor = true;
            this.cbEnabled.Click += new System.EventHandler(this.cbEnabled_Click);
            // 
            // lblDrive
            // 
            this.lblDrive.Location = new System.Drawing.Point(189, 4);
            this.lblDrive.Name = "lblDrive";
            this.lblDrive.Size = new System.Drawing.Size(47, 17);
            this.lblDrive.TabIndex = 46;
            this.lblDrive.Text = "1";
            // 
            // lblTemp
            // 
            this.lblTemp.Location = new System.Drawing.Point(333, 4);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(54, 14);
            this.lblTemp.TabIndex = 48;
            this.lblTemp.Text = "25.00";
            // 
            // nudSetTemp
            // 
            this.nudSetTemp.DecimalPlaces = 2;
            this.nudSetTemp.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.nudSetTemp.Location = new System.Drawing.Point(253, 1);
            this.nudSetTemp.Maximum = new decimal(new int[] { 160, 0, 0, 0 });
            this.nudSetTemp.Name = "nudSetTemp";
            this.nudSetTemp.Size = new System.Drawing.Size(55, 20);
            this.nudSetTemp.TabIndex = 49;
            this.nudSetTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSetTemp.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudSetTemp.ValueChanged += new System.EventHandler(this.nudSetTemp_ValueChanged);
            this.nudSetTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudSetTemp_KeyPress);
            // 
            // TecControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.nudSetTemp);
            this.Controls.Add(this.lblTemp);
            this.Controls.Add(this.lblDrive);
            this.Controls.Add(this.lbFault);
            this.Controls.Add(this.cbRunning);
            this.Controls.Add(this.lblNr);
            this.Controls.Add(this.cbEnabled);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.Name = "TecControl";
            this.Size = new System.Drawing.Size(530, 23);
            ((System.ComponentModel.ISupportInitialize)(this.nudSetTemp)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbFault;
        private System.Windows.Forms.CheckBox cbRunning;
        private System.Windows.Forms.Label lblNr;
        private System.Windows.Forms.CheckBox cbEnabled;
        private System.Windows.Forms.Label lblDrive;
        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.NumericUpDown nudSetTemp;
    }
}
