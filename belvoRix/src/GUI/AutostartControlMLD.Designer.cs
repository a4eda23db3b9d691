namespace belvoRix.GUI
{
    partial class AutostartControlMLD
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker designerRectTracker3 = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutostartControlMLD));
            CButtonLib.DesignerRectTracker designerRectTracker4 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker5 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker6 = new CButtonLib.DesignerRectTracker();
            this.lblAutostart = new System.Windows.Forms.Label();
            this.grouper1 = new Grouper();
            this.btnRestart = new CButtonLib.CButton();
            this.btnAbort = new CButtonLib.CButton();
            this.lblAutostartMode = new System.Windows.Forms.Label();
            this.grpBoxAutostartMode = new Grouper();
            this.lbAutostartState = new System.Windows.Forms.ListBox();
            this.cbKeySwitch = new System.Windows.Forms.CheckBox();
            this.cbAutoStart = new System.Windows.Forms.CheckBox();
            this.grouper1.SuspendLayout();
            this.grpBoxAutostartMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAutostart
            // 
            this.lblAutostart.AutoSize = true;
            this.lblAutostart.Location = new System.Drawing.Point(0, 0);
            this.lblAutostart.Name = "lblAutostart";
            this.lblAutostart.Size = new System.Drawing.Size(91, 13);
            this.lblAutostart.TabIndex = 61;
            this.lblAutostart.Text = "Autostart Program";
            // 
            // grouper1
            // 
            this.grouper1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grouper1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grouper1.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper1.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grouper1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.grouper1.BorderThickness = 2F;
            this.grouper1.Controls.Add(this.btnRestart);
            this.grouper1.Controls.Add(this.btnAbort);
            this.grouper1.Controls.Add(this.lblAutostartMode);
            this.grouper1.Controls.Add(this.grpBoxAutostartMode);
            this.grouper1.Controls.Add(this.cbKeySwitch);
            this.grouper1.Controls.Add(this.cbAutoStart);
            this.grouper1.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper1.GroupImage = null;
            this.grouper1.GroupTitle = "";
            this.grouper1.Location = new System.Drawing.Point(0, 8);
            this.grouper1.Name = "grouper1";
            this.grouper1.Padding = new System.Windows.Forms.Padding(20, 20, 0, 20);
            this.grouper1.PaintGroupBox = false;
            this.grouper1.RoundCorners = 10;
            this.grouper1.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper1.ShadowControl = false;
            this.grouper1.ShadowThickness = 3;
            this.grouper1.Size = new System.Drawing.Size(125, 400);
            this.grouper1.TabIndex = 62;
            // 
            // btnRestart
            // 
            this.btnRestart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRestart.BackColor = System.Drawing.Color.Transparent;
            this.btnRestart.BorderColor = System.Drawing.Color.Black;
            designerRectTracker3.IsActive = false;
            designerRectTracker3.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
            this.btnRestart.CenterPtTracker = designerRectTracker3;
            this.btnRestart.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnRestart.Corners.All = ((short)(10));
            this.btnRestart.Corners.LowerLeft = ((short)(10));
            this.btnRestart.Corners.LowerRight = ((short)(10));
            this.btnRestart.Corners.UpperLeft = ((short)(10));
            this.btnRestart.Corners.UpperRight = ((short)(10));
            this.btnRestart.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnRestart.FocalPoints.CenterPtX = 0.5733333F;
            this.btnRestart.FocalPoints.CenterPtY = 0.3913043F;
            this.btnRestart.FocalPoints.FocusPtX = 0F;
            this.btnRestart.FocalPoints.FocusPtY = 0F;
            designerRectTracker4.IsActive = false;
            designerRectTracker4.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
            this.btnRestart.FocusPtTracker = designerRectTracker4;
            this.btnRestart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRestart.ForeColor = System.Drawing.Color.Black;
            this.btnRestart.ImageIndex = 0;
            this.btnRestart.Location = new System.Drawing.Point(10, 365);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(75, 23);
            this.btnRestart.TabIndex = 60;
            this.btnRestart.Text = "Restart";
            this.btnRestart.TextShadowShow = false;
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAbort.BackColor = System.Drawing.Color.Transparent;
            this.btnAbort.BorderColor = System.Drawing.Color.Black;
            designerRectTracker5.IsActive = false;
            designerRectTracker5.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker5.TrackerRectangle")));
            this.btnAbort.CenterPtTracker = designerRectTracker5;
            this.btnAbort.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnAbort.Corners.All = ((short)(10));
            this.btnAbort.Corners.LowerLeft = ((short)(10));
            this.btnAbort.Corners.LowerRight = ((short)(10));
            this.btnAbort.Corners.UpperLeft = ((short)(10));
            this.btnAbort.Corners.UpperRight = ((short)(10));
            this.btnAbort.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnAbort.FocalPoints.CenterPtX = 0.52F;
            this.btnAbort.FocalPoints.CenterPtY = 0.3913043F;
            this.btnAbort.FocalPoints.FocusPtX = 0F;
            this.btnAbort.FocalPoints.FocusPtY = 0F;
            designerRectTracker6.IsActive = false;
            designerRectTracker6.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker6.TrackerRectangle")));
            this.btnAbort.FocusPtTracker = designerRectTracker6;
            this.btnAbort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAbort.ForeColor = System.Drawing.Color.Black;
            this.btnAbort.ImageIndex = 0;
            this.btnAbort.Location = new System.Drawing.Point(10, 336);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.TabIndex = 59;
            this.btnAbort.Text = "Abort";
            this.btnAbort.TextShadowShow = false;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // lblAutostartMode
            // 
            this.lblAutostartMode.AutoSize = true;
            this.lblAutostartMode.Location = new System.Drawing.Point(10, 95);
            this.lblAutostartMode.Name = "lblAutostartMode";
            this.lblAutostartMode.Size = new System.Drawing.Size(79, 13);
            this.lblAutostartMode.TabIndex = 57;
            this.lblAutostartMode.Text = "Autostart Mode";
            // 
            // grpBoxAutostartMode
            // 
            this.grpBoxAutostartMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxAutostartMode.AutoSize = true;
            this.grpBoxAutostartMode.BackgroundColor = System.Drawing.Color.White;
            this.grpBoxAutostartMode.BackgroundGradientColor = System.Drawing.Color.White;
            this.grpBoxAutostartMode.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpBoxAutostartMode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.grpBoxAutostartMode.BorderThickness = 2F;
            this.grpBoxAutostartMode.Controls.Add(this.lbAutostartState);
            this.grpBoxAutostartMode.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grpBoxAutostartMode.GroupImage = null;
            this.grpBoxAutostartMode.GroupTitle = "";
            this.grpBoxAutostartMode.Location = new System.Drawing.Point(10, 101);
            this.grpBoxAutostartMode.Name = "grpBoxAutostartMode";
            this.grpBoxAutostartMode.Padding = new System.Windows.Forms.Padding(20, 20, 0, 20);
            this.grpBoxAutostartMode.PaintGroupBox = false;
            this.grpBoxAutostartMode.RoundCorners = 10;
            this.grpBoxAutostartMode.ShadowColor = System.Drawing.Color.DarkGray;
            this.grpBoxAutostartMode.ShadowControl = false;
            this.grpBoxAutostartMode.ShadowThickness = 3;
            this.grpBoxAutostartMode.Size = new System.Drawing.Size(106, 129);
            this.grpBoxAutostartMode.TabIndex = 58;
            // 
            // lbAutostartState
            // 
            this.lbAutostartState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbAutostartState.BackColor = System.Drawing.Color.White;
            this.lbAutostartState.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbAutostartState.ForeColor = System.Drawing.Color.Black;
            this.lbAutostartState.FormattingEnabled = true;
            this.lbAutostartState.Items.AddRange(new object[] {
            "Off",
            "Wait for Key",
            "Continuous",
            "On/Off Modulation",
            "Modulation",
            "Fault",
            "Aborted"});
            this.lbAutostartState.Location = new System.Drawing.Point(3, 15);
            this.lbAutostartState.Name = "lbAutostartState";
            this.lbAutostartState.Size = new System.Drawing.Size(96, 91);
            this.lbAutostartState.TabIndex = 3;
            this.lbAutostartState.SelectedIndexChanged += new System.EventHandler(this.lbAutostartState_SelectedIndexChanged);
            // 
            // cbKeySwitch
            // 
            this.cbKeySwitch.AutoSize = true;
            this.cbKeySwitch.Location = new System.Drawing.Point(21, 48);
            this.cbKeySwitch.Name = "cbKeySwitch";
            this.cbKeySwitch.Size = new System.Drawing.Size(79, 17);
            this.cbKeySwitch.TabIndex = 1;
            this.cbKeySwitch.Text = "Key Switch";
            this.cbKeySwitch.UseVisualStyleBackColor = true;
            this.cbKeySwitch.Click += new System.EventHandler(this.cbKeySwitch_Click);
            // 
            // cbAutoStart
            // 
            this.cbAutoStart.AutoSize = true;
            this.cbAutoStart.Location = new System.Drawing.Point(10, 24);
            this.cbAutoStart.Name = "cbAutoStart";
            this.cbAutoStart.Size = new System.Drawing.Size(110, 17);
            this.cbAutoStart.TabIndex = 0;
            this.cbAutoStart.Text = "Autostart Enabled";
            this.cbAutoStart.UseVisualStyleBackColor = true;
            this.cbAutoStart.Click += new System.EventHandler(this.cbAutoStart_Click);
            // 
            // AutostartControlMLD
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblAutostart);
            this.Controls.Add(this.grouper1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "AutostartControlMLD";
            this.Size = new System.Drawing.Size(125, 408);
            this.grouper1.ResumeLayout(false);
            this.grouper1.PerformLayout();
            this.grpBoxAutostartMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblAutostart;
        private Grouper grouper1;
        private CButtonLib.CButton btnRestart;
        private CButtonLib.CButton btnAbort;
        private System.Windows.Forms.Label lblAutostartMode;
        private Grouper grpBoxAutostartMode;
        private System.Windows.Forms.CheckBox cbKeySwitch;
        private System.Windows.Forms.CheckBox cbAutoStart;
        private System.Windows.Forms.ListBox lbAutostartState;
    }
}
