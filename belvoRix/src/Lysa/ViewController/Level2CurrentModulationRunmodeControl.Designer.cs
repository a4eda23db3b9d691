namespace belvoRix.Lysa.ViewController
{
    partial class Level2CurrentModulationRunmodeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton _runmodeSelectRadioButton;
        private System.Windows.Forms.CheckBox _digitalModulationEnabledCheckbox;
        private System.Windows.Forms.CheckBox _analogModulationEnabledCheckbox;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private GuiExtensions.SetpointControl _highCurrentSetpointControl;
        private GuiExtensions.SetpointControl _lowCurrentSetpointControl;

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
            this._runmodeSelectRadioButton = new System.Windows.Forms.RadioButton();
            this._digitalModulationEnabledCheckbox = new System.Windows.Forms.CheckBox();
            this._analogModulationEnabledCheckbox = new System.Windows.Forms.CheckBox();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this._lowCurrentSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this._highCurrentSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this.SuspendLayout();
            //
            // _runmodeSelectRadioButton
            //
            this._runmodeSelectRadioButton.AutoSize = true;
            this._runmodeSelectRadioButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._runmodeSelectRadioButton.Location = new System.Drawing.Point(0, 2);
            this._runmodeSelectRadioButton.Name = "_runmodeSelectRadioButton";
            this._runmodeSelectRadioButton.Size = new System.Drawing.Size(130, 19);
            this._runmodeSelectRadioButton.TabIndex = 1;
            this._runmodeSelectRadioButton.TabStop = true;
            this._runmodeSelectRadioButton.Text = "Current Modulation";
            this._runmodeSelectRadioButton.UseVisualStyleBackColor = true;
            this._runmodeSelectRadioButton.Click += new System.EventHandler(this._runmodeSelectRadioButton_Click);
            //
            // _digitalModulationEnabledCheckbox
            //
            this._digitalModulationEnabledCheckbox.AutoSize = true;
            this._digitalModulationEnabledCheckbox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._digitalModulationEnabledCheckbox.Location = new System.Drawing.Point(132, 3);
            this._digitalModulationEnabledCheckbox.Name = "_digitalModulationEnabledCheckbox";
            this._digitalModulationEnabledCheckbox.Size = new System.Drawing.Size(60, 19);
            this._digitalModulationEnabledCheckbox.TabIndex = 2;
            this._digitalModulationEnabledCheckbox.Text = "Digital";
            this._digitalModulationEnabledCheckbox.UseVisualStyleBackColor = true;
            this._digitalModulationEnabledCheckbox.Click += new System.EventHandler(this._digitalModulationEnabledCheckbox_Click);
            //
            // _analogModulationEnabledCheckbox
            //
            this._analogModulationEnabledCheckbox.AutoSize = true;
            this._analogModulationEnabledCheckbox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._analogModulationEnabledCheckbox.Location = new System.Drawing.Point(132, 27);
            this._analogModulationEnabledCheckbox.Name = "_analogModulationEnabledCheckbox";
            this._analogModulationEnabledCheckbox.Size = new System.Drawing.Size(64, 19);
            this._analogModulationEnabledCheckbox.TabIndex = 3;
            this._analogModulationEnabledCheckbox.Text = "Analog";
            this._analogModulationEnabledCheckbox.UseVisualStyleBackColor = true;
            this._analogModulationEnabledCheckbox.Click += new System.EventHandler(this._analogModulationEnabledCheckbox_Click);
            //
            // _lowCurrentSetpointControl
            //
            this._lowCurrentSetpointControl.AutoSize = true;
            this._lowCurrentSetpointControl.Description = "Low Current:";
            this._lowCurrentSetpointControl.DescriptionEnabled = true;
            this._lowCurrentSetpointControl.DescriptionWidth = 80;
            this._lowCurrentSetpointControl.Location = new System.Drawing.Point(244, 29);
            this._lowCurrentSetpointControl.MaximumSize = new System.Drawing.Size(155, 23);
            this._lowCurrentSetpointControl.MinimumSize = new System.Drawing.Size(155, 23);
            this._lowCurrentSetpointControl.Name = "_lowCurrentSetpointControl";
            this._lowCurrentSetpointControl.NudEnabled = false;
            this._lowCurrentSetpointControl.NudStep = 0.05D;
            this._lowCurrentSetpointControl.ShowUnitLabel = true;
            this._lowCurrentSetpointControl.Size = new System.Drawing.Size(155, 23);
            this._lowCurrentSetpointControl.TabIndex = 5;
            this._lowCurrentSetpointControl.Unitless = false;
            this._lowCurrentSetpointControl.UnitWidth = 25;
            this._lowCurrentSetpointControl.ValueWidth = 50;
            //
            // _highCurrentSetpointControl
            //
            this._highCurrentSetpointControl.AutoSize = true;
            this._highCurrentSetpointControl.Description = "";
            this._highCurrentSetpointControl.DescriptionEnabled = false;
            this._highCurrentSetpointControl.DescriptionWidth = 0;
            this._highCurrentSetpointControl.Location = new System.Drawing.Point(204, 0);
            this._highCurrentSetpointControl.Margin = new System.Windows.Forms.Padding(0);
            this._highCurrentSetpointControl.MaximumSize = new System.Drawing.Size(70, 23);
            this._highCurrentSetpointControl.MinimumSize = new System.Drawing.Size(70, 23);
            this._highCurrentSetpointControl.Name = "_highCurrentSetpointControl";
            this._highCurrentSetpointControl.NudEnabled = false;
            this._highCurrentSetpointControl.NudStep = 0.05D;
            this._highCurrentSetpointControl.ShowUnitLabel = true;
            this._highCurrentSetpointControl.Size = new System.Drawing.Size(70, 23);
            this._highCurrentSetpointControl.TabIndex = 4;
            this._highCurrentSetpointControl.Unitless = false;
            this._highCurrentSetpointControl.UnitWidth = 25;
            this._highCurrentSetpointControl.ValueWidth = 45;
            //
            // Level2CurrentModulationRunmodeControl
            //
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._lowCurrentSetpointControl);
            this.Controls.Add(this._highCurrentSetpointControl);
            this.Controls.Add(this._analogModulationEnabledCheckbox);
            this.Controls.Add(this._digitalModulationEnabledCheckbox);
            this.Controls.Add(this._runmodeSelectRadioButton);
            this.MinimumSize = new System.Drawing.Size(381, 50);
            this.Name = "Level2CurrentModulationRunmodeControl";
            this.Size = new System.Drawing.Size(402, 55);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
