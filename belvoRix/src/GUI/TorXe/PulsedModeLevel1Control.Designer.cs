namespace belvoRix.GUI.TorXe
{
    partial class PulsedModeLevel1Control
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
            this.__triggerLabel = new System.Windows.Forms.Label();
            this._triggerDropDown = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // __triggerLabel
            // 
            this.__triggerLabel.AutoSize = true;
            this.__triggerLabel.Location = new System.Drawing.Point(6, 15);
            this.__triggerLabel.Name = "__triggerLabel";
            this.__triggerLabel.Size = new System.Drawing.Size(80, 13);
            this.__triggerLabel.TabIndex = 0;
            this.__triggerLabel.Text = "Trigger Source:";
            // 
            // _triggerDropDown
            // 
            this._triggerDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._triggerDropDown.FormattingEnabled = true;
            this._triggerDropDown.Location = new System.Drawing.Point(90, 12);
            this._triggerDropDown.Name = "_triggerDropDown";
            this._triggerDropDown.Size = new System.Drawing.Size(121, 21);
            this._triggerDropDown.TabIndex = 1;
            this._triggerDropDown.SelectionChangeCommitted += new System.EventHandler(this.OnTriggerDropDownChanged);
            // 
            // PulsedModeLevel1Control
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._triggerDropDown);
            this.Controls.Add(this.__triggerLabel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "PulsedModeLevel1Control";
            this.Size = new System.Drawing.Size(221, 52);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label __triggerLabel;
        private System.Windows.Forms.ComboBox _triggerDropDown;
    }
}
