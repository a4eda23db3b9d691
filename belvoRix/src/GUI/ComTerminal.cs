/*
 * A terminal window that sends typed commands to one laser and logs each command with its reply.
 * AuthChg fills the command list and the text box's autocomplete from the laser's command list,
 * filtered by login state; it runs in the constructor and is public so it can be rerun when the
 * login changes. SendTypedCommand checks authorization and sends the raw text with this form as
 * sender. OnLaserUpdated, subscribed in the constructor and removed on close, moves replies to the
 * UI thread and logs those sent by this form, plus all others while "Log everything" is checked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix
{
    /// <summary>
    /// Command terminal of a laser: a typed command is sent to the laser and the command and its
    /// reply are shown in the log. The list on the right shows the commands the current user may
    /// send; commands that need authorization are refused while logged out.
    /// </summary>
    public class ComTerminal : CustomForm
    {
        private Laser _laser;
        /// <summary>
        /// Login state is read at each send and each AuthChg, so checks use the current state, not
        /// the state at construction.
        /// </summary>
        private Session _session;

        private System.ComponentModel.IContainer components = null;
        private ListBox lbLog;
        private ListBox lbCommands;
        private TextBox tbCommand;
        private Button btnSend;
        private Button btnClear;
        private Button btnClose;
        private CheckBox cbLogAll;
        private Label lblCommands;

        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        public ComTerminal(Laser laser, Session session)
        {
            InitializeComponent();

            _laser = laser;
            _session = session;

            Text = "Commands - " + _laser.Model + " @ " + _laser.GetPortName();
            _laser.LaserUpdatedEvent += OnLaserUpdated;
            AuthChg();
        }

        /// <summary>
        /// Refreshes the list of commands the user may send: all of them when logged in, only those
        /// that need no authorization otherwise.
        /// </summary>
        public void AuthChg()
        {
            // A copy is sorted, so the laser's own list keeps its order; the sort uses
            // CommandInfo's own comparison.
            List<CommandInfo> commands = new List<CommandInfo>(_laser.GetCommandList());
            commands.Sort();

            // Redrawing is held off while the list is rebuilt and resumed by EndUpdate.
            lbCommands.BeginUpdate();
            lbCommands.Items.Clear();
            // Cleared together with the list box so both always offer the same command names.
            tbCommand.AutoCompleteCustomSource.Clear();
            foreach (CommandInfo c in commands)
            {
                if (c.NeedsAuth && !_session.IsLoggedIn)
                    continue;
                // PadRight(10) lines the info up in the monospace font; longer names are not cut.
                // lbCommands_DoubleClick reads the name back as the text before the first space.
                lbCommands.Items.Add(c.Name.PadRight(10) + " " + c.Info);
                tbCommand.AutoCompleteCustomSource.Add(c.Name);
            }
            lbCommands.EndUpdate();
        }

        private void AddLine(string line)
        {
            // The log keeps the newest 500 lines and scrolls to the last one.
            if (lbLog.Items.Count >= 500)
                lbLog.Items.RemoveAt(0);
            // With 500 lines present the oldest is removed first, so the count stays at 500.
            lbLog.Items.Add(line);
            lbLog.TopIndex = lbLog.Items.Count - 1;
        }

        private void SendTypedCommand()
        {
            // Whitespace-only input trims to empty and is neither logged nor sent.
            string cmd = tbCommand.Text.Trim();
            if (cmd.Length == 0)
                return;

            // Echoed before the login check, so refused commands also appear in the log.
            AddLine("> " + cmd);
            if (_laser.NeedsAuth(cmd) && !_session.IsLoggedIn)
            {
                AddLine("Command not available: login required");
                return;
            }

            // Sent as typed, so commands that are not in the laser's list also reach the laser,
            // which answers them itself.
            if (!_laser.SendRawCommand(this, cmd))
            {
                AddLine("Command not sent: the laser is not connected");
                return;
            }
            // Runs only after a successful send; the text box is cleared only then, so a refused
            // or unsent command can be edited and sent again.
            _laser.ActionsOnCommandSent(cmd);
            tbCommand.Clear();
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

            CommandResponse resp = e.CommandResponse;
            // Replies to this terminal's own commands are matched by the sender passed to
            // SendRawCommand; the command itself was already echoed by SendTypedCommand.
            if (resp.Sender == this)
            {
                // An empty reply is logged as "<empty>" so the reply still shows as a line.
                AddLine(resp.Resp.Length == 0 ? "<empty>" : resp.Resp);
            }
            else if (cbLogAll.Checked)
            {
                // Other traffic is logged with its command text, and only while the box is checked
                // when the reply arrives.
                AddLine(resp.Sendstring + " -> " + resp.Resp);
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            SendTypedCommand();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lbLog.Items.Clear();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lbCommands_DoubleClick(object sender, EventArgs e)
        {
            // The command name is the first word of the entry.
            if (lbCommands.SelectedItem == null)
                return;
            string entry = lbCommands.SelectedItem.ToString();
            // An entry such as "ABC" padded to ten characters plus its info splits on spaces, and
            // element 0 is "ABC".
            tbCommand.Text = entry.Split(' ')[0];
            tbCommand.Focus();
            // The caret goes to the end so arguments can be typed after the name.
            tbCommand.SelectionStart = tbCommand.Text.Length;
        }

        private void ComTerminal_Shown(object sender, EventArgs e)
        {
            tbCommand.Focus();
        }

        private void ComTerminal_FormClosed(object sender, FormClosedEventArgs e)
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
        /// AcceptButton is btnSend, so Enter sends the typed command; Escape closes through
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbLog = new System.Windows.Forms.ListBox();
            this.lbCommands = new System.Windows.Forms.ListBox();
            this.lblCommands = new System.Windows.Forms.Label();
            this.tbCommand = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.cbLogAll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lbLog
            // 
            this.lbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbLog.Font = new System.Drawing.Font("Courier New", 9F);
            this.lbLog.HorizontalScrollbar = true;
            this.lbLog.IntegralHeight = false;
            this.lbLog.Location = new System.Drawing.Point(8, 8);
            this.lbLog.Name = "lbLog";
            this.lbLog.Size = new System.Drawing.Size(376, 372);
            this.lbLog.TabIndex = 4;
            // 
            // lblCommands
            // 
            this.lblCommands.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommands.AutoSize = true;
            this.lblCommands.Location = new System.Drawing.Point(390, 8);
            this.lblCommands.Name = "lblCommands";
            this.lblCommands.Size = new System.Drawing.Size(90, 13);
            this.lblCommands.Text = "Valid commands";
            // 
            // lbCommands
            // 
            this.lbCommands.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCommands.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.lbCommands.HorizontalScrollbar = true;
            this.lbCommands.IntegralHeight = false;
            this.lbCommands.Location = new System.Drawing.Point(390, 26);
            this.lbCommands.Name = "lbCommands";
            this.lbCommands.Size = new System.Drawing.Size(250, 354);
            this.lbCommands.TabIndex = 5;
            this.lbCommands.DoubleClick += new System.EventHandler(this.lbCommands_DoubleClick);
            // 
            // tbCommand
            // 
            this.tbCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCommand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbCommand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbCommand.Font = new System.Drawing.Font("Courier New", 9F);
            this.tbCommand.Location = new System.Drawing.Point(8, 388);
            this.tbCommand.Name = "tbCommand";
            this.tbCommand.Size = new System.Drawing.Size(376, 21);
            this.tbCommand.TabIndex = 0;
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Location = new System.Drawing.Point(390, 387);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(471, 387);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // cbLogAll
            // 
            this.cbLogAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbLogAll.AutoSize = true;
            this.cbLogAll.Location = new System.Drawing.Point(8, 420);
            this.cbLogAll.Name = "cbLogAll";
            this.cbLogAll.Size = new System.Drawing.Size(98, 17);
            this.cbLogAll.TabIndex = 6;
            this.cbLogAll.Text = "Log everything";
            this.cbLogAll.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(565, 416);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ComTerminal
            // 
            this.AcceptButton = this.btnSend;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(648, 447);
            this.Controls.Add(this.lbLog);
            this.Controls.Add(this.lblCommands);
            this.Controls.Add(this.lbCommands);
            this.Controls.Add(this.tbCommand);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.cbLogAll);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "ComTerminal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Commands";
            this.Shown += new System.EventHandler(this.ComTerminal_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ComTerminal_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
