using belvoRix.GUIUtils;

namespace belvoRix.GUI
{
    partial class WavelenghtControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.lblLaserWavelength = new System.Windows.Forms.Label();
            this.grpBoxWavelength = new Grouper();
            this.waveLengthColorSlider = new global::MediaSlider.MediaSlider();
            this.lblMinWaveLength = new System.Windows.Forms.Label();
            this.lblMaxWaveLength = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.tbWaveLength = new CustomNumericTextBox();
            this.lblSetWavelength = new System.Windows.Forms.Label();
            this.grpBoxWavelength.SuspendLayout();
            this.SuspendLayout();

            this.lblLaserWavelength.AutoSize = true;
            this.lblLaserWavelength.Location = new System.Drawing.Point(0, 0);
            this.lblLaserWavelength.Name = "lblLaserWavelength";
            this.lblLaserWavelength.Size = new System.Drawing.Size(94, 13);
            this.lblLaserWavelength.TabIndex = 6;
            this.lblLaserWavelength.Text = "Laser Wavelength";

            this.grpBoxWavelength.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxWavelength.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grpBoxWavelength.BackgroundGradientColor = System.Drawing.SystemColors.Control;
            this.grpBoxWavelength.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpBoxWavelength.BorderColor = System.Drawing.Color.FromArgb(0, 166, 235);
            this.grpBoxWavelength.BorderThickness = 2F;
            this.grpBoxWavelength.Controls.Add(this.waveLengthColorSlider);
            this.grpBoxWavelength.Controls.Add(this.lblMinWaveLength);
            this.grpBoxWavelength.Controls.Add(this.lblMaxWaveLength);
            this.grpBoxWavelength.Controls.Add(this.lblUnit);
            this.grpBoxWavelength.Controls.Add(this.tbWaveLength);
            this.grpBoxWavelength.Controls.Add(this.lblSetWavelength);
            this.grpBoxWavelength.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grpBoxWavelength.GroupImage = null;
            this.grpBoxWavelength.GroupTitle = "";
            this.grpBoxWavelength.Location = new System.Drawing.Point(0, 8);
            this.grpBoxWavelength.Name = "grpBoxWavelength";
            this.grpBoxWavelength.Padding = new System.Windows.Forms.Padding(20);
            this.grpBoxWavelength.PaintGroupBox = false;
            this.grpBoxWavelength.RoundCorners = 10;
            this.grpBoxWavelength.ShadowColor = System.Drawing.Color.DarkGray;
            this.grpBoxWavelength.ShadowControl = false;
            this.grpBoxWavelength.ShadowThickness = 3;
            this.grpBoxWavelength.Size = new System.Drawing.Size(364, 81);
            this.grpBoxWavelength.TabIndex = 5;

            this.waveLengthColorSlider.Animated = false;
            this.waveLengthColorSlider.AnimationSize = 0.2F;
            this.waveLengthColorSlider.AnimationSpeed = global::MediaSlider.MediaSlider.AnimateSpeed.Normal;
            this.waveLengthColorSlider.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.waveLengthColorSlider.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.waveLengthColorSlider.BackColor = System.Drawing.SystemColors.Control;
            this.waveLengthColorSlider.BackgroundImage = null;
            this.waveLengthColorSlider.ButtonAccentColor = System.Drawing.Color.Transparent;
            this.waveLengthColorSlider.ButtonBorderColor = System.Drawing.Color.Red;
            this.waveLengthColorSlider.ButtonColor = System.Drawing.Color.Transparent;
            this.waveLengthColorSlider.ButtonCornerRadius = ((uint)(6u));
            this.waveLengthColorSlider.ButtonSize = new System.Drawing.Size(20, 10);
            this.waveLengthColorSlider.ButtonStyle = global::MediaSlider.MediaSlider.ButtonType.RoundedRectInline;
            this.waveLengthColorSlider.ContextMenuStrip = null;
            this.waveLengthColorSlider.LargeChange = 2;
            this.waveLengthColorSlider.Location = new System.Drawing.Point(52, 37);
            this.waveLengthColorSlider.Margin = new System.Windows.Forms.Padding(0);
            this.waveLengthColorSlider.Maximum = 100;
            this.waveLengthColorSlider.Minimum = 0;
            this.waveLengthColorSlider.Name = "waveLengthColorSlider";
            this.waveLengthColorSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.waveLengthColorSlider.ShowButtonOnHover = false;
            this.waveLengthColorSlider.Size = new System.Drawing.Size(242, 37);
            this.waveLengthColorSlider.SliderFlyOut = global::MediaSlider.MediaSlider.FlyOutStyle.None;
            this.waveLengthColorSlider.SmallChange = 1;
            this.waveLengthColorSlider.SmoothScrolling = false;
            this.waveLengthColorSlider.TabIndex = 9;
            this.waveLengthColorSlider.TickColor = System.Drawing.Color.Black;
            this.waveLengthColorSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.waveLengthColorSlider.TickType = global::MediaSlider.MediaSlider.TickMode.Standard;
            this.waveLengthColorSlider.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.waveLengthColorSlider.TrackDepth = 11;
            this.waveLengthColorSlider.TrackFillColor = System.Drawing.Color.Red;
            this.waveLengthColorSlider.TrackFillColor2 = System.Drawing.Color.Blue;
            this.waveLengthColorSlider.TrackFillColor3 = System.Drawing.Color.Blue;
            this.waveLengthColorSlider.TrackHigherValue = 50;
            this.waveLengthColorSlider.TrackLowerValue = 50;
            this.waveLengthColorSlider.TrackMode = global::MediaSlider.MediaSlider.TrackDrawMode.WaveLength;
            this.waveLengthColorSlider.TrackShadow = false;
            this.waveLengthColorSlider.TrackShadowColor = System.Drawing.Color.Transparent;
            this.waveLengthColorSlider.TrackStyle = global::MediaSlider.MediaSlider.TrackType.Progress;
            this.waveLengthColorSlider.Value = 10F;

            this.lblMinWaveLength.AutoSize = true;
            this.lblMinWaveLength.Location = new System.Drawing.Point(6, 49);
            this.lblMinWaveLength.Name = "lblMinWaveLength";
            this.lblMinWaveLength.Size = new System.Drawing.Size(40, 13);
            this.lblMinWaveLength.TabIndex = 6;
            this.lblMinWaveLength.Text = "minWL";

            this.lblMaxWaveLength.AutoSize = true;
            this.lblMaxWaveLength.Location = new System.Drawing.Point(297, 48);
            this.lblMaxWaveLength.Name = "lblMaxWaveLength";
            this.lblMaxWaveLength.Size = new System.Drawing.Size(43, 13);
            this.lblMaxWaveLength.TabIndex = 7;
            this.lblMaxWaveLength.Text = "maxWL";

            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(195, 20);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(21, 13);
            this.lblUnit.TabIndex = 2;
            this.lblUnit.Text = "nm";

            this.tbWaveLength.AllowSpace = false;
            this.tbWaveLength.Location = new System.Drawing.Point(89, 14);
            this.tbWaveLength.Name = "tbWaveLength";
            this.tbWaveLength.Size = new System.Drawing.Size(100, 20);
            this.tbWaveLength.TabIndex = 3;
            this.tbWaveLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbWaveLength_KeyPress);

            this.lblSetWavelength.AutoSize = true;
            this.lblSetWavelength.Location = new System.Drawing.Point(6, 17);
            this.lblSetWavelength.Name = "lblSetWavelength";
            this.lblSetWavelength.Size = new System.Drawing.Size(84, 13);
            this.lblSetWavelength.TabIndex = 0;
            this.lblSetWavelength.Text = "Set Wavelength";

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblLaserWavelength);
            this.Controls.Add(this.grpBoxWavelength);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "WavelenghtControl";
            this.Size = new System.Drawing.Size(364, 89);
            this.grpBoxWavelength.ResumeLayout(false);
            this.grpBoxWavelength.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSetWavelength;
        private System.Windows.Forms.Label lblUnit;
        private CustomNumericTextBox tbWaveLength;
        private Grouper grpBoxWavelength;
        private System.Windows.Forms.Label lblLaserWavelength;
        private System.Windows.Forms.Label lblMaxWaveLength;
        private System.Windows.Forms.Label lblMinWaveLength;
        private global::MediaSlider.MediaSlider waveLengthColorSlider;
    }
}
