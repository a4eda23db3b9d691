namespace belvoRix.Lysa.ViewController
{
    partial class Level2PowerModulationRunmodeControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._digitalModulationEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this._analogModulationEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this._runmodeSelectRadioButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this._analogModulatorsDropdown = new System.Windows.Forms.ComboBox();
            this._analogModulatorsDropdownLabel = new System.Windows.Forms.Label();
            this._lowCurrentSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this._powerSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this._gainSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this.SuspendLayout();
            // 
            // _digitalModulationEnabledCheckBox
            // 
            this._digitalModulationEnabledCheckBox.AutoSize = true;
            this._digitalModulationEnabledCheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._digitalModulationEnabledCheckBox.Location = new System.Drawing.Point(132, 3);
            this._digitalModulationEnabledCheckBox.Name = "_digitalModulationEnabledCheckBox";
            this._digitalModulationEnabledCheckBox.Size = new System.Drawing.Size(60, 19);
            this._digitalModulationEnabledCheckBox.TabIndex = 2;
            this._digitalModulationEnabledCheckBox.Text = "Digital";
            this._digitalModulationEnabledCheckBox.UseVisualStyleBackColor = true;
            this._digitalModulationEnabledCheckBox.Click += new System.EventHandler(this._digitalModulationEnabledCheckBox_Click);
            // 
            // _analogModulationEnabledCheckBox
            // 
            this._analogModulationEnabledCheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._analogModulationEnabledCheckBox.Location = new System.Drawing.Point(132, 27);
            this._analogModulationEnabledCheckBox.Name = "_analogModulationEnabledCheckBox";
            this._analogModulationEnabledCheckBox.Size = new System.Drawing.Size(65, 20);
            this._analogModulationEnabledCheckBox.TabIndex = 3;
            this._analogModulationEnabledCheckBox.Text = "Analog";
            this._analogModulationEnabledCheckBox.UseVisualStyleBackColor = true;
            this._analogModulationEnabledCheckBox.Click += new System.EventHandler(this._analogModulationEnabledCheckBox_Click);
            // 
            // _runmodeSelectRadioButton
            // 
            this._runmodeSelectRadioButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._runmodeSelectRadioButton.Location = new System.Drawing.Point(0, 2);
            this._runmodeSelectRadioButton.Name = "_runmodeSelectRadioButton";
            this._runmodeSelectRadioButton.Size = new System.Drawing.Size(125, 17);
            this._runmodeSelectRadioButton.TabIndex = 1;
            this._runmodeSelectRadioButton.TabStop = true;
            this._runmodeSelectRadioButton.Text = "Power Modulation";
            this._runmodeSelectRadioButton.UseVisualStyleBackColor = true;
            this._runmodeSelectRadioButton.Click += new System.EventHandler(this._runmodeSelectRadioButton_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(352, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 82;
            // 
            // _analogModulatorsDropdown
            // 
            this._analogModulatorsDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._analogModulatorsDropdown.FormattingEnabled = true;
            this._analogModulatorsDropdown.Location = new System.Drawing.Point(143, 58);
            this._analogModulatorsDropdown.Name = "_analogModulatorsDropdown";
            this._analogModulatorsDropdown.Size = new System.Drawing.Size(107, 21);
            this._analogModulatorsDropdown.TabIndex = 5;
            this._analogModulatorsDropdown.Visible = false;
            this._analogModulatorsDropdown.SelectedValueChanged += new System.EventHandler(this.ComboBox_SelectedValueChanged);
            // 
            // _analogModulatorsDropdownLabel
            // 
            this._analogModulatorsDropdownLabel.BackColor = System.Drawing.Color.Transparent;
            this._analogModulatorsDropdownLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._analogModulatorsDropdownLabel.Location = new System.Drawing.Point(0, 60);
            this._analogModulatorsDropdownLabel.Name = "_analogModulatorsDropdownLabel";
            this._analogModulatorsDropdownLabel.Size = new System.Drawing.Size(140, 19);
            this._analogModulatorsDropdownLabel.TabIndex = 90;
            this._analogModulatorsDropdownLabel.Text = "Analog Precision Mode:";
            this._analogModulatorsDropdownLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._analogModulatorsDropdownLabel.Visible = false;
            // 
            // _lowCurrentSetpointControl
            // 
            this._lowCurrentSetpointControl.Description = "Low Current:";
            this._lowCurrentSetpointControl.DescriptionEnabled = true;
            this._lowCurrentSetpointControl.DescriptionWidth = 80;
            this._lowCurrentSetpointControl.Location = new System.Drawing.Point(244, 29);
            this._lowCurrentSetpointControl.MaximumSize = new System.Drawing.Size(151, 23);
            this._lowCurrentSetpointControl.MinimumSize = new System.Drawing.Size(151, 23);
            this._lowCurrentSetpointControl.Name = "_lowCurrentSetpointControl";
            this._lowCurrentSetpointControl.NudEnabled = false;
            this._lowCurrentSetpointControl.NudStep = 0.05D;
            this._lowCurrentSetpointControl.ShowUnitLabel = true;
            this._lowCurrentSetpointControl.Size = new System.Drawing.Size(151, 23);
            this._lowCurrentSetpointControl.TabIndex = 6;
            this._lowCurrentSetpointControl.Unitless = false;
            this._lowCurrentSetpointControl.UnitWidth = 25;
            this._lowCurrentSetpointControl.ValueWidth = 46;
            // 
            // _powerSetpointControl
            // 
            this._powerSetpointControl.Description = "";
            this._powerSetpointControl.DescriptionEnabled = false;
            this._powerSetpointControl.DescriptionWidth = 0;
            this._powerSetpointControl.Location = new System.Drawing.Point(204, 0);
            this._powerSetpointControl.MaximumSize = new System.Drawing.Size(70, 23);
            this._powerSetpointControl.MinimumSize = new System.Drawing.Size(70, 23);
            this._powerSetpointControl.Name = "_powerSetpointControl";
            this._powerSetpointControl.NudEnabled = false;
            this._powerSetpointControl.NudStep = 0.05D;
            this._powerSetpointControl.ShowUnitLabel = true;
            this._powerSetpointControl.Size = new System.Drawing.Size(70, 23);
            this._powerSetpointControl.TabIndex = 4;
            this._powerSetpointControl.Unitless = false;
            this._powerSetpointControl.UnitWidth = 25;
            this._powerSetpointControl.ValueWidth = 45;
            // 
            // _gainSetpointControl
            // 
            this._gainSetpointControl.Description = "Gain:";
            this._gainSetpointControl.DescriptionEnabled = true;
            this._gainSetpointControl.DescriptionWidth = 50;
            this._gainSetpointControl.Location = new System.Drawing.Point(274, 56);
            this._gainSetpointControl.MaximumSize = new System.Drawing.Size(96, 23);
            this._gainSetpointControl.MinimumSize = new System.Drawing.Size(96, 23);
            this._gainSetpointControl.Name = "_gainSetpointControl";
            this._gainSetpointControl.NudEnabled = false;
            this._gainSetpointControl.NudStep = 0.05D;
            this._gainSetpointControl.ShowUnitLabel = true;
            this._gainSetpointControl.Size = new System.Drawing.Size(96, 23);
            this._gainSetpointControl.TabIndex = 7;
            this._gainSetpointControl.Unitless = true;
            this._gainSetpointControl.UnitWidth = 25;
            this._gainSetpointControl.ValueWidth = 46;
            // 
            // Level2PowerModulationRunmodeControl
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._gainSetpointControl);
            this.Controls.Add(this._powerSetpointControl);
            this.Controls.Add(this._lowCurrentSetpointControl);
            this.Controls.Add(this._analogModulatorsDropdownLabel);
            this.Controls.Add(this._analogModulatorsDropdown);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._digitalModulationEnabledCheckBox);
            this.Controls.Add(this._analogModulationEnabledCheckBox);
            this.Controls.Add(this._runmodeSelectRadioButton);
            this.MinimumSize = new System.Drawing.Size(400, 35);
            this.Name = "Level2PowerModulationRunmodeControl";
            this.Size = new System.Drawing.Size(400, 82);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.CheckBox _digitalModulationEnabledCheckBox;
        private System.Windows.Forms.RadioButton _runmodeSelectRadioButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox _analogModulationEnabledCheckBox;
        private System.Windows.Forms.ComboBox _analogModulatorsDropdown;
        private System.Windows.Forms.Label _analogModulatorsDropdownLabel;
        private belvoRix.Lysa.GuiExtensions.SetpointControl _lowCurrentSetpointControl;
        private belvoRix.Lysa.GuiExtensions.SetpointControl _powerSetpointControl;
        private belvoRix.Lysa.GuiExtensions.SetpointControl _gainSetpointControl;
    }
}
