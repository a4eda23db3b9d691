using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix
{
    /// <summary>
    /// Parameter logging: while started, one row of laser current, laser power and each TEC's
    /// temperature and drive is kept per logging interval, taken from the ReadAll updates. The
    /// rows are saved as semicolon-separated text.
    /// </summary>
    public class ParameterLog : CustomForm
    {
        protected Laser laser;
        protected List<ParLogData> _data = new List<ParLogData>();

        private bool _started;
        private double _logInterval = 1.0;
        private DateTime _nextRow = DateTime.MinValue;

        private System.ComponentModel.IContainer components = null;
        private Label lblInterval;
        private NumericUpDown numericUpDownInterval;
        private Label lblRows;
        private ListBox lbRows;
        private Button btnStart;
        private Button btnStop;
        private Button btnSave;
        private Button btnClose;
        private SaveFileDialog saveFileDialog1;

        public delegate void UpdateRows(ParLogData data);

        public ParameterLog(Laser laser)
        {
            InitializeComponent();
            this.laser = laser;
            Text = "Parameter logging - " + laser.Model + " @ " + laser.GetPortName();
            this.laser.LaserUpdatedEvent += NewLogData;
            UpdateButtons();
        }

        /// <summary>
        /// Rows as Time;LdCurr;LdPow then the temperature and drive of each TEC.
        /// </summary>
        protected virtual void WriteCSV(StreamWriter str)
        {
            // en-US always gives a point as the decimal separator, whatever the user's culture.
            CultureInfo ci = new CultureInfo("en-US");
            foreach (ParLogData logData in _data)
            {
                str.Write(logData.TimeStamp + ";" + logData.LdCurr.ToString(ci) + ";" + logData.LdPow.ToString(ci));
                foreach (Tec tecInfo in logData.Tecs)
                {
                    str.Write(";" + tecInfo.Temp.ToString(ci) + ";" + tecInfo.Drive.ToString(ci));
                }
                str.Write(Environment.NewLine);
            }
        }

        protected virtual void WriteHeader(StreamWriter str)
        {
            str.Write("Time;LdCurr;LdPow");
            // There are two columns per TEC. With 2 TECs the header is Time;LdCurr;LdPow;Tec 1
            // Temp;Tec 1 Drive;Tec 2 Temp;Tec 2 Drive.
            for (int i = 0; i < laser.NumberOfTecs; i++)
            {
                str.Write(";Tec " + (i + 1) + " Temp;Tec " + (i + 1) + " Drive");
            }
            str.Write(Environment.NewLine);
        }

        /// <summary>
        /// Runs on the serial thread for every laser update; ReadAll updates give a row, with the
        /// TEC values copied so that later updates do not change it.
        /// </summary>
        protected virtual void NewLogData(object sender, LaserUpdatedEvent e)
        {
            if (e.CommandResponse.CommandId != CommandId.ReadAll)
                return;

            Tec[] tecs = laser.GetTecs();
            ParLogData parData = new ParLogData(tecs.Length);
            lock (tecs.SyncRoot)
            {
                for (int i = 0; i < tecs.Length; i++)
                {
                    // New Tec instances are made so that the laser's own objects changing later
                    // does not alter the stored row.
                    parData.Tecs[i] = new Tec { Number = tecs[i].Number, Temp = tecs[i].Temp, Drive = tecs[i].Drive };
                }
            }
            // The time is kept to whole seconds, so with intervals below 1 s several rows can show
            // the same time.
            parData.TimeStamp = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            parData.LdCurr = laser.LaserCurrent;
            parData.LdPow = laser.LaserPower;
            CollectData(parData);
        }

        /// <summary>
        /// Keeps the row when logging is started and the interval since the last kept row has
        /// passed; may be called from the serial thread.
        /// </summary>
        protected void CollectData(ParLogData data)
        {
            lock (_data)
            {
                // The state is checked and updated under the same lock that Start and Stop take,
                // so no row is added after Stop returns or into a list being cleared.
                if (!_started || DateTime.Now < _nextRow)
                    return;
                // The next row is timed from when this row was kept, not from the previous due
                // time, so rows drift by the update period. With a 1.0 s interval and updates
                // every 0.3 s, rows are kept at about 0, 1.2 and 2.4 s. An interval of 0 keeps
                // every ReadAll update.
                _nextRow = DateTime.Now.AddSeconds(_logInterval);
                _data.Add(data);
            }
            ShowRow(data);
        }

        private void ShowRow(ParLogData data)
        {
            // Updates can arrive after the form is closed, and BeginInvoke throws when the window
            // handle does not exist.
            if (IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                // BeginInvoke does not wait, so the serial thread is never blocked by the UI
                // thread.
                BeginInvoke(new UpdateRows(ShowRow), new object[] { data });
                return;
            }
            CultureInfo ci = new CultureInfo("en-US");
            string line = data.TimeStamp + "  I=" + data.LdCurr.ToString(ci) + "  P=" + data.LdPow.ToString(ci);
            for (int i = 0; i < data.Tecs.Length; i++)
            {
                line += "  T" + (i + 1) + "=" + data.Tecs[i].Temp.ToString(ci);
            }
            lbRows.Items.Add(line);
            lbRows.TopIndex = lbRows.Items.Count - 1;
            lblRows.Text = "Rows: " + lbRows.Items.Count;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            btnStart.Enabled = !_started;
            btnStop.Enabled = _started;
            numericUpDownInterval.Enabled = !_started;
            btnSave.Enabled = _data.Count > 0;
        }

        private void SaveCsv(string path)
        {
            using (StreamWriter str = new StreamWriter(path))
            {
                // The lock is held while the rows are written, so a row arriving from the serial
                // thread cannot change the list during enumeration, which would throw.
                lock (_data)
                {
                    WriteHeader(str);
                    WriteCSV(str);
                }
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Starting discards the rows of an earlier run.
            lock (_data)
            {
                _data.Clear();
                // The interval is read only here; its control stays disabled while started.
                _logInterval = (double)numericUpDownInterval.Value;
                // MinValue makes the first ReadAll update after starting be kept at once.
                _nextRow = DateTime.MinValue;
                _started = true;
            }
            lbRows.Items.Clear();
            lblRows.Text = "Rows: 0";
            UpdateButtons();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            lock (_data)
            {
                _started = false;
            }
            UpdateButtons();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "CSV (Semicolon delimited)|*.csv|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 0;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    SaveCsv(saveFileDialog1.FileName);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "Failed to save file");
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ParameterLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribing stops the laser from calling into the closed form.
            laser.LaserUpdatedEvent -= NewLogData;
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
            this.lblInterval = new System.Windows.Forms.Label();
            this.numericUpDownInterval = new System.Windows.Forms.NumericUpDown();
            this.lblRows = new System.Windows.Forms.Label();
            this.lbRows = new System.Windows.Forms.ListBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(12, 14);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Text = "Log interval (s)";
            // 
            // numericUpDownInterval
            // 
            this.numericUpDownInterval.DecimalPlaces = 1;
            this.numericUpDownInterval.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numericUpDownInterval.Location = new System.Drawing.Point(100, 12);
            this.numericUpDownInterval.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericUpDownInterval.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDownInterval.Name = "numericUpDownInterval";
            this.numericUpDownInterval.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownInterval.TabIndex = 0;
            this.numericUpDownInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblRows
            // 
            this.lblRows.AutoSize = true;
            this.lblRows.Location = new System.Drawing.Point(190, 14);
            this.lblRows.Name = "lblRows";
            this.lblRows.Text = "Rows: 0";
            // 
            // lbRows
            // 
            this.lbRows.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbRows.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.lbRows.HorizontalScrollbar = true;
            this.lbRows.IntegralHeight = false;
            this.lbRows.Location = new System.Drawing.Point(12, 40);
            this.lbRows.Name = "lbRows";
            this.lbRows.Size = new System.Drawing.Size(456, 230);
            this.lbRows.TabIndex = 5;
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStart.Location = new System.Drawing.Point(12, 278);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStop.Location = new System.Drawing.Point(93, 278);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 2;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(174, 278);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save CSV";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(393, 278);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ParameterLog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(480, 310);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.numericUpDownInterval);
            this.Controls.Add(this.lblRows);
            this.Controls.Add(this.lbRows);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Name = "ParameterLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Parameter logging";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ParameterLog_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// One logged row: time, laser current, laser power and the TEC values.
    /// </summary>
    public class ParLogData
    {
        public string TimeStamp;
        public float LdCurr;
        public float LdPow;
        public Tec[] Tecs;

        public ParLogData(int numberOfTecs)
        {
            Tecs = new Tec[numberOfTecs];
        }
    }
}
