/*
 * Runs an interactive recalibration that scans TEC 6 while TEC 5 is held at a fixed temperature,
 * and plots photodiode voltage against measured TEC 6 temperature. The constructor subscribes to
 * the laser's update event and asks for the five stored scan parameters. Replies reach UpdateGui,
 * which moves them onto the UI thread and parses them into fields that both the text boxes and
 * Calibrate read. The Calibrate button runs one scan at a time, tracked by _cts, which the Abort
 * button cancels. However the run ends, TEC 5 is set to its post-calibration setpoint, and a
 * failed or cancelled run also puts TEC 6 back to its starting setpoint.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.GUIUtils;
using belvoRix.Infrastructure;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace belvoRix
{
    public partial class CalibrateOpo : CustomForm
    {
        /// <summary>
        /// Taken from the laser at indices 4 and 5 in the constructor. Setpoints are changed on
        /// these objects first and then sent to the device with SetTecTemperatureSetpoint.
        /// </summary>
        private Tec _tec5;
        private Tec _tec6;

        /// <summary>
        /// These five values mirror the device's recalibration parameters in the same order as the
        /// Set command string. ParseOpoRecalibrationParameters fills them, and so does pressing
        /// Enter in the matching text box.
        /// </summary>
        private float _tec6ForwardStep;
        private float _tec6BackwardStep;
        private float _tec6BackwardJump;
        private float _tec5AtMinPower;
        private float _multimodePowerThreshold;

        /// <summary>
        /// Stays 35 unless a LEGACY_GetAttenuatorTecParameters reply has been parsed. Calibrate
        /// requests that reply at its start, but it arrives asynchronously, so FinishCalibration
        /// uses whatever value is stored by the time it runs.
        /// </summary>
        private float _tec5PostCalibrationSetpoint = 35.0f;
        /// <summary>
        /// Not part of the device command. It starts as TEC 6's setpoint when the form opens and
        /// changes only through its text box.
        /// </summary>
        private float _tec6StartTemp;

        /// <summary>
        /// Non-null only while a calibration runs, so it also acts as the busy flag that
        /// buttonCalibrate_Click checks.
        /// </summary>
        private CancellationTokenSource _cts;

        // delegate declaration
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        /// <summary>
        /// Null only when the parameterless constructor is used, which is the case the Dispose and
        /// finalizer null checks handle.
        /// </summary>
        protected Gen5bLaser _laser;

        public CalibrateOpo()
        {
            InitializeComponent();
        }

        /// <summary>Construtor</summary>
        public CalibrateOpo(Gen5bLaser laser)
        {
            InitializeComponent();

            _laser = laser;
            _productNameLabel.Text = _laser.CommercialName;
            // The handler is attached before the Get command goes out, so its reply can reach
            // UpdateGui and fill the parameter fields and text boxes.
            laser.LaserUpdatedEvent += UpdateGui;
            serialNumberLabel.Text = laser.SerialNumber;

            laser.SendCommand(CommandId.LEGACY_GetOpoRecalParameters);

            if (!Registry.Instance.Branded)
            {
                ShowIcon = false;
            }

            // The indices 4 and 5 give the objects used throughout as TEC 5 and TEC 6, matching
            // the labels on the form.
            _tec5 = laser.GetTec(4);
            _tec6 = laser.GetTec(5);
            // This value appears in its text box only after the parameter reply arrives, because
            // UpdateParameterTextBoxes is called from the parser.
            _tec6StartTemp = _tec6.TemperatureSetpointAsFloat;

            // Setup tooltips.
            toolTip1.SetToolTip(textBoxTec5AtMinPower, "TEC 5 temperature setpoint at minimum power output");
            toolTip1.SetToolTip(textBoxMultimPowerThold, "Power output threshold for when switching between single/multi mode");
            toolTip1.SetToolTip(textBoxTec6StartTemp, "Initial TEC 6 temperature");
            toolTip1.SetToolTip(textBoxTec6ForwStep, "TEC 6 temperature step in forward scan");
            toolTip1.SetToolTip(textBoxTec6BackwStep, "TEC 6 temperature step in backward scan");
            toolTip1.SetToolTip(textBoxTec6BackwJump, "TEC 6 temperature jump back to new setpoint");
            toolTip1.SetToolTip(buttonExport, "Click to save a snapshot of the image." + "\r" +
             "You might want to go to the main form first," + "\r" + " to disconnect the serial comms.");

            // Format axis
            chart.ChartAreas["Default"].AxisX.LabelStyle.Format = "N1";
            chart.ChartAreas["Default"].AxisX.Title = "TEC 6 [°C]";
            chart.ChartAreas["Default"].AxisY.LabelStyle.Format = "N2";
            chart.ChartAreas["Default"].AxisY.Title = "Power [V]";

            // Sets up series
            chart.Series["Data"].IsVisibleInLegend = false;
            // Adds one invisible point so the series is not empty. Calibrate clears it, but an
            // export made before any calibration writes this point.
            chart.Series["Data"].Points.AddXY(25.0, 3.3f);
            chart.Series["Data"].Points[0].Color = System.Drawing.Color.Transparent;
            
            LogString("Please do not calibrate if not needed");
            LogString("Ensure laser is on & in Constant Current");
        }

        ~CalibrateOpo()
        {
            if (_laser != null)
                _laser.LaserUpdatedEvent -= UpdateGui;
        }

        /// <summary>
        /// Checks the conditions in order and logs only the first one that fails. The bounds are
        /// inclusive: 25 and 80 pass, 24.9 fails. It runs before a start and again at every scan
        /// step, so switching the laser off mid-run aborts at the next step.
        /// </summary>
        private bool LaserInCorrectState()
        {
            if (!_laser.Shining)
            {
                LogString("Laser must be on to recalibrate. Aborting");
                return false;
            }
            if (!_laser.ConstantCurrent)
            {
                LogString("Constant Current must be selected. Aborting");
                return false;
            }
            if (_tec5AtMinPower < 25.0f || _tec5AtMinPower > 80.0f)
            {
                LogString("TEC 5 at minimum power must be between 25 and 80 °C. Aborting");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The setpoint is sent in en-US format so the decimal separator is always a dot. For
        /// example, 35.5 becomes "35.5" on any machine culture.
        /// </summary>
        private void FinishCalibration()
        {
            _tec5.TemperatureSetpointAsFloat = _tec5PostCalibrationSetpoint;
            _laser.SetTecTemperatureSetpoint(_tec5.Number, _tec5.TemperatureSetpointAsFloat.ToString(new CultureInfo("en-US")));
        }

        /// <summary>
        /// Forward scan raises TEC 6 by the forward step until the voltage is above the threshold
        /// and still rising. Backward scan then lowers it by the backward step until the voltage is
        /// below the threshold and falling, and applies one final jump down. Cancellation and
        /// "target never reached" both leave as exceptions for buttonCalibrate_Click to handle.
        /// </summary>
        private async Task Calibrate(CancellationToken cancellationToken)
        {
            chart.Annotations.Clear();

            foreach (var series in chart.Series)
            {
                series.Points.Clear();
            }

            _laser.SendCommand(CommandId.LEGACY_GetAttenuatorTecParameters);

            _tec5.TemperatureSetpointAsFloat = _tec5AtMinPower;
            _laser.SetTecTemperatureSetpoint(_tec5.Number, _tec5.TemperatureSetpointAsFloat.ToString(new CultureInfo("en-US")));

            LogString("Waiting for TEC 5");
            await WaitForTempStabilization(_tec5, cancellationToken);

            // Starts at 0, so the first comparison against the previous voltage is made against
            // zero.
            float latestPD1Voltage = 0.0f;
            _tec6.TemperatureSetpointAsFloat = _tec6StartTemp;
            _laser.SetTecTemperatureSetpoint(_tec6.Number, _tec6.TemperatureSetpointAsFloat.ToString(new CultureInfo("en-US")));

            // Arbitrarily high maximum number of scans to approximate while-loop
            int maxNumberOfScans = 50;

            LogString("Forward scanning...");
            LogString("Waiting for TEC 6");
            for (int scanNumber = 0; scanNumber < maxNumberOfScans; scanNumber++)
            {
                // Abort if the cancel button is clicked or the laser wasn't found to be in the correct state.
                if (cancellationToken.IsCancellationRequested || !LaserInCorrectState())
                    throw new OperationCanceledException(cancellationToken);

                await WaitForTempStabilization(_tec6, cancellationToken);

                // The plotted X value is the measured temperature, not the setpoint.
                float currentTec6Temp = _tec6.TemperatureReading;
                float prevPD1Voltage = latestPD1Voltage;
                latestPD1Voltage = _laser.PhotoDiodeVoltage;
                this.chart.Series["Data"].Points.AddXY(currentTec6Temp, latestPD1Voltage);

                // The forward scan ends only on scan 2 or later. Example with threshold 2.0:
                // readings 1.5, 2.1, 2.3 on scans 0, 1 and 2. Scan 1 is above the threshold but
                // too early, and scan 2 rises from 2.1 to 2.3, so the scan stops there. The break
                // comes before the increment, so the setpoint stays where the stop reading was
                // taken.
                if (latestPD1Voltage > _multimodePowerThreshold)
                {
                    if (scanNumber > 1 && latestPD1Voltage > prevPD1Voltage)
                    {
                        LogString("Forward scanning finished. Tec 6 temperature found at: " + currentTec6Temp.ToString() + " °C");
                        break;
                    }
                }
                else if (scanNumber == maxNumberOfScans - 1)
                {
                    LogString("Target never reached in forward scan. Aborting calibration");
                    throw new InvalidOperationException("Target never reached in forward scan.");
                }

                // The step is applied after each reading, so the first reading is at the start
                // temperature. With a 0.1 step, the last possible forward reading is at start plus
                // 4.9.
                _tec6.TemperatureSetpointAsFloat += _tec6ForwardStep;
                _laser.SetTecTemperatureSetpoint(_tec6.Number, _tec6.TemperatureSetpointAsFloat.ToString(new CultureInfo("en-US")));
            }

            LogString("Backward scanning...");
            LogString("Waiting for TEC 6");
            for (int scanNumber = 0; scanNumber < maxNumberOfScans; scanNumber++)
            {
                // Abort if the cancel button is clicked or the laser wasn't found to be in the correct state.
                if (cancellationToken.IsCancellationRequested || !LaserInCorrectState())
                    throw new OperationCanceledException(cancellationToken);

                // Stepping before the wait means the first backward reading is one backward step
                // below the setpoint where the forward scan stopped.
                _tec6.TemperatureSetpointAsFloat -= _tec6BackwardStep;
                _laser.SetTecTemperatureSetpoint(_tec6.Number, _tec6.TemperatureSetpointAsFloat.ToString(new CultureInfo("en-US")));

                await WaitForTempStabilization(_tec6, cancellationToken);

                float currentTec6Temp = _tec6.TemperatureReading;
                float prevPD1Voltage = latestPD1Voltage;
                latestPD1Voltage = _laser.PhotoDiodeVoltage;

                this.chart.Series["Data"].Points.AddXY(currentTec6Temp, latestPD1Voltage);
                // On the first backward iteration, the previous voltage is the last forward
                // reading. Example: a stop at setpoint 40.0 with a jump of 0.5 leaves TEC 6 at
                // 39.5. No stabilization wait follows the jump.
                if (latestPD1Voltage < _multimodePowerThreshold)
                {
                    if (latestPD1Voltage < prevPD1Voltage)
                    {
                        _tec6.TemperatureSetpointAsFloat -= _tec6BackwardJump;
                        _laser.SetTecTemperatureSetpoint(_tec6.Number, _tec6.TemperatureSetpointAsFloat.ToString(new CultureInfo("en-US")));

                        LogString("Backward scanning finished. Tec 6 temperature found at: " + currentTec6Temp.ToString() + " °C");
                        break;
                    }
                }
                else if (scanNumber == maxNumberOfScans - 1)
                {
                    LogString("Target never reached in backward scan. Aborting calibration\n");
                    throw new InvalidOperationException("Target never reached in backward scan.");
                }
            }

            // Logs the setpoint after the jump, which differs from the "found at" reading by the
            // jump and by any gap between reading and setpoint.
            LogString("New TEC 6 setpoint: " + _tec6.TemperatureSetpointAsFloat.ToString() + " °C");
            LogString("Calibration finished\n");
        }

        /// <summary>
        /// Once the list holds more than 200 entries, the oldest is removed before adding, so the
        /// list peaks at 201 entries. Selecting the newest entry scrolls it into view.
        /// </summary>
        private void LogString(string logMsg)
        {
            const int maxSizeLogList = 200;

            if (listBoxLog.Items.Count > maxSizeLogList)
                listBoxLog.Items.RemoveAt(0);

            listBoxLog.Items.Add(logMsg);
            listBoxLog.SelectedIndex = listBoxLog.Items.Count - 1;
        }

        /// <summary>
        /// Polls tec.Diff every six seconds until it is at most 0.005, and returns at once if it
        /// already is. The token is checked only between delays and is not passed to Task.Delay, so
        /// Abort can take up to six seconds to act here. The result is always true, and callers
        /// ignore it.
        /// </summary>
        private async Task<bool> WaitForTempStabilization(Tec tec, CancellationToken cancellationToken)
        {
            while (tec.Diff > 0.005f)
            {
                cancellationToken.ThrowIfCancellationRequested();
                await Task.Delay(6000);
            }

            return true;
        }

        /// <summary>
        /// Expects exactly five space-separated fields in Set-command order, for example "0.1 0.05
        /// 0.3 40 2.5". Any other count changes no field. Each field is parsed on its own, so a
        /// malformed field keeps its old value. The text boxes are refreshed in every case.
        /// </summary>
        protected void ParseOpoRecalibrationParameters(string resp)
        {
            string[] strArray = resp.Split(' ');
            if (strArray.Length == 5)
            {
                float tempFloat;
                if (float.TryParse(strArray[0], NumberStyles.Float, new CultureInfo("en-US"), out tempFloat))
                {
                    _tec6ForwardStep = tempFloat;
                }

                if (float.TryParse(strArray[1], NumberStyles.Float, new CultureInfo("en-US"), out tempFloat))
                {
                    _tec6BackwardStep = tempFloat;
                }

                if (float.TryParse(strArray[2], NumberStyles.Float, new CultureInfo("en-US"), out tempFloat))
                {
                    _tec6BackwardJump = tempFloat;
                }

                if (float.TryParse(strArray[3], NumberStyles.Float, new CultureInfo("en-US"), out tempFloat))
                {
                    _tec5AtMinPower = tempFloat;
                }

                if (float.TryParse(strArray[4], NumberStyles.Float, new CultureInfo("en-US"), out tempFloat))
                {
                    _multimodePowerThreshold = tempFloat;
                }
            }

            UpdateParameterTextBoxes();
        }

        /// <summary>
        /// Also shows _tec6StartTemp, which comes from TEC 6's setpoint rather than from the device
        /// reply.
        /// </summary>
        public void UpdateParameterTextBoxes()
        {
            textBoxTec5AtMinPower.Text = _tec5AtMinPower.ToString(new CultureInfo("en-US"));
            textBoxMultimPowerThold.Text = _multimodePowerThreshold.ToString(new CultureInfo("en-US"));
            textBoxTec6StartTemp.Text = _tec6StartTemp.ToString(new CultureInfo("en-US"));
            textBoxTec6ForwStep.Text = _tec6ForwardStep.ToString(new CultureInfo("en-US"));
            textBoxTec6BackwStep.Text = _tec6BackwardStep.ToString(new CultureInfo("en-US"));
            textBoxTec6BackwJump.Text = _tec6BackwardJump.ToString(new CultureInfo("en-US"));
        }

        /// <summary>
        /// Always sends all five values together, so editing one box resends the other four as
        /// currently stored. _tec6StartTemp is never sent.
        /// </summary>
        private void SendSetRecalibrateOpoParameters()
        {
            // Command structure:
            // <tec6_forward_step> <tec6_backward_step> <tec6_backward_jump> <tec5_at_min_power> <multimode_power_threshold>
            _laser.SendCommand(CommandId.LEGACY_SetOpoRecalParameters, _tec6ForwardStep.ToString(new CultureInfo("en-US")) + " " +
                _tec6BackwardStep.ToString(new CultureInfo("en-US")) + " " + _tec6BackwardJump.ToString(new CultureInfo("en-US")) + " " +
                _tec5AtMinPower.ToString(new CultureInfo("en-US")) + " " + _multimodePowerThreshold.ToString(new CultureInfo("en-US")));
        }

        #region Event handlers

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The form is only hidden, so it stays subscribed to laser updates and can be shown
            // again.
            Hide();
        }

        private void buttonGet_Click(object sender, EventArgs e)
        {
            _laser.SendCommand(CommandId.LEGACY_GetOpoRecalParameters);
        }

        /// <summary>
        /// May be raised off the UI thread. In that case it posts itself back through BeginInvoke
        /// and handles the event on the UI thread. Responses with other command ids are ignored.
        /// </summary>
        protected virtual void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (this.InvokeRequired)
            {
                UpdateSerialData updateSerialData = new UpdateSerialData(UpdateGui);

                this.BeginInvoke(updateSerialData, new object[] { sender, e });
            }
            else
            {
                float tempFloat;
                switch (e.CommandResponse.CommandId)
                {
                    case CommandId.LEGACY_GetAttenuatorTecParameters:
                        // Note that this assumes the TEC5 lookup table has been 'manually' reduced to having only one entry
                        string[] tec5LUTParameters = e.CommandResponse.Resp.Split(' ');
                        // The sixth space-separated field becomes the TEC 5 setpoint that
                        // FinishCalibration applies. An unparsable value keeps the previous one.
                        if (float.TryParse(tec5LUTParameters[5], NumberStyles.Float, new CultureInfo("en-US"), out tempFloat))
                            _tec5PostCalibrationSetpoint = tempFloat;
                        break;
                    case CommandId.LEGACY_GetOpoRecalParameters:
                        ParseOpoRecalibrationParameters(e.CommandResponse.Resp);
                        break;
                }
            }
        }

        /// <summary>
        /// A close by the user is cancelled and turned into a hide. For other close reasons the
        /// close proceeds, though Hide is still called.
        /// </summary>
        private void RecalibrateOpo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }

            this.Hide();
        }

        /// <summary>
        /// Enter commits the start temperature locally only. Setting Handled stops the text box
        /// from processing the Enter key further.
        /// </summary>
        private void textBoxTec6StartTemp_KeyPress(object sender, KeyPressEventArgs e)
        {
            float newValue;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(this.textBoxTec6StartTemp.Text, NumberStyles.Float, new CultureInfo("en-US"), out newValue))
                {
                    _tec6StartTemp = newValue;
                }
                else
                {
                    MessageBox.Show("'" + this.textBoxTec6StartTemp.Text + "' is not a valid floating point number.", "Bad number format");
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Each of these four handlers stores its value and sends all parameters straight to the
        /// device. Invalid text shows a message, keeps the old value and sends nothing.
        /// </summary>
        private void textBoxTec6ForwStep_KeyPress(object sender, KeyPressEventArgs e)
        {
            float newValue;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(this.textBoxTec6ForwStep.Text, NumberStyles.Float, new CultureInfo("en-US"), out newValue))
                {
                    _tec6ForwardStep = newValue;
                    SendSetRecalibrateOpoParameters();
                }
                else
                {
                    MessageBox.Show("'" + this.textBoxTec6ForwStep.Text + "' is not a valid floating point number.", "Bad number format");
                }

                e.Handled = true;
            }
        }

        private void textBoxTec6BackwStep_KeyPress(object sender, KeyPressEventArgs e)
        {
            float newValue;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(this.textBoxTec6BackwStep.Text, NumberStyles.Float, new CultureInfo("en-US"), out newValue))
                {
                    _tec6BackwardStep = newValue;
                    SendSetRecalibrateOpoParameters();
                }
                else
                {
                    MessageBox.Show("'" + this.textBoxTec6BackwStep.Text + "' is not a valid floating point number.", "Bad number format");
                }

                e.Handled = true;
            }
        }

        private void textBoxTec6BackwJump_KeyPress(object sender, KeyPressEventArgs e)
        {
            float newValue;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(this.textBoxTec6BackwJump.Text, NumberStyles.Float, new CultureInfo("en-US"), out newValue))
                {
                    _tec6BackwardJump = newValue;
                    SendSetRecalibrateOpoParameters();
                }
                else
                {
                    MessageBox.Show("'" + this.textBoxTec6BackwJump.Text + "' is not a valid floating point number.", "Bad number format");
                }

                e.Handled = true;
            }
        }

        private void textBoxTec5AtMinPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            float newValue;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(this.textBoxTec5AtMinPower.Text, NumberStyles.Float, new CultureInfo("en-US"), out newValue))
                {
                    _tec5AtMinPower = newValue;
                    SendSetRecalibrateOpoParameters();
                }
                else
                {
                    MessageBox.Show("'" + this.textBoxTec5AtMinPower.Text + "' is not a valid floating point number.", "Bad number format");
                }

                e.Handled = true;
            }
        }

        private void textBoxMultimPowerThold_KeyPress(object sender, KeyPressEventArgs e)
        {
            float newValue;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(this.textBoxMultimPowerThold.Text, NumberStyles.Float, new CultureInfo("en-US"), out newValue))
                {
                    _multimodePowerThreshold = newValue;
                    SendSetRecalibrateOpoParameters();
                }
                else
                {
                    MessageBox.Show("'" + this.textBoxMultimPowerThold.Text + "' is not a valid floating point number.", "Bad number format");
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Writes a header line and then one "temperature;power" line per plotted point, in plot
        /// order.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            var series = this.chart.Series["Data"];
            if (series.Points.Count == 0)
            {
                MessageBox.Show("No readings to export.");
                return;
            }

            // Replaces the image filter set in the designer with CSV and all-files choices before
            // the dialog opens.
            saveFileDialog1.Filter = "CSV (Comma delimited)|*.csv" + "|" +
                                         "All files (*.*)" + "|" + "*.*";
            saveFileDialog1.FilterIndex = 0;

            // if the user clicks OK
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // get a stream from the dialog
                    Stream fileStream;
                    if ((fileStream = saveFileDialog1.OpenFile()) != null)
                    {
                        using (fileStream)
                        {
                            // create a writer for the stream
                            var writer = new StreamWriter(fileStream);

                            writer.WriteLine("Temperature;Power");
                            foreach (var point in series.Points)
                            {
                                writer.WriteLine(string.Format("{0};{1}", point.XValue, point.YValues[0]));
                            }
                            writer.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Failed to save file", ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns without action if a run is already active or the laser checks fail. After a
        /// successful run, TEC 6 keeps the setpoint found by the scan.
        /// </summary>
        private async void buttonCalibrate_Click(object sender, EventArgs e)
        {
            if (_cts != null || !LaserInCorrectState())
                return;

            // Captured before Calibrate changes TEC 6, so the catch block can restore it.
            var tec6FallbackTemperature = _tec6.TemperatureSetpointAsFloat;

            using (_cts = new CancellationTokenSource())
            {
                try
                {
                    // The bare catch handles both OperationCanceledException from Abort and
                    // InvalidOperationException from a scan that never reached its target.
                    await Calibrate(_cts.Token);
                }
                catch
                {
                    LogString("Calibration aborted or failed.");

                    _tec6.TemperatureSetpointAsFloat = tec6FallbackTemperature;
                    _laser.SetTecTemperatureSetpoint(_tec6.Number, _tec6.TemperatureSetpointAsFloat.ToString(new CultureInfo("en-US")));
                }
                finally
                {
                    // Runs after success, cancel or failure alike. TEC 5 always ends
                    // at _tec5PostCalibrationSetpoint.
                    FinishCalibration();
                    // Cleared so a new Calibrate click is accepted. The using block then disposes
                    // the source that this field referred to.
                    _cts = null;
                }
            }
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            // Only requests cancellation, which takes effect at the next token check in Calibrate
            // or WaitForTempStabilization. Does nothing when no run is active.
            _cts?.Cancel();
        }

        #endregion
    }
}
