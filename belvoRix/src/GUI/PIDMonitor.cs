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
    /// Shows the PID constants (Kp, Ki, Kd) of each TEC as read from the laser and sends new ones.
    /// A TEC whose PID commands the laser lacks gets no row; a row without the set command is
    /// read only.
    /// </summary>
    public class PIDMonitor : CustomForm
    {
        // TEC index 0..4 to its PID commands; single-TEC lasers use the plain commands.
        private static readonly CommandId[] getPidIds = { CommandId.GetPidForTec1, CommandId.GetPidForTec2, CommandId.GetPidForTec3, CommandId.GetPidForTec4, CommandId.GetPidForTec5 };
        private static readonly CommandId[] setPidIds = { CommandId.SetPidForTec1, CommandId.SetPidForTec2, CommandId.SetPidForTec3, CommandId.SetPidForTec4, CommandId.SetPidForTec5 };

        private Laser _laser;
        private TextBox[,] _pidBoxes;
        private Button[] _setButtons;

        private System.ComponentModel.IContainer components = null;
        private Panel pnlRows;
        private Label lblTec;
        private Label lblKp;
        private Label lblKi;
        private Label lblKd;
        private Button btnRead;
        private Button btnClose;

        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        public PIDMonitor(Laser laser)
        {
            InitializeComponent();
            _laser = laser;
            Text = "PID monitor - " + _laser.Model + " @ " + _laser.GetPortName();

            int numTecs = Math.Min(_laser.NumberOfTecs, getPidIds.Length);
            _pidBoxes = new TextBox[numTecs, 3];
            _setButtons = new Button[numTecs];
            int row = 0;
            for (int i = 0; i < numTecs; i++)
            {
                if (!CanGet(i))
                    continue;
                AddRow(i, row++);
            }
            btnRead.Enabled = row > 0;

            _laser.LaserUpdatedEvent += OnLaserUpdated;
        }

        private void PIDMonitor_Load(object sender, EventArgs e)
        {
            ReadAll();
        }

        private bool CanGet(int tec)
        {
            return _laser.SupportsCommand(getPidIds[tec]) || _laser.SupportsCommand(CommandId.GetPidForTec);
        }

        private bool CanSet(int tec)
        {
            return _laser.SupportsCommand(setPidIds[tec]) || _laser.SupportsCommand(CommandId.SetPidForTec);
        }

        private void AddRow(int tec, int row)
        {
            int y = row * 28;
            Label name = new Label();
            name.Text = "TEC " + (tec + 1);
            name.Location = new Point(0, y + 4);
            name.Size = new Size(60, 17);
            pnlRows.Controls.Add(name);

            for (int k = 0; k < 3; k++)
            {
                TextBox box = new TextBox();
                box.Name = "tbPid" + tec + "_" + k;
                box.Location = new Point(64 + k * 86, y);
                box.Size = new Size(80, 20);
                box.ReadOnly = !CanSet(tec);
                pnlRows.Controls.Add(box);
                _pidBoxes[tec, k] = box;
            }

            Button set = new Button();
            set.Name = "btnSet" + tec;
            set.Text = "Set";
            set.Location = new Point(324, y - 1);
            set.Size = new Size(60, 23);
            set.Tag = tec;
            set.Enabled = CanSet(tec);
            set.Click += btnSet_Click;
            pnlRows.Controls.Add(set);
            _setButtons[tec] = set;
        }

        private void ReadAll()
        {
            for (int i = 0; i < _setButtons.Length; i++)
            {
                if (_setButtons[i] != null)
                    _laser.GetPidForTec(i);
            }
        }

        private void ShowPid(int tec)
        {
            if (tec >= _setButtons.Length || _setButtons[tec] == null)
                return;
            Tec t = _laser.GetTec(tec);
            CultureInfo ci = new CultureInfo("en-US");
            _pidBoxes[tec, 0].Text = t.Kp.ToString(ci);
            _pidBoxes[tec, 1].Text = t.Ki.ToString(ci);
            _pidBoxes[tec, 2].Text = t.Kd.ToString(ci);
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            int tec = (int)((Button)sender).Tag;
            CultureInfo ci = new CultureInfo("en-US");
            float[] pid = new float[3];
            for (int k = 0; k < 3; k++)
            {
                if (!float.TryParse(_pidBoxes[tec, k].Text, NumberStyles.Float, ci, out pid[k]))
                {
                    MessageBox.Show("'" + _pidBoxes[tec, k].Text + "' is not a valid PID value.", "Bad number format");
                    return;
                }
            }
            // Sent as "P I D", then read back so the row shows what the laser holds.
            _laser.SetPidForTec(tec, pid[0].ToString(ci) + " " + pid[1].ToString(ci) + " " + pid[2].ToString(ci));
            _laser.GetPidForTec(tec);
        }

        private void OnLaserUpdated(object sender, LaserUpdatedEvent e)
        {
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
            if (id == CommandId.GetPidForTec)
            {
                ShowPid(0);
                return;
            }
            int tec = Array.IndexOf(getPidIds, id);
            if (tec >= 0)
                ShowPid(tec);
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            ReadAll();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PIDMonitor_FormClosed(object sender, FormClosedEventArgs e)
        {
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
            this.lblTec = new System.Windows.Forms.Label();
            this.lblKp = new System.Windows.Forms.Label();
            this.lblKi = new System.Windows.Forms.Label();
            this.lblKd = new System.Windows.Forms.Label();
            this.pnlRows = new System.Windows.Forms.Panel();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTec
            // 
            this.lblTec.AutoSize = true;
            this.lblTec.Location = new System.Drawing.Point(12, 12);
            this.lblTec.Name = "lblTec";
            this.lblTec.Text = "TEC";
            // 
            // lblKp
            // 
            this.lblKp.AutoSize = true;
            this.lblKp.Location = new System.Drawing.Point(76, 12);
            this.lblKp.Name = "lblKp";
            this.lblKp.Text = "Kp";
            // 
            // lblKi
            // 
            this.lblKi.AutoSize = true;
            this.lblKi.Location = new System.Drawing.Point(162, 12);
            this.lblKi.Name = "lblKi";
            this.lblKi.Text = "Ki";
            // 
            // lblKd
            // 
            this.lblKd.AutoSize = true;
            this.lblKd.Location = new System.Drawing.Point(248, 12);
            this.lblKd.Name = "lblKd";
            this.lblKd.Text = "Kd";
            // 
            // pnlRows
            // 
            this.pnlRows.AutoSize = true;
            this.pnlRows.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlRows.Location = new System.Drawing.Point(12, 32);
            this.pnlRows.MinimumSize = new System.Drawing.Size(390, 28);
            this.pnlRows.Name = "pnlRows";
            this.pnlRows.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.pnlRows.TabIndex = 0;
            // 
            // btnRead
            // 
            this.btnRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRead.Location = new System.Drawing.Point(12, 186);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 23);
            this.btnRead.TabIndex = 1;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(326, 186);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // PIDMonitor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(414, 218);
            this.Controls.Add(this.lblTec);
            this.Controls.Add(this.lblKp);
            this.Controls.Add(this.lblKi);
            this.Controls.Add(this.lblKd);
            this.Controls.Add(this.pnlRows);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PIDMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PID monitor";
            this.Load += new System.EventHandler(this.PIDMonitor_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PIDMonitor_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
