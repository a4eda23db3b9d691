namespace belvoRix.GUI
{
    partial class LedStatusControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblLedStatus;
        private Grouper grpBoxLedStatus;
        protected System.Windows.Forms.Label lblPowerOn;
        protected System.Windows.Forms.PictureBox ledPowerOn;
        protected System.Windows.Forms.Label lblError;
        protected System.Windows.Forms.PictureBox ledLaserOn;
        protected System.Windows.Forms.Label lblLaserLock;
        protected System.Windows.Forms.PictureBox ledLaserLock;
        protected System.Windows.Forms.Label lblLaserOn;
        protected System.Windows.Forms.PictureBox ledError;
        protected System.Windows.Forms.Label lbInterlock;
        protected System.Windows.Forms.PictureBox ledInterlock;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLedStatus = new System.Windows.Forms.Label();
            this.grpBoxLedStatus = new Grouper();
            this.lblPowerOn = new System.Windows.Forms.Label();
            this.ledPowerOn = new System.Windows.Forms.PictureBox();
            this.lblError = new System.Windows.Forms.Label();
            this.ledLaserOn = new System.Windows.Forms.PictureBox();
            this.lblLaserLock = new System.Windows.Forms.Label();
            this.ledLaserLock = new System.Windows.Forms.PictureBox();
            this.lblLaserOn = new System.Windows.Forms.Label();
            this.ledError = new System.Windows.Forms.PictureBox();
            this.lbInterlock = new System.Windows.Forms.Label();
            this.ledInterlock = new System.Windows.Forms.PictureBox();
            this.grpBoxLedStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledPowerOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledLaserOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledLaserLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledInterlock)).BeginInit();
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
            this.grpBoxLedStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpBoxLedStatus.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grpBoxLedStatus.BackgroundGradientColor = System.Drawing.Color.White;
            this.grpBoxLedStatus.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpBoxLedStatus.BorderColor = System.Drawing.Color.FromArgb(0, 166, 235);
            this.grpBoxLedStatus.BorderThickness = 2F;
            this.grpBoxLedStatus.Controls.Add(this.lbInterlock);
            this.grpBoxLedStatus.Controls.Add(this.ledInterlock);
            this.grpBoxLedStatus.Controls.Add(this.lblPowerOn);
            this.grpBoxLedStatus.Controls.Add(this.ledPowerOn);
            this.grpBoxLedStatus.Controls.Add(this.lblError);
            this.grpBoxLedStatus.Controls.Add(this.ledLaserOn);
            this.grpBoxLedStatus.Controls.Add(this.lblLaserLock);
            this.grpBoxLedStatus.Controls.Add(this.ledLaserLock);
            this.grpBoxLedStatus.Controls.Add(this.lblLaserOn);
            this.grpBoxLedStatus.Controls.Add(this.ledError);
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
            // lblPowerOn
            // 
            this.lblPowerOn.AutoSize = true;
            this.lblPowerOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPowerOn.Location = new System.Drawing.Point(6, 17);
            this.lblPowerOn.Name = "lblPowerOn";
            this.lblPowerOn.Size = new System.Drawing.Size(46, 12);
            this.lblPowerOn.TabIndex = 73;
            this.lblPowerOn.Text = "Power On";
            // 
            // ledPowerOn
            // 
            this.ledPowerOn.Location = new System.Drawing.Point(68, 21);
            this.ledPowerOn.Name = "ledPowerOn";
            this.ledPowerOn.Size = new System.Drawing.Size(8, 8);
            this.ledPowerOn.TabIndex = 69;
            this.ledPowerOn.TabStop = false;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.Location = new System.Drawing.Point(6, 59);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(25, 12);
            this.lblError.TabIndex = 76;
            this.lblError.Text = "Error";
            // 
            // ledLaserOn
            // 
            this.ledLaserOn.Location = new System.Drawing.Point(68, 35);
            this.ledLaserOn.Name = "ledLaserOn";
            this.ledLaserOn.Size = new System.Drawing.Size(8, 8);
            this.ledLaserOn.TabIndex = 70;
            this.ledLaserOn.TabStop = false;
            // 
            // lblLaserLock
            // 
            this.lblLaserLock.AutoSize = true;
            this.lblLaserLock.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLaserLock.Location = new System.Drawing.Point(6, 45);
            this.lblLaserLock.Name = "lblLaserLock";
            this.lblLaserLock.Size = new System.Drawing.Size(50, 12);
            this.lblLaserLock.TabIndex = 75;
            this.lblLaserLock.Text = "Laser Lock";
            // 
            // ledLaserLock
            // 
            this.ledLaserLock.Location = new System.Drawing.Point(68, 49);
            this.ledLaserLock.Name = "ledLaserLock";
            this.ledLaserLock.Size = new System.Drawing.Size(8, 8);
            this.ledLaserLock.TabIndex = 71;
            this.ledLaserLock.TabStop = false;
            // 
            // lblLaserOn
            // 
            this.lblLaserOn.AutoSize = true;
            this.lblLaserOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLaserOn.Location = new System.Drawing.Point(6, 31);
            this.lblLaserOn.Name = "lblLaserOn";
            this.lblLaserOn.Size = new System.Drawing.Size(42, 12);
            this.lblLaserOn.TabIndex = 74;
            this.lblLaserOn.Text = "Laser On";
            // 
            // ledError
            // 
            this.ledError.Location = new System.Drawing.Point(68, 63);
            this.ledError.Name = "ledError";
            this.ledError.Size = new System.Drawing.Size(8, 8);
            this.ledError.TabIndex = 72;
            this.ledError.TabStop = false;
            // 
            // lbInterlock
            // 
            this.lbInterlock.AutoSize = true;
            this.lbInterlock.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInterlock.Location = new System.Drawing.Point(82, 45);
            this.lbInterlock.Name = "lbInterlock";
            this.lbInterlock.Size = new System.Drawing.Size(41, 12);
            this.lbInterlock.TabIndex = 78;
            this.lbInterlock.Text = "Interlock";
            this.lbInterlock.Visible = false;
            // 
            // ledInterlock
            // 
            this.ledInterlock.Location = new System.Drawing.Point(144, 49);
            this.ledInterlock.Name = "ledInterlock";
            this.ledInterlock.Size = new System.Drawing.Size(8, 8);
            this.ledInterlock.TabIndex = 77;
            this.ledInterlock.TabStop = false;
            this.ledInterlock.Visible = false;
            // 
            // LedStatusControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblLedStatus);
            this.Controls.Add(this.grpBoxLedStatus);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "LedStatusControl";
            this.Size = new System.Drawing.Size(170, 87);
            this.grpBoxLedStatus.ResumeLayout(false);
            this.grpBoxLedStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledPowerOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledLaserOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledLaserLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledInterlock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
