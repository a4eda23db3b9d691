/*
 * Sends measured power values to the laser for its three calibrations and shows the laser's reply.
 * The constructor enables each row only if the laser supports that row's command, and then
 * subscribes to laser updates; the FormClosed handler unsubscribes. Each Calibrate button parses
 * its own box and hands the value to the matching laser setter, which checks the range.
 * OnLaserUpdated then shows the command and reply of any calibration answer.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    /// <summary>
    /// Power calibration: the power measured with an external meter is sent with the laser's
    /// calibration commands (watts per volt, low power, high power). Each row is enabled only when
    /// the laser has its command; the laser's reply is shown below.
    /// </summary>
    public class CalibratePower : CustomForm
    {
        private Laser _laser;

        private System.ComponentModel.IContainer components = null;
        private Label lblWattsPerVolt;
        private TextBox tbWattsPerVolt;
        private Button btnWattsPerVolt;
        private Label lblLowPower;
        private TextBox tbLowPower;
        private Button btnLowPower;
        private Label lblHighPower;
        private TextBox tbHighPower;
        private Button btnHighPower;
        private Label lblStatus;
        private Button btnClose;

        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        public CalibratePower(Laser laser)
        {
            InitializeComponent();
            _laser = laser;
            Text = "Calibrate power - " + _laser.Model + " @ " + _laser.GetPortName();

            // A row whose command the laser lacks stays visible but disabled.
            EnableRow(CommandId.CalibrateWattsPerVolt, lblWattsPerVolt, tbWattsPerVolt, btnWattsPerVolt);
            EnableRow(CommandId.CalibrateLowPower, lblLowPower, tbLowPower, btnLowPower);
            EnableRow(CommandId.CalibrateHighPower, lblHighPower, tbHighPower, btnHighPower);

            _laser.LaserUpdatedEvent += OnLaserUpdated;
        }

        private void EnableRow(CommandId id, Label label, TextBox box, Button button)
        {
            bool supported = _laser.SupportsCommand(id);
            label.Enabled = supported;
            box.Enabled = supported;
            button.Enabled = supported;
        }

        /// <summary>
        /// The value is checked for its format here and for its range by the laser object, which
        /// sends the command only for a power between the laser's minimum and its calibration
        /// maximum.
        /// </summary>
        private void Calibrate(TextBox box, Func<float, bool> send)
        {
            float power;
            // en-US parsing takes a dot as the decimal point on any locale, so "2.5" reads as 2.5.
            if (!float.TryParse(box.Text, NumberStyles.Float, new CultureInfo("en-US"), out power))
            {
                MessageBox.Show("'" + box.Text + "' is not a valid floating point number.", "Bad number format");
                return;
            }
            // On a refusal the status label keeps its previous text.
            if (!send(power))
            {
                MessageBox.Show("Power should be between " + _laser.MinLaserPower + " and " + _laser.MaxLaserCalibrationPower + " mW", "Value out of bounds");
                return;
            }
            // The status shows only that the command went out; OnLaserUpdated replaces it when the
            // reply arrives.
            lblStatus.Text = "Sent, waiting for the laser...";
        }

        private void btnWattsPerVolt_Click(object sender, EventArgs e)
        {
            // Each button passes its own laser setter, so Calibrate works the same for all three
            // rows.
            Calibrate(tbWattsPerVolt, _laser.SetCalibratePower);
        }

        private void btnLowPower_Click(object sender, EventArgs e)
        {
            Calibrate(tbLowPower, _laser.SetCalibrateLowPower);
        }

        private void btnHighPower_Click(object sender, EventArgs e)
        {
            Calibrate(tbHighPower, _laser.SetCalibrateHighPower);
        }

        private void OnLaserUpdated(object sender, LaserUpdatedEvent e)
        {
            // Updates that arrive after the form is disposed or before its handle exists are
            // dropped, since BeginInvoke needs a handle.
            if (IsDisposed || !IsHandleCreated)
                return;

            // Replies arrive on the serial thread; the call is re-posted to the UI thread.
            if (InvokeRequired)
            {
                UpdateSerialData d = new UpdateSerialData(OnLaserUpdated);
                BeginInvoke(d, new object[] { sender, e });
                return;
            }

            CommandId id = e.CommandResponse.CommandId;
            // Replies to other commands are ignored, so unrelated laser traffic leaves the status
            // as it is.
            if (id == CommandId.CalibrateWattsPerVolt || id == CommandId.CalibrateLowPower || id == CommandId.CalibrateHighPower)
            {
                // Shows the command that was sent and the laser's response, separated by a colon.
                lblStatus.Text = e.CommandResponse.Sendstring + ": " + e.CommandResponse.Resp;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which removes the update handler.
            Close();
        }

        private void CalibratePower_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribed on close, so a closed window gets no more updates from the laser.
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

        private void InitializeComponent()
        {
            this.lblWattsPerVolt = new System.Windows.Forms.Label();
            this.tbWattsPerVolt = new System.Windows.Forms.TextBox();
            this.btnWattsPerVolt = new System.Windows.Forms.Button();
            this.lblLowPower = new System.Windows.Forms.Label();
            this.tbLowPower = new System.Windows.Forms.TextBox();
            this.btnLowPower = new System.Windows.Forms.Button();
            this.lblHighPower = new System.Windows.Forms.Label();
            this.tbHighPower = new System.Windows.Forms.TextBox();
            this.btnHighPower = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblWattsPerVolt
            // 
            this.lblWattsPerVolt.Location = new System.Drawing.Point(12, 15);
            this.lblWattsPerVolt.Name = "lblWattsPerVolt";
            this.lblWattsPerVolt.Size = new System.Drawing.Size(150, 17);
            this.lblWattsPerVolt.Text = "Measured power, W/V (mW)";
            // 
            // tbWattsPerVolt
            // 
            this.tbWattsPerVolt.Location = new System.Drawing.Point(168, 12);
            this.tbWattsPerVolt.Name = "tbWattsPerVolt";
            this.tbWattsPerVolt.Size = new System.Drawing.Size(80, 20);
            this.tbWattsPerVolt.TabIndex = 0;
            // 
            // btnWattsPerVolt
            // 
            this.btnWattsPerVolt.Location = new System.Drawing.Point(256, 10);
            this.btnWattsPerVolt.Name = "btnWattsPerVolt";
            this.btnWattsPerVolt.Size = new System.Drawing.Size(75, 23);
            this.btnWattsPerVolt.TabIndex = 1;
            this.btnWattsPerVolt.Text = "Calibrate";
            this.btnWattsPerVolt.UseVisualStyleBackColor = true;
            this.btnWattsPerVolt.Click += new System.EventHandler(this.btnWattsPerVolt_Click);
            // 
            // lblLowPower
            // 
            this.lblLowPower.Location = new System.Drawing.Point(12, 45);
            this.lblLowPower.Name = "lblLowPower";
            this.lblLowPower.Size = new System.Drawing.Size(150, 17);
            this.lblLowPower.Text = "Measured low power (mW)";
            // 
            // tbLowPower
            // 
            this.tbLowPower.Location = new System.Drawing.Point(168, 42);
            this.tbLowPower.Name = "tbLowPower";
            this.tbLowPower.Size = new System.Drawing.Size(80, 20);
            this.tbLowPower.TabIndex = 2;
            // 
            // btnLowPower
            // 
            this.btnLowPower.Location = new System.Drawing.Point(256, 40);
            this.btnLowPower.Name = "btnLowPower";
            this.btnLowPower.Size = new System.Drawing.Size(75, 23);
            this.btnLowPower.TabIndex = 3;
            this.btnLowPower.Text = "Calibrate";
            this.btnLowPower.UseVisualStyleBackColor = true;
            this.btnLowPower.Click += new System.EventHandler(this.btnLowPower_Click);
            // 
            // lblHighPower
            // 
            this.lblHighPower.Location = new System.Drawing.Point(12, 75);
            this.lblHighPower.Name = "lblHighPower";
            this.lblHighPower.Size = new System.Drawing.Size(150, 17);
            this.lblHighPower.Text = "Measured high power (mW)";
            // 
            // tbHighPower
            // 
            this.tbHighPower.Location = new System.Drawing.Point(168, 72);
            this.tbHighPower.Name = "tbHighPower";
            this.tbHighPower.Size = new System.Drawing.Size(80, 20);
            this.tbHighPower.TabIndex = 4;
            // 
            // btnHighPower
            // 
            this.btnHighPower.Location = new System.Drawing.Point(256, 70);
            this.btnHighPower.Name = "btnHighPower";
            this.btnHighPower.Size = new System.Drawing.Size(75, 23);
            this.btnHighPower.TabIndex = 5;
            this.btnHighPower.Text = "Calibrate";
            this.btnHighPower.UseVisualStyleBackColor = true;
            this.btnHighPower.Click += new System.EventHandler(this.btnHighPower_Click);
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
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CalibratePower
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(343, 137);
            this.Controls.Add(this.lblWattsPerVolt);
            this.Controls.Add(this.tbWattsPerVolt);
            this.Controls.Add(this.btnWattsPerVolt);
            this.Controls.Add(this.lblLowPower);
            this.Controls.Add(this.tbLowPower);
            this.Controls.Add(this.btnLowPower);
            this.Controls.Add(this.lblHighPower);
            this.Controls.Add(this.tbHighPower);
            this.Controls.Add(this.btnHighPower);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CalibratePower";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calibrate power";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CalibratePower_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
