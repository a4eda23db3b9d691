namespace belvoRix.GUI
{
    partial class PowerModeControl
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
            if (disposing && laser != null)
            {
                laser.LaserUpdatedEvent -= UpdateGui;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.tbPower = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.laserPower = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.SuspendLayout();
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(117, 17);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(26, 13);
            this.lblUnit.TabIndex = 7;
            this.lblUnit.Text = "mW";
            // 
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.Location = new System.Drawing.Point(2, 17);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(59, 13);
            this.lblCurrent.TabIndex = 5;
            this.lblCurrent.Text = "Set Power:";
            // 
            // tbPower
            // 
            this.tbPower.AllowSpace = false;
            this.tbPower.BackColor = System.Drawing.SystemColors.Window;
            this.tbPower.Location = new System.Drawing.Point(63, 14);
            this.tbPower.Name = "tbPower";
            this.tbPower.Size = new System.Drawing.Size(48, 20);
            this.tbPower.TabIndex = 6;
            this.tbPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbPower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPower_KeyPress);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(191, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "mW";
            // 
            // laserPower
            // 
            this.laserPower.AllowSpace = false;
            this.laserPower.BackColor = System.Drawing.SystemColors.Control;
            this.laserPower.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.laserPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.laserPower.Location = new System.Drawing.Point(143, 17);
            this.laserPower.Name = "laserPower";
            this.laserPower.ReadOnly = true;
            this.laserPower.Size = new System.Drawing.Size(42, 13);
            this.laserPower.TabIndex = 8;
            this.laserPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PowerModeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.laserPower);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.tbPower);
            this.Controls.Add(this.lblCurrent);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "PowerModeControl";
            this.Size = new System.Drawing.Size(221, 101);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblUnit;
        private belvoRix.GUIUtils.CustomNumericTextBox tbPower;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Label label1;
        private belvoRix.GUIUtils.CustomNumericTextBox laserPower;
    }
}
