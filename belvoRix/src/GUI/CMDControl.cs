/*
 * Saves the laser's settings to a command file, runs a chosen command file on the laser, and shows
 * the last file name the laser reports. SetupWith must be called before use: it stores the laser,
 * shows its current name, hides the name field when the laser lacks the name query, and subscribes
 * to updates. Failures from the laser methods come back as out strings and are shown in message
 * boxes. Dispose unsubscribes from the laser.
 */
using System;
using System.IO;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    /// <summary>
    /// Command-file panel of a More form: saves the laser's settings as a command file, runs a
    /// command file on the laser, and shows the name of the last file run as the laser reports it.
    /// </summary>
    public class CMDControl : UserControl
    {
        private Laser _laser;

        private System.ComponentModel.IContainer components = null;
        private Label lblCmdFile;
        private Grouper grpCmdFile;
        private Button btnSaveCmd;
        private Button btnCmdFile;
        private Label lblLastCmdFile;
        private TextBox tbLastCmdFile;

        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        public CMDControl()
        {
            InitializeComponent();
        }

        public void SetupWith(Laser laser)
        {
            _laser = laser;
            // Shows the name the laser object already holds, before any new reply arrives.
            tbLastCmdFile.Text = _laser.CmdName;
            // Without the command-name query the laser cannot tell the last file.
            bool hasName = _laser.SupportsCommand(CommandId.GetCmdName);
            lblLastCmdFile.Visible = hasName;
            tbLastCmdFile.Visible = hasName;
            _laser.LaserUpdatedEvent += OnLaserUpdated;
        }

        private void SaveCommandFile(string path)
        {
            string error;
            // A false return shows the error text that the laser object filled in.
            if (!_laser.SaveCommand(path, out error))
            {
                MessageBox.Show(error, "Error saving file");
            }
        }

        private void RunCommandFile(string path)
        {
            // A false return and an exception from the run both end in a message box, so neither
            // escapes the click handler.
            try
            {
                string error;
                if (!_laser.RunCommandsFromFile(path, out error))
                {
                    MessageBox.Show(error, "Script File Error");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Exception loading command file");
            }
        }

        private void btnSaveCmd_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FilterIndex = 0;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SaveCommandFile(dlg.FileName);
            }
        }

        private void btnCmdFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FilterIndex = 0;
            // The file runs only if it still exists when the dialog returns.
            if (dlg.ShowDialog() == DialogResult.OK && File.Exists(dlg.FileName))
            {
                RunCommandFile(dlg.FileName);
            }
        }

        private void OnLaserUpdated(object sender, LaserUpdatedEvent e)
        {
            // Updates that arrive after disposal or before the handle exists are dropped, since
            // BeginInvoke needs a live handle.
            if (IsDisposed || !IsHandleCreated)
                return;

            // Replies arrive on the serial thread; the call is re-posted to the UI thread.
            if (InvokeRequired)
            {
                UpdateSerialData d = new UpdateSerialData(OnLaserUpdated);
                BeginInvoke(d, new object[] { sender, e });
                return;
            }

            // Only the reply to the name query changes the text; all other updates are ignored.
            if (e.CommandResponse.CommandId == CommandId.GetCmdName)
            {
                tbLastCmdFile.Text = _laser.CmdName;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // _laser is null when SetupWith was never called.
                if (_laser != null)
                    _laser.LaserUpdatedEvent -= OnLaserUpdated;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblCmdFile = new System.Windows.Forms.Label();
            this.grpCmdFile = new Grouper();
            this.btnSaveCmd = new System.Windows.Forms.Button();
            this.btnCmdFile = new System.Windows.Forms.Button();
            this.lblLastCmdFile = new System.Windows.Forms.Label();
            this.tbLastCmdFile = new System.Windows.Forms.TextBox();
            this.grpCmdFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCmdFile
            // 
            this.lblCmdFile.AutoSize = true;
            this.lblCmdFile.Location = new System.Drawing.Point(0, 0);
            this.lblCmdFile.Name = "lblCmdFile";
            this.lblCmdFile.Size = new System.Drawing.Size(70, 13);
            this.lblCmdFile.TabIndex = 1;
            this.lblCmdFile.Text = "Command file";
            // 
            // grpCmdFile
            // 
            this.grpCmdFile.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grpCmdFile.BackgroundGradientColor = System.Drawing.Color.White;
            this.grpCmdFile.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpCmdFile.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.grpCmdFile.BorderThickness = 2F;
            this.grpCmdFile.Controls.Add(this.btnSaveCmd);
            this.grpCmdFile.Controls.Add(this.btnCmdFile);
            this.grpCmdFile.Controls.Add(this.lblLastCmdFile);
            this.grpCmdFile.Controls.Add(this.tbLastCmdFile);
            this.grpCmdFile.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grpCmdFile.GroupImage = null;
            this.grpCmdFile.GroupTitle = "";
            this.grpCmdFile.Location = new System.Drawing.Point(0, 8);
            this.grpCmdFile.Name = "grpCmdFile";
            this.grpCmdFile.Padding = new System.Windows.Forms.Padding(1);
            this.grpCmdFile.PaintGroupBox = false;
            this.grpCmdFile.RoundCorners = 10;
            this.grpCmdFile.ShadowColor = System.Drawing.Color.DarkGray;
            this.grpCmdFile.ShadowControl = false;
            this.grpCmdFile.ShadowThickness = 3;
            this.grpCmdFile.Size = new System.Drawing.Size(414, 47);
            this.grpCmdFile.TabIndex = 0;
            // 
            // btnSaveCmd
            // 
            this.btnSaveCmd.Location = new System.Drawing.Point(7, 16);
            this.btnSaveCmd.Name = "btnSaveCmd";
            this.btnSaveCmd.Size = new System.Drawing.Size(75, 23);
            this.btnSaveCmd.TabIndex = 0;
            this.btnSaveCmd.Text = "Save Cmd";
            this.btnSaveCmd.UseVisualStyleBackColor = true;
            this.btnSaveCmd.Click += new System.EventHandler(this.btnSaveCmd_Click);
            // 
            // btnCmdFile
            // 
            this.btnCmdFile.Location = new System.Drawing.Point(88, 16);
            this.btnCmdFile.Name = "btnCmdFile";
            this.btnCmdFile.Size = new System.Drawing.Size(75, 23);
            this.btnCmdFile.TabIndex = 1;
            this.btnCmdFile.Text = "Cmd File";
            this.btnCmdFile.UseVisualStyleBackColor = true;
            this.btnCmdFile.Click += new System.EventHandler(this.btnCmdFile_Click);
            // 
            // lblLastCmdFile
            // 
            this.lblLastCmdFile.AutoSize = true;
            this.lblLastCmdFile.Location = new System.Drawing.Point(170, 21);
            this.lblLastCmdFile.Name = "lblLastCmdFile";
            this.lblLastCmdFile.Size = new System.Drawing.Size(46, 13);
            this.lblLastCmdFile.Text = "Last file:";
            // 
            // tbLastCmdFile
            // 
            this.tbLastCmdFile.Location = new System.Drawing.Point(222, 18);
            this.tbLastCmdFile.Name = "tbLastCmdFile";
            this.tbLastCmdFile.ReadOnly = true;
            this.tbLastCmdFile.Size = new System.Drawing.Size(184, 20);
            this.tbLastCmdFile.TabIndex = 2;
            this.tbLastCmdFile.TabStop = false;
            // 
            // CMDControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblCmdFile);
            this.Controls.Add(this.grpCmdFile);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "CMDControl";
            this.Size = new System.Drawing.Size(417, 56);
            this.grpCmdFile.ResumeLayout(false);
            this.grpCmdFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
