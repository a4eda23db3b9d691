namespace belvoRix.GUI
{
    partial class LDCurrentControl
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
            if (disposing && _laser != null)
            {
                _laser.LaserUpdatedEvent -= UpdateGui;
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
            this.ldCurrentLabel = new System.Windows.Forms.Label();
            this.ldCurrentLabelTitle = new System.Windows.Forms.Label();
            this.ldCurrentUnitLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ldCurrentLabel
            // 
            this.ldCurrentLabel.Location = new System.Drawing.Point(65, 4);
            this.ldCurrentLabel.Name = "ldCurrentLabel";
            this.ldCurrentLabel.Size = new System.Drawing.Size(40, 13);
            this.ldCurrentLabel.TabIndex = 11;
            this.ldCurrentLabel.Text = "1000.0";
            this.ldCurrentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ldCurrentLabelTitle
            // 
            this.ldCurrentLabelTitle.AutoSize = true;
            this.ldCurrentLabelTitle.Location = new System.Drawing.Point(3, 4);
            this.ldCurrentLabelTitle.Name = "ldCurrentLabelTitle";
            this.ldCurrentLabelTitle.Size = new System.Drawing.Size(61, 13);
            this.ldCurrentLabelTitle.TabIndex = 9;
            this.ldCurrentLabelTitle.Text = "LD Current:";
            // 
            // ldCurrentUnitLabel
            // 
            this.ldCurrentUnitLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ldCurrentUnitLabel.AutoSize = true;
            this.ldCurrentUnitLabel.Location = new System.Drawing.Point(103, 4);
            this.ldCurrentUnitLabel.Name = "ldCurrentUnitLabel";
            this.ldCurrentUnitLabel.Size = new System.Drawing.Size(22, 13);
            this.ldCurrentUnitLabel.TabIndex = 12;
            this.ldCurrentUnitLabel.Text = "mA";
            // 
            // LDCurrentControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.ldCurrentUnitLabel);
            this.Controls.Add(this.ldCurrentLabel);
            this.Controls.Add(this.ldCurrentLabelTitle);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "LDCurrentControl";
            this.Size = new System.Drawing.Size(145, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ldCurrentLabel;
        private System.Windows.Forms.Label ldCurrentLabelTitle;
        private System.Windows.Forms.Label ldCurrentUnitLabel;
    }
}
