/*
 * Runs a current-versus-power sweep over a LaserCommon and an IPLog2Logic that the form creates
 * and owns. Start copies the four inputs into the logic and starts it. Each ReadAll reply from the
 * laser's update event then goes through CollectData, and an accepted reading repaints the plot,
 * updates the sample count, and either steps the current with SetNextCurrent or, after the last
 * sample, stops the logic. Inputs are locked while a sweep runs and unlocked by ShowStopped.
 * Closing stops the logic and detaches the handler.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelraTo.Gui.Logic;
using SelraTo.Laser;

namespace SelraTo.Gui
{
    /// <summary>
    /// I-P logging curve: IPLog2Logic steps the laser current from the start to the end current
    /// and, on each ReadAll, records the power at the current step; the points are plotted and
    /// can be exported. With mA the currents are entered in milliamperes.
    /// </summary>
    public class IPLog2 : Form
    {
        private readonly LaserCommon laser;
        private readonly IPLog2Logic _logic;
        private Label labelStart;
        private NumericUpDown nudStartCurrent;
        private Label labelEnd;
        private NumericUpDown nudEndCurrent;
        private Label labelSamples;
        private NumericUpDown nudSamples;
        private Label labelDelay;
        private NumericUpDown nudDelay;
        private Label labelSample;
        private Button buttonStart;
        private Button buttonAbort;
        private Button buttonExport;
        private PictureBox plot;
        /// <summary>
        /// Caption unit for the plot's x axis; the constructor sets it to "mA" so the label matches
        /// the spinners.
        /// </summary>
        private string _unit = "A";
        private SaveFileDialog saveFileDialog1;

        public IPLog2(LaserCommon laser)
            : this(laser, false)
        {
        }

        public IPLog2(LaserCommon laser, bool mA)
        {
            InitializeComponent();
            this.laser = laser;
            _logic = new IPLog2Logic(laser);
            // In milliampere mode both current spinners are rescaled. Maximum 6.5 becomes 6500 and
            // Increment 0.1 becomes 100, with no decimals, so the same range is entered in whole
            // milliamperes.
            if (mA)
            {
                labelStart.Text = "Start current (mA)";
                labelEnd.Text = "End current (mA)";
                _unit = "mA";
                foreach (NumericUpDown nud in new[] { nudStartCurrent, nudEndCurrent })
                {
                    nud.Maximum *= 1000;
                    nud.Increment *= 1000;
                    nud.DecimalPlaces = 0;
                }
            }
            // The sweep ends at the present set point.
            nudEndCurrent.Value = Math.Min(nudEndCurrent.Maximum, Math.Max(0, (decimal)laser.LaserCurrentSetPoint));
            laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(Laser_Updated);
            ShowStopped();
        }

        /// <summary>
        /// Returns the controls to the idle state after construction, an abort or a finished sweep;
        /// Export is enabled only if the logic holds data.
        /// </summary>
        private void ShowStopped()
        {
            buttonStart.Enabled = true;
            buttonAbort.Enabled = false;
            buttonExport.Enabled = _logic.HasData();
            nudStartCurrent.Enabled = nudEndCurrent.Enabled = nudSamples.Enabled = nudDelay.Enabled = true;
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // The spinner values are copied to the logic as floats before Start, in the unit the
            // form shows, and the inputs stay locked until ShowStopped.
            _logic.StartCurrent = (float)nudStartCurrent.Value;
            _logic.EndCurrent = (float)nudEndCurrent.Value;
            _logic.SamplesInterval = (float)nudSamples.Value;
            _logic.LogInterval = (float)nudDelay.Value;
            labelSample.Text = "0";
            _logic.Start();
            plot.Invalidate();
            buttonStart.Enabled = false;
            buttonAbort.Enabled = true;
            buttonExport.Enabled = false;
            nudStartCurrent.Enabled = nudEndCurrent.Enabled = nudSamples.Enabled = nudDelay.Enabled = false;
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            // Abort is called before Stop; ShowStopped then unlocks the inputs and re-checks
            // whether Export can be offered.
            _logic.Abort();
            _logic.Stop();
            ShowStopped();
        }

        private delegate void UpdateSerialData(object sender, LaserUpdatedEvent e);

        /// <summary>
        /// Each ReadAll reply is one reading: once the logic stores it, the point is plotted and
        /// the sweep goes to its next step, or stops after the last sample.
        /// </summary>
        private void Laser_Updated(object sender, LaserUpdatedEvent e)
        {
            // Only ReadAll replies count as readings, and events that arrive after disposal are
            // dropped before any control is touched.
            if (e.CommandResponse.CommandId != CommandId.ReadAll || IsDisposed)
                return;
            // When the event is raised off the UI thread, BeginInvoke queues this same method on
            // the UI thread without blocking the caller, and the checks run again there.
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateSerialData(Laser_Updated), new object[] { sender, e });
                return;
            }
            // A false result means the reply was not taken as a sample, so nothing is redrawn and
            // the current is not stepped.
            if (!_logic.CollectData())
                return;
            plot.Invalidate();
            labelSample.Text = _logic.Samples.ToString();
            // Samples is compared with the requested count; with 11 requested, the eleventh stored
            // reading stops the sweep instead of stepping again.
            if (_logic.Samples >= _logic.SamplesInterval)
            {
                _logic.Stop();
                ShowStopped();
            }
            else
            {
                _logic.SetNextCurrent();
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "CSV (Semicolon delimited)|*.csv|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 0;
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                // The using block closes the file even if WriteCSV throws; any failure, including
                // opening the file, ends as a message box.
                using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
                {
                    _logic.WriteCSV(sw);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error saving file");
            }
        }

        /// <summary>
        /// Plots power against current for the samples taken so far, scaled to the data.
        /// </summary>
        private void plot_Paint(object sender, PaintEventArgs e)
        {
            // Plot area margins are 40 px left for power labels, 10 px top and right, and 30 px
            // below for current labels; at 400 x 300 this gives 350 x 260 from (40, 10).
            Rectangle r = new Rectangle(40, 10, plot.Width - 50, plot.Height - 40);
            e.Graphics.DrawRectangle(Pens.Black, r);
            e.Graphics.DrawString("Current (" + _unit + ")", Font, Brushes.Black, r.Left + r.Width / 2 - 30, r.Bottom + 12);
            e.Graphics.DrawString("mW", Font, Brushes.Black, 4, r.Top);
            int n = _logic.HasData() ? _logic.Samples : 0;
            if (n == 0)
                return;
            // The x axis runs from the first to the last sampled current, so its range grows as
            // the sweep advances; pMax starts at 0, so the y scale never goes below zero.
            float x0 = _logic.GetCurrent(0), x1 = _logic.GetCurrent(n - 1), pMax = 0;
            for (int i = 0; i < n; i++)
                pMax = Math.Max(pMax, _logic.GetPower(i));
            e.Graphics.DrawString(x0.ToString("0.###"), Font, Brushes.Black, r.Left, r.Bottom + 2);
            e.Graphics.DrawString(x1.ToString("0.###"), Font, Brushes.Black, r.Right - 30, r.Bottom + 2);
            e.Graphics.DrawString(pMax.ToString("0.#"), Font, Brushes.Black, 4, r.Top + 14);
            PointF[] points = new PointF[n];
            for (int i = 0; i < n; i++)
            {
                // Both axes are normalised to 0..1, which also holds for a falling sweep. A single
                // sample, where x0 equals x1, is centred, and non-positive power lies on the
                // bottom edge. Example: current 0.5 between 0 and 1 with power 2 and pMax 4 is
                // drawn at (215, 140).
                float x = x1 == x0 ? 0.5f : (_logic.GetCurrent(i) - x0) / (x1 - x0);
                float y = pMax <= 0 ? 0 : _logic.GetPower(i) / pMax;
                points[i] = new PointF(r.Left + x * r.Width, r.Bottom - y * r.Height);
                e.Graphics.FillEllipse(Brushes.Blue, points[i].X - 2, points[i].Y - 2, 5, 5);
            }
            // DrawLines needs at least two points, so a lone sample appears only as a dot.
            if (n > 1)
                e.Graphics.DrawLines(Pens.Blue, points);
        }

        private void IPLog2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A running sweep puts the laser back on its saved current.
            _logic.Stop();
            // Removing a new delegate works because delegates compare by target and method; left
            // attached, the laser would keep calling into the closed form.
            laser.LaserUpdatedEvent -= new EventHandler<LaserUpdatedEvent>(Laser_Updated);
        }

        /// <summary>
        /// Maximum is set before Value because a Value outside Minimum..Maximum throws; Minimum
        /// stays 0 unless the caller raises it afterwards.
        /// </summary>
        private static NumericUpDown NewNud(string name, Point location, decimal max, decimal increment, int decimals, decimal value)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.DecimalPlaces = decimals;
            nud.Increment = increment;
            nud.Location = location;
            nud.Maximum = max;
            nud.Name = name;
            nud.Size = new Size(70, 20);
            nud.Value = value;
            return nud;
        }

        private static Label NewLabel(string text, Point location)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = location;
            label.Text = text;
            return label;
        }

        /// <summary>
        /// The current spinners start at 0..6.5 in 0.1 steps, which the mA constructor rescales.
        /// Samples starts at 11 with a minimum of 2, and the delay at 1 s with a minimum of 0.2 s.
        /// </summary>
        private void InitializeComponent()
        {
            labelStart = NewLabel("Start current (A)", new Point(12, 14));
            nudStartCurrent = NewNud("nudStartCurrent", new Point(130, 12), 6.5M, 0.1M, 3, 0);
            labelEnd = NewLabel("End current (A)", new Point(12, 40));
            nudEndCurrent = NewNud("nudEndCurrent", new Point(130, 38), 6.5M, 0.1M, 3, 0);
            labelSamples = NewLabel("Samples", new Point(220, 14));
            nudSamples = NewNud("nudSamples", new Point(330, 12), 1000, 1, 0, 11);
            nudSamples.Minimum = 2;
            labelDelay = NewLabel("Delay / sample (s)", new Point(220, 40));
            nudDelay = NewNud("nudDelay", new Point(330, 38), 60, 0.2M, 1, 1);
            nudDelay.Minimum = 0.2M;
            labelSample = NewLabel("0", new Point(12, 70));
            labelSample.Name = "labelSample";
            buttonStart = new Button();
            buttonStart.Location = new Point(170, 66);
            buttonStart.Name = "buttonStart";
            buttonStart.Text = "Start";
            buttonStart.Click += new EventHandler(buttonStart_Click);
            buttonAbort = new Button();
            buttonAbort.Location = new Point(250, 66);
            buttonAbort.Name = "buttonAbort";
            buttonAbort.Text = "Abort";
            buttonAbort.Click += new EventHandler(buttonAbort_Click);
            buttonExport = new Button();
            buttonExport.Location = new Point(330, 66);
            buttonExport.Name = "buttonExport";
            buttonExport.Text = "Export...";
            buttonExport.Click += new EventHandler(buttonExport_Click);
            saveFileDialog1 = new SaveFileDialog();

            plot = new PictureBox();
            plot.BackColor = Color.White;
            plot.Location = new Point(12, 100);
            plot.Name = "plot";
            plot.Size = new Size(400, 300);
            plot.Paint += new PaintEventHandler(plot_Paint);

            SuspendLayout();
            ClientSize = new Size(424, 412);
            Controls.AddRange(new Control[] { labelStart, nudStartCurrent, labelEnd, nudEndCurrent, labelSamples,
                nudSamples, labelDelay, nudDelay, labelSample, buttonStart, buttonAbort, buttonExport, plot });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "IPLog2";
            Text = "I-P Logging Curve";
            FormClosing += new FormClosingEventHandler(IPLog2_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
