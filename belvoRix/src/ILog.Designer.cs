namespace belvoRix
{
    partial class ILog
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
            this.components = new global::System.ComponentModel.Container();
            global::CButtonLib.DesignerRectTracker designerRectTracker1 = new global::CButtonLib.DesignerRectTracker();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::belvoRix.ILog));
            global::CButtonLib.DesignerRectTracker designerRectTracker2 = new global::CButtonLib.DesignerRectTracker();
            global::CButtonLib.DesignerRectTracker designerRectTracker3 = new global::CButtonLib.DesignerRectTracker();
            global::CButtonLib.DesignerRectTracker designerRectTracker4 = new global::CButtonLib.DesignerRectTracker();
            global::CButtonLib.DesignerRectTracker designerRectTracker5 = new global::CButtonLib.DesignerRectTracker();
            global::CButtonLib.DesignerRectTracker designerRectTracker6 = new global::CButtonLib.DesignerRectTracker();
            global::CButtonLib.DesignerRectTracker designerRectTracker7 = new global::CButtonLib.DesignerRectTracker();
            global::CButtonLib.DesignerRectTracker designerRectTracker8 = new global::CButtonLib.DesignerRectTracker();
            global::System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new global::System.Windows.Forms.DataVisualization.Charting.ChartArea();
            global::System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new global::System.Windows.Forms.DataVisualization.Charting.Legend();
            global::System.Windows.Forms.DataVisualization.Charting.Series series1 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            this.labelSample = new global::System.Windows.Forms.Label();
            this.groupBox2 = new global::belvoRix.Grouper();
            this.exportButton = new global::CButtonLib.CButton();
            this.abortButton = new global::CButtonLib.CButton();
            this.numericUpDownEndCurrent = new global::System.Windows.Forms.NumericUpDown();
            this.startButton = new global::CButtonLib.CButton();
            this.numericUpDownSamples = new global::System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new global::belvoRix.Grouper();
            this.numericUpDownDelay = new global::System.Windows.Forms.NumericUpDown();
            this.numericUpDownStartCurrent = new global::System.Windows.Forms.NumericUpDown();
            this.label10 = new global::System.Windows.Forms.Label();
            this.label8 = new global::System.Windows.Forms.Label();
            this.label11 = new global::System.Windows.Forms.Label();
            this.label7 = new global::System.Windows.Forms.Label();
            this.closeButton = new global::CButtonLib.CButton();
            this.saveFileDialog1 = new global::System.Windows.Forms.SaveFileDialog();
            this.chart1 = new global::System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.numericUpDownEndCurrent)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.numericUpDownSamples)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.numericUpDownStartCurrent)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSample
            // 
            this.labelSample.AutoSize = true;
            this.labelSample.Location = new global::System.Drawing.Point(6, 50);
            this.labelSample.Name = "labelSample";
            this.labelSample.Size = new global::System.Drawing.Size(13, 13);
            this.labelSample.TabIndex = 0;
            this.labelSample.Text = "0";
            // 
            // groupBox2
            // 
            this.groupBox2.BackgroundColor = global::System.Drawing.Color.White;
            this.groupBox2.BackgroundGradientColor = global::System.Drawing.Color.White;
            this.groupBox2.BackgroundGradientMode = global::belvoRix.Grouper.GroupBoxGradientMode.None;
            this.groupBox2.BorderColor = global::System.Drawing.Color.FromArgb(0, 166, 235);
            this.groupBox2.BorderThickness = 1F;
            this.groupBox2.Controls.Add(this.labelSample);
            this.groupBox2.CustomGroupBoxColor = global::System.Drawing.Color.White;
            this.groupBox2.GroupImage = null;
            this.groupBox2.GroupTitle = "";
            this.groupBox2.Location = new global::System.Drawing.Point(384, 319);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new global::System.Windows.Forms.Padding(20);
            this.groupBox2.PaintGroupBox = false;
            this.groupBox2.RoundCorners = 10;
            this.groupBox2.ShadowColor = global::System.Drawing.Color.DarkGray;
            this.groupBox2.ShadowControl = false;
            this.groupBox2.ShadowThickness = 3;
            this.groupBox2.Size = new global::System.Drawing.Size(58, 109);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            // 
            // exportButton
            // 
            this.exportButton.BackColor = global::System.Drawing.Color.Transparent;
            this.exportButton.BorderColor = global::System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((global::System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this.exportButton.CenterPtTracker = designerRectTracker1;
            this.exportButton.ColorFillSolid = global::System.Drawing.Color.FromArgb(0, 166, 235);
            this.exportButton.Corners.All = ((short)(10));
            this.exportButton.Corners.LowerLeft = ((short)(10));
            this.exportButton.Corners.LowerRight = ((short)(10));
            this.exportButton.Corners.UpperLeft = ((short)(10));
            this.exportButton.Corners.UpperRight = ((short)(10));
            this.exportButton.FillType = global::CButtonLib.CButton.eFillType.Solid;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((global::System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this.exportButton.FocusPtTracker = designerRectTracker2;
            this.exportButton.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.exportButton.ForeColor = global::System.Drawing.Color.Black;
            this.exportButton.ImageIndex = 0;
            this.exportButton.Location = new global::System.Drawing.Point(246, 445);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new global::System.Drawing.Size(75, 23);
            this.exportButton.TabIndex = 3;
            this.exportButton.Text = "Export...";
            this.exportButton.TextShadowShow = false;
            this.exportButton.Click += new global::System.EventHandler(this.ExportButton_Clicked);
            // 
            // abortButton
            // 
            this.abortButton.BackColor = global::System.Drawing.Color.Transparent;
            this.abortButton.BorderColor = global::System.Drawing.Color.Black;
            designerRectTracker3.IsActive = false;
            designerRectTracker3.TrackerRectangle = ((global::System.Drawing.RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
            this.abortButton.CenterPtTracker = designerRectTracker3;
            this.abortButton.ColorFillSolid = global::System.Drawing.Color.FromArgb(0, 166, 235);
            this.abortButton.Corners.All = ((short)(10));
            this.abortButton.Corners.LowerLeft = ((short)(10));
            this.abortButton.Corners.LowerRight = ((short)(10));
            this.abortButton.Corners.UpperLeft = ((short)(10));
            this.abortButton.Corners.UpperRight = ((short)(10));
            this.abortButton.FillType = global::CButtonLib.CButton.eFillType.Solid;
            this.abortButton.FocalPoints.CenterPtX = 0.5333334F;
            this.abortButton.FocalPoints.CenterPtY = 0.3478261F;
            this.abortButton.FocalPoints.FocusPtX = 0F;
            this.abortButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker4.IsActive = false;
            designerRectTracker4.TrackerRectangle = ((global::System.Drawing.RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
            this.abortButton.FocusPtTracker = designerRectTracker4;
            this.abortButton.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.abortButton.ForeColor = global::System.Drawing.Color.Black;
            this.abortButton.ImageIndex = 0;
            this.abortButton.Location = new global::System.Drawing.Point(159, 445);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new global::System.Drawing.Size(75, 23);
            this.abortButton.TabIndex = 2;
            this.abortButton.Text = "Abort";
            this.abortButton.TextShadowShow = false;
            this.abortButton.Click += new global::System.EventHandler(this.AbortButton_Clicked);
            this.abortButton.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.abortButton_KeyUp);
            // 
            // numericUpDownEndCurrent
            // 
            this.numericUpDownEndCurrent.DecimalPlaces = 1;
            this.numericUpDownEndCurrent.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownEndCurrent.Location = new global::System.Drawing.Point(93, 63);
            this.numericUpDownEndCurrent.Maximum = new decimal(new int[] {
            65,
            0,
            0,
            65536});
            this.numericUpDownEndCurrent.Name = "numericUpDownEndCurrent";
            this.numericUpDownEndCurrent.Size = new global::System.Drawing.Size(54, 20);
            this.numericUpDownEndCurrent.TabIndex = 2;
            this.numericUpDownEndCurrent.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownEndCurrent.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownEndCurrent.ValueChanged += new global::System.EventHandler(this.numericUpDownEndCurrent_ValueChanged);
            this.numericUpDownEndCurrent.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // startButton
            // 
            this.startButton.BackColor = global::System.Drawing.Color.Transparent;
            this.startButton.BorderColor = global::System.Drawing.Color.Black;
            designerRectTracker5.IsActive = false;
            designerRectTracker5.TrackerRectangle = ((global::System.Drawing.RectangleF)(resources.GetObject("designerRectTracker5.TrackerRectangle")));
            this.startButton.CenterPtTracker = designerRectTracker5;
            this.startButton.ColorFillSolid = global::System.Drawing.Color.FromArgb(0, 166, 235);
            this.startButton.Corners.All = ((short)(10));
            this.startButton.Corners.LowerLeft = ((short)(10));
            this.startButton.Corners.LowerRight = ((short)(10));
            this.startButton.Corners.UpperLeft = ((short)(10));
            this.startButton.Corners.UpperRight = ((short)(10));
            this.startButton.FillType = global::CButtonLib.CButton.eFillType.Solid;
            this.startButton.FocalPoints.CenterPtX = 0.44F;
            this.startButton.FocalPoints.CenterPtY = 0.6956522F;
            this.startButton.FocalPoints.FocusPtX = 0F;
            this.startButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker6.IsActive = false;
            designerRectTracker6.TrackerRectangle = ((global::System.Drawing.RectangleF)(resources.GetObject("designerRectTracker6.TrackerRectangle")));
            this.startButton.FocusPtTracker = designerRectTracker6;
            this.startButton.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startButton.ForeColor = global::System.Drawing.Color.Black;
            this.startButton.ImageIndex = 0;
            this.startButton.Location = new global::System.Drawing.Point(72, 445);
            this.startButton.Name = "startButton";
            this.startButton.Size = new global::System.Drawing.Size(75, 23);
            this.startButton.TabIndex = 1;
            this.startButton.Text = "Start";
            this.startButton.TextShadowShow = false;
            this.startButton.Click += new global::System.EventHandler(this.StartButton_Clicked);
            this.startButton.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.startButton_KeyUp);
            // 
            // numericUpDownSamples
            // 
            this.numericUpDownSamples.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSamples.Location = new global::System.Drawing.Point(293, 63);
            this.numericUpDownSamples.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownSamples.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSamples.Name = "numericUpDownSamples";
            this.numericUpDownSamples.Size = new global::System.Drawing.Size(49, 20);
            this.numericUpDownSamples.TabIndex = 4;
            this.numericUpDownSamples.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownSamples.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownSamples.ValueChanged += new global::System.EventHandler(this.numericUpDownSamples_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackgroundColor = global::System.Drawing.Color.White;
            this.groupBox1.BackgroundGradientColor = global::System.Drawing.Color.White;
            this.groupBox1.BackgroundGradientMode = global::belvoRix.Grouper.GroupBoxGradientMode.None;
            this.groupBox1.BorderColor = global::System.Drawing.Color.FromArgb(0, 166, 235);
            this.groupBox1.BorderThickness = 1F;
            this.groupBox1.Controls.Add(this.numericUpDownSamples);
            this.groupBox1.Controls.Add(this.numericUpDownEndCurrent);
            this.groupBox1.Controls.Add(this.numericUpDownDelay);
            this.groupBox1.Controls.Add(this.numericUpDownStartCurrent);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.CustomGroupBoxColor = global::System.Drawing.Color.White;
            this.groupBox1.GroupImage = null;
            this.groupBox1.GroupTitle = "";
            this.groupBox1.Location = new global::System.Drawing.Point(30, 319);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new global::System.Windows.Forms.Padding(20);
            this.groupBox1.PaintGroupBox = false;
            this.groupBox1.RoundCorners = 10;
            this.groupBox1.ShadowColor = global::System.Drawing.Color.DarkGray;
            this.groupBox1.ShadowControl = false;
            this.groupBox1.ShadowThickness = 3;
            this.groupBox1.Size = new global::System.Drawing.Size(348, 109);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // numericUpDownDelay
            // 
            this.numericUpDownDelay.DecimalPlaces = 1;
            this.numericUpDownDelay.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numericUpDownDelay.Location = new global::System.Drawing.Point(293, 32);
            this.numericUpDownDelay.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownDelay.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numericUpDownDelay.Name = "numericUpDownDelay";
            this.numericUpDownDelay.Size = new global::System.Drawing.Size(49, 20);
            this.numericUpDownDelay.TabIndex = 3;
            this.numericUpDownDelay.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownDelay.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownDelay.ValueChanged += new global::System.EventHandler(this.numericUpDownDelay_ValueChanged);
            this.numericUpDownDelay.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // numericUpDownStartCurrent
            // 
            this.numericUpDownStartCurrent.DecimalPlaces = 1;
            this.numericUpDownStartCurrent.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownStartCurrent.Location = new global::System.Drawing.Point(93, 32);
            this.numericUpDownStartCurrent.Maximum = new decimal(new int[] {
            65,
            0,
            0,
            65536});
            this.numericUpDownStartCurrent.Name = "numericUpDownStartCurrent";
            this.numericUpDownStartCurrent.Size = new global::System.Drawing.Size(54, 20);
            this.numericUpDownStartCurrent.TabIndex = 1;
            this.numericUpDownStartCurrent.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownStartCurrent.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownStartCurrent.ValueChanged += new global::System.EventHandler(this.numericUpDownStartCurrent_ValueChanged);
            this.numericUpDownStartCurrent.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new global::System.Drawing.Point(240, 65);
            this.label10.Name = "label10";
            this.label10.Size = new global::System.Drawing.Size(47, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Samples";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new global::System.Drawing.Point(6, 65);
            this.label8.Name = "label8";
            this.label8.Size = new global::System.Drawing.Size(78, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "End current (A)";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new global::System.Drawing.Point(195, 34);
            this.label11.Name = "label11";
            this.label11.Size = new global::System.Drawing.Size(92, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Delay / sample (s)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new global::System.Drawing.Point(6, 34);
            this.label7.Name = "label7";
            this.label7.Size = new global::System.Drawing.Size(81, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Start current (A)";
            // 
            // closeButton
            // 
            this.closeButton.BackColor = global::System.Drawing.Color.Transparent;
            this.closeButton.BorderColor = global::System.Drawing.Color.Black;
            designerRectTracker7.IsActive = false;
            designerRectTracker7.TrackerRectangle = ((global::System.Drawing.RectangleF)(resources.GetObject("designerRectTracker7.TrackerRectangle")));
            this.closeButton.CenterPtTracker = designerRectTracker7;
            this.closeButton.ColorFillSolid = global::System.Drawing.Color.FromArgb(0, 166, 235);
            this.closeButton.Corners.All = ((short)(10));
            this.closeButton.Corners.LowerLeft = ((short)(10));
            this.closeButton.Corners.LowerRight = ((short)(10));
            this.closeButton.Corners.UpperLeft = ((short)(10));
            this.closeButton.Corners.UpperRight = ((short)(10));
            this.closeButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.FillType = global::CButtonLib.CButton.eFillType.Solid;
            designerRectTracker8.IsActive = false;
            designerRectTracker8.TrackerRectangle = ((global::System.Drawing.RectangleF)(resources.GetObject("designerRectTracker8.TrackerRectangle")));
            this.closeButton.FocusPtTracker = designerRectTracker8;
            this.closeButton.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.closeButton.ForeColor = global::System.Drawing.Color.Black;
            this.closeButton.ImageIndex = 0;
            this.closeButton.Location = new global::System.Drawing.Point(333, 445);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new global::System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "Close";
            this.closeButton.TextShadowShow = false;
            this.closeButton.Click += new global::System.EventHandler(this.CloseButton_Clicked);
            this.closeButton.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.closeButton_KeyUp);
            // 
            // chart1
            // 
            chartArea1.Name = "Default";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Enabled = false;
            this.chart1.ImeMode = global::System.Windows.Forms.ImeMode.Disable;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new global::System.Drawing.Point(30, 12);
            this.chart1.Name = "chart1";
            series1.BorderWidth = 2;
            series1.ChartArea = "Default";
            series1.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "Data";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new global::System.Drawing.Size(412, 301);
            this.chart1.TabIndex = 4;
            this.chart1.TabStop = false;
            this.chart1.Text = "chart1";
            // 
            // ILog
            // 
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.closeButton;
            this.ClientSize = new global::System.Drawing.Size(472, 487);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.abortButton);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.closeButton);
            this.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new global::System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.Name = "ILog";
            this.Text = "ILog";
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.ILog_FormClosing);
            this.Load += new global::System.EventHandler(this.ILog_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.numericUpDownEndCurrent)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.numericUpDownSamples)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.numericUpDownStartCurrent)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private global::System.Windows.Forms.Label labelSample;
        private global::belvoRix.Grouper groupBox2;
        private global::System.Windows.Forms.NumericUpDown numericUpDownEndCurrent;
        private global::System.Windows.Forms.NumericUpDown numericUpDownSamples;
        private global::belvoRix.Grouper groupBox1;
        private global::System.Windows.Forms.NumericUpDown numericUpDownDelay;
        private global::System.Windows.Forms.NumericUpDown numericUpDownStartCurrent;
        private global::System.Windows.Forms.Label label10;
        private global::System.Windows.Forms.Label label8;
        private global::System.Windows.Forms.Label label11;
        private global::System.Windows.Forms.Label label7;
        private global::System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private global::CButtonLib.CButton exportButton;
        private global::CButtonLib.CButton abortButton;
        private global::CButtonLib.CButton startButton;
        private global::CButtonLib.CButton closeButton;
        private global::System.Windows.Forms.DataVisualization.Charting.Chart chart1;




    }
}
