/*
 * Sends measured low and high repetition rates to one laser and shows the calibration point the
 * laser reports back. The constructor enables each row by whether the laser supports its command
 * and subscribes to the laser's update event. Load then asks for the maximum rate and the current
 * calibration point. Both calibrate buttons go through Calibrate, which parses the text, hands the
 * value to the laser's setter and, when accepted, requests the calibration point again. Replies
 * come back through OnLaserUpdated, which fills the value label or the status line; the
 * subscription is removed when the form closes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    /// <summary>
    /// Repetition-rate calibration: the measured low and high repetition rates are sent with the
    /// laser's calibration commands, and the resulting calibration point (Hz per volt) is read
    /// back. Each part is enabled only when the laser has its command.
    /// </summary>
    public class CalibrateRepRate : CustomForm
    {
        /// <summary>
        /// Held for the form's whole life; the update subscription made on it in the constructor is
        /// undone in FormClosed.
        /// </summary>
        private Laser _laser;

        private System.ComponentModel.IContainer components = null;
        private Label lblLowRate;
        private TextBox tbLowRate;
        private Button btnLowRate;
        private Label lblHighRate;
        private TextBox tbHighRate;
        private Button btnHighRate;
        private Label lblHzPerVolt;
        private Label lblHzPerVoltValue;
        private Button btnRead;
        private Label lblStatus;
        private Button btnClose;

        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        public CalibrateRepRate(Laser laser)
        {
            InitializeComponent();
            _laser = laser;
            Text = "Calibrate rep rate - " + _laser.Model + " @ " + _laser.GetPortName();

            bool low = _laser.SupportsCommand(CommandId.CalibrateLowRepetitionRate);
            lblLowRate.Enabled = tbLowRate.Enabled = btnLowRate.Enabled = low;
            bool high = _laser.SupportsCommand(CommandId.CalibrateHighRepetitionRate);
            lblHighRate.Enabled = tbHighRate.Enabled = btnHighRate.Enabled = high;
            bool read = _laser.SupportsCommand(CommandId.GetCalibrationPointHzPerVolt);
            // btnRead.Enabled doubles as the flag that Load and Calibrate test before asking for
            // the calibration point.
            lblHzPerVolt.Enabled = btnRead.Enabled = read;

            // The handler receives every reply from this laser, not only replies to this form's
            // commands, so OnLaserUpdated filters by command id.
            _laser.LaserUpdatedEvent += OnLaserUpdated;
        }

        private void CalibrateRepRate_Load(object sender, EventArgs e)
        {
            // The laser object checks the rates against the maximum, which is read here.
            if (_laser.SupportsCommand(CommandId.GetMaxLaserRepetitionRate))
                _laser.GetMaxLaserRepetitionRate();
            if (btnRead.Enabled)
                _laser.GetCalibrationPointHzPerVolt();
        }

        /// <summary>
        /// send is one of the laser's calibrate setters; its false return is taken as the value
        /// being out of range, and nothing else is sent then.
        /// </summary>
        private void Calibrate(TextBox box, Func<float, bool> send)
        {
            float rate;
            // A fixed en-US culture makes the period the decimal separator on any system locale;
            // NumberStyles.Float has no thousands separator, so "12.5" parses but "12,5" fails and
            // shows the message.
            if (!float.TryParse(box.Text, NumberStyles.Float, new CultureInfo("en-US"), out rate))
            {
                MessageBox.Show("'" + box.Text + "' is not a valid floating point number.", "Bad number format");
                return;
            }
            if (!send(rate))
            {
                MessageBox.Show("Repetition rate should be between " + _laser.LaserRepetitionRateMin + " and " + _laser.LaserRepetitionRateMax, "Value out of bounds");
                return;
            }
            // This text stays until the laser's reply to the calibrate command replaces it in
            // OnLaserUpdated.
            lblStatus.Text = "Sent, waiting for the laser...";
            // The new calibration point is read back after the calibration.
            if (btnRead.Enabled)
                _laser.GetCalibrationPointHzPerVolt();
        }

        private void btnLowRate_Click(object sender, EventArgs e)
        {
            Calibrate(tbLowRate, _laser.SetCalibrateLowRepetitionRate);
        }

        private void btnHighRate_Click(object sender, EventArgs e)
        {
            Calibrate(tbHighRate, _laser.SetCalibrateHighRepetitionRate);
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            _laser.GetCalibrationPointHzPerVolt();
        }

        private void OnLaserUpdated(object sender, LaserUpdatedEvent e)
        {
            // Replies can still arrive after the form is closed or before its handle exists, and
            // BeginInvoke needs a handle.
            if (IsDisposed || !IsHandleCreated)
                return;

            // Replies arrive on the serial thread; the call is re-posted to the UI thread.
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the serial thread does not
                // wait on the UI; on the UI thread InvokeRequired is false and the handler
                // continues below.
                UpdateSerialData d = new UpdateSerialData(OnLaserUpdated);
                BeginInvoke(d, new object[] { sender, e });
                return;
            }

            CommandResponse resp = e.CommandResponse;
            // Replies to other commands, such as the maximum rate read in Load, are not shown
            // here.
            if (resp.CommandId == CommandId.GetCalibrationPointHzPerVolt)
            {
                lblHzPerVoltValue.Text = resp.Resp;
            }
            else if (resp.CommandId == CommandId.CalibrateLowRepetitionRate || resp.CommandId == CommandId.CalibrateHighRepetitionRate)
            {
                // Sendstring is the command text as sent, so the status shows the command next to
                // the laser's answer.
                lblStatus.Text = resp.Sendstring + ": " + resp.Resp;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CalibrateRepRate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this the laser would keep calling into the closed form.
            _laser.LaserUpdatedEvent -= OnLaserUpdated;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CancelButton is btnClose, so Escape closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLowRate = new System.Windows.Forms.Label();
            this.tbLowRate = new System.Windows.Forms.TextBox();
            this.btnLowRate = new System.Windows.Forms.Button();
            this.lblHighRate = new System.Windows.Forms.Label();
            this.tbHighRate = new System.Windows.Forms.TextBox();
            this.btnHighRate = new System.Windows.Forms.Button();
            this.lblHzPerVolt = new System.Windows.Forms.Label();
            this.lblHzPerVoltValue = new System.Windows.Forms.Label();
            this.btnRead = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLowRate
            // 
            this.lblLowRate.Location = new System.Drawing.Point(12, 15);
            this.lblLowRate.Name = "lblLowRate";
            this.lblLowRate.Size = new System.Drawing.Size(150, 17);
            this.lblLowRate.Text = "Measured low rep. rate";
            // 
            // tbLowRate
            // 
            this.tbLowRate.Location = new System.Drawing.Point(168, 12);
            this.tbLowRate.Name = "tbLowRate";
            this.tbLowRate.Size = new System.Drawing.Size(80, 20);
            this.tbLowRate.TabIndex = 0;
            // 
            // btnLowRate
            // 
            this.btnLowRate.Location = new System.Drawing.Point(256, 10);
            this.btnLowRate.Name = "btnLowRate";
            this.btnLowRate.Size = new System.Drawing.Size(75, 23);
            this.btnLowRate.TabIndex = 1;
            this.btnLowRate.Text = "Calibrate";
            this.btnLowRate.UseVisualStyleBackColor = true;
            this.btnLowRate.Click += new System.EventHandler(this.btnLowRate_Click);
            // 
            // lblHighRate
            // 
            this.lblHighRate.Location = new System.Drawing.Point(12, 45);
            this.lblHighRate.Name = "lblHighRate";
            this.lblHighRate.Size = new System.Drawing.Size(150, 17);
            this.lblHighRate.Text = "Measured high rep. rate";
            // 
            // tbHighRate
            // 
            this.tbHighRate.Location = new System.Drawing.Point(168, 42);
            this.tbHighRate.Name = "tbHighRate";
            this.tbHighRate.Size = new System.Drawing.Size(80, 20);
            this.tbHighRate.TabIndex = 2;
            // 
            // btnHighRate
            // 
            this.btnHighRate.Location = new System.Drawing.Point(256, 40);
            this.btnHighRate.Name = "btnHighRate";
            this.btnHighRate.Size = new System.Drawing.Size(75, 23);
            this.btnHighRate.TabIndex = 3;
            this.btnHighRate.Text = "Calibrate";
            this.btnHighRate.UseVisualStyleBackColor = true;
            this.btnHighRate.Click += new System.EventHandler(this.btnHighRate_Click);
            // 
            // lblHzPerVolt
            // 
            this.lblHzPerVolt.Location = new System.Drawing.Point(12, 75);
            this.lblHzPerVolt.Name = "lblHzPerVolt";
            this.lblHzPerVolt.Size = new System.Drawing.Size(150, 17);
            this.lblHzPerVolt.Text = "Calibration point (Hz/V)";
            // 
            // lblHzPerVoltValue
            // 
            this.lblHzPerVoltValue.Location = new System.Drawing.Point(168, 75);
            this.lblHzPerVoltValue.Name = "lblHzPerVoltValue";
            this.lblHzPerVoltValue.Size = new System.Drawing.Size(80, 17);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(256, 70);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 23);
            this.btnRead.TabIndex = 4;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 108);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(230, 17);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(256, 104);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CalibrateRepRate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(343, 137);
            this.Controls.Add(this.lblLowRate);
            this.Controls.Add(this.tbLowRate);
            this.Controls.Add(this.btnLowRate);
            this.Controls.Add(this.lblHighRate);
            this.Controls.Add(this.tbHighRate);
            this.Controls.Add(this.btnHighRate);
            this.Controls.Add(this.lblHzPerVolt);
            this.Controls.Add(this.lblHzPerVoltValue);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CalibrateRepRate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calibrate rep rate";
            this.Load += new System.EventHandler(this.CalibrateRepRate_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CalibrateRepRate_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
