namespace belvoRix {
    partial class Level0Form {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker designerRectTracker5 = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Level0Form));
            CButtonLib.DesignerRectTracker designerRectTracker6 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
            this.pbLogotype = new System.Windows.Forms.PictureBox();
            this.lbPortSettings = new System.Windows.Forms.Label();
            this.lbWelcome = new System.Windows.Forms.Label();
            this.btnAddLaser = new CButtonLib.CButton();
            this.grpConnectedLasers = new CustomGroupBox();
            this.flowPnlLevel1List = new CustomFlowLayoutPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keepMoreOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutSelraToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.welcomePanelContainer = new System.Windows.Forms.Panel();
            this.btnPortSettings = new CButtonLib.CButton();
            this.excludedPorts = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogotype)).BeginInit();
            this.grpConnectedLasers.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbLogotype
            // 
            this.pbLogotype.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLogotype.BackColor = System.Drawing.Color.Transparent;
            this.pbLogotype.Image = global::belvoRix.Properties.Resources.logo_tr_hub;
            this.pbLogotype.Location = new System.Drawing.Point(531, 27);
            this.pbLogotype.Name = "pbLogotype";
            this.pbLogotype.Size = new System.Drawing.Size(188, 54);
            this.pbLogotype.TabIndex = 4;
            this.pbLogotype.TabStop = false;
            // 
            // lbPortSettings
            // 
            this.lbPortSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbPortSettings.BackColor = System.Drawing.Color.Transparent;
            this.lbPortSettings.Location = new System.Drawing.Point(93, 569);
            this.lbPortSettings.Name = "lbPortSettings";
            this.lbPortSettings.Size = new System.Drawing.Size(408, 18);
            this.lbPortSettings.TabIndex = 17;
            this.lbPortSettings.Text = "Connect manually to laser";
            // 
            // lbWelcome
            // 
            this.lbWelcome.AutoSize = true;
            this.lbWelcome.BackColor = System.Drawing.Color.Transparent;
            this.lbWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbWelcome.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbWelcome.Location = new System.Drawing.Point(12, 36);
            this.lbWelcome.Name = "lbWelcome";
            this.lbWelcome.Size = new System.Drawing.Size(0, 20);
            this.lbWelcome.TabIndex = 18;
            // 
            // btnAddLaser
            // 
            this.btnAddLaser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddLaser.BackColor = System.Drawing.Color.Transparent;
            this.btnAddLaser.BorderColor = System.Drawing.Color.Black;
            designerRectTracker5.IsActive = false;
            designerRectTracker5.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker5.TrackerRectangle")));
            this.btnAddLaser.CenterPtTracker = designerRectTracker5;
            this.btnAddLaser.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnAddLaser.Corners.All = ((short)(10));
            this.btnAddLaser.Corners.LowerLeft = ((short)(10));
            this.btnAddLaser.Corners.LowerRight = ((short)(10));
            this.btnAddLaser.Corners.UpperLeft = ((short)(10));
            this.btnAddLaser.Corners.UpperRight = ((short)(10));
            this.btnAddLaser.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnAddLaser.FocalPoints.CenterPtX = 0.44F;
            this.btnAddLaser.FocalPoints.CenterPtY = 0.4347826F;
            this.btnAddLaser.FocalPoints.FocusPtX = 0F;
            this.btnAddLaser.FocalPoints.FocusPtY = 0F;
            designerRectTracker6.IsActive = false;
            designerRectTracker6.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker6.TrackerRectangle")));
            this.btnAddLaser.FocusPtTracker = designerRectTracker6;
            this.btnAddLaser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddLaser.ForeColor = System.Drawing.Color.Black;
            this.btnAddLaser.ImageIndex = 0;
            this.btnAddLaser.Location = new System.Drawing.Point(12, 564);
            this.btnAddLaser.Name = "btnAddLaser";
            this.btnAddLaser.Size = new System.Drawing.Size(75, 23);
            this.btnAddLaser.TabIndex = 15;
            this.btnAddLaser.Text = "Add Laser";
            this.btnAddLaser.TextShadowShow = false;
            this.btnAddLaser.Click += new System.EventHandler(this.btnAddLaser_Click);
            // 
            // grpConnectedLasers
            // 
            this.grpConnectedLasers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpConnectedLasers.BackColor = System.Drawing.Color.Transparent;
            this.grpConnectedLasers.Controls.Add(this.flowPnlLevel1List);
            this.grpConnectedLasers.Location = new System.Drawing.Point(12, 109);
            this.grpConnectedLasers.Name = "grpConnectedLasers";
            this.grpConnectedLasers.Size = new System.Drawing.Size(713, 441);
            this.grpConnectedLasers.TabIndex = 3;
            this.grpConnectedLasers.TabStop = false;
            this.grpConnectedLasers.Text = "Connected Lasers";
            // 
            // flowPnlLevel1List
            // 
            this.flowPnlLevel1List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowPnlLevel1List.AutoScroll = true;
            this.flowPnlLevel1List.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.flowPnlLevel1List.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowPnlLevel1List.Location = new System.Drawing.Point(3, 16);
            this.flowPnlLevel1List.Name = "flowPnlLevel1List";
            this.flowPnlLevel1List.Size = new System.Drawing.Size(704, 419);
            this.flowPnlLevel1List.TabIndex = 6;
            this.flowPnlLevel1List.WrapContents = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.moreToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(737, 24);
            this.menuStrip1.TabIndex = 19;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginToolStripMenuItem,
            this.logoutToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.loginToolStripMenuItem.Text = "Login";
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Enabled = false;
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.logoutToolStripMenuItem.Text = "Logout";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // moreToolStripMenuItem
            // 
            this.moreToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginLogToolStripMenuItem,
            this.logoutLogToolStripMenuItem});
            this.moreToolStripMenuItem.Name = "moreToolStripMenuItem";
            this.moreToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.moreToolStripMenuItem.Text = "Developer";
            this.moreToolStripMenuItem.Visible = false;
            // 
            // loginLogToolStripMenuItem
            // 
            this.loginLogToolStripMenuItem.Name = "loginLogToolStripMenuItem";
            this.loginLogToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.loginLogToolStripMenuItem.Text = "Login";
            this.loginLogToolStripMenuItem.Click += new System.EventHandler(this.loginLogToolStripMenuItem_Click);
            // 
            // logoutLogToolStripMenuItem
            // 
            this.logoutLogToolStripMenuItem.Enabled = false;
            this.logoutLogToolStripMenuItem.Name = "logoutLogToolStripMenuItem";
            this.logoutLogToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.logoutLogToolStripMenuItem.Text = "Logout";
            this.logoutLogToolStripMenuItem.Click += new System.EventHandler(this.logoutLogToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.keepMoreOpenToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            this.toolsToolStripMenuItem.Visible = false;
            // 
            // keepMoreOpenToolStripMenuItem
            // 
            this.keepMoreOpenToolStripMenuItem.CheckOnClick = true;
            this.keepMoreOpenToolStripMenuItem.Name = "keepMoreOpenToolStripMenuItem";
            this.keepMoreOpenToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.keepMoreOpenToolStripMenuItem.Text = "Keep More Open";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutSelraToToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutSelraToToolStripMenuItem
            // 
            this.aboutSelraToToolStripMenuItem.Name = "aboutSelraToToolStripMenuItem";
            this.aboutSelraToToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.aboutSelraToToolStripMenuItem.Text = "About Synotia Monitor";
            this.aboutSelraToToolStripMenuItem.Click += new System.EventHandler(this.aboutSelraToToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Check for updates";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // welcomePanelContainer
            // 
            this.welcomePanelContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.welcomePanelContainer.BackColor = System.Drawing.Color.Transparent;
            this.welcomePanelContainer.Location = new System.Drawing.Point(12, 90);
            this.welcomePanelContainer.Name = "welcomePanelContainer";
            this.welcomePanelContainer.Size = new System.Drawing.Size(713, 5);
            this.welcomePanelContainer.TabIndex = 20;
            this.welcomePanelContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.welcomePanelContainer_Paint);
            // 
            // btnPortSettings
            // 
            this.btnPortSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPortSettings.BackColor = System.Drawing.Color.Transparent;
            this.btnPortSettings.BorderColor = System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this.btnPortSettings.CenterPtTracker = designerRectTracker1;
            this.btnPortSettings.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnPortSettings.Corners.All = ((short)(10));
            this.btnPortSettings.Corners.LowerLeft = ((short)(10));
            this.btnPortSettings.Corners.LowerRight = ((short)(10));
            this.btnPortSettings.Corners.UpperLeft = ((short)(10));
            this.btnPortSettings.Corners.UpperRight = ((short)(10));
            this.btnPortSettings.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnPortSettings.FocalPoints.CenterPtX = 0.44F;
            this.btnPortSettings.FocalPoints.CenterPtY = 0.3478261F;
            this.btnPortSettings.FocalPoints.FocusPtX = 0F;
            this.btnPortSettings.FocalPoints.FocusPtY = 0F;
            designerRectTracker2.IsActive = true;
            designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this.btnPortSettings.FocusPtTracker = designerRectTracker2;
            this.btnPortSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPortSettings.ForeColor = System.Drawing.Color.Black;
            this.btnPortSettings.ImageIndex = 0;
            this.btnPortSettings.Location = new System.Drawing.Point(12, 593);
            this.btnPortSettings.Name = "btnPortSettings";
            this.btnPortSettings.Size = new System.Drawing.Size(75, 23);
            this.btnPortSettings.TabIndex = 21;
            this.btnPortSettings.Text = "Port Settings";
            this.btnPortSettings.TextShadowShow = false;
            this.btnPortSettings.Click += new System.EventHandler(this.btnPortSettings_Click);
            // 
            // excludedPorts
            // 
            this.excludedPorts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.excludedPorts.BackColor = System.Drawing.Color.Transparent;
            this.excludedPorts.Location = new System.Drawing.Point(93, 598);
            this.excludedPorts.Name = "excludedPorts";
            this.excludedPorts.Size = new System.Drawing.Size(481, 18);
            this.excludedPorts.TabIndex = 22;
            // 
            // Level0Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(737, 628);
            this.Controls.Add(this.excludedPorts);
            this.Controls.Add(this.lbPortSettings);
            this.Controls.Add(this.btnAddLaser);
            this.Controls.Add(this.btnPortSettings);
            this.Controls.Add(this.welcomePanelContainer);
            this.Controls.Add(this.lbWelcome);
            this.Controls.Add(this.pbLogotype);
            this.Controls.Add(this.grpConnectedLasers);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Level0Form";
            this.Text = "Synotia Monitor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Level1Form_FormClosing);
            this.Shown += new System.EventHandler(this.Level0Form_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogotype)).EndInit();
            this.grpConnectedLasers.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CustomGroupBox grpConnectedLasers;
        private CustomFlowLayoutPanel flowPnlLevel1List;
        private System.Windows.Forms.PictureBox pbLogotype;
        private CButtonLib.CButton btnAddLaser;
        private System.Windows.Forms.Label lbPortSettings;
        private System.Windows.Forms.Label lbWelcome;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem moreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loginLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loginToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Panel welcomePanelContainer;
        private CButtonLib.CButton btnPortSettings;
        private System.Windows.Forms.Label excludedPorts;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutSelraToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keepMoreOpenToolStripMenuItem;

        public class FlowControlContainer : System.Windows.Forms.GroupBox
        {
            public GUI.Level1SearchingLasersControl search;
            public System.Windows.Forms.Control unknown;
            public GUI.Base.Level1BaseInterface level1BaseControl;
            object locker = new object();
            public FlowControlContainer(System.Windows.Forms.Control parent) {
                search = new GUI.Level1SearchingLasersControl();
            }

            public void RemoveUnkown()
            {
                if (unknown == null) return;
                if (this.Controls.Contains(unknown))
                {
                    this.Controls.Remove(unknown);
                    unknown.Dispose();
                    unknown = null;
                }
                this.Size = new System.Drawing.Size(0,0);
            }

            public void RemoveLaser()
            {
                if (level1BaseControl == null) return;
                if (this.Controls.Contains(level1BaseControl))
                {
                    level1BaseControl.Cleanup();
                    this.Controls.Remove(level1BaseControl);
                    level1BaseControl.Dispose();
                }
                this.Size = new System.Drawing.Size(0, 0);

            }

            public void ShowSearching()
            {
                if (this.Controls.Contains(unknown)) this.Controls.Remove(unknown);
                if (this.Controls.Contains(level1BaseControl)) this.Controls.Remove(level1BaseControl);
                this.Size = search.Size;
                this.Controls.Add(search);
            }

            public void ShowLaser(GUI.Base.Level1BaseInterface _laser)
            {
                if (_laser == null) return;
                level1BaseControl = _laser;
                if (this.Controls.Contains(search)) this.Controls.Remove(search);
                if (this.Controls.Contains(unknown)) this.Controls.Remove(unknown);
                this.Size = level1BaseControl.Size;
                this.Controls.Add(level1BaseControl);
            }

            public void ShowUnknown(System.Windows.Forms.Control _unkown)
            {
                if (_unkown == null) return;
                unknown = _unkown;
                if (this.Controls.Contains(search)) this.Controls.Remove(search);
                if (this.Controls.Contains(level1BaseControl)) this.Controls.Remove(level1BaseControl);
                this.Size = _unkown.Size;
                this.Controls.Add(unknown);
            }
        }


        private GUI.Level1SearchingLasersControl SearchingControl = new GUI.Level1SearchingLasersControl();
        private int previousExcludedPortCount = -1;
        private System.Collections.Generic.Dictionary<string, FlowControlContainer> mapPortCtrl = new System.Collections.Generic.Dictionary<string, FlowControlContainer>();
        private object mapLock = new object();

    }
}
