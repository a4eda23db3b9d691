namespace belvoRix.GUI
{
    partial class OnOffModulationControl
    {
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.lblUnit = new System.Windows.Forms.Label();
            this.tbModPower = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.cbOnOffMod = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(115, 32);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(32, 17);
            this.lblUnit.TabIndex = 11;
            this.lblUnit.Text = "mW";
            // 
            // tbModPower
            // 
            this.tbModPower.AllowSpace = false;
            this.tbModPower.BackColor = System.Drawing.SystemColors.Window;
            this.tbModPower.Location = new System.Drawing.Point(61, 29);
            this.tbModPower.Name = "tbModPower";
            this.tbModPower.Size = new System.Drawing.Size(48, 23);
            this.tbModPower.TabIndex = 10;
            this.tbModPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbModPower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPower_KeyPress);
            // 
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.Location = new System.Drawing.Point(3, 32);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(76, 17);
            this.lblCurrent.TabIndex = 9;
            this.lblCurrent.Text = "Set Power:";
            // 
            // cbOnOffMod
            // 
            this.cbOnOffMod.AutoSize = true;
            this.cbOnOffMod.Location = new System.Drawing.Point(6, 3);
            this.cbOnOffMod.Name = "cbOnOffMod";
            this.cbOnOffMod.Size = new System.Drawing.Size(145, 21);
            this.cbOnOffMod.TabIndex = 74;
            this.cbOnOffMod.Text = "On/Off Modulation";
            this.cbOnOffMod.UseVisualStyleBackColor = true;
            this.cbOnOffMod.Click += new System.EventHandler(this.cbOnOffMod_Click);
            // 
            // OnOffModulationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cbOnOffMod);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.tbModPower);
            this.Controls.Add(this.lblCurrent);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "OnOffModulationControl";
            this.Size = new System.Drawing.Size(145, 55);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblUnit;
        private belvoRix.GUIUtils.CustomNumericTextBox tbModPower;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.CheckBox cbOnOffMod;
    }
}
