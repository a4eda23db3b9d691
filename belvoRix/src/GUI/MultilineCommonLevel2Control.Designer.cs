namespace belvoRix.GUI
{
    partial class MultilineCommonLevel2Control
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
            this.lbOpHours = new System.Windows.Forms.Label();
            this.lbWaveLength = new System.Windows.Forms.Label();
            this.pnlWaveLengtBarLevel2 = new System.Windows.Forms.Panel();
            this.cbActive = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lbOpHours
            // 
            this.lbOpHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbOpHours.AutoSize = true;
            this.lbOpHours.Location = new System.Drawing.Point(318, 15);
            this.lbOpHours.Name = "lbOpHours";
            this.lbOpHours.Size = new System.Drawing.Size(56, 13);
            this.lbOpHours.TabIndex = 0;
            this.lbOpHours.Text = "Operation:";
            // 
            // lbWaveLength
            // 
            this.lbWaveLength.AutoSize = true;
            this.lbWaveLength.Location = new System.Drawing.Point(6, 42);
            this.lbWaveLength.Name = "lbWaveLength";
            this.lbWaveLength.Size = new System.Drawing.Size(94, 13);
            this.lbWaveLength.TabIndex = 1;
            this.lbWaveLength.Text = "Laser Wavelength";
            // 
            // pnlWaveLengtBarLevel2
            // 
            this.pnlWaveLengtBarLevel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWaveLengtBarLevel2.ForeColor = System.Drawing.Color.Transparent;
            this.pnlWaveLengtBarLevel2.Location = new System.Drawing.Point(129, 47);
            this.pnlWaveLengtBarLevel2.Name = "pnlWaveLengtBarLevel2";
            this.pnlWaveLengtBarLevel2.Size = new System.Drawing.Size(282, 6);
            this.pnlWaveLengtBarLevel2.TabIndex = 2;
            this.pnlWaveLengtBarLevel2.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlWaveLengthBar_Paint);
            // 
            // cbActive
            // 
            this.cbActive.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbActive.AutoSize = true;
            this.cbActive.BackColor = System.Drawing.Color.DimGray;
            this.cbActive.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.cbActive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbActive.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbActive.Location = new System.Drawing.Point(9, 15);
            this.cbActive.Name = "cbActive";
            this.cbActive.Size = new System.Drawing.Size(47, 23);
            this.cbActive.TabIndex = 13;
            this.cbActive.Text = "Active";
            this.cbActive.UseVisualStyleBackColor = false;
            this.cbActive.Click += new System.EventHandler(this.cbActive_Click);
            // 
            // MultilineCommonLevel2Control
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.cbActive);
            this.Controls.Add(this.pnlWaveLengtBarLevel2);
            this.Controls.Add(this.lbWaveLength);
            this.Controls.Add(this.lbOpHours);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "MultilineCommonLevel2Control";
            this.Size = new System.Drawing.Size(425, 410);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbOpHours;
        private CalibratePower calibratePowerGUI;
        private System.Windows.Forms.Label lbWaveLength;
        private System.Windows.Forms.Panel pnlWaveLengtBarLevel2;
        private System.Windows.Forms.CheckBox cbActive;
    }
}
