namespace SelraTo
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsBaudRate = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsSerNo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsFwVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelHours = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCalibrated = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pbLed4 = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this.pbLed3 = new System.Windows.Forms.PictureBox();
            this.label26 = new System.Windows.Forms.Label();
            this.pbLed2 = new System.Windows.Forms.PictureBox();
            this.label27 = new System.Windows.Forms.Label();
            this.pbLed1 = new System.Windows.Forms.PictureBox();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonClearFault = new System.Windows.Forms.Button();
            this.btnSetpoints = new System.Windows.Forms.Button();
            this.buttonCmdFile = new System.Windows.Forms.Button();
            this.buttonSaveCmd = new System.Windows.Forms.Button();
            this.tbLastCmdFile = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationsLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pIDMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPLoggingCurveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nEMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutSelraToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tbCurrent = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbSetCurrent = new System.Windows.Forms.TextBox();
            this.tbSetPower = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbPower = new System.Windows.Forms.TextBox();
            this.tbCalibratePower = new System.Windows.Forms.TextBox();
            this.tbRmsPercent = new System.Windows.Forms.TextBox();
            this.tbRmsVoltage = new System.Windows.Forms.TextBox();
            this.labelRmsPercent = new System.Windows.Forms.Label();
            this.labelRmsVoltage = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tbLaserDiodeVoltage = new System.Windows.Forms.TextBox();
            this.tbPhotoDiodeVoltage = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tbSetWarmUpCurrent = new System.Windows.Forms.TextBox();
            this.tbSetWarmUpTime = new System.Windows.Forms.TextBox();
            this.lbLaserFault = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.buttonLaserOff = new System.Windows.Forms.Button();
            this.rbSetPower = new System.Windows.Forms.RadioButton();
            this.rbSetCurrent = new System.Windows.Forms.RadioButton();
            this.buttonLaserOn = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbAutostartEnable = new System.Windows.Forms.CheckBox();
            this.lbAutostartState = new System.Windows.Forms.ListBox();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonRestart = new System.Windows.Forms.Button();
            this.cbCdrh = new System.Windows.Forms.CheckBox();
            this.cbDirectInput = new System.Windows.Forms.CheckBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbTec1Ena = new System.Windows.Forms.CheckBox();
            this.cbTec2Ena = new System.Windows.Forms.CheckBox();
            this.cbTec3Ena = new System.Windows.Forms.CheckBox();
            this.cbTec4Ena = new System.Windows.Forms.CheckBox();
            this.tbTec1Drive = new System.Windows.Forms.TextBox();
            this.tbTec2Drive = new System.Windows.Forms.TextBox();
            this.tbTec3Drive = new System.Windows.Forms.TextBox();
            this.tbTec4Drive = new System.Windows.Forms.TextBox();
            this.tbTec1Temp = new System.Windows.Forms.TextBox();
            this.tbTec2Temp = new System.Windows.Forms.TextBox();
            this.tbTec3Temp = new System.Windows.Forms.TextBox();
            this.tbTec4Temp = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbTecLd = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.cbTec1Running = new System.Windows.Forms.CheckBox();
            this.cbTec2Running = new System.Windows.Forms.CheckBox();
            this.cbTec3Running = new System.Windows.Forms.CheckBox();
            this.cbTec4Running = new System.Windows.Forms.CheckBox();
            this.lbTec1Fault = new System.Windows.Forms.Label();
            this.lbTec2Fault = new System.Windows.Forms.Label();
            this.lbTec3Fault = new System.Windows.Forms.Label();
            this.lbTec4Fault = new System.Windows.Forms.Label();
            this.nudTec1SetTemp = new System.Windows.Forms.NumericUpDown();
            this.nudTec2SetTemp = new System.Windows.Forms.NumericUpDown();
            this.nudTec3SetTemp = new System.Windows.Forms.NumericUpDown();
            this.nudTec4SetTemp = new System.Windows.Forms.NumericUpDown();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed1)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec1SetTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec2SetTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec3SetTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec4SetTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPort,
            this.tsBaudRate,
            this.toolStripStatusLabel1,
            this.tsSerNo,
            this.toolStripStatusLabel2,
            this.tsFwVer,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabelHours,
            this.toolStripStatusLabelCalibrated});
            this.statusStrip1.Location = new System.Drawing.Point(0, 510);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(670, 22);
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsPort
            // 
            this.tsPort.Name = "tsPort";
            this.tsPort.Size = new System.Drawing.Size(0, 17);
            // 
            // tsBaudRate
            // 
            this.tsBaudRate.Name = "tsBaudRate";
            this.tsBaudRate.Size = new System.Drawing.Size(43, 17);
            this.tsBaudRate.Text = "115200";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(81, 17);
            this.toolStripStatusLabel1.Text = "       Serial No: ";
            // 
            // tsSerNo
            // 
            this.tsSerNo.Name = "tsSerNo";
            this.tsSerNo.Size = new System.Drawing.Size(25, 17);
            this.tsSerNo.Text = "n/a";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(60, 17);
            this.toolStripStatusLabel2.Text = "     Fw Ver:";
            // 
            // tsFwVer
            // 
            this.tsFwVer.Name = "tsFwVer";
            this.tsFwVer.Size = new System.Drawing.Size(25, 17);
            this.tsFwVer.Text = "n/a";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(107, 17);
            this.toolStripStatusLabel3.Text = "   Operating Hours:";
            // 
            // toolStripStatusLabelHours
            // 
            this.toolStripStatusLabelHours.Name = "toolStripStatusLabelHours";
            this.toolStripStatusLabelHours.Size = new System.Drawing.Size(25, 17);
            this.toolStripStatusLabelHours.Text = "n/a";
            // 
            // toolStripStatusLabelCalibrated
            // 
            this.toolStripStatusLabelCalibrated.ForeColor = System.Drawing.Color.Red;
            this.toolStripStatusLabelCalibrated.Name = "toolStripStatusLabelCalibrated";
            this.toolStripStatusLabelCalibrated.Size = new System.Drawing.Size(91, 17);
            this.toolStripStatusLabelCalibrated.Text = "Calibrate Driver!";
            this.toolStripStatusLabelCalibrated.Visible = false;
            // 
            // pbLed4
            // 
            this.pbLed4.Location = new System.Drawing.Point(70, 64);
            this.pbLed4.Name = "pbLed4";
            this.pbLed4.Size = new System.Drawing.Size(8, 8);
            this.pbLed4.TabIndex = 56;
            this.pbLed4.TabStop = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(13, 32);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(42, 12);
            this.label25.TabIndex = 58;
            this.label25.Text = "Laser On";
            // 
            // pbLed3
            // 
            this.pbLed3.Location = new System.Drawing.Point(70, 50);
            this.pbLed3.Name = "pbLed3";
            this.pbLed3.Size = new System.Drawing.Size(8, 8);
            this.pbLed3.TabIndex = 55;
            this.pbLed3.TabStop = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(13, 46);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(50, 12);
            this.label26.TabIndex = 59;
            this.label26.Text = "Laser Lock";
            // 
            // pbLed2
            // 
            this.pbLed2.Location = new System.Drawing.Point(70, 36);
            this.pbLed2.Name = "pbLed2";
            this.pbLed2.Size = new System.Drawing.Size(8, 8);
            this.pbLed2.TabIndex = 54;
            this.pbLed2.TabStop = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(13, 60);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(25, 12);
            this.label27.TabIndex = 60;
            this.label27.Text = "Error";
            // 
            // pbLed1
            // 
            this.pbLed1.Location = new System.Drawing.Point(70, 22);
            this.pbLed1.Name = "pbLed1";
            this.pbLed1.Size = new System.Drawing.Size(8, 8);
            this.pbLed1.TabIndex = 0;
            this.pbLed1.TabStop = false;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(13, 18);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(46, 12);
            this.label24.TabIndex = 57;
            this.label24.Text = "Power On";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.pbLed1);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.pbLed2);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.pbLed3);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.pbLed4);
            this.groupBox4.Location = new System.Drawing.Point(331, 420);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(100, 87);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "LEDs";
            // 
            // buttonClearFault
            // 
            this.buttonClearFault.Location = new System.Drawing.Point(228, 19);
            this.buttonClearFault.Name = "buttonClearFault";
            this.buttonClearFault.Size = new System.Drawing.Size(75, 23);
            this.buttonClearFault.TabIndex = 51;
            this.buttonClearFault.Text = "Clear Fault";
            this.buttonClearFault.UseVisualStyleBackColor = true;
            this.buttonClearFault.Click += new System.EventHandler(this.buttonClearFault_Click);
            // 
            // btnSetpoints
            // 
            this.btnSetpoints.Location = new System.Drawing.Point(124, 19);
            this.btnSetpoints.Name = "btnSetpoints";
            this.btnSetpoints.Size = new System.Drawing.Size(75, 23);
            this.btnSetpoints.TabIndex = 53;
            this.btnSetpoints.Text = "Refresh";
            this.btnSetpoints.UseVisualStyleBackColor = true;
            this.btnSetpoints.Click += new System.EventHandler(this.btnSetpoints_Click);
            // 
            // buttonCmdFile
            // 
            this.buttonCmdFile.Location = new System.Drawing.Point(18, 51);
            this.buttonCmdFile.Name = "buttonCmdFile";
            this.buttonCmdFile.Size = new System.Drawing.Size(75, 23);
            this.buttonCmdFile.TabIndex = 5;
            this.buttonCmdFile.Text = "Cmd File";
            this.buttonCmdFile.UseVisualStyleBackColor = true;
            this.buttonCmdFile.Click += new System.EventHandler(this.buttonCmdFile_Click);
            // 
            // buttonSaveCmd
            // 
            this.buttonSaveCmd.Location = new System.Drawing.Point(18, 19);
            this.buttonSaveCmd.Name = "buttonSaveCmd";
            this.buttonSaveCmd.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveCmd.TabIndex = 54;
            this.buttonSaveCmd.Text = "Save Cmd";
            this.buttonSaveCmd.UseVisualStyleBackColor = true;
            this.buttonSaveCmd.Click += new System.EventHandler(this.buttonSaveCmd_Click);
            // 
            // tbLastCmdFile
            // 
            this.tbLastCmdFile.Enabled = false;
            this.tbLastCmdFile.Location = new System.Drawing.Point(99, 53);
            this.tbLastCmdFile.Name = "tbLastCmdFile";
            this.tbLastCmdFile.Size = new System.Drawing.Size(204, 20);
            this.tbLastCmdFile.TabIndex = 55;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tbLastCmdFile);
            this.groupBox5.Controls.Add(this.buttonSaveCmd);
            this.groupBox5.Controls.Add(this.buttonCmdFile);
            this.groupBox5.Controls.Add(this.btnSetpoints);
            this.groupBox5.Controls.Add(this.buttonClearFault);
            this.groupBox5.Location = new System.Drawing.Point(12, 420);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(313, 87);
            this.groupBox5.TabIndex = 22;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "General";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.loginToolStripMenuItem,
            this.logoutToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.loginToolStripMenuItem.Text = "Login";
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Enabled = false;
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.logoutToolStripMenuItem.Text = "Logout";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationsLogToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.pIDMonitorToolStripMenuItem,
            this.iPLoggingCurveToolStripMenuItem,
            this.parameterLoggingToolStripMenuItem,
            this.nEMonitorToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.editToolStripMenuItem.Text = "Tools";
            // 
            // communicationsLogToolStripMenuItem
            // 
            this.communicationsLogToolStripMenuItem.Name = "communicationsLogToolStripMenuItem";
            this.communicationsLogToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.communicationsLogToolStripMenuItem.Text = "Communications Log...";
            this.communicationsLogToolStripMenuItem.Click += new System.EventHandler(this.communicationsLogToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.optionsToolStripMenuItem.Text = "Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // pIDMonitorToolStripMenuItem
            // 
            this.pIDMonitorToolStripMenuItem.Name = "pIDMonitorToolStripMenuItem";
            this.pIDMonitorToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.pIDMonitorToolStripMenuItem.Text = "PID Monitor...";
            this.pIDMonitorToolStripMenuItem.Click += new System.EventHandler(this.pIDMonitorToolStripMenuItem_Click);
            // 
            // iPLoggingCurveToolStripMenuItem
            // 
            this.iPLoggingCurveToolStripMenuItem.Name = "iPLoggingCurveToolStripMenuItem";
            this.iPLoggingCurveToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.iPLoggingCurveToolStripMenuItem.Text = "I-P Logging Curve...";
            this.iPLoggingCurveToolStripMenuItem.Click += new System.EventHandler(this.iPLoggingCurveToolStripMenuItem_Click);
            // 
            // parameterLoggingToolStripMenuItem
            // 
            this.parameterLoggingToolStripMenuItem.Name = "parameterLoggingToolStripMenuItem";
            this.parameterLoggingToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.parameterLoggingToolStripMenuItem.Text = "Parameter Logging...";
            this.parameterLoggingToolStripMenuItem.Click += new System.EventHandler(this.parameterLoggingToolStripMenuItem_Click);
            // 
            // nEMonitorToolStripMenuItem
            // 
            this.nEMonitorToolStripMenuItem.Name = "nEMonitorToolStripMenuItem";
            this.nEMonitorToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.nEMonitorToolStripMenuItem.Text = "NE Monitor";
            this.nEMonitorToolStripMenuItem.Click += new System.EventHandler(this.nEMonitorToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutSelraToToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutSelraToToolStripMenuItem
            // 
            this.aboutSelraToToolStripMenuItem.Name = "aboutSelraToToolStripMenuItem";
            this.aboutSelraToToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.aboutSelraToToolStripMenuItem.Text = "About SelraTo";
            this.aboutSelraToToolStripMenuItem.Click += new System.EventHandler(this.aboutSelraToToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(670, 24);
            this.menuStrip1.TabIndex = 12;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tbCurrent
            // 
            this.tbCurrent.BackColor = System.Drawing.Color.Black;
            this.tbCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrent.ForeColor = System.Drawing.Color.Yellow;
            this.tbCurrent.Location = new System.Drawing.Point(242, 44);
            this.tbCurrent.Name = "tbCurrent";
            this.tbCurrent.ReadOnly = true;
            this.tbCurrent.Size = new System.Drawing.Size(46, 20);
            this.tbCurrent.TabIndex = 5;
            this.tbCurrent.Text = "0.00";
            this.tbCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(199, 46);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 13);
            this.label13.TabIndex = 8;
            this.label13.Text = "Current";
            // 
            // tbSetCurrent
            // 
            this.tbSetCurrent.Location = new System.Drawing.Point(104, 44);
            this.tbSetCurrent.Name = "tbSetCurrent";
            this.tbSetCurrent.Size = new System.Drawing.Size(46, 20);
            this.tbSetCurrent.TabIndex = 2;
            this.tbSetCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetCurrent_KeyPress);
            // 
            // tbSetPower
            // 
            this.tbSetPower.Location = new System.Drawing.Point(104, 18);
            this.tbSetPower.Name = "tbSetPower";
            this.tbSetPower.Size = new System.Drawing.Size(46, 20);
            this.tbSetPower.TabIndex = 3;
            this.tbSetPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetPower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetPower_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(199, 21);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(37, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Power";
            // 
            // tbPower
            // 
            this.tbPower.BackColor = System.Drawing.Color.Black;
            this.tbPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPower.ForeColor = System.Drawing.Color.Yellow;
            this.tbPower.Location = new System.Drawing.Point(242, 18);
            this.tbPower.Name = "tbPower";
            this.tbPower.ReadOnly = true;
            this.tbPower.Size = new System.Drawing.Size(46, 20);
            this.tbPower.TabIndex = 6;
            this.tbPower.Text = "0.00";
            this.tbPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCalibratePower
            // 
            this.tbCalibratePower.Location = new System.Drawing.Point(104, 70);
            this.tbCalibratePower.Name = "tbCalibratePower";
            this.tbCalibratePower.Size = new System.Drawing.Size(46, 20);
            this.tbCalibratePower.TabIndex = 33;
            this.tbCalibratePower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbCalibratePower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCalibratePower_KeyPress);
            // 
            // tbRmsPercent
            // 
            this.tbRmsPercent.BackColor = System.Drawing.Color.Black;
            this.tbRmsPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmsPercent.ForeColor = System.Drawing.Color.Yellow;
            this.tbRmsPercent.Location = new System.Drawing.Point(69, 96);
            this.tbRmsPercent.Name = "tbRmsPercent";
            this.tbRmsPercent.ReadOnly = true;
            this.tbRmsPercent.Size = new System.Drawing.Size(50, 20);
            this.tbRmsPercent.TabIndex = 35;
            this.tbRmsPercent.Text = "0.00";
            this.tbRmsPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbRmsVoltage
            // 
            this.tbRmsVoltage.BackColor = System.Drawing.Color.Black;
            this.tbRmsVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmsVoltage.ForeColor = System.Drawing.Color.Yellow;
            this.tbRmsVoltage.Location = new System.Drawing.Point(202, 96);
            this.tbRmsVoltage.Name = "tbRmsVoltage";
            this.tbRmsVoltage.ReadOnly = true;
            this.tbRmsVoltage.Size = new System.Drawing.Size(50, 20);
            this.tbRmsVoltage.TabIndex = 36;
            this.tbRmsVoltage.Text = "0.000";
            this.tbRmsVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelRmsPercent
            // 
            this.labelRmsPercent.AutoSize = true;
            this.labelRmsPercent.Location = new System.Drawing.Point(15, 99);
            this.labelRmsPercent.Name = "labelRmsPercent";
            this.labelRmsPercent.Size = new System.Drawing.Size(48, 13);
            this.labelRmsPercent.TabIndex = 37;
            this.labelRmsPercent.Text = "RMS (%)";
            // 
            // labelRmsVoltage
            // 
            this.labelRmsVoltage.AutoSize = true;
            this.labelRmsVoltage.Location = new System.Drawing.Point(144, 99);
            this.labelRmsVoltage.Name = "labelRmsVoltage";
            this.labelRmsVoltage.Size = new System.Drawing.Size(52, 13);
            this.labelRmsVoltage.TabIndex = 38;
            this.labelRmsVoltage.Text = "RMS Volt";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(15, 132);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 13);
            this.label18.TabIndex = 39;
            this.label18.Text = "Laser diode voltage";
            // 
            // tbLaserDiodeVoltage
            // 
            this.tbLaserDiodeVoltage.BackColor = System.Drawing.Color.Black;
            this.tbLaserDiodeVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLaserDiodeVoltage.ForeColor = System.Drawing.Color.Yellow;
            this.tbLaserDiodeVoltage.Location = new System.Drawing.Point(124, 129);
            this.tbLaserDiodeVoltage.Name = "tbLaserDiodeVoltage";
            this.tbLaserDiodeVoltage.ReadOnly = true;
            this.tbLaserDiodeVoltage.Size = new System.Drawing.Size(50, 20);
            this.tbLaserDiodeVoltage.TabIndex = 40;
            this.tbLaserDiodeVoltage.Text = "0.00";
            this.tbLaserDiodeVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbPhotoDiodeVoltage
            // 
            this.tbPhotoDiodeVoltage.BackColor = System.Drawing.Color.Black;
            this.tbPhotoDiodeVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPhotoDiodeVoltage.ForeColor = System.Drawing.Color.Yellow;
            this.tbPhotoDiodeVoltage.Location = new System.Drawing.Point(123, 155);
            this.tbPhotoDiodeVoltage.Name = "tbPhotoDiodeVoltage";
            this.tbPhotoDiodeVoltage.ReadOnly = true;
            this.tbPhotoDiodeVoltage.Size = new System.Drawing.Size(50, 20);
            this.tbPhotoDiodeVoltage.TabIndex = 41;
            this.tbPhotoDiodeVoltage.Text = "0.00";
            this.tbPhotoDiodeVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 158);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(102, 13);
            this.label19.TabIndex = 42;
            this.label19.Text = "Photo diode voltage";
            // 
            // tbSetWarmUpCurrent
            // 
            this.tbSetWarmUpCurrent.Location = new System.Drawing.Point(336, 129);
            this.tbSetWarmUpCurrent.Name = "tbSetWarmUpCurrent";
            this.tbSetWarmUpCurrent.Size = new System.Drawing.Size(46, 20);
            this.tbSetWarmUpCurrent.TabIndex = 43;
            this.tbSetWarmUpCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetWarmUpCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetWarmUpCurrent_KeyPress);
            // 
            // tbSetWarmUpTime
            // 
            this.tbSetWarmUpTime.Location = new System.Drawing.Point(336, 155);
            this.tbSetWarmUpTime.Name = "tbSetWarmUpTime";
            this.tbSetWarmUpTime.Size = new System.Drawing.Size(46, 20);
            this.tbSetWarmUpTime.TabIndex = 44;
            this.tbSetWarmUpTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetWarmUpTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetWarmUpTime_KeyPress);
            // 
            // lbLaserFault
            // 
            this.lbLaserFault.AutoSize = true;
            this.lbLaserFault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLaserFault.ForeColor = System.Drawing.Color.Green;
            this.lbLaserFault.Location = new System.Drawing.Point(54, 183);
            this.lbLaserFault.Name = "lbLaserFault";
            this.lbLaserFault.Size = new System.Drawing.Size(33, 13);
            this.lbLaserFault.TabIndex = 10;
            this.lbLaserFault.Text = "None";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(15, 183);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 13);
            this.label14.TabIndex = 9;
            this.label14.Text = "Fault:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(228, 132);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(102, 13);
            this.label20.TabIndex = 45;
            this.label20.Text = "Set warm up current";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(242, 158);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(88, 13);
            this.label21.TabIndex = 46;
            this.label21.Text = "Set warm up time";
            // 
            // buttonLaserOff
            // 
            this.buttonLaserOff.Location = new System.Drawing.Point(334, 47);
            this.buttonLaserOff.Name = "buttonLaserOff";
            this.buttonLaserOff.Size = new System.Drawing.Size(75, 23);
            this.buttonLaserOff.TabIndex = 52;
            this.buttonLaserOff.Text = "Laser Off";
            this.buttonLaserOff.UseVisualStyleBackColor = true;
            this.buttonLaserOff.Click += new System.EventHandler(this.buttonLaserOff_Click);
            // 
            // rbSetPower
            // 
            this.rbSetPower.AutoSize = true;
            this.rbSetPower.Location = new System.Drawing.Point(18, 17);
            this.rbSetPower.Name = "rbSetPower";
            this.rbSetPower.Size = new System.Drawing.Size(74, 17);
            this.rbSetPower.TabIndex = 61;
            this.rbSetPower.Text = "Set Power";
            this.rbSetPower.UseVisualStyleBackColor = true;
            this.rbSetPower.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbSetPower_MouseClick);
            // 
            // rbSetCurrent
            // 
            this.rbSetCurrent.AutoSize = true;
            this.rbSetCurrent.Checked = true;
            this.rbSetCurrent.Location = new System.Drawing.Point(18, 44);
            this.rbSetCurrent.Name = "rbSetCurrent";
            this.rbSetCurrent.Size = new System.Drawing.Size(78, 17);
            this.rbSetCurrent.TabIndex = 62;
            this.rbSetCurrent.TabStop = true;
            this.rbSetCurrent.Text = "Set Current";
            this.rbSetCurrent.UseVisualStyleBackColor = true;
            this.rbSetCurrent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbSetCurrent_MouseClick);
            // 
            // buttonLaserOn
            // 
            this.buttonLaserOn.Location = new System.Drawing.Point(334, 16);
            this.buttonLaserOn.Name = "buttonLaserOn";
            this.buttonLaserOn.Size = new System.Drawing.Size(75, 23);
            this.buttonLaserOn.TabIndex = 63;
            this.buttonLaserOn.Text = "Laser On";
            this.buttonLaserOn.UseVisualStyleBackColor = true;
            this.buttonLaserOn.Click += new System.EventHandler(this.buttonLaserOn_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label12.Location = new System.Drawing.Point(289, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(26, 13);
            this.label12.TabIndex = 64;
            this.label12.Text = "mW";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label22.Location = new System.Drawing.Point(156, 21);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(26, 13);
            this.label22.TabIndex = 64;
            this.label22.Text = "mW";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label29.Location = new System.Drawing.Point(156, 73);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(26, 13);
            this.label29.TabIndex = 64;
            this.label29.Text = "mW";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label15.Location = new System.Drawing.Point(289, 47);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(14, 13);
            this.label15.TabIndex = 65;
            this.label15.Text = "A";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label23.Location = new System.Drawing.Point(156, 46);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(14, 13);
            this.label23.TabIndex = 65;
            this.label23.Text = "A";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label30.Location = new System.Drawing.Point(388, 132);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(14, 13);
            this.label30.TabIndex = 65;
            this.label30.Text = "A";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label31.Location = new System.Drawing.Point(388, 158);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(12, 13);
            this.label31.TabIndex = 65;
            this.label31.Text = "s";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label32.Location = new System.Drawing.Point(179, 132);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(14, 13);
            this.label32.TabIndex = 65;
            this.label32.Text = "V";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label33.Location = new System.Drawing.Point(179, 158);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(14, 13);
            this.label33.TabIndex = 65;
            this.label33.Text = "V";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(37, 73);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(55, 13);
            this.label34.TabIndex = 66;
            this.label34.Text = "Power Cal";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label34);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.buttonLaserOn);
            this.groupBox2.Controls.Add(this.rbSetCurrent);
            this.groupBox2.Controls.Add(this.rbSetPower);
            this.groupBox2.Controls.Add(this.buttonLaserOff);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.lbLaserFault);
            this.groupBox2.Controls.Add(this.tbSetWarmUpTime);
            this.groupBox2.Controls.Add(this.tbSetWarmUpCurrent);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.tbPhotoDiodeVoltage);
            this.groupBox2.Controls.Add(this.tbLaserDiodeVoltage);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.labelRmsVoltage);
            this.groupBox2.Controls.Add(this.labelRmsPercent);
            this.groupBox2.Controls.Add(this.tbRmsVoltage);
            this.groupBox2.Controls.Add(this.tbRmsPercent);
            this.groupBox2.Controls.Add(this.tbCalibratePower);
            this.groupBox2.Controls.Add(this.tbPower);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.tbSetPower);
            this.groupBox2.Controls.Add(this.tbSetCurrent);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.tbCurrent);
            this.groupBox2.Location = new System.Drawing.Point(12, 200);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(421, 212);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Laser Diode Settings";
            // 
            // cbAutostartEnable
            // 
            this.cbAutostartEnable.AutoSize = true;
            this.cbAutostartEnable.Location = new System.Drawing.Point(15, 23);
            this.cbAutostartEnable.Name = "cbAutostartEnable";
            this.cbAutostartEnable.Size = new System.Drawing.Size(65, 17);
            this.cbAutostartEnable.TabIndex = 0;
            this.cbAutostartEnable.Text = "Enabled";
            this.cbAutostartEnable.UseVisualStyleBackColor = true;
            this.cbAutostartEnable.Click += new System.EventHandler(this.cbAutostartEnable_Click);
            // 
            // lbAutostartState
            // 
            this.lbAutostartState.BackColor = System.Drawing.Color.Black;
            this.lbAutostartState.ForeColor = System.Drawing.Color.Yellow;
            this.lbAutostartState.FormattingEnabled = true;
            this.lbAutostartState.Items.AddRange(new object[] {
            "Off",
            "Wait for Temp",
            "Wait for Input",
            "Warming Up",
            "Completed",
            "Fault",
            "Aborted"});
            this.lbAutostartState.Location = new System.Drawing.Point(14, 129);
            this.lbAutostartState.Name = "lbAutostartState";
            this.lbAutostartState.Size = new System.Drawing.Size(112, 95);
            this.lbAutostartState.TabIndex = 2;
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(34, 237);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(75, 23);
            this.buttonAbort.TabIndex = 3;
            this.buttonAbort.Text = "Abort";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // buttonRestart
            // 
            this.buttonRestart.Location = new System.Drawing.Point(34, 269);
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.Size = new System.Drawing.Size(75, 23);
            this.buttonRestart.TabIndex = 4;
            this.buttonRestart.Text = "Restart";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // cbCdrh
            // 
            this.cbCdrh.AutoSize = true;
            this.cbCdrh.Location = new System.Drawing.Point(15, 46);
            this.cbCdrh.Name = "cbCdrh";
            this.cbCdrh.Size = new System.Drawing.Size(119, 17);
            this.cbCdrh.TabIndex = 5;
            this.cbCdrh.Text = "CDRH (Key Switch)";
            this.cbCdrh.UseVisualStyleBackColor = true;
            this.cbCdrh.Click += new System.EventHandler(this.cbCdrh_Click);
            // 
            // cbDirectInput
            // 
            this.cbDirectInput.AutoSize = true;
            this.cbDirectInput.Location = new System.Drawing.Point(15, 69);
            this.cbDirectInput.Name = "cbDirectInput";
            this.cbDirectInput.Size = new System.Drawing.Size(97, 17);
            this.cbDirectInput.TabIndex = 6;
            this.cbDirectInput.Text = "Direct Input 5V";
            this.cbDirectInput.UseVisualStyleBackColor = true;
            this.cbDirectInput.CheckStateChanged += new System.EventHandler(this.cbDirectInput_CheckedChanged);
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMode.Location = new System.Drawing.Point(12, 96);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(88, 24);
            this.lblMode.TabIndex = 7;
            this.lblMode.Text = "---- Mode";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblMode);
            this.groupBox3.Controls.Add(this.cbDirectInput);
            this.groupBox3.Controls.Add(this.cbCdrh);
            this.groupBox3.Controls.Add(this.buttonRestart);
            this.groupBox3.Controls.Add(this.buttonAbort);
            this.groupBox3.Controls.Add(this.lbAutostartState);
            this.groupBox3.Controls.Add(this.cbAutostartEnable);
            this.groupBox3.Location = new System.Drawing.Point(441, 202);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(141, 305);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Autostart";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(63, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Enabled";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(175, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Drive %";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(245, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Set temp";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(308, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Temp [C]";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(376, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Fault";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "TEC #";
            // 
            // cbTec1Ena
            // 
            this.cbTec1Ena.AutoSize = true;
            this.cbTec1Ena.Location = new System.Drawing.Point(76, 59);
            this.cbTec1Ena.Name = "cbTec1Ena";
            this.cbTec1Ena.Size = new System.Drawing.Size(15, 14);
            this.cbTec1Ena.TabIndex = 7;
            this.cbTec1Ena.UseVisualStyleBackColor = true;
            this.cbTec1Ena.Click += new System.EventHandler(this.cbTec1Ena_Click);
            // 
            // cbTec2Ena
            // 
            this.cbTec2Ena.AutoSize = true;
            this.cbTec2Ena.Location = new System.Drawing.Point(76, 85);
            this.cbTec2Ena.Name = "cbTec2Ena";
            this.cbTec2Ena.Size = new System.Drawing.Size(15, 14);
            this.cbTec2Ena.TabIndex = 8;
            this.cbTec2Ena.UseVisualStyleBackColor = true;
            this.cbTec2Ena.Click += new System.EventHandler(this.cbTec2Ena_Click);
            // 
            // cbTec3Ena
            // 
            this.cbTec3Ena.AutoSize = true;
            this.cbTec3Ena.Location = new System.Drawing.Point(76, 111);
            this.cbTec3Ena.Name = "cbTec3Ena";
            this.cbTec3Ena.Size = new System.Drawing.Size(15, 14);
            this.cbTec3Ena.TabIndex = 9;
            this.cbTec3Ena.UseVisualStyleBackColor = true;
            this.cbTec3Ena.Click += new System.EventHandler(this.cbTec3Ena_Click);
            // 
            // cbTec4Ena
            // 
            this.cbTec4Ena.AutoSize = true;
            this.cbTec4Ena.Location = new System.Drawing.Point(76, 137);
            this.cbTec4Ena.Name = "cbTec4Ena";
            this.cbTec4Ena.Size = new System.Drawing.Size(15, 14);
            this.cbTec4Ena.TabIndex = 10;
            this.cbTec4Ena.UseVisualStyleBackColor = true;
            this.cbTec4Ena.Click += new System.EventHandler(this.cbTec4Ena_Click);
            // 
            // tbTec1Drive
            // 
            this.tbTec1Drive.BackColor = System.Drawing.Color.Black;
            this.tbTec1Drive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec1Drive.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec1Drive.Location = new System.Drawing.Point(177, 56);
            this.tbTec1Drive.Name = "tbTec1Drive";
            this.tbTec1Drive.ReadOnly = true;
            this.tbTec1Drive.Size = new System.Drawing.Size(50, 20);
            this.tbTec1Drive.TabIndex = 11;
            this.tbTec1Drive.Text = "0.00";
            this.tbTec1Drive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec2Drive
            // 
            this.tbTec2Drive.BackColor = System.Drawing.Color.Black;
            this.tbTec2Drive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec2Drive.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec2Drive.Location = new System.Drawing.Point(177, 82);
            this.tbTec2Drive.Name = "tbTec2Drive";
            this.tbTec2Drive.ReadOnly = true;
            this.tbTec2Drive.Size = new System.Drawing.Size(50, 20);
            this.tbTec2Drive.TabIndex = 12;
            this.tbTec2Drive.Text = "0.00";
            this.tbTec2Drive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec3Drive
            // 
            this.tbTec3Drive.BackColor = System.Drawing.Color.Black;
            this.tbTec3Drive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec3Drive.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec3Drive.Location = new System.Drawing.Point(177, 108);
            this.tbTec3Drive.Name = "tbTec3Drive";
            this.tbTec3Drive.ReadOnly = true;
            this.tbTec3Drive.Size = new System.Drawing.Size(50, 20);
            this.tbTec3Drive.TabIndex = 13;
            this.tbTec3Drive.Text = "0.00";
            this.tbTec3Drive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec4Drive
            // 
            this.tbTec4Drive.BackColor = System.Drawing.Color.Black;
            this.tbTec4Drive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec4Drive.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec4Drive.Location = new System.Drawing.Point(177, 134);
            this.tbTec4Drive.Name = "tbTec4Drive";
            this.tbTec4Drive.ReadOnly = true;
            this.tbTec4Drive.Size = new System.Drawing.Size(50, 20);
            this.tbTec4Drive.TabIndex = 14;
            this.tbTec4Drive.Text = "0.00";
            this.tbTec4Drive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec1Temp
            // 
            this.tbTec1Temp.BackColor = System.Drawing.Color.Black;
            this.tbTec1Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec1Temp.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec1Temp.Location = new System.Drawing.Point(310, 56);
            this.tbTec1Temp.Name = "tbTec1Temp";
            this.tbTec1Temp.ReadOnly = true;
            this.tbTec1Temp.Size = new System.Drawing.Size(51, 20);
            this.tbTec1Temp.TabIndex = 19;
            this.tbTec1Temp.Text = "0.00";
            this.tbTec1Temp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec2Temp
            // 
            this.tbTec2Temp.BackColor = System.Drawing.Color.Black;
            this.tbTec2Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec2Temp.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec2Temp.Location = new System.Drawing.Point(310, 82);
            this.tbTec2Temp.Name = "tbTec2Temp";
            this.tbTec2Temp.ReadOnly = true;
            this.tbTec2Temp.Size = new System.Drawing.Size(51, 20);
            this.tbTec2Temp.TabIndex = 20;
            this.tbTec2Temp.Text = "0.00";
            this.tbTec2Temp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec3Temp
            // 
            this.tbTec3Temp.BackColor = System.Drawing.Color.Black;
            this.tbTec3Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec3Temp.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec3Temp.Location = new System.Drawing.Point(310, 108);
            this.tbTec3Temp.Name = "tbTec3Temp";
            this.tbTec3Temp.ReadOnly = true;
            this.tbTec3Temp.Size = new System.Drawing.Size(51, 20);
            this.tbTec3Temp.TabIndex = 21;
            this.tbTec3Temp.Text = "0.00";
            this.tbTec3Temp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec4Temp
            // 
            this.tbTec4Temp.BackColor = System.Drawing.Color.Black;
            this.tbTec4Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec4Temp.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec4Temp.Location = new System.Drawing.Point(310, 134);
            this.tbTec4Temp.Name = "tbTec4Temp";
            this.tbTec4Temp.ReadOnly = true;
            this.tbTec4Temp.Size = new System.Drawing.Size(51, 20);
            this.tbTec4Temp.TabIndex = 22;
            this.tbTec4Temp.Text = "0.00";
            this.tbTec4Temp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 59);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(13, 13);
            this.label7.TabIndex = 23;
            this.label7.Text = "1";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(26, 85);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(13, 13);
            this.label8.TabIndex = 24;
            this.label8.Text = "2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 111);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(13, 13);
            this.label9.TabIndex = 25;
            this.label9.Text = "3";
            // 
            // lbTecLd
            // 
            this.lbTecLd.AutoSize = true;
            this.lbTecLd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbTecLd.Location = new System.Drawing.Point(26, 137);
            this.lbTecLd.Name = "lbTecLd";
            this.lbTecLd.Size = new System.Drawing.Size(21, 13);
            this.lbTecLd.TabIndex = 26;
            this.lbTecLd.Text = "LD";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(118, 27);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(47, 13);
            this.label28.TabIndex = 15;
            this.label28.Text = "Running";
            // 
            // cbTec1Running
            // 
            this.cbTec1Running.AutoSize = true;
            this.cbTec1Running.Location = new System.Drawing.Point(134, 59);
            this.cbTec1Running.Name = "cbTec1Running";
            this.cbTec1Running.Size = new System.Drawing.Size(15, 14);
            this.cbTec1Running.TabIndex = 15;
            this.cbTec1Running.UseVisualStyleBackColor = true;
            this.cbTec1Running.Click += new System.EventHandler(this.cbTec1Running_Click);
            // 
            // cbTec2Running
            // 
            this.cbTec2Running.AutoSize = true;
            this.cbTec2Running.Location = new System.Drawing.Point(134, 85);
            this.cbTec2Running.Name = "cbTec2Running";
            this.cbTec2Running.Size = new System.Drawing.Size(15, 14);
            this.cbTec2Running.TabIndex = 31;
            this.cbTec2Running.UseVisualStyleBackColor = true;
            this.cbTec2Running.Click += new System.EventHandler(this.cbTec2Running_Click);
            // 
            // cbTec3Running
            // 
            this.cbTec3Running.AutoSize = true;
            this.cbTec3Running.Location = new System.Drawing.Point(134, 111);
            this.cbTec3Running.Name = "cbTec3Running";
            this.cbTec3Running.Size = new System.Drawing.Size(15, 14);
            this.cbTec3Running.TabIndex = 32;
            this.cbTec3Running.UseVisualStyleBackColor = true;
            this.cbTec3Running.Click += new System.EventHandler(this.cbTec3Running_Click);
            // 
            // cbTec4Running
            // 
            this.cbTec4Running.AutoSize = true;
            this.cbTec4Running.Location = new System.Drawing.Point(134, 137);
            this.cbTec4Running.Name = "cbTec4Running";
            this.cbTec4Running.Size = new System.Drawing.Size(15, 14);
            this.cbTec4Running.TabIndex = 33;
            this.cbTec4Running.UseVisualStyleBackColor = true;
            this.cbTec4Running.Click += new System.EventHandler(this.cbTec4Running_Click);
            // 
            // lbTec1Fault
            // 
            this.lbTec1Fault.AutoSize = true;
            this.lbTec1Fault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTec1Fault.ForeColor = System.Drawing.Color.Green;
            this.lbTec1Fault.Location = new System.Drawing.Point(375, 59);
            this.lbTec1Fault.Name = "lbTec1Fault";
            this.lbTec1Fault.Size = new System.Drawing.Size(33, 13);
            this.lbTec1Fault.TabIndex = 34;
            this.lbTec1Fault.Text = "None";
            // 
            // lbTec2Fault
            // 
            this.lbTec2Fault.AutoSize = true;
            this.lbTec2Fault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTec2Fault.ForeColor = System.Drawing.Color.Green;
            this.lbTec2Fault.Location = new System.Drawing.Point(375, 85);
            this.lbTec2Fault.Name = "lbTec2Fault";
            this.lbTec2Fault.Size = new System.Drawing.Size(33, 13);
            this.lbTec2Fault.TabIndex = 35;
            this.lbTec2Fault.Text = "None";
            // 
            // lbTec3Fault
            // 
            this.lbTec3Fault.AutoSize = true;
            this.lbTec3Fault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTec3Fault.ForeColor = System.Drawing.Color.Green;
            this.lbTec3Fault.Location = new System.Drawing.Point(375, 111);
            this.lbTec3Fault.Name = "lbTec3Fault";
            this.lbTec3Fault.Size = new System.Drawing.Size(33, 13);
            this.lbTec3Fault.TabIndex = 36;
            this.lbTec3Fault.Text = "None";
            // 
            // lbTec4Fault
            // 
            this.lbTec4Fault.AutoSize = true;
            this.lbTec4Fault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTec4Fault.ForeColor = System.Drawing.Color.Green;
            this.lbTec4Fault.Location = new System.Drawing.Point(375, 137);
            this.lbTec4Fault.Name = "lbTec4Fault";
            this.lbTec4Fault.Size = new System.Drawing.Size(33, 13);
            this.lbTec4Fault.TabIndex = 37;
            this.lbTec4Fault.Text = "None";
            // 
            // nudTec1SetTemp
            // 
            this.nudTec1SetTemp.DecimalPlaces = 2;
            this.nudTec1SetTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudTec1SetTemp.Location = new System.Drawing.Point(247, 57);
            this.nudTec1SetTemp.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nudTec1SetTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec1SetTemp.Name = "nudTec1SetTemp";
            this.nudTec1SetTemp.Size = new System.Drawing.Size(57, 20);
            this.nudTec1SetTemp.TabIndex = 38;
            this.nudTec1SetTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTec1SetTemp.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec1SetTemp.ValueChanged += new System.EventHandler(this.nudTec1SetTemp_ValueChanged);
            // 
            // nudTec2SetTemp
            // 
            this.nudTec2SetTemp.DecimalPlaces = 2;
            this.nudTec2SetTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudTec2SetTemp.Location = new System.Drawing.Point(247, 83);
            this.nudTec2SetTemp.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nudTec2SetTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec2SetTemp.Name = "nudTec2SetTemp";
            this.nudTec2SetTemp.Size = new System.Drawing.Size(57, 20);
            this.nudTec2SetTemp.TabIndex = 39;
            this.nudTec2SetTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTec2SetTemp.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec2SetTemp.ValueChanged += new System.EventHandler(this.nudTec2SetTemp_ValueChanged);
            // 
            // nudTec3SetTemp
            // 
            this.nudTec3SetTemp.DecimalPlaces = 2;
            this.nudTec3SetTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudTec3SetTemp.Location = new System.Drawing.Point(247, 109);
            this.nudTec3SetTemp.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nudTec3SetTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec3SetTemp.Name = "nudTec3SetTemp";
            this.nudTec3SetTemp.Size = new System.Drawing.Size(57, 20);
            this.nudTec3SetTemp.TabIndex = 40;
            this.nudTec3SetTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTec3SetTemp.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec3SetTemp.ValueChanged += new System.EventHandler(this.nudTec3SetTemp_ValueChanged);
            // 
            // nudTec4SetTemp
            // 
            this.nudTec4SetTemp.DecimalPlaces = 2;
            this.nudTec4SetTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudTec4SetTemp.Location = new System.Drawing.Point(247, 135);
            this.nudTec4SetTemp.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nudTec4SetTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec4SetTemp.Name = "nudTec4SetTemp";
            this.nudTec4SetTemp.Size = new System.Drawing.Size(57, 20);
            this.nudTec4SetTemp.TabIndex = 41;
            this.nudTec4SetTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTec4SetTemp.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec4SetTemp.ValueChanged += new System.EventHandler(this.nudTec4SetTemp_ValueChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SelraTo.Properties.Resources.logo_tr;
            this.pictureBox1.Location = new System.Drawing.Point(414, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(149, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 42;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.nudTec4SetTemp);
            this.groupBox1.Controls.Add(this.nudTec3SetTemp);
            this.groupBox1.Controls.Add(this.nudTec2SetTemp);
            this.groupBox1.Controls.Add(this.nudTec1SetTemp);
            this.groupBox1.Controls.Add(this.lbTec4Fault);
            this.groupBox1.Controls.Add(this.lbTec3Fault);
            this.groupBox1.Controls.Add(this.lbTec2Fault);
            this.groupBox1.Controls.Add(this.lbTec1Fault);
            this.groupBox1.Controls.Add(this.cbTec4Running);
            this.groupBox1.Controls.Add(this.cbTec3Running);
            this.groupBox1.Controls.Add(this.cbTec2Running);
            this.groupBox1.Controls.Add(this.cbTec1Running);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.lbTecLd);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.tbTec4Temp);
            this.groupBox1.Controls.Add(this.tbTec3Temp);
            this.groupBox1.Controls.Add(this.tbTec2Temp);
            this.groupBox1.Controls.Add(this.tbTec1Temp);
            this.groupBox1.Controls.Add(this.tbTec4Drive);
            this.groupBox1.Controls.Add(this.tbTec3Drive);
            this.groupBox1.Controls.Add(this.tbTec2Drive);
            this.groupBox1.Controls.Add(this.tbTec1Drive);
            this.groupBox1.Controls.Add(this.cbTec4Ena);
            this.groupBox1.Controls.Add(this.cbTec3Ena);
            this.groupBox1.Controls.Add(this.cbTec2Ena);
            this.groupBox1.Controls.Add(this.cbTec1Ena);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(570, 167);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "TEC Settings";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(670, 532);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "SelraTo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec1SetTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec2SetTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec3SetTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec4SetTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsPort;
        private System.Windows.Forms.ToolStripStatusLabel tsBaudRate;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel tsSerNo;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel tsFwVer;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelHours;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCalibrated;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pbLed4;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.PictureBox pbLed3;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.PictureBox pbLed2;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.PictureBox pbLed1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button buttonClearFault;
        private System.Windows.Forms.Button btnSetpoints;
        private System.Windows.Forms.Button buttonCmdFile;
        private System.Windows.Forms.Button buttonSaveCmd;
        private System.Windows.Forms.TextBox tbLastCmdFile;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loginToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationsLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pIDMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPLoggingCurveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parameterLoggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nEMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutSelraToToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TextBox tbCurrent;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbSetCurrent;
        private System.Windows.Forms.TextBox tbSetPower;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbPower;
        private System.Windows.Forms.TextBox tbCalibratePower;
        private System.Windows.Forms.TextBox tbRmsPercent;
        private System.Windows.Forms.TextBox tbRmsVoltage;
        private System.Windows.Forms.Label labelRmsPercent;
        private System.Windows.Forms.Label labelRmsVoltage;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tbLaserDiodeVoltage;
        private System.Windows.Forms.TextBox tbPhotoDiodeVoltage;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox tbSetWarmUpCurrent;
        private System.Windows.Forms.TextBox tbSetWarmUpTime;
        private System.Windows.Forms.Label lbLaserFault;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button buttonLaserOff;
        private System.Windows.Forms.RadioButton rbSetPower;
        private System.Windows.Forms.RadioButton rbSetCurrent;
        private System.Windows.Forms.Button buttonLaserOn;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbAutostartEnable;
        private System.Windows.Forms.ListBox lbAutostartState;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Button buttonRestart;
        private System.Windows.Forms.CheckBox cbCdrh;
        private System.Windows.Forms.CheckBox cbDirectInput;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbTec1Ena;
        private System.Windows.Forms.CheckBox cbTec2Ena;
        private System.Windows.Forms.CheckBox cbTec3Ena;
        private System.Windows.Forms.CheckBox cbTec4Ena;
        private System.Windows.Forms.TextBox tbTec1Drive;
        private System.Windows.Forms.TextBox tbTec2Drive;
        private System.Windows.Forms.TextBox tbTec3Drive;
        private System.Windows.Forms.TextBox tbTec4Drive;
        private System.Windows.Forms.TextBox tbTec1Temp;
        private System.Windows.Forms.TextBox tbTec2Temp;
        private System.Windows.Forms.TextBox tbTec3Temp;
        private System.Windows.Forms.TextBox tbTec4Temp;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbTecLd;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.CheckBox cbTec1Running;
        private System.Windows.Forms.CheckBox cbTec2Running;
        private System.Windows.Forms.CheckBox cbTec3Running;
        private System.Windows.Forms.CheckBox cbTec4Running;
        private System.Windows.Forms.Label lbTec1Fault;
        private System.Windows.Forms.Label lbTec2Fault;
        private System.Windows.Forms.Label lbTec3Fault;
        private System.Windows.Forms.Label lbTec4Fault;
        private System.Windows.Forms.NumericUpDown nudTec1SetTemp;
        private System.Windows.Forms.NumericUpDown nudTec2SetTemp;
        private System.Windows.Forms.NumericUpDown nudTec3SetTemp;
        private System.Windows.Forms.NumericUpDown nudTec4SetTemp;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
