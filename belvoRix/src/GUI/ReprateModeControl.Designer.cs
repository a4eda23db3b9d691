namespace belvoRix.GUI
{
    partial class ReprateModeControl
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
            this.lblSetRepRateUnit = new System.Windows.Forms.Label();
            this.lblSetRepRate = new System.Windows.Forms.Label();
            this.lblRepRate = new System.Windows.Forms.Label();
            this.lblRepRateUnit = new System.Windows.Forms.Label();
            this.tbRepRate = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.tbSetRepRate = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.SuspendLayout();
            // 
            // lblSetRepRateUnit
            // 
            this.lblSetRepRateUnit.Location = new System.Drawing.Point(116, 24);
            this.lblSetRepRateUnit.Name = "lblSetRepRateUnit";
            this.lblSetRepRateUnit.Size = new System.Drawing.Size(26, 13);
            this.lblSetRepRateUnit.TabIndex = 11;
            this.lblSetRepRateUnit.Text = "kHz";
            // 
            // lblSetRepRate
            // 
            this.lblSetRepRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetRepRate.Location = new System.Drawing.Point(0, 21);
            this.lblSetRepRate.Name = "lblSetRepRate";
            this.lblSetRepRate.Size = new System.Drawing.Size(75, 13);
            this.lblSetRepRate.TabIndex = 8;
            this.lblSetRepRate.Text = "Set Rep. Rate";
            // 
            // lblRepRate
            // 
            this.lblRepRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRepRate.Location = new System.Drawing.Point(0, 47);
            this.lblRepRate.Name = "lblRepRate";
            this.lblRepRate.Size = new System.Drawing.Size(56, 13);
            this.lblRepRate.TabIndex = 12;
            this.lblRepRate.Text = "Rep. Rate";
            // 
            // lblRepRateUnit
            // 
            this.lblRepRateUnit.Location = new System.Drawing.Point(116, 47);
            this.lblRepRateUnit.Name = "lblRepRateUnit";
            this.lblRepRateUnit.Size = new System.Drawing.Size(26, 13);
            this.lblRepRateUnit.TabIndex = 14;
            this.lblRepRateUnit.Text = "kHz";
            // 
            // tbRepRate
            // 
            this.tbRepRate.AllowSpace = false;
            this.tbRepRate.BackColor = System.Drawing.SystemColors.Control;
            this.tbRepRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbRepRate.Location = new System.Drawing.Point(75, 47);
            this.tbRepRate.Name = "tbRepRate";
            this.tbRepRate.ReadOnly = true;
            this.tbRepRate.Size = new System.Drawing.Size(40, 13);
            this.tbRepRate.TabIndex = 13;
            // 
            // tbSetRepRate
            // 
            this.tbSetRepRate.AllowSpace = false;
            this.tbSetRepRate.BackColor = System.Drawing.SystemColors.Window;
            this.tbSetRepRate.Location = new System.Drawing.Point(75, 21);
            this.tbSetRepRate.Name = "tbSetRepRate";
            this.tbSetRepRate.Size = new System.Drawing.Size(40, 20);
            this.tbSetRepRate.TabIndex = 10;
            this.tbSetRepRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetRepRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetRepRate_KeyPress);
            // 
            // ReprateModeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblRepRateUnit);
            this.Controls.Add(this.tbRepRate);
            this.Controls.Add(this.lblRepRate);
            this.Controls.Add(this.lblSetRepRateUnit);
            this.Controls.Add(this.tbSetRepRate);
            this.Controls.Add(this.lblSetRepRate);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "ReprateModeControl";
            this.Size = new System.Drawing.Size(221, 101);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSetRepRateUnit;
        private belvoRix.GUIUtils.CustomNumericTextBox tbSetRepRate;
        private System.Windows.Forms.Label lblSetRepRate;
        private System.Windows.Forms.Label lblRepRate;
        private belvoRix.GUIUtils.CustomNumericTextBox tbRepRate;
        private System.Windows.Forms.Label lblRepRateUnit;
    }
}
