namespace belvoRix.GUI
{
  partial class LedStatusControlTorXs
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblLedStatus = new System.Windows.Forms.Label();
      this.grpBoxLedStatus = new belvoRix.Grouper();
      this.label24 = new System.Windows.Forms.Label();
      this.pbLed1 = new System.Windows.Forms.PictureBox();
      this.label27 = new System.Windows.Forms.Label();
      this.pbLed2 = new System.Windows.Forms.PictureBox();
      this.label25 = new System.Windows.Forms.Label();
      this.pbLed4 = new System.Windows.Forms.PictureBox();
      this.grpBoxLedStatus.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbLed1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbLed2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbLed4)).BeginInit();
      this.SuspendLayout();
      // 
      // lblLedStatus
      // 
      this.lblLedStatus.AutoSize = true;
      this.lblLedStatus.Location = new System.Drawing.Point(0, 0);
      this.lblLedStatus.Name = "lblLedStatus";
      this.lblLedStatus.Size = new System.Drawing.Size(61, 13);
      this.lblLedStatus.TabIndex = 57;
      this.lblLedStatus.Text = "LED Status";
      // 
      // grpBoxLedStatus
      // 
      this.grpBoxLedStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grpBoxLedStatus.BackgroundColor = System.Drawing.SystemColors.Control;
      this.grpBoxLedStatus.BackgroundGradientColor = System.Drawing.Color.White;
      this.grpBoxLedStatus.BackgroundGradientMode = belvoRix.Grouper.GroupBoxGradientMode.None;
      this.grpBoxLedStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
      this.grpBoxLedStatus.BorderThickness = 2F;
      this.grpBoxLedStatus.Controls.Add(this.label24);
      this.grpBoxLedStatus.Controls.Add(this.pbLed1);
      this.grpBoxLedStatus.Controls.Add(this.label27);
      this.grpBoxLedStatus.Controls.Add(this.pbLed2);
      this.grpBoxLedStatus.Controls.Add(this.label25);
      this.grpBoxLedStatus.Controls.Add(this.pbLed4);
      this.grpBoxLedStatus.CustomGroupBoxColor = System.Drawing.Color.White;
      this.grpBoxLedStatus.GroupImage = null;
      this.grpBoxLedStatus.GroupTitle = "";
      this.grpBoxLedStatus.Location = new System.Drawing.Point(0, 8);
      this.grpBoxLedStatus.Name = "grpBoxLedStatus";
      this.grpBoxLedStatus.Padding = new System.Windows.Forms.Padding(1);
      this.grpBoxLedStatus.PaintGroupBox = false;
      this.grpBoxLedStatus.RoundCorners = 10;
      this.grpBoxLedStatus.ShadowColor = System.Drawing.Color.DarkGray;
      this.grpBoxLedStatus.ShadowControl = false;
      this.grpBoxLedStatus.ShadowThickness = 3;
      this.grpBoxLedStatus.Size = new System.Drawing.Size(170, 79);
      this.grpBoxLedStatus.TabIndex = 58;
      // 
      // label24
      // 
      this.label24.AutoSize = true;
      this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label24.Location = new System.Drawing.Point(6, 17);
      this.label24.Name = "label24";
      this.label24.Size = new System.Drawing.Size(46, 12);
      this.label24.TabIndex = 73;
      this.label24.Text = "Power On";
      // 
      // pbLed1
      // 
      this.pbLed1.Location = new System.Drawing.Point(68, 21);
      this.pbLed1.Name = "pbLed1";
      this.pbLed1.Size = new System.Drawing.Size(8, 8);
      this.pbLed1.TabIndex = 69;
      this.pbLed1.TabStop = false;
      // 
      // label27
      // 
      this.label27.AutoSize = true;
      this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label27.Location = new System.Drawing.Point(6, 45);
      this.label27.Name = "label27";
      this.label27.Size = new System.Drawing.Size(25, 12);
      this.label27.TabIndex = 76;
      this.label27.Text = "Error";
      // 
      // pbLed2
      // 
      this.pbLed2.Location = new System.Drawing.Point(68, 35);
      this.pbLed2.Name = "pbLed2";
      this.pbLed2.Size = new System.Drawing.Size(8, 8);
      this.pbLed2.TabIndex = 70;
      this.pbLed2.TabStop = false;
      // 
      // label25
      // 
      this.label25.AutoSize = true;
      this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label25.Location = new System.Drawing.Point(6, 31);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(42, 12);
      this.label25.TabIndex = 74;
      this.label25.Text = "Laser On";
      // 
      // pbLed4
      // 
      this.pbLed4.Location = new System.Drawing.Point(68, 49);
      this.pbLed4.Name = "pbLed4";
      this.pbLed4.Size = new System.Drawing.Size(8, 8);
      this.pbLed4.TabIndex = 72;
      this.pbLed4.TabStop = false;
      // 
      // LedStatusControlTorXs
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.lblLedStatus);
      this.Controls.Add(this.grpBoxLedStatus);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.Name = "LedStatusControlTorXs";
      this.Size = new System.Drawing.Size(170, 87);
      this.grpBoxLedStatus.ResumeLayout(false);
      this.grpBoxLedStatus.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbLed1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbLed2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbLed4)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lblLedStatus;
    private Grouper grpBoxLedStatus;
    private System.Windows.Forms.PictureBox pbLed4;
    private System.Windows.Forms.PictureBox pbLed1;
    private System.Windows.Forms.PictureBox pbLed2;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.Label label27;
  }
}
