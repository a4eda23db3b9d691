/*
 * Runs parameter logging through a ParLogLogic built on the given laser. Start passes the chosen
 * interval in seconds and starts logging, Stop ends it, and Save writes what was logged as CSV to
 * a file the user picks. ShowState keeps the controls in step with the state: the interval and
 * Start are enabled only while stopped, and Save only once a log exists and logging has stopped.
 * When the user closes the window it is hidden, so the logic and its rows survive.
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
    /// Parameter logging: while started, ParLogLogic keeps one row of laser and TEC values per
    /// interval; Save writes the rows to a file. Closing only hides the window, so it can be
    /// shown again.
    /// </summary>
    public class ParLog : Form
    {
        private readonly ParLogLogic _logic;
        /// <summary>
        /// Set on the first Start and never cleared, so Save stays available for the last log after
        /// every later stop.
        /// </summary>
        private bool _hasLog;
        private Label labelInterval;
        private NumericUpDown nudInterval;
        private Button buttonStart;
        private Button buttonStop;
        private Button buttonSave;
        private Label labelState;
        private SaveFileDialog saveFileDialog1;

        public ParLog(LaserCommon laser)
        {
            InitializeComponent();
            _logic = new ParLogLogic(laser);
            ShowState();
        }

        private void ShowState()
        {
            buttonStart.Enabled = !_logic.Started;
            buttonStop.Enabled = _logic.Started;
            nudInterval.Enabled = !_logic.Started;
            buttonSave.Enabled = _hasLog && !_logic.Started;
            labelState.Text = _logic.Started ? "Logging..." : (_hasLog ? "Stopped" : "");
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            _logic.LogInterval = (float)nudInterval.Value;
            _logic.Start();
            _hasLog = true;
            ShowState();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            _logic.Stop();
            // Started is cleared here as well, and ShowState reads it to re-enable Start, the
            // interval and Save.
            _logic.Started = false;
            ShowState();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "CSV (Semicolon delimited)|*.csv|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 0;
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                // An error while writing, for example a file held open elsewhere, is shown in a
                // message box and leaves the logged rows untouched for another try.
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

        private void InitializeComponent()
        {
            labelInterval = new Label();
            nudInterval = new NumericUpDown();
            buttonStart = new Button();
            buttonStop = new Button();
            buttonSave = new Button();
            labelState = new Label();
            saveFileDialog1 = new SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)nudInterval).BeginInit();
            SuspendLayout();
            // 
            // labelInterval
            // 
            labelInterval.AutoSize = true;
            labelInterval.Location = new Point(12, 14);
            labelInterval.Name = "labelInterval";
            labelInterval.Text = "Log interval (s)";
            // 
            // nudInterval
            // 
            nudInterval.DecimalPlaces = 1;
            nudInterval.Increment = 0.2M;
            nudInterval.Location = new Point(110, 12);
            nudInterval.Maximum = 3600;
            nudInterval.Minimum = 0.2M;
            nudInterval.Name = "nudInterval";
            nudInterval.Size = new Size(70, 20);
            nudInterval.Value = 1;
            // 
            // buttonStart
            // 
            buttonStart.Location = new Point(12, 44);
            buttonStart.Name = "buttonStart";
            buttonStart.Size = new Size(75, 23);
            buttonStart.Text = "Start";
            buttonStart.Click += new EventHandler(buttonStart_Click);
            // 
            // buttonStop
            // 
            buttonStop.Location = new Point(93, 44);
            buttonStop.Name = "buttonStop";
            buttonStop.Size = new Size(75, 23);
            buttonStop.Text = "Stop";
            buttonStop.Click += new EventHandler(buttonStop_Click);
            // 
            // buttonSave
            // 
            buttonSave.Location = new Point(174, 44);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new Size(75, 23);
            buttonSave.Text = "Save...";
            buttonSave.Click += new EventHandler(buttonSave_Click);
            // 
            // labelState
            // 
            labelState.AutoSize = true;
            labelState.Location = new Point(12, 76);
            labelState.Name = "labelState";
            // 
            // ParLog
            // 
            ClientSize = new Size(262, 98);
            Controls.Add(labelInterval);
            Controls.Add(nudInterval);
            Controls.Add(buttonStart);
            Controls.Add(buttonStop);
            Controls.Add(buttonSave);
            Controls.Add(labelState);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "ParLog";
            Text = "Parameter Logging";
            FormClosing += new FormClosingEventHandler(ParLog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)nudInterval).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void ParLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
