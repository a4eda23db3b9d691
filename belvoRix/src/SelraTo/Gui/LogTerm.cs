/*
 * Provides a console for the laser in which typed text is checked by SendTyped and handed to
 * LaserCommon. Replies come back through the laser's update event, and only responses tagged with
 * this form as sender are written to the log. Two flags, set from outside through Connected and
 * LoggedIn_Received, drive input enabling, the state label and which send path is used. A help
 * window is created on first use and then follows the login state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraTo.Laser;

namespace SelraTo.Gui
{
    /// <summary>
    /// Communications log and command line: a typed command is sent to the laser and the command
    /// and its reply are logged. Logged out, only commands that need no login are sent, in their
    /// dictionary form; logged in, the text goes out exactly as typed. Closing only hides the
    /// window, so it can be shown again.
    /// </summary>
    public class LogTerm : Form
    {
        private RichTextBox rtbLog;
        private TextBox tbCommand;
        private Button buttonSend;
        private Button buttonHelp;
        private Button buttonClear;
        private Label labelState;

        private readonly LaserCommon laser;
        private LogCliHelp _help;
        private bool _loggedIn;
        private bool _connected;

        public LogTerm(LaserCommon laser)
        {
            InitializeComponent();
            this.laser = laser;
            laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(Laser_Updated);
            // Starts disconnected, so the command box and Send stay disabled until the owner sets
            // Connected.
            Connected = false;
        }

        /// <summary>
        /// The setter has no getter; it updates the enabled state and the label together so both
        /// reflect the same flag.
        /// </summary>
        public bool Connected
        {
            set
            {
                _connected = value;
                tbCommand.Enabled = value;
                buttonSend.Enabled = value;
                ShowState();
            }
        }

        public void LoggedIn_Received(object sender, LoggedIn e)
        {
            _loggedIn = e.Logged;
            AuthChg();
        }

        /// <summary>
        /// Follows the login state: the state label, and the help list, which shows the secret
        /// commands only while logged in.
        /// </summary>
        public void AuthChg()
        {
            ShowState();
            if (_help != null)
            {
                _help.LoggedIn = _loggedIn;
                _help.AuthChg();
            }
        }

        private void ShowState()
        {
            labelState.Text = (_connected ? "Connected" : "Not connected") + (_loggedIn ? ", logged in" : "");
        }

        /// <summary>
        /// Blank input is ignored. When logged out, the first space-separated word is the lookup
        /// key ("abc 1" gives "abc"), and the whole line goes to NeedsAuth. A rejection is logged
        /// in red and leaves the text for editing; the box is cleared only after a send.
        /// </summary>
        private void SendTyped()
        {
            string cmd = tbCommand.Text.Trim();
            if (cmd.Length == 0)
                return;
            if (_loggedIn)
            {
                laser.SendRawCommand(this, cmd);
            }
            else
            {
                string key = cmd.Split(' ')[0];
                if (laser.FindKey(key) == CommandId.UnknownCommand)
                {
                    AppendLine("Unknown command: " + key, Color.Red);
                    return;
                }
                if (laser.NeedsAuth(cmd))
                {
                    AppendLine("Login needed for: " + key, Color.Red);
                    return;
                }
                laser.SendCommand(this, cmd);
            }
            tbCommand.Clear();
        }

        private delegate void UpdateSerialData(object sender, LaserUpdatedEvent e);

        /// <summary>
        /// Logs the commands sent from this window and their replies; the laser's own polling is
        /// left out. Called from the serial thread.
        /// </summary>
        private void Laser_Updated(object sender, LaserUpdatedEvent e)
        {
            // Comparing Sender with this keeps traffic from other senders out of this log.
            if (e.CommandResponse.Sender != this || IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateSerialData(Laser_Updated), new object[] { sender, e });
                return;
            }
            AppendLine("> " + e.CommandResponse.Sendstring, Color.Blue);
            AppendLine(e.CommandResponse.Resp, Color.Black);
        }

        private void AppendLine(string text, Color color)
        {
            // Moving the selection to the end before setting SelectionColor makes the colour apply
            // only to the appended text.
            rtbLog.SelectionStart = rtbLog.TextLength;
            rtbLog.SelectionColor = color;
            rtbLog.AppendText(text + "\n");
            rtbLog.ScrollToCaret();
        }

        private void InitializeComponent()
        {
            rtbLog = new RichTextBox();
            tbCommand = new TextBox();
            buttonSend = new Button();
            buttonHelp = new Button();
            buttonClear = new Button();
            labelState = new Label();
            SuspendLayout();
            // 
            // rtbLog
            // 
            rtbLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rtbLog.Font = new Font("Courier New", 9F);
            rtbLog.Location = new Point(12, 12);
            rtbLog.Name = "rtbLog";
            rtbLog.ReadOnly = true;
            rtbLog.Size = new Size(440, 290);
            rtbLog.TabIndex = 3;
            // 
            // tbCommand
            // 
            tbCommand.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbCommand.Location = new Point(12, 310);
            tbCommand.Name = "tbCommand";
            tbCommand.Size = new Size(278, 20);
            tbCommand.TabIndex = 0;
            tbCommand.KeyPress += new KeyPressEventHandler(tbCommand_KeyPress);
            // 
            // buttonSend
            // 
            buttonSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonSend.Location = new Point(296, 308);
            buttonSend.Name = "buttonSend";
            buttonSend.Size = new Size(50, 23);
            buttonSend.TabIndex = 1;
            buttonSend.Text = "Send";
            buttonSend.Click += new EventHandler(buttonSend_Click);
            // 
            // buttonHelp
            // 
            buttonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonHelp.Location = new Point(352, 308);
            buttonHelp.Name = "buttonHelp";
            buttonHelp.Size = new Size(50, 23);
            buttonHelp.TabIndex = 2;
            buttonHelp.Text = "Help";
            buttonHelp.Click += new EventHandler(buttonHelp_Click);
            // 
            // buttonClear
            // 
            buttonClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonClear.Location = new Point(402, 308);
            buttonClear.Name = "buttonClear";
            buttonClear.Size = new Size(50, 23);
            buttonClear.TabIndex = 4;
            buttonClear.Text = "Clear";
            buttonClear.Click += new EventHandler(buttonClear_Click);
            // 
            // labelState
            // 
            labelState.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelState.AutoSize = true;
            labelState.Location = new Point(12, 338);
            labelState.Name = "labelState";
            // 
            // LogTerm
            // 
            ClientSize = new Size(464, 360);
            Controls.Add(rtbLog);
            Controls.Add(tbCommand);
            Controls.Add(buttonSend);
            Controls.Add(buttonHelp);
            Controls.Add(buttonClear);
            Controls.Add(labelState);
            Name = "LogTerm";
            Text = "Communications Log";
            FormClosing += new FormClosingEventHandler(LogTerm_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        private void tbCommand_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter sends, and Handled stops the text box from processing the key itself.
            if (e.KeyChar == 13)    //cr
            {
                SendTyped();
                e.Handled = true;
            }
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            SendTyped();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The help window is created once with the login state of that moment; AuthChg keeps
            // it current, and later clicks reuse it.
            if (_help == null)
                _help = new LogCliHelp(_loggedIn, laser.GetCommandList());
            _help.Show();
            _help.BringToFront();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            rtbLog.Clear();
        }

        private void LogTerm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is turned into Hide; other close reasons, such as application
            // shutdown, let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
