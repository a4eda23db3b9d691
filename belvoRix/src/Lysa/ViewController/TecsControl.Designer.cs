namespace belvoRix.Lysa.ViewController
{
    partial class TecsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && _session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblTecSettings = new System.Windows.Forms.Label();
            this.grpBoxTec = new belvoRix.Grouper();
            this._tecsListPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.grpBoxTec.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTecSettings
            // 
            this.lblTecSettings.AutoSize = true;
            this.lblTecSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTecSettings.Location = new System.Drawing.Point(0, 0);
            this.lblTecSettings.Name = "lblTecSettings";
            this.lblTecSettings.Size = new System.Drawing.Size(69, 13);
            this.lblTecSettings.TabIndex = 5;
            this.lblTecSettings.Text = "TEC Settings";
            // 
            // grpBoxTec
            // 
            this.grpBoxTec.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxTec.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grpBoxTec.BackgroundGradientColor = System.Drawing.Color.White;
            this.grpBoxTec.BackgroundGradientMode = belvoRix.Grouper.GroupBoxGradientMode.None;
            this.grpBoxTec.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(177)))), ((int)(((byte)(177)))));
            this.grpBoxTec.BorderThickness = 1F;
            this.grpBoxTec.Controls.Add(this._tecsListPanel);
            this.grpBoxTec.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grpBoxTec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxTec.GroupImage = null;
            this.grpBoxTec.GroupTitle = "";
            this.grpBoxTec.Location = new System.Drawing.Point(0, 8);
            this.grpBoxTec.Margin = new System.Windows.Forms.Padding(0);
            this.grpBoxTec.Name = "grpBoxTec";
            this.grpBoxTec.Padding = new System.Windows.Forms.Padding(20);
            this.grpBoxTec.PaintGroupBox = false;
            this.grpBoxTec.RoundCorners = 5;
            this.grpBoxTec.ShadowColor = System.Drawing.Color.DarkGray;
            this.grpBoxTec.ShadowControl = false;
            this.grpBoxTec.ShadowThickness = 3;
            this.grpBoxTec.Size = new System.Drawing.Size(560, 50);
            this.grpBoxTec.TabIndex = 6;
            this.grpBoxTec.SizeChanged += new System.EventHandler(this.grpBoxTec_SizeChanged);
            // 
            // _tecsListPanel
            // 
            this._tecsListPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tecsListPanel.AutoSize = true;
            this._tecsListPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._tecsListPanel.Location = new System.Drawing.Point(4, 23);
            this._tecsListPanel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._tecsListPanel.Name = "_tecsListPanel";
            this._tecsListPanel.Size = new System.Drawing.Size(553, 12);
            this._tecsListPanel.TabIndex = 0;
            this._tecsListPanel.WrapContents = false;
            // 
            // TecsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblTecSettings);
            this.Controls.Add(this.grpBoxTec);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TecsControl";
            this.Size = new System.Drawing.Size(560, 58);
            this.grpBoxTec.ResumeLayout(false);
            this.grpBoxTec.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTecSettings;
        private Grouper grpBoxTec;
        private System.Windows.Forms.FlowLayoutPanel _tecsListPanel;
    }
}
