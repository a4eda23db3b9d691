namespace belvoRix.Lysa.ViewController
{
    partial class AnalogModulationSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _session.LoggedIn -= OnLogIn;
                _session.LoggedOut -= OnLogOut;
                _laser.GetCommandCompletedEventHandler -= OnLaserCommandResponse;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._lowAnalogImpedanceRadioButton = new System.Windows.Forms.RadioButton();
            this._highAnalogImpedanceRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._01VInputVoltageRadioButton = new System.Windows.Forms.RadioButton();
            this._05VInputVoltageRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lowAnalogImpedanceRadioButton
            // 
            this._lowAnalogImpedanceRadioButton.AutoSize = true;
            this._lowAnalogImpedanceRadioButton.Location = new System.Drawing.Point(16, 19);
            this._lowAnalogImpedanceRadioButton.Name = "_lowAnalogImpedanceRadioButton";
            this._lowAnalogImpedanceRadioButton.Size = new System.Drawing.Size(65, 17);
            this._lowAnalogImpedanceRadioButton.TabIndex = 1;
            this._lowAnalogImpedanceRadioButton.TabStop = true;
            this._lowAnalogImpedanceRadioButton.Text = "50 Ohm";
            this._lowAnalogImpedanceRadioButton.UseVisualStyleBackColor = true;
            this._lowAnalogImpedanceRadioButton.Click += new System.EventHandler(this._lowAnalogImpedanceRadioButton_Click);
            // 
            // _highAnalogImpedanceRadioButton
            // 
            this._highAnalogImpedanceRadioButton.AutoSize = true;
            this._highAnalogImpedanceRadioButton.Location = new System.Drawing.Point(16, 40);
            this._highAnalogImpedanceRadioButton.Name = "_highAnalogImpedanceRadioButton";
            this._highAnalogImpedanceRadioButton.Size = new System.Drawing.Size(99, 17);
            this._highAnalogImpedanceRadioButton.TabIndex = 2;
            this._highAnalogImpedanceRadioButton.TabStop = true;
            this._highAnalogImpedanceRadioButton.Text = "High (2 kOhm)";
            this._highAnalogImpedanceRadioButton.UseVisualStyleBackColor = true;
            this._highAnalogImpedanceRadioButton.Click += new System.EventHandler(this._highAnalogImpedanceRadioButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._lowAnalogImpedanceRadioButton);
            this.groupBox1.Controls.Add(this._highAnalogImpedanceRadioButton);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(0, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(194, 65);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Analog Impedance";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._01VInputVoltageRadioButton);
            this.groupBox2.Controls.Add(this._05VInputVoltageRadioButton);
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(203, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(194, 65);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Analog Input Voltage";
            // 
            // _01VInputVoltageRadioButton
            // 
            this._01VInputVoltageRadioButton.AutoSize = true;
            this._01VInputVoltageRadioButton.Location = new System.Drawing.Point(16, 19);
            this._01VInputVoltageRadioButton.Name = "_01VInputVoltageRadioButton";
            this._01VInputVoltageRadioButton.Size = new System.Drawing.Size(57, 17);
            this._01VInputVoltageRadioButton.TabIndex = 3;
            this._01VInputVoltageRadioButton.TabStop = true;
            this._01VInputVoltageRadioButton.Text = "0 - 1 V";
            this._01VInputVoltageRadioButton.UseVisualStyleBackColor = true;
            this._01VInputVoltageRadioButton.Click += new System.EventHandler(this._01VInputVoltageRadioButton_Click);
            // 
            // _05VInputVoltageRadioButton
            // 
            this._05VInputVoltageRadioButton.AutoSize = true;
            this._05VInputVoltageRadioButton.Location = new System.Drawing.Point(16, 40);
            this._05VInputVoltageRadioButton.Name = "_05VInputVoltageRadioButton";
            this._05VInputVoltageRadioButton.Size = new System.Drawing.Size(57, 17);
            this._05VInputVoltageRadioButton.TabIndex = 4;
            this._05VInputVoltageRadioButton.TabStop = true;
            this._05VInputVoltageRadioButton.Text = "0 - 5 V";
            this._05VInputVoltageRadioButton.UseVisualStyleBackColor = true;
            this._05VInputVoltageRadioButton.Click += new System.EventHandler(this._05VInputVoltageRadioButton_Click);
            // 
            // AnalogModulationSettingsControl
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.MinimumSize = new System.Drawing.Size(381, 30);
            this.Name = "AnalogModulationSettingsControl";
            this.Size = new System.Drawing.Size(400, 76);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton _lowAnalogImpedanceRadioButton;
        private System.Windows.Forms.RadioButton _highAnalogImpedanceRadioButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton _01VInputVoltageRadioButton;
        private System.Windows.Forms.RadioButton _05VInputVoltageRadioButton;
    }
}
