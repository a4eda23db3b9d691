/*
 * Shows and edits the three PID constants of each TEC of a laser. Reads are requested, one
 * GetPidForTec per TEC, whenever the window becomes visible or Read is clicked. The text boxes are
 * not filled from those calls. They are refreshed from the laser's update event when a PID reply
 * or a ReadAllSetPoints reply arrives, by copying Kp, Ki and Kd out of GetTecs. Set parses one
 * row, sends it with SetPidForTec and reads it back. When the user closes the window it is hidden
 * instead of disposed.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SelraTo.Laser;

namespace SelraTo.Gui
{
    /// <summary>
    /// Shows the PID constants (Kp, Ki, Kd) of each TEC as read from the laser and sends changed
    /// ones back. Closing only hides the window, so it can be shown again.
    /// </summary>
    public class PIDMonitor : Form
    {
        private readonly LaserCommon laser;
        private TextBox[,] _pid;
        private Button buttonRead;
        /// <summary>
        /// Values are shown and parsed in en-US format, so the decimal separator is '.' in both
        /// directions whatever the user's locale.
        /// </summary>
        private static readonly CultureInfo us = new CultureInfo("en-US");

        public PIDMonitor(LaserCommon laser)
        {
            this.laser = laser;
            InitializeComponent(laser.NumberOfTecs);
            laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(Laser_Updated);
            ShowPid();
        }

        private void ReadPid()
        {
            for (int tec = 0; tec < laser.NumberOfTecs; tec++)
                laser.GetPidForTec(tec);
        }

        private void ShowPid()
        {
            // Rows are filled for as many TECs as GetTecs returns, while the grid was sized from
            // NumberOfTecs, so the two counts must agree or the indexing fails.
            Tec[] tecs = laser.GetTecs();
            for (int tec = 0; tec < tecs.Length; tec++)
            {
                _pid[tec, 0].Text = tecs[tec].Kp.ToString(us);
                _pid[tec, 1].Text = tecs[tec].Ki.ToString(us);
                _pid[tec, 2].Text = tecs[tec].Kd.ToString(us);
            }
        }

        private delegate void UpdateSerialData(object sender, LaserUpdatedEvent e);

        /// <summary>
        /// The boxes follow the PID replies and the set-point read (which holds all PIDs).
        /// </summary>
        private void Laser_Updated(object sender, LaserUpdatedEvent e)
        {
            CommandId id = e.CommandResponse.CommandId;
            // Replies are matched by the prefix of the enum name, so every CommandId whose name
            // starts with GetPidForTec passes. The IsDisposed check keeps a late reply from
            // touching a form that was really closed.
            if (IsDisposed || (id != CommandId.ReadAllSetPoints && !id.ToString().StartsWith("GetPidForTec")))
                return;
            if (InvokeRequired)
            {
                // The event may be raised off the UI thread, so BeginInvoke queues this same
                // handler on the UI thread and returns without waiting for it.
                BeginInvoke(new UpdateSerialData(Laser_Updated), new object[] { sender, e });
                return;
            }
            ShowPid();
        }

        private void buttonSet_Click(object sender, EventArgs e)
        {
            int tec = (int)((Button)sender).Tag;
            float value;
            string pid = string.Empty;
            for (int i = 0; i < 3; i++)
            {
                if (!float.TryParse(_pid[tec, i].Text, NumberStyles.Float, us, out value))
                {
                    MessageBox.Show("'" + _pid[tec, i].Text + "' is not a valid floating point number.", "Bad number format");
                    return;
                }
                // Values are joined with single spaces; for example Kp 1.5, Ki 0.02 and Kd 0 give
                // "1.5 0.02 0". Any field that does not parse aborts the whole row before anything
                // is sent.
                pid += (i > 0 ? " " : "") + value.ToString(us);
            }
            laser.SetPidForTec(tec, pid);
            // Reading the row back right after setting it makes the boxes show what the laser kept
            // rather than what was typed.
            laser.GetPidForTec(tec);
        }

        private void InitializeComponent(int nTecs)
        {
            SuspendLayout();
            string[] heads = { "Kp", "Ki", "Kd" };
            for (int i = 0; i < 3; i++)
            {
                Label head = new Label();
                head.AutoSize = true;
                head.Location = new Point(70 + i * 80, 10);
                head.Text = heads[i];
                Controls.Add(head);
            }
            _pid = new TextBox[nTecs, 3];
            for (int tec = 0; tec < nTecs; tec++)
            {
                int y = 30 + tec * 28;
                Label name = new Label();
                name.AutoSize = true;
                name.Location = new Point(12, y + 3);
                name.Text = "TEC" + (tec + 1);
                Controls.Add(name);
                for (int i = 0; i < 3; i++)
                {
                    TextBox tb = new TextBox();
                    tb.Location = new Point(70 + i * 80, y);
                    tb.Name = "tbTec" + (tec + 1) + heads[i];
                    tb.Size = new Size(74, 20);
                    _pid[tec, i] = tb;
                    Controls.Add(tb);
                }
                Button set = new Button();
                set.Location = new Point(312, y - 1);
                set.Name = "buttonSetTec" + (tec + 1);
                set.Size = new Size(50, 23);
                set.Tag = tec;
                set.Text = "Set";
                set.Click += new EventHandler(buttonSet_Click);
                Controls.Add(set);
            }
            buttonRead = new Button();
            buttonRead.Location = new Point(287, 36 + nTecs * 28);
            buttonRead.Name = "buttonRead";
            buttonRead.Size = new Size(75, 23);
            buttonRead.Text = "Read";
            buttonRead.Click += new EventHandler(buttonRead_Click);
            Controls.Add(buttonRead);

            ClientSize = new Size(374, 70 + nTecs * 28);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "PIDMonitor";
            Text = "PID Monitor";
            VisibleChanged += new EventHandler(PIDMonitor_VisibleChanged);
            FormClosing += new FormClosingEventHandler(PIDMonitor_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            ReadPid();
        }

        private void PIDMonitor_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
                ReadPid();
        }

        private void PIDMonitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
