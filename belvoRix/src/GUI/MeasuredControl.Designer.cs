using System.Windows.Forms;
using belvoRix.Logic.Lasers;
using belvoRix.GUIUtils;

namespace belvoRix.GUI
{
    partial class MeasuredControl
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
            this.lblMeasured = new System.Windows.Forms.Label();
            this.grpBoxFaultStatus = new Grouper();
            this._panel = new Panel();
            this.grpBoxFaultStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMeasured
            // 
            this.lblMeasured.AutoSize = true;
            this.lblMeasured.Location = new System.Drawing.Point(0, 0);
            this.lblMeasured.Name = "lblMeasured";
            this.lblMeasured.Size = new System.Drawing.Size(110, 13);
            this.lblMeasured.TabIndex = 61;
            this.lblMeasured.Text = "Measured Parameters";
            // 
            // grpBoxFaultStatus
            // 
            this.grpBoxFaultStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxFaultStatus.AutoSize = true;
            this.grpBoxFaultStatus.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grpBoxFaultStatus.BackgroundGradientColor = System.Drawing.Color.White;
            this.grpBoxFaultStatus.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpBoxFaultStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.grpBoxFaultStatus.BorderThickness = 2F;
            this.grpBoxFaultStatus.Controls.Add(this._panel);
            this.grpBoxFaultStatus.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grpBoxFaultStatus.GroupImage = null;
            this.grpBoxFaultStatus.GroupTitle = "";
            this.grpBoxFaultStatus.Location = new System.Drawing.Point(0, 8);
            this.grpBoxFaultStatus.Name = "grpBoxFaultStatus";
            this.grpBoxFaultStatus.Padding = new System.Windows.Forms.Padding(1);
            this.grpBoxFaultStatus.PaintGroupBox = false;
            this.grpBoxFaultStatus.RoundCorners = 10;
            this.grpBoxFaultStatus.ShadowColor = System.Drawing.Color.DarkGray;
            this.grpBoxFaultStatus.ShadowControl = false;
            this.grpBoxFaultStatus.ShadowThickness = 3;
            this.grpBoxFaultStatus.Size = new System.Drawing.Size(374, 47);
            this.grpBoxFaultStatus.TabIndex = 62;
            // 
            // _panel
            // 
            this._panel.AutoSize = true;
            this._panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._panel.Location = new System.Drawing.Point(7, 18);
            this._panel.MinimumSize = new System.Drawing.Size(100, 23);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(100, 23);
            this._panel.TabIndex = 0;
            // 
            // MeasuredControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CausesValidation = false;
            this.Controls.Add(this.lblMeasured);
            this.Controls.Add(this.grpBoxFaultStatus);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "MeasuredControl";
            this.Size = new System.Drawing.Size(374, 67);
            this.grpBoxFaultStatus.ResumeLayout(false);
            this.grpBoxFaultStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMeasured;
        private Grouper grpBoxFaultStatus;
        private Panel _panel;
    }
}
