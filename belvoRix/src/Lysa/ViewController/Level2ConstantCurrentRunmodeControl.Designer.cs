namespace belvoRix.Lysa.ViewController
{
    partial class Level2ConstantCurrentRunmodeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton _runmodeSelectRadioButton;
        private GuiExtensions.SetpointControl _currentSetpointControl;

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
            this._currentSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this.SuspendLayout();
            //
            // _runmodeSelectRadioButton
            //
            this._runmodeSelectRadioButton.AutoSize = true;
            this._runmodeSelectRadioButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._runmodeSelectRadioButton.Location = new System.Drawing.Point(0, 2);
            this._runmodeSelectRadioButton.Name = "_runmodeSelectRadioButton";
            this._runmodeSelectRadioButton.Size = new System.Drawing.Size(116, 19);
            this._runmodeSelectRadioButton.TabIndex = 12;
            this._runmodeSelectRadioButton.TabStop = true;
            this._runmodeSelectRadioButton.Text = "Constant Current";
            this._runmodeSelectRadioButton.UseVisualStyleBackColor = true;
            this._runmodeSelectRadioButton.Click += new System.EventHandler(this._runmodeSelectRadioButton_Click);
            //
            // _currentSetpointControl
            //
            this._currentSetpointControl.Description = "X:";
            this._currentSetpointControl.DescriptionEnabled = false;
            this._currentSetpointControl.DescriptionWidth = 0;
            this._currentSetpointControl.Location = new System.Drawing.Point(170, 0);
            this._currentSetpointControl.MaximumSize = new System.Drawing.Size(0, 28);
            this._currentSetpointControl.Name = "_currentSetpointControl";
            this._currentSetpointControl.Size = new System.Drawing.Size(76, 28);
            this._currentSetpointControl.TabIndex = 18;
            this._currentSetpointControl.ValueWidth = 50;
            //
            // Level2ConstantCurrentRunmodeControl
            //
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._currentSetpointControl);
            this.Controls.Add(this._runmodeSelectRadioButton);
            this.MinimumSize = new System.Drawing.Size(381, 25);
            this.Name = "Level2ConstantCurrentRunmodeControl";
            this.Size = new System.Drawing.Size(381, 31);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
