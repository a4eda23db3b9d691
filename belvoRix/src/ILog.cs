/*
 * Steps a laser's current across a user-chosen range, takes one reading per step and plots reading
 * against current on a line chart, with CSV export of the collected data. ILogLogic holds the
 * sweep settings and samples; the form copies its four numeric fields into it at construction and
 * on every value change. Start locks the fields and starts the logic; each ReadAll response from
 * the laser arrives through ResponseReceived, is moved onto the UI thread, and drives CollectData,
 * which advances the current or ends the run. Stop, called after a run, an abort, on load and on
 * closing, unlocks the fields and enables Export only when data exists.
 */
using System;
using System.IO;
using System.Windows.Forms;

using CButtonLib;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix
{
    public partial class ILog : CustomForm
    {
        /// <summary>
        /// Owns the sweep state (limits, interval, sample count, data); the form only reflects that
        /// state in its controls.
        /// </summary>
        private ILogLogic iLogLogic;

        /// <summary>
        /// Kept so the finalizer can detach ResponseReceived from this laser's update event.
        /// </summary>
        private Laser _laser;

        /// <summary>
        /// When mA is true, the current fields and X axis are switched to milliamps before the
        /// defaults below are assigned.
        /// </summary>
        public ILog(Laser laser, bool mA)
        {
            InitializeComponent();
            _laser = laser;

            iLogLogic = new ILogLogic(laser);

            // Labels show one decimal place; the Y title uses the unit the laser reports for this
            // log.
            chart1.ChartAreas["Default"].AxisX.LabelStyle.Format = "N1";
            chart1.ChartAreas["Default"].AxisX.Title = "Current (A)";
            chart1.ChartAreas["Default"].AxisY.LabelStyle.Format = "N1";
            chart1.ChartAreas["Default"].AxisY.Title = laser.GetILogUnit();

            chart1.Series["Data"].IsVisibleInLegend = false;

            // Runs first so the defaults below are checked against the scaled limits;
            // NumericUpDown throws if Value falls outside Minimum..Maximum.
            if (mA)
            {
                setUpmA();
            }

            // NLD_STM heads sweep from 0 up to the current set point; other heads sweep from two
            // thirds of the maximum up to it, e.g. maximum 6 gives 4 to 6.
            if (_laser.Type.Head == LaserHead.NLD_STM)
            {
                numericUpDownStartCurrent.Value = 0;
                numericUpDownEndCurrent.Value = (decimal) laser.LaserCurrentSetPoint;
            }
            else
            {
                numericUpDownStartCurrent.Value = (decimal) (laser.MaxLaserCurrent*2.0/3.0);
                numericUpDownEndCurrent.Value = (decimal) (laser.MaxLaserCurrent);
            }

            // Copied explicitly because ValueChanged is raised only on an actual change, so fields
            // left at their defaults (100 samples, 2 s delay) would otherwise never reach the
            // logic.
            iLogLogic.SamplesInterval = (int) numericUpDownSamples.Value;
            iLogLogic.LogInterval = (float) numericUpDownDelay.Value;
            iLogLogic.StartCurrent = (float) numericUpDownStartCurrent.Value;
            iLogLogic.EndCurrent = (float) numericUpDownEndCurrent.Value;

            // subscribe to events
            _laser.LaserUpdatedEvent += ResponseReceived;

            // tab events
            numericUpDownStartCurrent.GotFocus += UpDownField_Focused;
            numericUpDownEndCurrent.GotFocus += UpDownField_Focused;
            numericUpDownDelay.GotFocus += UpDownField_Focused;
            numericUpDownSamples.GotFocus += UpDownField_Focused;
            // Focus starts here, and UpDownField_Focused selects its text so typing replaces it.
            ActiveControl = numericUpDownStartCurrent;
        }

        ~ILog()
        {
            if (_laser != null)
            {
                _laser.LaserUpdatedEvent -= ResponseReceived;
            }
        }

        /// <summary>
        /// Scales increment, limits and value by 1000; Maximum is raised before Value, so a 3 A end
        /// value becomes 3000 within the new 6500 limit. Decimals drop to 0 because the 0.1 A step
        /// becomes 100 mA.
        /// </summary>
        private void setUpmA()
        {
            label7.Text = "Start current (mA)";
            label8.Text = "End current (mA)";
            numericUpDownStartCurrent.Increment *= 1000;
            numericUpDownStartCurrent.Maximum *= 1000;
            numericUpDownStartCurrent.Minimum *= 1000;
            numericUpDownStartCurrent.Value *= 1000;
            numericUpDownStartCurrent.DecimalPlaces = 0;

            numericUpDownEndCurrent.Increment *= 1000;
            numericUpDownEndCurrent.Maximum *= 1000;
            numericUpDownEndCurrent.Minimum *= 1000;
            numericUpDownEndCurrent.Value *= 1000;
            numericUpDownEndCurrent.DecimalPlaces = 0;

            chart1.ChartAreas["Default"].AxisX.LabelStyle.Format = "N1";
            chart1.ChartAreas["Default"].AxisX.Title = "Current (mA)";
        }


        /// <summary>
        /// Called for each ReadAll response; returns at once when the logic takes no sample. On
        /// reaching SamplesInterval the run stops, otherwise the next current is set. In both cases
        /// the newest sample, at index Samples - 1, is plotted, so with 100 samples the 100th point
        /// is still drawn.
        /// </summary>
        public void CollectData()
        {
            if (!iLogLogic.CollectData())
            {
                return;
            }

            if (iLogLogic.Samples >= iLogLogic.SamplesInterval)
            {
                iLogLogic.Stop();
                Stop();
            }
            else
            {
                iLogLogic.SetNextCurrent();
            }

            labelSample.Text = iLogLogic.Samples.ToString();

            chart1.Series["Data"].Points.AddXY(iLogLogic.GetCurrent(iLogLogic.Samples - 1),
                                               iLogLogic.GetData(iLogLogic.Samples - 1));
            chart1.Invalidate();
        }

        /// <summary>
        /// Starts idle and sets the X range from the two fields in either order, so a start above
        /// the end still fits.
        /// </summary>
        private void ILog_Load(object sender, EventArgs e)
        {
            Stop();
            iLogLogic.Stop();

            chart1.ChartAreas["Default"].AxisX.Minimum = Math.Min((double) numericUpDownStartCurrent.Value,
                                                                  (double) numericUpDownEndCurrent.Value);
            chart1.ChartAreas["Default"].AxisX.Maximum = Math.Max((double) numericUpDownStartCurrent.Value,
                                                                  (double) numericUpDownEndCurrent.Value);
        }

        /// <summary>
        /// Ends any running sweep when the window closes.
        /// </summary>
        private void ILog_FormClosing(object sender, FormClosingEventArgs e)
        {
            Stop();
            iLogLogic.Stop();
        }

        /// <summary>
        /// Clears the previous plot and locks every setting; Abort is the only enabled action
        /// during a run.
        /// </summary>
        private void Start()
        {
            iLogLogic.Start();

            chart1.Series[0].Points.Clear();

            numericUpDownStartCurrent.Enabled = false;
            numericUpDownEndCurrent.Enabled = false;
            numericUpDownDelay.Enabled = false;
            numericUpDownSamples.Enabled = false;

            startButton.Enabled = false;
            abortButton.Enabled = true;
            exportButton.Enabled = false;
        }

        /// <summary>
        /// Export depends on whether the logic holds data, so an aborted run with samples can still
        /// be exported.
        /// </summary>
        private void Stop()
        {
            numericUpDownStartCurrent.Enabled = true;
            numericUpDownEndCurrent.Enabled = true;
            numericUpDownDelay.Enabled = true;
            numericUpDownSamples.Enabled = true;

            abortButton.Enabled = false;
            startButton.Enabled = true;

            if (iLogLogic.HasData())
            {
                exportButton.Enabled = true;
            }
            else
            {
                exportButton.Enabled = false;
            }
        }

        private void StartButton_Clicked(object sender, EventArgs e)
        {
            Start();
        }

        private void AbortButton_Clicked(object sender, EventArgs e)
        {
            // Abort runs before Stop, and the form's Stop comes last so the Export check sees the
            // logic's final state.
            iLogLogic.Abort();
            iLogLogic.Stop();
            Stop();
        }

        private void ExportButton_Clicked(object sender, EventArgs e)
        {
            if (!iLogLogic.HasData())
            {
                return;
            }

            Stream myStream;
            saveFileDialog1.Filter = "CSV (Comma delimited)|*.csv|" +
                                     "All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 0;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if ((myStream = saveFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            // The writer is closed inside the using block so its buffer is flushed
                            // before the stream is disposed.
                            var streamWriter = new StreamWriter(myStream);
                            iLogLogic.WriteCSV(streamWriter);
                            streamWriter.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Failed to save file", exception.Message);
                }
            }
        }

        /// <summary>
        /// Selects as many characters as the Value's string has, so the number is replaced on the
        /// next key press.
        /// </summary>
        protected virtual void UpDownField_Focused(Object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                var box = (NumericUpDown) sender;
                box.Select(0, box.Value.ToString().Length);
            }
        }

        private void CloseButton_Clicked(object sender, EventArgs e)
        {
            Close();
        }

        private void numericUpDownSamples_ValueChanged(object sender, EventArgs e)
        {
            iLogLogic.SamplesInterval = (int) numericUpDownSamples.Value;
        }

        private void numericUpDownDelay_ValueChanged(object sender, EventArgs e)
        {
            iLogLogic.LogInterval = (float) numericUpDownDelay.Value;
        }

        private void numericUpDownStartCurrent_ValueChanged(object sender, EventArgs e)
        {
            iLogLogic.StartCurrent = (float) numericUpDownStartCurrent.Value;

            // Axis minimum stays the smaller of the two fields; the end-current handler keeps the
            // maximum the larger.
            chart1.ChartAreas["Default"].AxisX.Minimum = Math.Min((double) numericUpDownStartCurrent.Value,
                                                                  (double) numericUpDownEndCurrent.Value);
        }

        /// <summary>
        /// Both '.' and ',' are turned into the current culture's decimal separator, so either key
        /// enters a decimal.
        /// </summary>
        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Sometimes the input is "." intead of ",". 
            if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
            {
                
                e.KeyChar = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
                
            }
        }

        private void numericUpDownEndCurrent_ValueChanged(object sender, EventArgs e)
        {
            iLogLogic.EndCurrent = (float) numericUpDownEndCurrent.Value;

            chart1.ChartAreas["Default"].AxisX.Maximum = Math.Max((double) numericUpDownStartCurrent.Value,
                                                                  (double) numericUpDownEndCurrent.Value);
        }

        /// <summary>
        /// Signature matching ResponseReceived, used to re-post the call to the UI thread.
        /// </summary>
        public delegate void UpdateSerialData(Object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        public void ResponseReceived(Object sender, LaserUpdatedEvent e)
        {
            // The laser event may be raised off the UI thread; BeginInvoke queues the same call on
            // the UI thread without waiting and this call returns.
            if (InvokeRequired)
            {
                UpdateSerialData stuff = ResponseReceived;
                BeginInvoke(stuff, new[] {sender, e});
                return;
            }

            // Only ReadAll responses carry a sample; other commands are ignored.
            if (e.CommandResponse.CommandId == CommandId.ReadAll)
            {
                CollectData();
            }
        }

        /// <summary>
        /// Return on a focused button does the same as its click; the abort and close handlers
        /// below follow the same pattern.
        /// </summary>
        private void startButton_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Start();
            }
        }

        private void abortButton_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                iLogLogic.Abort();
                iLogLogic.Stop();
                Stop();
            }
        }

        private void closeButton_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Close();
            }
        }
    }
}
