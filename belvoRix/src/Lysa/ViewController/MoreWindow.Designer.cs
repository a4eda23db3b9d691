namespace belvoRix.Lysa.ViewController
{
    partial class MoreWindow
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.Windows.Forms.Panel _topBarBackgroundPanel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoreWindow));
            this._productNameLabel = new System.Windows.Forms.Label();
            this._wavelengthColorPanel = new System.Windows.Forms.Panel();
            this._operatingHoursLabel = new System.Windows.Forms.Label();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this._macroValueLabel = new System.Windows.Forms.Label();
            this._macroTitleLabel = new System.Windows.Forms.Label();
            this._firmwareVersionValueLabel = new System.Windows.Forms.Label();
            this._usbOrRs232Label = new System.Windows.Forms.Label();
            this._firmwareVersionTitleLabel = new System.Windows.Forms.Label();
            this._serialNumberLabel = new System.Windows.Forms.Label();
            this._modelNumberLabel = new System.Windows.Forms.Label();
            this._portNameLabel = new System.Windows.Forms.Label();
            this.lbLaserNr = new System.Windows.Forms.Label();
            this.operatingHoursTitleLabel = new System.Windows.Forms.Label();
            this.serialNumberTitleLabel = new System.Windows.Forms.Label();
            this.modelNumberTitleLabel = new System.Windows.Forms.Label();
            this._menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCMDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadCMDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._pidMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iLoggCurveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibratePowerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibrateRepRateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readAllRefreshrateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fastToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this._runmodesControl = new LaserRunmodesControl();
            this.faultStatusControl = new FaultStatusControl();
            this._tecsControl = new TecsControl();
            this.ledStatusControl1 = new LedStatusControl();
            this._autostartControl = new AutostartControl();
            this._runmodesAndEtcColumn = new System.Windows.Forms.FlowLayoutPanel();
            this._measuredParametersForUsers = new MeasurementsControl();
            this._measuredParameters = new MeasurementsControl();
            this._scrollArea = new System.Windows.Forms.FlowLayoutPanel();
            this._belowTecsArea = new System.Windows.Forms.FlowLayoutPanel();
            this._autostartAndEtcColumn = new System.Windows.Forms.FlowLayoutPanel();
            _topBarBackgroundPanel = new System.Windows.Forms.Panel();
            _topBarBackgroundPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this._menuStrip.SuspendLayout();
            this._runmodesAndEtcColumn.SuspendLayout();
            this._scrollArea.SuspendLayout();
            this._belowTecsArea.SuspendLayout();
            this._autostartAndEtcColumn.SuspendLayout();
            this.SuspendLayout();
            // 
            // _topBarBackgroundPanel
            // 
            _topBarBackgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            _topBarBackgroundPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(239)))));
            _topBarBackgroundPanel.Controls.Add(this._productNameLabel);
            _topBarBackgroundPanel.Location = new System.Drawing.Point(0, 0);
            _topBarBackgroundPanel.Name = "_topBarBackgroundPanel";
            _topBarBackgroundPanel.Size = new System.Drawing.Size(604, 64);
            _topBarBackgroundPanel.TabIndex = 75;
            // 
            // _productNameLabel
            // 
            this._productNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._productNameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(239)))));
            this._productNameLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._productNameLabel.Font = new System.Drawing.Font("Corbel", 16F);
            this._productNameLabel.ForeColor = System.Drawing.Color.White;
            this._productNameLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._productNameLabel.Location = new System.Drawing.Point(0, 30);
            this._productNameLabel.Name = "_productNameLabel";
            this._productNameLabel.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this._productNameLabel.Size = new System.Drawing.Size(584, 29);
            this._productNameLabel.TabIndex = 51;
            this._productNameLabel.Text = "<Model Name>";
            this._productNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _wavelengthColorPanel
            // 
            this._wavelengthColorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._wavelengthColorPanel.AutoSize = true;
            this._wavelengthColorPanel.BackColor = System.Drawing.Color.Transparent;
            this._wavelengthColorPanel.Location = new System.Drawing.Point(-1, 64);
            this._wavelengthColorPanel.Margin = new System.Windows.Forms.Padding(0);
            this._wavelengthColorPanel.Name = "_wavelengthColorPanel";
            this._wavelengthColorPanel.Size = new System.Drawing.Size(605, 5);
            this._wavelengthColorPanel.TabIndex = 66;
            this._wavelengthColorPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlWaveLengthBar_Paint);
            // 
            // _operatingHoursLabel
            // 
            this._operatingHoursLabel.BackColor = System.Drawing.Color.Transparent;
            this._operatingHoursLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._operatingHoursLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this._operatingHoursLabel.Location = new System.Drawing.Point(507, 77);
            this._operatingHoursLabel.Name = "_operatingHoursLabel";
            this._operatingHoursLabel.Size = new System.Drawing.Size(60, 13);
            this._operatingHoursLabel.TabIndex = 65;
            this._operatingHoursLabel.Text = "    ";
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.bottomPanel.Controls.Add(this._macroValueLabel);
            this.bottomPanel.Controls.Add(this._macroTitleLabel);
            this.bottomPanel.Controls.Add(this._firmwareVersionValueLabel);
            this.bottomPanel.Controls.Add(this._usbOrRs232Label);
            this.bottomPanel.Controls.Add(this._firmwareVersionTitleLabel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 860);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(604, 21);
            this.bottomPanel.TabIndex = 64;
            // 
            // _macroValueLabel
            // 
            this._macroValueLabel.AutoSize = true;
            this._macroValueLabel.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._macroValueLabel.Location = new System.Drawing.Point(332, 4);
            this._macroValueLabel.Name = "_macroValueLabel";
            this._macroValueLabel.Size = new System.Drawing.Size(265, 13);
            this._macroValueLabel.TabIndex = 65;
            this._macroValueLabel.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            this._macroValueLabel.DoubleClick += new System.EventHandler(this._macroValueLabel_DoubleClick);
            // 
            // _macroTitleLabel
            // 
            this._macroTitleLabel.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._macroTitleLabel.Location = new System.Drawing.Point(293, 4);
            this._macroTitleLabel.Name = "_macroTitleLabel";
            this._macroTitleLabel.Size = new System.Drawing.Size(45, 13);
            this._macroTitleLabel.TabIndex = 64;
            this._macroTitleLabel.Text = "Macro:";
            // 
            // _firmwareVersionValueLabel
            // 
            this._firmwareVersionValueLabel.AutoSize = true;
            this._firmwareVersionValueLabel.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._firmwareVersionValueLabel.Location = new System.Drawing.Point(66, 4);
            this._firmwareVersionValueLabel.Name = "_firmwareVersionValueLabel";
            this._firmwareVersionValueLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._firmwareVersionValueLabel.Size = new System.Drawing.Size(199, 13);
            this._firmwareVersionValueLabel.TabIndex = 63;
            this._firmwareVersionValueLabel.Text = "X.X.X.X/XXXX.X/X/X.X~XXXXXXXXX-X";
            this._firmwareVersionValueLabel.DoubleClick += new System.EventHandler(this._firmwareVersionValueLabel_DoubleClick);
            // 
            // _usbOrRs232Label
            // 
            this._usbOrRs232Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._usbOrRs232Label.BackColor = System.Drawing.Color.Transparent;
            this._usbOrRs232Label.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._usbOrRs232Label.Location = new System.Drawing.Point(5, 4);
            this._usbOrRs232Label.Name = "_usbOrRs232Label";
            this._usbOrRs232Label.Size = new System.Drawing.Size(35, 13);
            this._usbOrRs232Label.TabIndex = 61;
            this._usbOrRs232Label.Text = "USB";
            // 
            // _firmwareVersionTitleLabel
            // 
            this._firmwareVersionTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._firmwareVersionTitleLabel.AutoSize = true;
            this._firmwareVersionTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this._firmwareVersionTitleLabel.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._firmwareVersionTitleLabel.Location = new System.Drawing.Point(46, 4);
            this._firmwareVersionTitleLabel.Name = "_firmwareVersionTitleLabel";
            this._firmwareVersionTitleLabel.Size = new System.Drawing.Size(25, 13);
            this._firmwareVersionTitleLabel.TabIndex = 62;
            this._firmwareVersionTitleLabel.Text = "FW:";
            // 
            // _serialNumberLabel
            // 
            this._serialNumberLabel.AutoSize = true;
            this._serialNumberLabel.BackColor = System.Drawing.Color.Transparent;
            this._serialNumberLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._serialNumberLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this._serialNumberLabel.Location = new System.Drawing.Point(353, 77);
            this._serialNumberLabel.Name = "_serialNumberLabel";
            this._serialNumberLabel.Size = new System.Drawing.Size(16, 13);
            this._serialNumberLabel.TabIndex = 50;
            this._serialNumberLabel.Text = "   ";
            // 
            // _modelNumberLabel
            // 
            this._modelNumberLabel.AutoSize = true;
            this._modelNumberLabel.BackColor = System.Drawing.Color.Transparent;
            this._modelNumberLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._modelNumberLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this._modelNumberLabel.Location = new System.Drawing.Point(158, 77);
            this._modelNumberLabel.Name = "_modelNumberLabel";
            this._modelNumberLabel.Size = new System.Drawing.Size(16, 13);
            this._modelNumberLabel.TabIndex = 49;
            this._modelNumberLabel.Text = "   ";
            // 
            // _portNameLabel
            // 
            this._portNameLabel.AutoSize = true;
            this._portNameLabel.BackColor = System.Drawing.Color.Transparent;
            this._portNameLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._portNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this._portNameLabel.Location = new System.Drawing.Point(11, 77);
            this._portNameLabel.Name = "_portNameLabel";
            this._portNameLabel.Size = new System.Drawing.Size(19, 13);
            this._portNameLabel.TabIndex = 48;
            this._portNameLabel.Text = "    ";
            // 
            // lbLaserNr
            // 
            this.lbLaserNr.AutoSize = true;
            this.lbLaserNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLaserNr.Location = new System.Drawing.Point(93, 90);
            this.lbLaserNr.Name = "lbLaserNr";
            this.lbLaserNr.Size = new System.Drawing.Size(0, 13);
            this.lbLaserNr.TabIndex = 47;
            // 
            // operatingHoursTitleLabel
            // 
            this.operatingHoursTitleLabel.AutoSize = true;
            this.operatingHoursTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.operatingHoursTitleLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.operatingHoursTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.operatingHoursTitleLabel.Location = new System.Drawing.Point(450, 77);
            this.operatingHoursTitleLabel.Name = "operatingHoursTitleLabel";
            this.operatingHoursTitleLabel.Size = new System.Drawing.Size(63, 13);
            this.operatingHoursTitleLabel.TabIndex = 45;
            this.operatingHoursTitleLabel.Text = "Operation:";
            // 
            // serialNumberTitleLabel
            // 
            this.serialNumberTitleLabel.AutoSize = true;
            this.serialNumberTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.serialNumberTitleLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialNumberTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.serialNumberTitleLabel.Location = new System.Drawing.Point(324, 77);
            this.serialNumberTitleLabel.Name = "serialNumberTitleLabel";
            this.serialNumberTitleLabel.Size = new System.Drawing.Size(28, 13);
            this.serialNumberTitleLabel.TabIndex = 43;
            this.serialNumberTitleLabel.Text = "S/N:";
            // 
            // modelNumberTitleLabel
            // 
            this.modelNumberTitleLabel.AutoSize = true;
            this.modelNumberTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.modelNumberTitleLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modelNumberTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.modelNumberTitleLabel.Location = new System.Drawing.Point(126, 77);
            this.modelNumberTitleLabel.Name = "modelNumberTitleLabel";
            this.modelNumberTitleLabel.Size = new System.Drawing.Size(32, 13);
            this.modelNumberTitleLabel.TabIndex = 42;
            this.modelNumberTitleLabel.Text = "M/N:";
            // 
            // _menuStrip
            // 
            this._menuStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(239)))));
            this._menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this._menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this._menuStrip.Location = new System.Drawing.Point(0, 0);
            this._menuStrip.Name = "_menuStrip";
            this._menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this._menuStrip.Size = new System.Drawing.Size(604, 24);
            this._menuStrip.TabIndex = 1;
            this._menuStrip.Text = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.saveCMDToolStripMenuItem,
            this.loadCMDToolStripMenuItem,
            this.loginToolStripMenuItem,
            this.logoutToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.DropDownClosed += new System.EventHandler(this.toolStripMenuItem_DropDownClosed);
            this.fileToolStripMenuItem.DropDownOpened += new System.EventHandler(this.toolStripMenuItem_DropDownOpened);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Enabled = false;
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Visible = false;
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // saveCMDToolStripMenuItem
            // 
            this.saveCMDToolStripMenuItem.Name = "saveCMDToolStripMenuItem";
            this.saveCMDToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.saveCMDToolStripMenuItem.Text = "Save Macro";
            this.saveCMDToolStripMenuItem.Click += new System.EventHandler(this.saveCMDToolStripMenuItem_Click);
            // 
            // loadCMDToolStripMenuItem
            // 
            this.loadCMDToolStripMenuItem.Name = "loadCMDToolStripMenuItem";
            this.loadCMDToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.loadCMDToolStripMenuItem.Text = "Load Macro";
            this.loadCMDToolStripMenuItem.Click += new System.EventHandler(this.loadCMDToolStripMenuItem_Click);
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.loginToolStripMenuItem.Text = "Login";
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Enabled = false;
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.logoutToolStripMenuItem.Text = "Logout";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.BackColor = System.Drawing.Color.Transparent;
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationToolStripMenuItem,
            this._pidMonitorToolStripMenuItem,
            this.iLoggCurveToolStripMenuItem,
            this.parameterLoggingToolStripMenuItem,
            this.calibratePowerToolStripMenuItem,
            this.calibrateRepRateToolStripMenuItem,
            this.readAllRefreshrateToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.optionsToolStripMenuItem.Text = "Tools";
            this.optionsToolStripMenuItem.DropDownClosed += new System.EventHandler(this.toolStripMenuItem_DropDownClosed);
            this.optionsToolStripMenuItem.DropDownOpened += new System.EventHandler(this.toolStripMenuItem_DropDownOpened);
            // 
            // communicationToolStripMenuItem
            // 
            this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
            this.communicationToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.communicationToolStripMenuItem.Text = "Commands";
            this.communicationToolStripMenuItem.Click += new System.EventHandler(this.communicationToolStripMenuItem_Click);
            // 
            // _pidMonitorToolStripMenuItem
            // 
            this._pidMonitorToolStripMenuItem.Name = "_pidMonitorToolStripMenuItem";
            this._pidMonitorToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this._pidMonitorToolStripMenuItem.Text = "PID monitor";
            this._pidMonitorToolStripMenuItem.Click += new System.EventHandler(this._pidMonitorToolStripMenuItem_Click);
            // 
            // iLoggCurveToolStripMenuItem
            // 
            this.iLoggCurveToolStripMenuItem.Name = "iLoggCurveToolStripMenuItem";
            this.iLoggCurveToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.iLoggCurveToolStripMenuItem.Text = "IP Curve";
            this.iLoggCurveToolStripMenuItem.Click += new System.EventHandler(this.iLoggCurveToolStripMenuItem_Click);
            // 
            // parameterLoggingToolStripMenuItem
            // 
            this.parameterLoggingToolStripMenuItem.Name = "parameterLoggingToolStripMenuItem";
            this.parameterLoggingToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.parameterLoggingToolStripMenuItem.Text = "Parameter logging";
            this.parameterLoggingToolStripMenuItem.Click += new System.EventHandler(this.parameterLoggingToolStripMenuItem_Click);
            // 
            // calibratePowerToolStripMenuItem
            // 
            this.calibratePowerToolStripMenuItem.Name = "calibratePowerToolStripMenuItem";
            this.calibratePowerToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.calibratePowerToolStripMenuItem.Text = "Calibrate power";
            this.calibratePowerToolStripMenuItem.Click += new System.EventHandler(this.calibratePowerToolStripMenuItem_Click);
            // 
            // calibrateRepRateToolStripMenuItem
            // 
            this.calibrateRepRateToolStripMenuItem.Name = "calibrateRepRateToolStripMenuItem";
            this.calibrateRepRateToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.calibrateRepRateToolStripMenuItem.Text = "Calibrate Rep rate";
            // 
            // readAllRefreshrateToolStripMenuItem
            // 
            this.readAllRefreshrateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fastToolStripMenuItem,
            this.defaultToolStripMenuItem});
            this.readAllRefreshrateToolStripMenuItem.Name = "readAllRefreshrateToolStripMenuItem";
            this.readAllRefreshrateToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.readAllRefreshrateToolStripMenuItem.Text = "Read all refresh rate";
            // 
            // fastToolStripMenuItem
            // 
            this.fastToolStripMenuItem.Name = "fastToolStripMenuItem";
            this.fastToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.fastToolStripMenuItem.Text = "Fast";
            this.fastToolStripMenuItem.Click += new System.EventHandler(this.fastToolStripMenuItem_Click);
            // 
            // defaultToolStripMenuItem
            // 
            this.defaultToolStripMenuItem.Name = "defaultToolStripMenuItem";
            this.defaultToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.defaultToolStripMenuItem.Text = "Default";
            this.defaultToolStripMenuItem.Click += new System.EventHandler(this.defaultToolStripMenuItem_Click);
            // 
            // _runmodesControl
            // 
            this._runmodesControl.AutoSize = true;
            this._runmodesControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._runmodesControl.BackColor = System.Drawing.Color.Transparent;
            this._runmodesControl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._runmodesControl.Location = new System.Drawing.Point(0, 68);
            this._runmodesControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this._runmodesControl.MinimumSize = new System.Drawing.Size(425, 0);
            this._runmodesControl.Name = "_runmodesControl";
            this._runmodesControl.Size = new System.Drawing.Size(425, 59);
            this._runmodesControl.TabIndex = 1;
            // 
            // faultStatusControl
            // 
            this.faultStatusControl.BackColor = System.Drawing.Color.Transparent;
            this.faultStatusControl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.faultStatusControl.Location = new System.Drawing.Point(0, 252);
            this.faultStatusControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.faultStatusControl.Name = "faultStatusControl";
            this.faultStatusControl.Size = new System.Drawing.Size(425, 57);
            this.faultStatusControl.TabIndex = 3;
            // 
            // _tecsControl
            // 
            this._tecsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tecsControl.AutoSize = true;
            this._tecsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tecsControl.BackColor = System.Drawing.Color.Transparent;
            this._tecsControl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tecsControl.Location = new System.Drawing.Point(10, 0);
            this._tecsControl.Margin = new System.Windows.Forms.Padding(10, 0, 0, 10);
            this._tecsControl.Name = "_tecsControl";
            this._tecsControl.Size = new System.Drawing.Size(567, 184);
            this._tecsControl.TabIndex = 1;
            // 
            // ledStatusControl1
            // 
            this.ledStatusControl1.AutoScroll = true;
            this.ledStatusControl1.AutoSize = true;
            this.ledStatusControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ledStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.ledStatusControl1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledStatusControl1.Location = new System.Drawing.Point(0, 442);
            this.ledStatusControl1.Margin = new System.Windows.Forms.Padding(0);
            this.ledStatusControl1.Name = "ledStatusControl1";
            this.ledStatusControl1.Size = new System.Drawing.Size(131, 81);
            this.ledStatusControl1.TabIndex = 71;
            this.ledStatusControl1.TabStop = false;
            // 
            // _autostartControl
            // 
            this._autostartControl.AutoSize = true;
            this._autostartControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._autostartControl.BackColor = System.Drawing.Color.Transparent;
            this._autostartControl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._autostartControl.Location = new System.Drawing.Point(0, 0);
            this._autostartControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this._autostartControl.Name = "_autostartControl";
            this._autostartControl.Size = new System.Drawing.Size(131, 432);
            this._autostartControl.TabIndex = 3;
            // 
            // _runmodesAndEtcColumn
            // 
            this._runmodesAndEtcColumn.AutoSize = true;
            this._runmodesAndEtcColumn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._runmodesAndEtcColumn.Controls.Add(this._measuredParametersForUsers);
            this._runmodesAndEtcColumn.Controls.Add(this._runmodesControl);
            this._runmodesAndEtcColumn.Controls.Add(this._measuredParameters);
            this._runmodesAndEtcColumn.Controls.Add(this.faultStatusControl);
            this._runmodesAndEtcColumn.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._runmodesAndEtcColumn.Location = new System.Drawing.Point(0, 0);
            this._runmodesAndEtcColumn.Margin = new System.Windows.Forms.Padding(0);
            this._runmodesAndEtcColumn.Name = "_runmodesAndEtcColumn";
            this._runmodesAndEtcColumn.Size = new System.Drawing.Size(425, 319);
            this._runmodesAndEtcColumn.TabIndex = 2;
            this._runmodesAndEtcColumn.WrapContents = false;
            // 
            // _measuredParametersForUsers
            // 
            this._measuredParametersForUsers.AutoSize = true;
            this._measuredParametersForUsers.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._measuredParametersForUsers.BackColor = System.Drawing.Color.Transparent;
            this._measuredParametersForUsers.CausesValidation = false;
            this._measuredParametersForUsers.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._measuredParametersForUsers.Location = new System.Drawing.Point(0, 0);
            this._measuredParametersForUsers.Margin = new System.Windows.Forms.Padding(0);
            this._measuredParametersForUsers.Name = "_measuredParametersForUsers";
            this._measuredParametersForUsers.Size = new System.Drawing.Size(425, 68);
            this._measuredParametersForUsers.TabIndex = 4;
            this._measuredParametersForUsers.TabStop = false;
            this._measuredParametersForUsers.Title = "Laser Parameters";
            this._measuredParametersForUsers.TitleLabelWidth = 150;
            // 
            // _measuredParameters
            // 
            this._measuredParameters.AutoSize = true;
            this._measuredParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._measuredParameters.BackColor = System.Drawing.Color.Transparent;
            this._measuredParameters.CausesValidation = false;
            this._measuredParameters.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._measuredParameters.Location = new System.Drawing.Point(0, 137);
            this._measuredParameters.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this._measuredParameters.Name = "_measuredParameters";
            this._measuredParameters.Size = new System.Drawing.Size(425, 105);
            this._measuredParameters.TabIndex = 2;
            this._measuredParameters.TabStop = false;
            this._measuredParameters.Title = "Measured Parameters";
            this._measuredParameters.TitleLabelWidth = 120;
            // 
            // _scrollArea
            // 
            this._scrollArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._scrollArea.AutoScroll = true;
            this._scrollArea.Controls.Add(this._tecsControl);
            this._scrollArea.Controls.Add(this._belowTecsArea);
            this._scrollArea.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._scrollArea.Location = new System.Drawing.Point(0, 94);
            this._scrollArea.Margin = new System.Windows.Forms.Padding(0);
            this._scrollArea.Name = "_scrollArea";
            this._scrollArea.Size = new System.Drawing.Size(604, 767);
            this._scrollArea.TabIndex = 76;
            this._scrollArea.WrapContents = false;
            // 
            // _belowTecsArea
            // 
            this._belowTecsArea.AutoSize = true;
            this._belowTecsArea.Controls.Add(this._runmodesAndEtcColumn);
            this._belowTecsArea.Controls.Add(this._autostartAndEtcColumn);
            this._belowTecsArea.Location = new System.Drawing.Point(10, 194);
            this._belowTecsArea.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._belowTecsArea.Name = "_belowTecsArea";
            this._belowTecsArea.Size = new System.Drawing.Size(567, 538);
            this._belowTecsArea.TabIndex = 78;
            this._belowTecsArea.WrapContents = false;
            // 
            // _autostartAndEtcColumn
            // 
            this._autostartAndEtcColumn.Controls.Add(this._autostartControl);
            this._autostartAndEtcColumn.Controls.Add(this.ledStatusControl1);
            this._autostartAndEtcColumn.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._autostartAndEtcColumn.Location = new System.Drawing.Point(435, 0);
            this._autostartAndEtcColumn.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._autostartAndEtcColumn.Name = "_autostartAndEtcColumn";
            this._autostartAndEtcColumn.Size = new System.Drawing.Size(132, 538);
            this._autostartAndEtcColumn.TabIndex = 77;
            this._autostartAndEtcColumn.WrapContents = false;
            // 
            // MoreWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(604, 881);
            this.Controls.Add(this._scrollArea);
            this.Controls.Add(this._operatingHoursLabel);
            this.Controls.Add(this._serialNumberLabel);
            this.Controls.Add(this._modelNumberLabel);
            this.Controls.Add(this.operatingHoursTitleLabel);
            this.Controls.Add(this.serialNumberTitleLabel);
            this.Controls.Add(this.modelNumberTitleLabel);
            this.Controls.Add(this._wavelengthColorPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this._portNameLabel);
            this.Controls.Add(this.lbLaserNr);
            this.Controls.Add(this._menuStrip);
            this.Controls.Add(_topBarBackgroundPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "MoreWindow";
            this.Text = "SelraTo - More";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MoreWindow_FormClosing);
            this.Shown += new System.EventHandler(this.Form_Shown);
            _topBarBackgroundPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this._menuStrip.ResumeLayout(false);
            this._menuStrip.PerformLayout();
            this._runmodesAndEtcColumn.ResumeLayout(false);
            this._runmodesAndEtcColumn.PerformLayout();
            this._scrollArea.ResumeLayout(false);
            this._scrollArea.PerformLayout();
            this._belowTecsArea.ResumeLayout(false);
            this._belowTecsArea.PerformLayout();
            this._autostartAndEtcColumn.ResumeLayout(false);
            this._autostartAndEtcColumn.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.Label _productNameLabel;
        private System.Windows.Forms.Label _portNameLabel;
        private System.Windows.Forms.Label lbLaserNr;
        private System.Windows.Forms.Label _usbOrRs232Label;
        private System.Windows.Forms.Label _firmwareVersionTitleLabel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loginToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCMDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadCMDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _pidMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iLoggCurveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parameterLoggingToolStripMenuItem;
        private System.Windows.Forms.Panel _wavelengthColorPanel;
        private System.Windows.Forms.ToolStripMenuItem calibrateRepRateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readAllRefreshrateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fastToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultToolStripMenuItem;
        protected System.Windows.Forms.MenuStrip _menuStrip;
        protected System.Windows.Forms.ToolStripMenuItem calibratePowerToolStripMenuItem;
        protected System.Windows.Forms.Label modelNumberTitleLabel;
        public System.Windows.Forms.Label _serialNumberLabel;
        public System.Windows.Forms.Label operatingHoursTitleLabel;
        public System.Windows.Forms.Label _operatingHoursLabel;
        public System.Windows.Forms.Label serialNumberTitleLabel;
        public System.Windows.Forms.Label _modelNumberLabel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private LaserRunmodesControl _runmodesControl;
        private FaultStatusControl faultStatusControl;
        private TecsControl _tecsControl;
        private LedStatusControl ledStatusControl1;
        private AutostartControl _autostartControl;
        private System.Windows.Forms.FlowLayoutPanel _runmodesAndEtcColumn;
        private MeasurementsControl _measuredParameters;
        private System.Windows.Forms.Label _macroValueLabel;
        private System.Windows.Forms.Label _macroTitleLabel;
        private System.Windows.Forms.Label _firmwareVersionValueLabel;
        private System.Windows.Forms.FlowLayoutPanel _scrollArea;
        private System.Windows.Forms.FlowLayoutPanel _autostartAndEtcColumn;
        private System.Windows.Forms.FlowLayoutPanel _belowTecsArea;
        private MeasurementsControl _measuredParametersForUsers;
    }
}
