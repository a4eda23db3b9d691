namespace belvoRix.GUI
{
    partial class TecSettingsControl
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
            this.lblTecSettings = new System.Windows.Forms.Label();
            this.grpBoxTec = new Grouper();
            this.flowPnlTecList = new System.Windows.Forms.FlowLayoutPanel();
            this.grpBoxTec.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTecSettings
            // 
            this.lblTecSettings.AutoSize = true;
            this.lblTecSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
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
            this.grpBoxTec.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpBoxTec.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.grpBoxTec.BorderThickness = 2F;
            this.grpBoxTec.Controls.Add(this.flowPnlTecList);
            this.grpBoxTec.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grpBoxTec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpBoxTec.GroupImage = null;
            this.grpBoxTec.GroupTitle = "";
            this.grpBoxTec.Location = new System.Drawing.Point(0, 8);
            this.grpBoxTec.Name = "grpBoxTec";
            this.grpBoxTec.Padding = new System.Windows.Forms.Padding(20);
            this.grpBoxTec.PaintGroupBox = false;
            this.grpBoxTec.RoundCorners = 10;
            this.grpBoxTec.ShadowColor = System.Drawing.Color.DarkGray;
            this.grpBoxTec.ShadowControl = false;
            this.grpBoxTec.ShadowThickness = 3;
            this.grpBoxTec.Size = new System.Drawing.Size(558, 105);
            this.grpBoxTec.TabIndex = 6;
            this.grpBoxTec.SizeChanged += new System.EventHandler(this.grpBoxTec_SizeChanged);
            // 
            // flowPnlTecList
            // 
            this.flowPnlTecList.AutoSize = true;
            this.flowPnlTecList.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowPnlTecList.Location = new System.Drawing.Point(4, 23);
            this.flowPnlTecList.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.flowPnlTecList.Name = "flowPnlTecList";
            this.flowPnlTecList.Size = new System.Drawing.Size(545, 71);
            this.flowPnlTecList.TabIndex = 0;
            this.flowPnlTecList.WrapContents = false;
            // 
            // TecSettingsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblTecSettings);
            this.Controls.Add(this.grpBoxTec);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "TecSettingsControl";
            this.Size = new System.Drawing.Size(558, 113);
            this.grpBoxTec.ResumeLayout(false);
            this.grpBoxTec.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblTecSettings;
        private Grouper grpBoxTec;
        private System.Windows.Forms.FlowLayoutPanel flowPnlTecList;
    }
}
