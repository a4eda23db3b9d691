namespace belvoRix.GUI
{
    partial class LysaAutostartControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LysaAutostartControl));
            CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker3 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker4 = new CButtonLib.DesignerRectTracker();
            this.lblAutostart = new System.Windows.Forms.Label();
            this.grouper1 = new Grouper();
            this._directInputCheckbox = new System.Windows.Forms.CheckBox();
            this._restartButton = new CButtonLib.CButton();
            this._abortButton = new CButtonLib.CButton();
            this.lblAutostartMode = new System.Windows.Forms.Label();
            this.grpBoxAutostartMode = new Grouper();
            this._autostartStateListBox = new System.Windows.Forms.ListBox();
            this._keySwitchCheckbox = new System.Windows.Forms.CheckBox();
            this._autostartCheckbox = new System.Windows.Forms.CheckBox();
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
            this.grouper1.Controls.Add(this._directInputCheckbox);
            this.grouper1.Controls.Add(this._restartButton);
            this.grouper1.Controls.Add(this._abortButton);
            this.grouper1.Controls.Add(this.lblAutostartMode);
            this.grouper1.Controls.Add(this.grpBoxAutostartMode);
            this.grouper1.Controls.Add(this._keySwitchCheckbox);
            this.grouper1.Controls.Add(this._autostartCheckbox);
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
            // _directInputCheckbox
            // 
            this._directInputCheckbox.AutoSize = true;
            this._directInputCheckbox.Location = new System.Drawing.Point(21, 67);
            this._directInputCheckbox.Name = "_directInputCheckbox";
            this._directInputCheckbox.Size = new System.Drawing.Size(97, 17);
            this._directInputCheckbox.TabIndex = 61;
            this._directInputCheckbox.Text = "Direct Input 5V";
            this._directInputCheckbox.UseVisualStyleBackColor = true;
            this._directInputCheckbox.Click += new System.EventHandler(this.DirectInputCheckbox_Clicked);
            // 
            // _restartButton
            // 
            this._restartButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._restartButton.BackColor = System.Drawing.Color.Transparent;
            this._restartButton.BorderColor = System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this._restartButton.CenterPtTracker = designerRectTracker1;
            this._restartButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this._restartButton.Corners.All = ((short)(10));
            this._restartButton.Corners.LowerLeft = ((short)(10));
            this._restartButton.Corners.LowerRight = ((short)(10));
            this._restartButton.Corners.UpperLeft = ((short)(10));
            this._restartButton.Corners.UpperRight = ((short)(10));
            this._restartButton.FillType = CButtonLib.CButton.eFillType.Solid;
            this._restartButton.FocalPoints.CenterPtX = 0.5733333F;
            this._restartButton.FocalPoints.CenterPtY = 0.3913043F;
            this._restartButton.FocalPoints.FocusPtX = 0F;
            this._restartButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this._restartButton.FocusPtTracker = designerRectTracker2;
            this._restartButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._restartButton.ForeColor = System.Drawing.Color.Black;
            this._restartButton.ImageIndex = 0;
            this._restartButton.Location = new System.Drawing.Point(10, 365);
            this._restartButton.Name = "_restartButton";
            this._restartButton.Size = new System.Drawing.Size(75, 23);
            this._restartButton.TabIndex = 60;
            this._restartButton.Text = "Restart";
            this._restartButton.TextShadowShow = false;
            this._restartButton.Click += new System.EventHandler(this.RestartButton_Clicked);
            // 
            // _abortButton
            // 
            this._abortButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._abortButton.BackColor = System.Drawing.Color.Transparent;
            this._abortButton.BorderColor = System.Drawing.Color.Black;
            designerRectTracker3.IsActive = false;
            designerRectTracker3.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
            this._abortButton.CenterPtTracker = designerRectTracker3;
            this._abortButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this._abortButton.Corners.All = ((short)(10));
            this._abortButton.Corners.LowerLeft = ((short)(10));
            this._abortButton.Corners.LowerRight = ((short)(10));
            this._abortButton.Corners.UpperLeft = ((short)(10));
            this._abortButton.Corners.UpperRight = ((short)(10));
            this._abortButton.FillType = CButtonLib.CButton.eFillType.Solid;
            this._abortButton.FocalPoints.CenterPtX = 0.52F;
            this._abortButton.FocalPoints.CenterPtY = 0.3913043F;
            this._abortButton.FocalPoints.FocusPtX = 0F;
            this._abortButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker4.IsActive = false;
            designerRectTracker4.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
            this._abortButton.FocusPtTracker = designerRectTracker4;
            this._abortButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._abortButton.ForeColor = System.Drawing.Color.Black;
            this._abortButton.ImageIndex = 0;
            this._abortButton.Location = new System.Drawing.Point(10, 336);
            this._abortButton.Name = "_abortButton";
            this._abortButton.Size = new System.Drawing.Size(75, 23);
            this._abortButton.TabIndex = 59;
            this._abortButton.Text = "Abort";
            this._abortButton.TextShadowShow = false;
            this._abortButton.Click += new System.EventHandler(this.AbortButton_Clicked);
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
            this.grpBoxAutostartMode.Controls.Add(this._autostartStateListBox);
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
            this.grpBoxAutostartMode.Size = new System.Drawing.Size(106, 142);
            this.grpBoxAutostartMode.TabIndex = 58;
            // 
            // _autostartStateListBox
            // 
            this._autostartStateListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._autostartStateListBox.BackColor = System.Drawing.Color.White;
            this._autostartStateListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._autostartStateListBox.ForeColor = System.Drawing.Color.Black;
            this._autostartStateListBox.FormattingEnabled = true;
            this._autostartStateListBox.Location = new System.Drawing.Point(3, 15);
            this._autostartStateListBox.Name = "_autostartStatesListBox";
            this._autostartStateListBox.Size = new System.Drawing.Size(96, 104);
            this._autostartStateListBox.TabIndex = 3;
            this._autostartStateListBox.SelectedIndexChanged += new System.EventHandler(this.AutostartStateListBox_SelectedIndexChanged);
            // 
            // _keySwitchCheckbox
            // 
            this._keySwitchCheckbox.AutoSize = true;
            this._keySwitchCheckbox.Location = new System.Drawing.Point(21, 48);
            this._keySwitchCheckbox.Name = "_keySwitchCheckbox";
            this._keySwitchCheckbox.Size = new System.Drawing.Size(79, 17);
            this._keySwitchCheckbox.TabIndex = 1;
            this._keySwitchCheckbox.Text = "Key Switch";
            this._keySwitchCheckbox.UseVisualStyleBackColor = true;
            this._keySwitchCheckbox.Click += new System.EventHandler(this.KeySwitchCheckbox_Clicked);
            // 
            // _autostartCheckbox
            // 
            this._autostartCheckbox.AutoSize = true;
            this._autostartCheckbox.Location = new System.Drawing.Point(10, 24);
            this._autostartCheckbox.Name = "_autostartCheckbox";
            this._autostartCheckbox.Size = new System.Drawing.Size(110, 17);
            this._autostartCheckbox.TabIndex = 0;
            this._autostartCheckbox.Text = "Autostart Enabled";
            this._autostartCheckbox.UseVisualStyleBackColor = true;
            this._autostartCheckbox.Click += new System.EventHandler(this.AutostartCheckbox_Clicked);
            // 
            // LysaAutostartControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblAutostart);
            this.Controls.Add(this.grouper1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "LysaAutostartControl";
            this.Size = new System.Drawing.Size(125, 408);
            this.grouper1.ResumeLayout(false);
            this.grouper1.PerformLayout();
            this.grpBoxAutostartMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAutostart;
        private Grouper grouper1;
        private CButtonLib.CButton _restartButton;
        private CButtonLib.CButton _abortButton;
        private System.Windows.Forms.Label lblAutostartMode;
        private Grouper grpBoxAutostartMode;
        private System.Windows.Forms.CheckBox _keySwitchCheckbox;
        private System.Windows.Forms.CheckBox _autostartCheckbox;
        private System.Windows.Forms.ListBox _autostartStateListBox;
        private System.Windows.Forms.CheckBox _directInputCheckbox;
    }
}
