namespace belvoRix
{
    partial class CalibrateOpo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && _laser != null)
                _laser.LaserUpdatedEvent -= UpdateGui;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateOpo));
            CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker3 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker4 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker5 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker6 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker7 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker8 = new CButtonLib.DesignerRectTracker();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            CButtonLib.DesignerRectTracker designerRectTracker9 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker10 = new CButtonLib.DesignerRectTracker();
            this.buttonCalibrate = new CButtonLib.CButton();
            this.buttonClose = new CButtonLib.CButton();
            this._pidGroupBox = new Grouper();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxTec6BackwJump = new belvoRix.GUIUtils.CustomTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxTec6BackwStep = new belvoRix.GUIUtils.CustomTextBox();
            this.textBoxTec6ForwStep = new belvoRix.GUIUtils.CustomTextBox();
            this.textBoxTec6StartTemp = new belvoRix.GUIUtils.CustomTextBox();
            this.buttonGet = new CButtonLib.CButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxMultimPowerThold = new belvoRix.GUIUtils.CustomTextBox();
            this.textBoxTec5AtMinPower = new belvoRix.GUIUtils.CustomTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonExport = new CButtonLib.CButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.serialNumberLabel = new System.Windows.Forms.Label();
            this.serialNumberTitleLabel = new System.Windows.Forms.Label();
            this._productNameLabel = new System.Windows.Forms.Label();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox1 = new Grouper();
            this.listBoxLog = new System.Windows.Forms.ListBox();
            this.cButton1 = new CButtonLib.CButton();
            this._pidGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCalibrate
            // 
            this.buttonCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCalibrate.BackColor = System.Drawing.Color.Transparent;
            this.buttonCalibrate.BorderColor = System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this.buttonCalibrate.CenterPtTracker = designerRectTracker1;
            this.buttonCalibrate.ColorFillSolid = System.Drawing.Color.FromArgb(0, 166, 235);
            this.buttonCalibrate.Corners.All = ((short)(10));
            this.buttonCalibrate.Corners.LowerLeft = ((short)(10));
            this.buttonCalibrate.Corners.LowerRight = ((short)(10));
            this.buttonCalibrate.Corners.UpperLeft = ((short)(10));
            this.buttonCalibrate.Corners.UpperRight = ((short)(10));
            this.buttonCalibrate.FillType = CButtonLib.CButton.eFillType.Solid;
            this.buttonCalibrate.FocalPoints.CenterPtX = 0.5066667F;
            this.buttonCalibrate.FocalPoints.CenterPtY = 0.3913043F;
            this.buttonCalibrate.FocalPoints.FocusPtX = 0F;
            this.buttonCalibrate.FocalPoints.FocusPtY = 0F;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this.buttonCalibrate.FocusPtTracker = designerRectTracker2;
            this.buttonCalibrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCalibrate.ForeColor = System.Drawing.Color.Black;
            this.buttonCalibrate.ImageIndex = 0;
            this.buttonCalibrate.Location = new System.Drawing.Point(61, 428);
            this.buttonCalibrate.Name = "buttonCalibrate";
            this.buttonCalibrate.Size = new System.Drawing.Size(75, 23);
            this.buttonCalibrate.TabIndex = 1;
            this.buttonCalibrate.Text = "Calibrate";
            this.buttonCalibrate.TextShadowShow = false;
            this.buttonCalibrate.Click += new System.EventHandler(this.buttonCalibrate_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BorderColor = System.Drawing.Color.Black;
            designerRectTracker3.IsActive = false;
            designerRectTracker3.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
            this.buttonClose.CenterPtTracker = designerRectTracker3;
            this.buttonClose.ColorFillSolid = System.Drawing.Color.FromArgb(0, 166, 235);
            this.buttonClose.Corners.All = ((short)(10));
            this.buttonClose.Corners.LowerLeft = ((short)(10));
            this.buttonClose.Corners.LowerRight = ((short)(10));
            this.buttonClose.Corners.UpperLeft = ((short)(10));
            this.buttonClose.Corners.UpperRight = ((short)(10));
            this.buttonClose.FillType = CButtonLib.CButton.eFillType.Solid;
            this.buttonClose.FocalPoints.CenterPtX = 0.4533333F;
            this.buttonClose.FocalPoints.CenterPtY = 0.4782609F;
            this.buttonClose.FocalPoints.FocusPtX = 0F;
            this.buttonClose.FocalPoints.FocusPtY = 0F;
            designerRectTracker4.IsActive = false;
            designerRectTracker4.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
            this.buttonClose.FocusPtTracker = designerRectTracker4;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.ImageIndex = 0;
            this.buttonClose.Location = new System.Drawing.Point(691, 428);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.TextShadowShow = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // _pidGroupBox
            // 
            this._pidGroupBox.BackgroundColor = System.Drawing.Color.White;
            this._pidGroupBox.BackgroundGradientColor = System.Drawing.Color.White;
            this._pidGroupBox.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this._pidGroupBox.BorderColor = System.Drawing.Color.FromArgb(0, 166, 235);
            this._pidGroupBox.BorderThickness = 1F;
            this._pidGroupBox.Controls.Add(this.label10);
            this._pidGroupBox.Controls.Add(this.textBoxTec6BackwJump);
            this._pidGroupBox.Controls.Add(this.label12);
            this._pidGroupBox.Controls.Add(this.label13);
            this._pidGroupBox.Controls.Add(this.label14);
            this._pidGroupBox.Controls.Add(this.textBoxTec6BackwStep);
            this._pidGroupBox.Controls.Add(this.textBoxTec6ForwStep);
            this._pidGroupBox.Controls.Add(this.textBoxTec6StartTemp);
            this._pidGroupBox.Controls.Add(this.buttonGet);
            this._pidGroupBox.Controls.Add(this.label3);
            this._pidGroupBox.Controls.Add(this.label2);
            this._pidGroupBox.Controls.Add(this.textBoxMultimPowerThold);
            this._pidGroupBox.Controls.Add(this.textBoxTec5AtMinPower);
            this._pidGroupBox.CustomGroupBoxColor = System.Drawing.Color.White;
            this._pidGroupBox.GroupImage = null;
            this._pidGroupBox.GroupTitle = "";
            this._pidGroupBox.Location = new System.Drawing.Point(10, 307);
            this._pidGroupBox.Name = "_pidGroupBox";
            this._pidGroupBox.Padding = new System.Windows.Forms.Padding(20);
            this._pidGroupBox.PaintGroupBox = false;
            this._pidGroupBox.RoundCorners = 10;
            this._pidGroupBox.ShadowColor = System.Drawing.Color.DarkGray;
            this._pidGroupBox.ShadowControl = false;
            this._pidGroupBox.ShadowThickness = 3;
            this._pidGroupBox.Size = new System.Drawing.Size(441, 107);
            this._pidGroupBox.TabIndex = 3;
            this._pidGroupBox.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(187, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 13);
            this.label10.TabIndex = 17;
            this.label10.Text = "TEC 6 Backw. Jump";
            // 
            // textBoxTec6BackwJump
            // 
            this.textBoxTec6BackwJump.BackColor = System.Drawing.Color.White;
            this.textBoxTec6BackwJump.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTec6BackwJump.Location = new System.Drawing.Point(293, 19);
            this.textBoxTec6BackwJump.MaxLength = 32767;
            this.textBoxTec6BackwJump.Multiline = false;
            this.textBoxTec6BackwJump.Name = "textBoxTec6BackwJump";
            this.textBoxTec6BackwJump.PasswordChar = '\0';
            this.textBoxTec6BackwJump.ReadOnly = false;
            this.textBoxTec6BackwJump.Size = new System.Drawing.Size(60, 20);
            this.textBoxTec6BackwJump.TabIndex = 16;
            this.textBoxTec6BackwJump.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxTec6BackwJump.WordWrap = true;
            this.textBoxTec6BackwJump.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTec6BackwJump_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 82);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(101, 13);
            this.label12.TabIndex = 15;
            this.label12.Text = "TEC 6 Backw. Step";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 52);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(91, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "TEC 6 Forw. Step";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 22);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(95, 13);
            this.label14.TabIndex = 13;
            this.label14.Text = "TEC 6 Start Temp.";
            // 
            // textBoxTec6BackwStep
            // 
            this.textBoxTec6BackwStep.BackColor = System.Drawing.Color.White;
            this.textBoxTec6BackwStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTec6BackwStep.Location = new System.Drawing.Point(109, 79);
            this.textBoxTec6BackwStep.MaxLength = 32767;
            this.textBoxTec6BackwStep.Multiline = false;
            this.textBoxTec6BackwStep.Name = "textBoxTec6BackwStep";
            this.textBoxTec6BackwStep.PasswordChar = '\0';
            this.textBoxTec6BackwStep.ReadOnly = false;
            this.textBoxTec6BackwStep.Size = new System.Drawing.Size(60, 20);
            this.textBoxTec6BackwStep.TabIndex = 12;
            this.textBoxTec6BackwStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxTec6BackwStep.WordWrap = true;
            this.textBoxTec6BackwStep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTec6BackwStep_KeyPress);
            // 
            // textBoxTec6ForwStep
            // 
            this.textBoxTec6ForwStep.BackColor = System.Drawing.Color.White;
            this.textBoxTec6ForwStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTec6ForwStep.Location = new System.Drawing.Point(109, 49);
            this.textBoxTec6ForwStep.MaxLength = 32767;
            this.textBoxTec6ForwStep.Multiline = false;
            this.textBoxTec6ForwStep.Name = "textBoxTec6ForwStep";
            this.textBoxTec6ForwStep.PasswordChar = '\0';
            this.textBoxTec6ForwStep.ReadOnly = false;
            this.textBoxTec6ForwStep.Size = new System.Drawing.Size(60, 20);
            this.textBoxTec6ForwStep.TabIndex = 11;
            this.textBoxTec6ForwStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxTec6ForwStep.WordWrap = true;
            this.textBoxTec6ForwStep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTec6ForwStep_KeyPress);
            // 
            // textBoxTec6StartTemp
            // 
            this.textBoxTec6StartTemp.BackColor = System.Drawing.Color.White;
            this.textBoxTec6StartTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTec6StartTemp.Location = new System.Drawing.Point(109, 18);
            this.textBoxTec6StartTemp.MaxLength = 32767;
            this.textBoxTec6StartTemp.Multiline = false;
            this.textBoxTec6StartTemp.Name = "textBoxTec6StartTemp";
            this.textBoxTec6StartTemp.PasswordChar = '\0';
            this.textBoxTec6StartTemp.ReadOnly = false;
            this.textBoxTec6StartTemp.Size = new System.Drawing.Size(60, 20);
            this.textBoxTec6StartTemp.TabIndex = 10;
            this.textBoxTec6StartTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxTec6StartTemp.WordWrap = true;
            this.textBoxTec6StartTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTec6StartTemp_KeyPress);
            // 
            // buttonGet
            // 
            this.buttonGet.BackColor = System.Drawing.Color.Transparent;
            this.buttonGet.BorderColor = System.Drawing.Color.Black;
            designerRectTracker5.IsActive = false;
            designerRectTracker5.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker5.TrackerRectangle")));
            this.buttonGet.CenterPtTracker = designerRectTracker5;
            this.buttonGet.ColorFillSolid = System.Drawing.Color.FromArgb(0, 166, 235);
            this.buttonGet.Corners.All = ((short)(10));
            this.buttonGet.Corners.LowerLeft = ((short)(10));
            this.buttonGet.Corners.LowerRight = ((short)(10));
            this.buttonGet.Corners.UpperLeft = ((short)(10));
            this.buttonGet.Corners.UpperRight = ((short)(10));
            this.buttonGet.FillType = CButtonLib.CButton.eFillType.Solid;
            this.buttonGet.FocalPoints.CenterPtX = 0.5588235F;
            this.buttonGet.FocalPoints.CenterPtY = 0.3478261F;
            this.buttonGet.FocalPoints.FocusPtX = 0F;
            this.buttonGet.FocalPoints.FocusPtY = 0F;
            designerRectTracker6.IsActive = false;
            designerRectTracker6.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker6.TrackerRectangle")));
            this.buttonGet.FocusPtTracker = designerRectTracker6;
            this.buttonGet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGet.ForeColor = System.Drawing.Color.Black;
            this.buttonGet.ImageIndex = 0;
            this.buttonGet.Location = new System.Drawing.Point(363, 50);
            this.buttonGet.Name = "buttonGet";
            this.buttonGet.Size = new System.Drawing.Size(68, 23);
            this.buttonGet.TabIndex = 7;
            this.buttonGet.Text = "Get";
            this.buttonGet.TextShadowShow = false;
            this.buttonGet.Click += new System.EventHandler(this.buttonGet_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(187, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Multimode Thold. [V]";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(187, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "TEC 5 at Min. Power";
            // 
            // textBoxMultimPowerThold
            // 
            this.textBoxMultimPowerThold.BackColor = System.Drawing.Color.White;
            this.textBoxMultimPowerThold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMultimPowerThold.Location = new System.Drawing.Point(293, 79);
            this.textBoxMultimPowerThold.MaxLength = 32767;
            this.textBoxMultimPowerThold.Multiline = false;
            this.textBoxMultimPowerThold.Name = "textBoxMultimPowerThold";
            this.textBoxMultimPowerThold.PasswordChar = '\0';
            this.textBoxMultimPowerThold.ReadOnly = false;
            this.textBoxMultimPowerThold.Size = new System.Drawing.Size(60, 20);
            this.textBoxMultimPowerThold.TabIndex = 2;
            this.textBoxMultimPowerThold.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxMultimPowerThold.WordWrap = true;
            this.textBoxMultimPowerThold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMultimPowerThold_KeyPress);
            // 
            // textBoxTec5AtMinPower
            // 
            this.textBoxTec5AtMinPower.BackColor = System.Drawing.Color.White;
            this.textBoxTec5AtMinPower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTec5AtMinPower.Location = new System.Drawing.Point(293, 49);
            this.textBoxTec5AtMinPower.MaxLength = 32767;
            this.textBoxTec5AtMinPower.Multiline = false;
            this.textBoxTec5AtMinPower.Name = "textBoxTec5AtMinPower";
            this.textBoxTec5AtMinPower.PasswordChar = '\0';
            this.textBoxTec5AtMinPower.ReadOnly = false;
            this.textBoxTec5AtMinPower.Size = new System.Drawing.Size(60, 20);
            this.textBoxTec5AtMinPower.TabIndex = 1;
            this.textBoxTec5AtMinPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxTec5AtMinPower.WordWrap = true;
            this.textBoxTec5AtMinPower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTec5AtMinPower_KeyPress);
            // 
            // buttonExport
            // 
            this.buttonExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonExport.BackColor = System.Drawing.Color.Transparent;
            this.buttonExport.BorderColor = System.Drawing.Color.Black;
            designerRectTracker7.IsActive = false;
            designerRectTracker7.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker7.TrackerRectangle")));
            this.buttonExport.CenterPtTracker = designerRectTracker7;
            this.buttonExport.ColorFillSolid = System.Drawing.Color.FromArgb(0, 166, 235);
            this.buttonExport.Corners.All = ((short)(10));
            this.buttonExport.Corners.LowerLeft = ((short)(10));
            this.buttonExport.Corners.LowerRight = ((short)(10));
            this.buttonExport.Corners.UpperLeft = ((short)(10));
            this.buttonExport.Corners.UpperRight = ((short)(10));
            this.buttonExport.FillType = CButtonLib.CButton.eFillType.Solid;
            this.buttonExport.FocalPoints.CenterPtX = 0.6266667F;
            this.buttonExport.FocalPoints.CenterPtY = 0.2608696F;
            this.buttonExport.FocalPoints.FocusPtX = 0F;
            this.buttonExport.FocalPoints.FocusPtY = 0F;
            designerRectTracker8.IsActive = false;
            designerRectTracker8.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker8.TrackerRectangle")));
            this.buttonExport.FocusPtTracker = designerRectTracker8;
            this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExport.ForeColor = System.Drawing.Color.Black;
            this.buttonExport.ImageIndex = 0;
            this.buttonExport.Location = new System.Drawing.Point(481, 428);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(75, 23);
            this.buttonExport.TabIndex = 14;
            this.buttonExport.Text = "Export";
            this.buttonExport.TextShadowShow = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "png";
            this.saveFileDialog1.Filter = "Png Image|*.png|Jpeg Image|*.jpg|Gif Image|*.gif|Bitmap Image|*.bmp";
            this.saveFileDialog1.Title = "Save an Image File";
            // 
            // serialNumberLabel
            // 
            this.serialNumberLabel.AutoSize = true;
            this.serialNumberLabel.BackColor = System.Drawing.Color.Transparent;
            this.serialNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialNumberLabel.Location = new System.Drawing.Point(353, 7);
            this.serialNumberLabel.Name = "serialNumberLabel";
            this.serialNumberLabel.Size = new System.Drawing.Size(16, 13);
            this.serialNumberLabel.TabIndex = 52;
            this.serialNumberLabel.Text = "   ";
            // 
            // serialNumberTitleLabel
            // 
            this.serialNumberTitleLabel.AutoSize = true;
            this.serialNumberTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.serialNumberTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialNumberTitleLabel.Location = new System.Drawing.Point(317, 7);
            this.serialNumberTitleLabel.Name = "serialNumberTitleLabel";
            this.serialNumberTitleLabel.Size = new System.Drawing.Size(30, 13);
            this.serialNumberTitleLabel.TabIndex = 51;
            this.serialNumberTitleLabel.Text = "S/N:";
            // 
            // _productNameLabel
            // 
            this._productNameLabel.AutoSize = true;
            this._productNameLabel.BackColor = System.Drawing.Color.Transparent;
            this._productNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._productNameLabel.ForeColor = System.Drawing.Color.Black;
            this._productNameLabel.Location = new System.Drawing.Point(40, 3);
            this._productNameLabel.Name = "_productNameLabel";
            this._productNameLabel.Size = new System.Drawing.Size(49, 20);
            this._productNameLabel.TabIndex = 53;
            this._productNameLabel.Text = "Zouk";
            // 
            // chart
            // 
            chartArea1.Name = "Default";
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.Enabled = false;
            this.chart.ImeMode = System.Windows.Forms.ImeMode.Disable;
            legend1.Name = "Legend1";
            this.chart.Legends.Add(legend1);
            this.chart.Location = new System.Drawing.Point(10, 23);
            this.chart.Name = "chart";
            series1.BorderWidth = 2;
            series1.ChartArea = "Default";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series1.Legend = "Legend1";
            series1.Name = "Data";
            this.chart.Series.Add(series1);
            this.chart.Size = new System.Drawing.Size(472, 288);
            this.chart.TabIndex = 55;
            this.chart.TabStop = false;
            this.chart.Text = "chart1";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackgroundColor = System.Drawing.Color.White;
            this.groupBox1.BackgroundGradientColor = System.Drawing.Color.White;
            this.groupBox1.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.groupBox1.BorderColor = System.Drawing.Color.FromArgb(0, 166, 235);
            this.groupBox1.BorderThickness = 1F;
            this.groupBox1.Controls.Add(this.listBoxLog);
            this.groupBox1.CustomGroupBoxColor = System.Drawing.Color.White;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.groupBox1.GroupImage = null;
            this.groupBox1.GroupTitle = "";
            this.groupBox1.Location = new System.Drawing.Point(457, 23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(20);
            this.groupBox1.PaintGroupBox = false;
            this.groupBox1.RoundCorners = 10;
            this.groupBox1.ShadowColor = System.Drawing.Color.DarkGray;
            this.groupBox1.ShadowControl = false;
            this.groupBox1.ShadowThickness = 3;
            this.groupBox1.Size = new System.Drawing.Size(356, 391);
            this.groupBox1.TabIndex = 56;
            this.groupBox1.TabStop = false;
            // 
            // listBoxLog
            // 
            this.listBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.listBoxLog.FormattingEnabled = true;
            this.listBoxLog.HorizontalScrollbar = true;
            this.listBoxLog.IntegralHeight = false;
            this.listBoxLog.Location = new System.Drawing.Point(6, 16);
            this.listBoxLog.Name = "listBoxLog";
            this.listBoxLog.Size = new System.Drawing.Size(344, 357);
            this.listBoxLog.TabIndex = 7;
            // 
            // cButton1
            // 
            this.cButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cButton1.BackColor = System.Drawing.Color.Transparent;
            this.cButton1.BorderColor = System.Drawing.Color.Black;
            designerRectTracker9.IsActive = false;
            designerRectTracker9.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker9.TrackerRectangle")));
            this.cButton1.CenterPtTracker = designerRectTracker9;
            this.cButton1.ColorFillSolid = System.Drawing.Color.FromArgb(0, 166, 235);
            this.cButton1.Corners.All = ((short)(10));
            this.cButton1.Corners.LowerLeft = ((short)(10));
            this.cButton1.Corners.LowerRight = ((short)(10));
            this.cButton1.Corners.UpperLeft = ((short)(10));
            this.cButton1.Corners.UpperRight = ((short)(10));
            this.cButton1.FillType = CButtonLib.CButton.eFillType.Solid;
            this.cButton1.FocalPoints.CenterPtX = 0.6266667F;
            this.cButton1.FocalPoints.CenterPtY = 0.2608696F;
            this.cButton1.FocalPoints.FocusPtX = 0F;
            this.cButton1.FocalPoints.FocusPtY = 0F;
            designerRectTracker10.IsActive = false;
            designerRectTracker10.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker10.TrackerRectangle")));
            this.cButton1.FocusPtTracker = designerRectTracker10;
            this.cButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cButton1.ForeColor = System.Drawing.Color.Black;
            this.cButton1.ImageIndex = 0;
            this.cButton1.Location = new System.Drawing.Point(271, 428);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new System.Drawing.Size(75, 23);
            this.cButton1.TabIndex = 57;
            this.cButton1.Text = "Abort";
            this.cButton1.TextShadowShow = false;
            this.cButton1.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // CalibrateOpo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(825, 459);
            this.Controls.Add(this.cButton1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chart);
            this.Controls.Add(this._productNameLabel);
            this.Controls.Add(this.serialNumberLabel);
            this.Controls.Add(this.serialNumberTitleLabel);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this._pidGroupBox);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonCalibrate);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.Name = "CalibrateOpo";
            this.Text = "Recalibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecalibrateOpo_FormClosing);
            this._pidGroupBox.ResumeLayout(false);
            this._pidGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Grouper _pidGroupBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private CButtonLib.CButton buttonCalibrate;
        private CButtonLib.CButton buttonClose;
        private belvoRix.GUIUtils.CustomTextBox textBoxMultimPowerThold;
        private belvoRix.GUIUtils.CustomTextBox textBoxTec5AtMinPower;
        private CButtonLib.CButton buttonGet;
        private CButtonLib.CButton buttonExport;
        public System.Windows.Forms.Label serialNumberLabel;
        public System.Windows.Forms.Label serialNumberTitleLabel;
        private System.Windows.Forms.Label _productNameLabel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private belvoRix.GUIUtils.CustomTextBox textBoxTec6BackwStep;
        private belvoRix.GUIUtils.CustomTextBox textBoxTec6ForwStep;
        private belvoRix.GUIUtils.CustomTextBox textBoxTec6StartTemp;
        private System.Windows.Forms.Label label10;
        private belvoRix.GUIUtils.CustomTextBox textBoxTec6BackwJump;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private Grouper groupBox1;
        private System.Windows.Forms.ListBox listBoxLog;
        private CButtonLib.CButton cButton1;
    }
}
