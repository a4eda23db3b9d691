namespace belvoRix.Lysa.ViewController
{
    partial class Level2ConstantPowerRunmodeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton _runmodeSelectRadioButton;
        private GuiExtensions.SetpointControl _powerSetpointControl;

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
            this._powerSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this.SuspendLayout();
            //
            // _runmodeSelectRadioButton
            //
            this._runmodeSelectRadioButton.AutoSize = true;
            this._runmodeSelectRadioButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._runmodeSelectRadioButton.Location = new System.Drawing.Point(0, 2);
            this._runmodeSelectRadioButton.Name = "_runmodeSelectRadioButton";
            this._runmodeSelectRadioButton.Size = new System.Drawing.Size(109, 19);
            this._runmodeSelectRadioButton.TabIndex = 6;
            this._runmodeSelectRadioButton.TabStop = true;
            this._runmodeSelectRadioButton.Text = "Constant Power";
            this._runmodeSelectRadioButton.UseVisualStyleBackColor = true;
            this._runmodeSelectRadioButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this._runmodeSelectRadioButton_Click);
            //
            // _powerSetpointControl
            //
            this._powerSetpointControl.Description = "X:";
            this._powerSetpointControl.DescriptionEnabled = false;
            this._powerSetpointControl.DescriptionWidth = 0;
            this._powerSetpointControl.Location = new System.Drawing.Point(170, 0);
            this._powerSetpointControl.MaximumSize = new System.Drawing.Size(0, 28);
            this._powerSetpointControl.Name = "_powerSetpointControl";
            this._powerSetpointControl.Size = new System.Drawing.Size(76, 28);
            this._powerSetpointControl.TabIndex = 12;
            this._powerSetpointControl.ValueWidth = 50;
            //
            // Level2ConstantPowerRunmodeControl
            //
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._powerSetpointControl);
            this.Controls.Add(this._runmodeSelectRadioButton);
            this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.MinimumSize = new System.Drawing.Size(381, 30);
            this.Name = "Level2ConstantPowerRunmodeControl";
            this.Size = new System.Drawing.Size(381, 31);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
