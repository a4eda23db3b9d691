using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace belvoRix.GUI
{
    partial class LysaLedStatusControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLedStatus = new System.Windows.Forms.Label();
            this.grpBoxLedStatus = new Grouper();
            this.label24 = new System.Windows.Forms.Label();
            this._powerOnLed = new System.Windows.Forms.PictureBox();
            this.label27 = new System.Windows.Forms.Label();
            this._laserOnLed = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this._faultLed = new System.Windows.Forms.PictureBox();
            this.grpBoxLedStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._powerOnLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._laserOnLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._faultLed)).BeginInit();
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
            this.grpBoxLedStatus.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpBoxLedStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.grpBoxLedStatus.BorderThickness = 2F;
            this.grpBoxLedStatus.Controls.Add(this.label24);
            this.grpBoxLedStatus.Controls.Add(this._powerOnLed);
            this.grpBoxLedStatus.Controls.Add(this.label27);
            this.grpBoxLedStatus.Controls.Add(this._laserOnLed);
            this.grpBoxLedStatus.Controls.Add(this.label25);
            this.grpBoxLedStatus.Controls.Add(this._faultLed);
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
            // _powerOnLed
            // 
            this._powerOnLed.Location = new System.Drawing.Point(68, 21);
            this._powerOnLed.Name = "_powerOnLed";
            this._powerOnLed.Size = new System.Drawing.Size(8, 8);
            this._powerOnLed.TabIndex = 69;
            this._powerOnLed.TabStop = false;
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
            // _laserOnLed
            // 
            this._laserOnLed.Location = new System.Drawing.Point(68, 35);
            this._laserOnLed.Name = "_laserOnLed";
            this._laserOnLed.Size = new System.Drawing.Size(8, 8);
            this._laserOnLed.TabIndex = 70;
            this._laserOnLed.TabStop = false;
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
            // _faultLed
            // 
            this._faultLed.Location = new System.Drawing.Point(68, 49);
            this._faultLed.Name = "_faultLed";
            this._faultLed.Size = new System.Drawing.Size(8, 8);
            this._faultLed.TabIndex = 72;
            this._faultLed.TabStop = false;
            // 
            // LysaLedStatusControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblLedStatus);
            this.Controls.Add(this.grpBoxLedStatus);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "LysaLedStatusControl";
            this.Size = new System.Drawing.Size(170, 87);
            this.grpBoxLedStatus.ResumeLayout(false);
            this.grpBoxLedStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._powerOnLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._laserOnLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._faultLed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblLedStatus;
        private Grouper grpBoxLedStatus;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.PictureBox _powerOnLed;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.PictureBox _laserOnLed;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.PictureBox _faultLed;

    }
}
