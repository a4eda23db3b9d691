namespace belvoRix
{
    partial class ExternalTriggerModeLevel2Control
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
        	this.rbExternalTrigger = new System.Windows.Forms.RadioButton();
        	this.triggCurrLbl = new System.Windows.Forms.Label();
        	this.lblTriggCurr = new System.Windows.Forms.Label();
        	this.numCurrent = new belvoRix.GUIUtils.CustomNumericTextBox();
        	this.lblPwmDac = new System.Windows.Forms.Label();
        	this.numPwm = new belvoRix.GUIUtils.CustomNumericTextBox();
        	this.lblPwm = new System.Windows.Forms.Label();
        	this.SuspendLayout();
        	// 
        	// rbExternalTrigger
        	// 
        	this.rbExternalTrigger.AutoSize = true;
        	this.rbExternalTrigger.Location = new System.Drawing.Point(3, 4);
        	this.rbExternalTrigger.Name = "rbExternalTrigger";
        	this.rbExternalTrigger.Size = new System.Drawing.Size(99, 17);
        	this.rbExternalTrigger.TabIndex = 17;
        	this.rbExternalTrigger.TabStop = true;
        	this.rbExternalTrigger.Text = "External Trigger";
        	this.rbExternalTrigger.UseVisualStyleBackColor = true;
        	this.rbExternalTrigger.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbExternalTrigger_MouseClick);
        	// 
        	// triggCurrLbl
        	// 
        	this.triggCurrLbl.AutoSize = true;
        	this.triggCurrLbl.Location = new System.Drawing.Point(239, 6);
        	this.triggCurrLbl.Name = "triggCurrLbl";
        	this.triggCurrLbl.Size = new System.Drawing.Size(22, 13);
        	this.triggCurrLbl.TabIndex = 75;
        	this.triggCurrLbl.Text = "mA";
        	// 
        	// lblTriggCurr
        	// 
        	this.lblTriggCurr.AutoSize = true;
        	this.lblTriggCurr.Location = new System.Drawing.Point(120, 5);
        	this.lblTriggCurr.Name = "lblTriggCurr";
        	this.lblTriggCurr.Size = new System.Drawing.Size(60, 13);
        	this.lblTriggCurr.TabIndex = 78;
        	this.lblTriggCurr.Text = "Set Current";
        	// 
        	// numCurrent
        	// 
        	this.numCurrent.AllowSpace = false;
        	this.numCurrent.BackColor = System.Drawing.SystemColors.Window;
        	this.numCurrent.Location = new System.Drawing.Point(192, 3);
        	this.numCurrent.Name = "numCurrent";
        	this.numCurrent.Size = new System.Drawing.Size(41, 20);
        	this.numCurrent.TabIndex = 73;
        	this.numCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        	this.numCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.triggCurrent_keyPressed);
        	// 
        	// lblPwmDac
        	// 
        	this.lblPwmDac.AutoSize = true;
        	this.lblPwmDac.Location = new System.Drawing.Point(239, 31);
        	this.lblPwmDac.Name = "lblPwmDac";
        	this.lblPwmDac.Size = new System.Drawing.Size(34, 13);
        	this.lblPwmDac.TabIndex = 18;
        	this.lblPwmDac.Text = "DACs";
        	// 
        	// numPwm
        	// 
        	this.numPwm.AllowSpace = false;
        	this.numPwm.BackColor = System.Drawing.SystemColors.Window;
        	this.numPwm.Location = new System.Drawing.Point(192, 29);
        	this.numPwm.Name = "numPwm";
        	this.numPwm.Size = new System.Drawing.Size(41, 20);
        	this.numPwm.TabIndex = 19;
        	this.numPwm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        	this.numPwm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pwm_KeyPress);
        	// 
        	// lblPwm
        	// 
        	this.lblPwm.AutoSize = true;
        	this.lblPwm.Location = new System.Drawing.Point(120, 31);
        	this.lblPwm.Name = "lblPwm";
        	this.lblPwm.Size = new System.Drawing.Size(34, 13);
        	this.lblPwm.TabIndex = 77;
        	this.lblPwm.Text = "PWM";
        	// 
        	// ExternalTriggerModeLevel2Control
        	// 
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        	this.Controls.Add(this.lblTriggCurr);
        	this.Controls.Add(this.lblPwm);
        	this.Controls.Add(this.triggCurrLbl);
        	this.Controls.Add(this.numCurrent);
        	this.Controls.Add(this.numPwm);
        	this.Controls.Add(this.lblPwmDac);
        	this.Controls.Add(this.rbExternalTrigger);
        	this.DoubleBuffered = true;
        	this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        	this.Name = "ExternalTriggerModeLevel2Control";
        	this.Size = new System.Drawing.Size(381, 55);
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton rbExternalTrigger;
        private GUIUtils.CustomNumericTextBox numCurrent;
        private System.Windows.Forms.Label triggCurrLbl;
        private System.Windows.Forms.Label lblTriggCurr;
        private System.Windows.Forms.Label lblPwmDac;
        private GUIUtils.CustomNumericTextBox numPwm;
        private System.Windows.Forms.Label lblPwm;
    }
}
