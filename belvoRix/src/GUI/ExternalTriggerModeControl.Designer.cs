using belvoRix.GUIUtils;

namespace belvoRix.GUI
{
    partial class ExternalTriggerModeControl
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
                laser.LaserLogInOutEvent -= HandleLogin;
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
            this.lblCurrent = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.laserCurrent = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.tbCurrent = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.tbPwm = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.lblPwm = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.Location = new System.Drawing.Point(2, 17);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(63, 13);
            this.lblCurrent.TabIndex = 1;
            this.lblCurrent.Text = "Set Current:";
            // 
            // lblUnit
            // 
            this.lblUnit.Location = new System.Drawing.Point(117, 17);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(22, 13);
            this.lblUnit.TabIndex = 3;
            this.lblUnit.Text = "mA";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(191, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "mA";
            // 
            // laserCurrent
            // 
            this.laserCurrent.AllowSpace = false;
            this.laserCurrent.BackColor = System.Drawing.SystemColors.Control;
            this.laserCurrent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.laserCurrent.Location = new System.Drawing.Point(155, 17);
            this.laserCurrent.Name = "laserCurrent";
            this.laserCurrent.ReadOnly = true;
            this.laserCurrent.Size = new System.Drawing.Size(30, 13);
            this.laserCurrent.TabIndex = 4;
            this.laserCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCurrent
            // 
            this.tbCurrent.AllowSpace = false;
            this.tbCurrent.BackColor = System.Drawing.SystemColors.Window;
            this.tbCurrent.Location = new System.Drawing.Point(63, 14);
            this.tbCurrent.Name = "tbCurrent";
            this.tbCurrent.Size = new System.Drawing.Size(48, 20);
            this.tbCurrent.TabIndex = 2;
            this.tbCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCurrent_KeyPress);
            // 
            // tbPwm
            // 
            this.tbPwm.AllowSpace = false;
            this.tbPwm.BackColor = System.Drawing.SystemColors.Window;
            this.tbPwm.Location = new System.Drawing.Point(63, 40);
            this.tbPwm.Name = "tbPwm";
            this.tbPwm.Size = new System.Drawing.Size(48, 20);
            this.tbPwm.TabIndex = 6;
            this.tbPwm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbPwm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPwm_KeyPress);
            // 
            // lblPwm
            // 
            this.lblPwm.AutoSize = true;
            this.lblPwm.Location = new System.Drawing.Point(3, 43);
            this.lblPwm.Name = "lblPwm";
            this.lblPwm.Size = new System.Drawing.Size(34, 13);
            this.lblPwm.TabIndex = 7;
            this.lblPwm.Text = "PWM";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(117, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "DACs";
            // 
            // ExternalTriggerModeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblPwm);
            this.Controls.Add(this.tbPwm);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.laserCurrent);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.tbCurrent);
            this.Controls.Add(this.lblCurrent);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "ExternalTriggerModeControl";
            this.Size = new System.Drawing.Size(221, 101);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCurrent;
        private CustomNumericTextBox tbCurrent;
        private System.Windows.Forms.Label lblUnit;
        private CustomNumericTextBox laserCurrent;
        private System.Windows.Forms.Label label1;
        private CustomNumericTextBox tbPwm;
        private System.Windows.Forms.Label lblPwm;
        private System.Windows.Forms.Label label2;
    }
}
