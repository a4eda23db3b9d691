/*
 * A command prompt window for a laser. A typed or pasted command goes through SendCliCommand,
 * which echoes it, sends it to the laser, waits for the reply, shows it, and asks for a settings
 * refresh unless the command is a query. When "Log everything" is checked, replies the laser
 * raises through CommandResponseEventHandler are moved onto the UI thread and logged, with the
 * second field of login commands masked. Pasted text with several lines opens a
 * CliClipboardWindow, which sends each line back through the SendCommand delegate. The event
 * subscriptions made in the constructor are removed in Dispose and again in the finalizer.
 */
using System;
using System.Windows.Forms;

using belvoRix.Lysa.Model;
using belvoRix.Infrastructure;
using belvoRix.Lysa.GuiExtensions;

using System.Drawing;

namespace belvoRix.Lysa.ViewController
{
	public class CliWindow : CustomForm
	{
		public delegate void SendCommandDelegate(string command);

		/// <summary>
		/// Set in the constructor to SendCliCommand and handed to each CliClipboardWindow.
		/// </summary>
		public SendCommandDelegate SendCommand;

		private Laser _laser;
		private Session _session;
		private bool _logAll;
		/// <summary>
		/// Set in KeyDown on Ctrl+V and cleared at the end of every _commandTextBox_KeyUp call, so
		/// it lasts for only one key-up pass.
		/// </summary>
		private bool _pasteKeysPressed;

		/// <summary>
		/// Holds only the most recently opened clipboard window.
		/// </summary>
		private CliClipboardWindow _clipboardWindow;

		private System.ComponentModel.IContainer components;

		public CliWindow(Laser laser, Session session)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Returning here leaves _laser and _session null, which is why Dispose checks both
			// before unsubscribing.
			if (this.DesignMode)
			{
				return;
			}

			_laser = laser;
			_session = session;

			this.Text = "Laser Command Prompt - " + laser.ModelName + " " + _laser.WaveLength.ToString() + " nm @ " + laser.GetPortName();

            this._laser.CommandResponseEventHandler += new Laser.CommandResponseDelegate(this.OnCommandResponse);
            // Both login and logout go to the same handler.
            this._session.LoggedIn += new Session.LoggedInHandler(this.HandleLoggedInOutEvent);
            this._session.LoggedOut += new Session.LoggedOutHandler(this.HandleLoggedInOutEvent);

            _allowAllCommandsCheckbox.Visible = false;

			// The clipboard window sends its lines through this delegate, so they take the same
			// path as typed commands.
			SendCommand = new SendCommandDelegate(SendCliCommand);
		}

		~CliWindow()
		{
            // A new delegate instance still removes the earlier subscription, because delegates
            // compare equal by target and method.
            this._laser.CommandResponseEventHandler -= new Laser.CommandResponseDelegate(this.OnCommandResponse);
            if (_session != null)
            {
                this._session.LoggedIn -= new Session.LoggedInHandler(this.HandleLoggedInOutEvent);
                this._session.LoggedOut -= new Session.LoggedOutHandler(this.HandleLoggedInOutEvent);
            }
		}

		/// <summary>
		/// Set only by the "Log everything" checkbox and read by OnCommandResponse.
		/// </summary>
		public bool LogAll
		{
			get { return _logAll; }
		}

		private void HandleLoggedInOutEvent(Session session)
		{
			_ = this._session.IsLoggedIn;
		}

		public void AddLine(string logMsg)
		{
			this.SuspendLayout();
			// Drops only the oldest item once more than 200 are held, so each call trims by at
			// most one.
			if (this._responseWindow.Items.Count > 200)
			{
				this._responseWindow.Items.RemoveAt(0);
			}

			// Adding a blank item, selecting it, clearing the selection and removing it again
			// scrolls the list to the newest line without leaving anything selected.
			this._responseWindow.Items.Add(logMsg);
			this._responseWindow.Items.Add("");
			this._responseWindow.SelectedIndex = this._responseWindow.Items.Count - 1;
			this._responseWindow.SelectedIndex = -1;
			this._responseWindow.Items.RemoveAt(this._responseWindow.Items.Count - 1);

			this.ResumeLayout();
		}

		public void SendCliCommand(string inputCommandString = null)
		{
			string commandString;
			// A null argument means the text is read from the text box, which is not cleared
			// afterwards.
			if (inputCommandString is null)
			{
				commandString = this._commandTextBox.Text;
			}
			else
			{
				commandString = inputCommandString;
			}

			commandString = commandString.Replace("\t", " ");

			// A single character is rejected before it is echoed or sent.
			if (commandString.Length == 1)
			{
				AddLine("ERROR: Not a command");
				return;
			}

			// The echo goes straight into the list; the AddLine call that follows trims and
			// scrolls it.
			this._responseWindow.Items.Add("> " + commandString);

			// This blocks the calling thread until the laser replies, then pauses a further 40 ms
			// before the reply is shown.
			string response = this._laser.SendRawCommandAndWaitForResponse(commandString);
			System.Threading.Thread.Sleep(40);

			// A null reply adds a blank line and never triggers a settings fetch.
			if (response is null == false)
			{
				// A command ending in '?' is a query; anything else may change settings, so a
				// refresh is requested after the reply is shown. For example, "pow?" fetches
				// nothing, while "pow 5" does.
				bool needsSettingsFetch = !commandString.Trim().EndsWith("?"); // is not a read command

				if (response.Length == 0)
				{
					// The placeholder keeps an empty reply visible in the log.
					response = "<empty string>";
				}

				AddLine(response);

				if (needsSettingsFetch)
				{
					this._laser.RequestSettingsFetch();
				}
			}
			else
			{
				AddLine("");
			}
		}

		private void buttonSend_Click(object sender, System.EventArgs e)
		{
			SendCliCommand();
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			this._responseWindow.Items.Clear();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cbLogAll_CheckedChanged(object sender, System.EventArgs e)
		{
			this._logAll = this._logAllCheckbox.Checked;
		}

		private void _commandTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A plain Return is consumed in KeyDown with SuppressKeyPress, so this only sees a
			// carriage return that KeyDown let through because a modifier key was held.
			if (e.KeyChar == '\r') // carriage return
			{
				SendCliCommand();
				e.Handled = true;
			}
        }

        private void _commandTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key hides the hint, and no code in this window shows it again.
            this._typeHintPanel.Visible = false;
            
            if (e.KeyData == (Keys.Return)) // carriage return
			{
				SendCliCommand();
				e.Handled = true;
				e.SuppressKeyPress = true;
				return;
			}

            // The clipboard is checked here on key down. The later real KeyUp finds the flag
            // cleared and only handles Escape.
            if (e.Control && e.KeyCode == Keys.V)
            {
                this._pasteKeysPressed = true;
                // The KeyDown arguments are passed on as if they came from KeyUp, so the paste
                // check runs before the text box inserts the text.
                this._commandTextBox_KeyUp(sender, e);
            }
        }

        /// <summary>
        /// Matches OnCommandResponse so that BeginInvoke can call the same method again on the UI
        /// thread.
        /// </summary>
        private delegate void UpdateGuiDelegate(Command command);
		private void OnCommandResponse(Command command)
		{
            // do not execute this method if it not being logged
            if (!LogAll)
            {
                return;
            }

			// Replies may arrive on another thread. BeginInvoke queues the call on the UI thread
			// without waiting, and LogAll is checked again there.
			if (this.InvokeRequired)
			{
				UpdateGuiDelegate updateGui = new UpdateGuiDelegate(OnCommandResponse);
				this.BeginInvoke(updateGui, new object[] { command });
				return;
			}

			this.SuspendLayout();

			// Uppercasing makes the "ERROR:" prefix match in any case, while the reply is still
			// shown as received.
			string response = command.Resp.ToUpper();

			if (response.StartsWith("ERROR:"))
			{
				AddLine(command.Sendstring + " -> " + command.Resp);
				this.ResumeLayout();
				return;
			}

			// Commands with no path, or status values, are logged only when this window sent them,
			// and then only the reply is shown.
			if (command.Path != CommandPath.__undefined__ &&
                command.Path != CommandPath.status__values)
			{
				string sndString = command.Sendstring;

				if (command.Path == CommandPath.login)
				{
					// Expects at least three space-separated fields and masks the second, so "a b
					// c" is logged as "a **** c".
					string[] fields = sndString.Split(new char[] { ' ' });
					sndString = fields[0] + " **** " + fields[2];
				}

				AddLine(sndString + " -> " + command.Resp);
			}
			else if(this == command.Sender)
			{
				AddLine(command.Resp);
			}

			this.ResumeLayout();
		}

		private void listBoxCommsLog_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// SelectedItem returns the selected item with the lowest index, so when several lines
			// are selected in this MultiSimple list, only that one is copied.
			if (e.Control && e.KeyCode == Keys.C)
			{
				string msg = this._responseWindow.SelectedItem?.ToString();
				if (!string.IsNullOrEmpty(msg))
				{
					Clipboard.SetText(msg);
				}
			}
		}

		private void CliWindow_Shown(object sender, EventArgs e)
		{
			this._commandTextBox.Focus();
        }

        private void _commandTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (Clipboard.ContainsText() && _pasteKeysPressed)
            {
                // Only text with more than one line opens the clipboard window. A single line is
                // left to the text box's own paste.
                var clipboardLines = Clipboard.GetText().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                // Splitting on Environment.NewLine means "a\r\nb" gives two lines, and "a\r\n"
                // also gives two ("a" and ""), so it opens the window too. Text separated only by
                // "\n" stays as one line.
                if (clipboardLines.Length > 1)
                {
                    // Opening a new window only replaces this reference; any earlier clipboard
                    // window stays open.
                    this._clipboardWindow = new CliClipboardWindow(this.SendCommand, clipboardLines);
                    _clipboardWindow.Show();
                }
            }
            else
            {
                // Key-ups that are not part of a paste fall through to the Escape handling.
                this.CliWindow_KeyUp(sender, e);
            }
            this._pasteKeysPressed = false;
        }

        /// <summary>
        /// Wired to the form and to the send and clear buttons, and reached from the text box
        /// through _commandTextBox_KeyUp.
        /// </summary>
        private void CliWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }
        }


        protected override void Dispose( bool disposing )
		{
			// Unsubscribing here lets the laser and session stop holding this window once it is
			// disposed.
			if( disposing )
			{
				if (_laser != null)
				{
					this._laser.CommandResponseEventHandler -= new Laser.CommandResponseDelegate(this.OnCommandResponse);
				}
				if (_session != null)
				{
					this._session.LoggedIn -= new Session.LoggedInHandler(this.HandleLoggedInOutEvent);
					this._session.LoggedOut -= new Session.LoggedOutHandler(this.HandleLoggedInOutEvent);
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			CButtonLib.DesignerRectTracker designerRectTracker5 = new CButtonLib.DesignerRectTracker();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CliWindow));
			CButtonLib.DesignerRectTracker designerRectTracker6 = new CButtonLib.DesignerRectTracker();
			CButtonLib.DesignerRectTracker designerRectTracker7 = new CButtonLib.DesignerRectTracker();
			CButtonLib.DesignerRectTracker designerRectTracker8 = new CButtonLib.DesignerRectTracker();
			CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
			CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
			this._responseWindow = new System.Windows.Forms.ListBox();
			this._logAllCheckbox = new System.Windows.Forms.CheckBox();
			this._closeButton = new CButtonLib.CButton();
			this._allowAllCommandsCheckbox = new System.Windows.Forms.CheckBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this._sendButton = new CButtonLib.CButton();
			this._commandTextBox = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this._clearButton = new CButtonLib.CButton();
			Label label2;
            Label label1;
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
			this._typeHintPanel = new System.Windows.Forms.Panel();
			this._typeHintPanel.SuspendLayout();
            this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// _closeButton
			// 
			this._closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._closeButton.BackColor = System.Drawing.Color.Transparent;
			this._closeButton.BorderColor = System.Drawing.Color.Black;
			designerRectTracker5.IsActive = false;
			designerRectTracker5.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker5.TrackerRectangle")));
			this._closeButton.CenterPtTracker = designerRectTracker5;
			this._closeButton.ColorFillSolid = System.Drawing.Color.FromArgb(((System.Byte)(73)), ((System.Byte)(194)), ((System.Byte)(246)));
			this._closeButton.Corners.All = ((System.Int16)(0));
			this._closeButton.Corners.LowerLeft = ((System.Int16)(0));
			this._closeButton.Corners.LowerRight = ((System.Int16)(0));
			this._closeButton.Corners.UpperLeft = ((System.Int16)(0));
			this._closeButton.Corners.UpperRight = ((System.Int16)(0));
			this._closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._closeButton.FillType = CButtonLib.CButton.eFillType.Solid;
			this._closeButton.FocalPoints.CenterPtX = 0.56F;
			this._closeButton.FocalPoints.CenterPtY = 0.4347826F;
			this._closeButton.FocalPoints.FocusPtX = 0F;
			this._closeButton.FocalPoints.FocusPtY = 0F;
			designerRectTracker6.IsActive = false;
			designerRectTracker6.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker6.TrackerRectangle")));
			this._closeButton.FocusPtTracker = designerRectTracker6;
			this._closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._closeButton.ForeColor = System.Drawing.Color.Black;
			this._closeButton.ImageIndex = 0;
			this._closeButton.Location = new System.Drawing.Point(464, 515);
			this._closeButton.Name = "_closeButton";
			this._closeButton.Size = new System.Drawing.Size(75, 23);
			this._closeButton.TabIndex = 15;
			this._closeButton.Text = "Close";
			this._closeButton.TextShadowShow = false;
			this._closeButton.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// _logAllCheckbox
			// 
			this._logAllCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._logAllCheckbox.AutoSize = true;
			this._logAllCheckbox.BackColor = System.Drawing.Color.Transparent;
			this._logAllCheckbox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._logAllCheckbox.Location = new System.Drawing.Point(11, 521);
			this._logAllCheckbox.Name = "_logAllCheckbox";
			this._logAllCheckbox.Size = new System.Drawing.Size(102, 17);
			this._logAllCheckbox.TabIndex = 17;
			this._logAllCheckbox.Text = "Log everything";
			this._logAllCheckbox.UseVisualStyleBackColor = false;
			this._logAllCheckbox.CheckedChanged += new System.EventHandler(this.cbLogAll_CheckedChanged);
			// 
			// _responseWindow
			// 
			this._responseWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._responseWindow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(40)), ((System.Byte)(40)), ((System.Byte)(40)));
			this._responseWindow.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._responseWindow.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._responseWindow.ForeColor = System.Drawing.Color.White;
			this._responseWindow.FormattingEnabled = true;
			this._responseWindow.HorizontalScrollbar = true;
			this._responseWindow.IntegralHeight = false;
			this._responseWindow.ItemHeight = 15;
			this._responseWindow.Location = new System.Drawing.Point(5, 7);
			this._responseWindow.Name = "_responseWindow";
			this._responseWindow.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this._responseWindow.Size = new System.Drawing.Size(546, 469);
			this._responseWindow.TabIndex = 7;
			this._responseWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBoxCommsLog_KeyDown);
			// 
			// _allowAllCommandsCheckbox
			// 
			this._allowAllCommandsCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._allowAllCommandsCheckbox.AutoSize = true;
			this._allowAllCommandsCheckbox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._allowAllCommandsCheckbox.Location = new System.Drawing.Point(118, 521);
			this._allowAllCommandsCheckbox.Name = "_allowAllCommandsCheckbox";
			this._allowAllCommandsCheckbox.Size = new System.Drawing.Size(131, 17);
			this._allowAllCommandsCheckbox.TabIndex = 18;
			this._allowAllCommandsCheckbox.Text = "Allow All Commands";
			this._allowAllCommandsCheckbox.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(40)), ((System.Byte)(40)), ((System.Byte)(40)));
			this.panel3.Controls.Add(this._responseWindow);
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(551, 484);
			this.panel3.TabIndex = 26;
			// 
			// _typeHintPanel
			// 
			this._typeHintPanel.AutoSize = true;
			this._typeHintPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._typeHintPanel.Controls.Add(label2);
			this._typeHintPanel.Controls.Add(label1);
			this._typeHintPanel.Location = new System.Drawing.Point(65, 2);
			this._typeHintPanel.Name = "_typeHintPanel";
			this._typeHintPanel.Size = new System.Drawing.Size(71, 16);
			this._typeHintPanel.TabIndex = 9;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label2.ForeColor = System.Drawing.SystemColors.ControlDark;
			label2.Location = new System.Drawing.Point(11, 0);
			label2.Name = "label1";
			label2.Size = new System.Drawing.Size(57, 15);
			label2.TabIndex = 15;
			label2.Text = "Type here";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label1.ForeColor = System.Drawing.SystemColors.ControlDark;
			label1.Location = new System.Drawing.Point(-3, 1);
			label1.Name = "_arrowLabel";
			label1.Size = new System.Drawing.Size(21, 15);
			label1.TabIndex = 14;
			label1.Text = "🡐 ";
			// 
			// _sendButton
			// 
			this._sendButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._sendButton.BackColor = System.Drawing.Color.Transparent;
			this._sendButton.BorderColor = System.Drawing.Color.Black;
			this._sendButton.BorderShow = false;
			designerRectTracker7.IsActive = false;
			designerRectTracker7.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker7.TrackerRectangle")));
			this._sendButton.CenterPtTracker = designerRectTracker7;
			this._sendButton.ColorFillSolid = System.Drawing.Color.FromArgb(((System.Byte)(140)), ((System.Byte)(140)), ((System.Byte)(140)));
			this._sendButton.Corners.All = ((System.Int16)(-1));
			this._sendButton.Corners.LowerLeft = ((System.Int16)(0));
			this._sendButton.Corners.LowerRight = ((System.Int16)(0));
			this._sendButton.Corners.UpperLeft = ((System.Int16)(5));
			this._sendButton.Corners.UpperRight = ((System.Int16)(0));
			this._sendButton.FillType = CButtonLib.CButton.eFillType.Solid;
			this._sendButton.FocalPoints.CenterPtX = 0.6285715F;
			this._sendButton.FocalPoints.CenterPtY = 0.1904762F;
			this._sendButton.FocalPoints.FocusPtX = 0F;
			this._sendButton.FocalPoints.FocusPtY = 0F;
			designerRectTracker8.IsActive = false;
			designerRectTracker8.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker8.TrackerRectangle")));
			this._sendButton.FocusPtTracker = designerRectTracker8;
			this._sendButton.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._sendButton.ForeColor = System.Drawing.Color.Black;
			this._sendButton.ImageIndex = 0;
			this._sendButton.Location = new System.Drawing.Point(421, 0);
			this._sendButton.Name = "_sendButton";
			this._sendButton.Size = new System.Drawing.Size(70, 21);
			this._sendButton.TabIndex = 12;
			this._sendButton.Text = "Send";
			this._sendButton.TextShadowShow = false;
			this._sendButton.Click += new System.EventHandler(this.buttonSend_Click);
			this._sendButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CliWindow_KeyUp);
			// 
			// _commandTextBox
			// 
			this._commandTextBox.AcceptsReturn = true;
			this._commandTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._commandTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this._commandTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this._commandTextBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(60)), ((System.Byte)(60)), ((System.Byte)(60)));
			this._commandTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._commandTextBox.Font = new System.Drawing.Font("Consolas", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._commandTextBox.ForeColor = System.Drawing.Color.White;
			this._commandTextBox.Location = new System.Drawing.Point(3, 0);
			this._commandTextBox.Name = "_commandTextBox";
			this._commandTextBox.Size = new System.Drawing.Size(412, 18);
			this._commandTextBox.TabIndex = 0;
			this._commandTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._commandTextBox_KeyDown);
			this._commandTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._commandTextBox_KeyPress);
			this._commandTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this._commandTextBox_KeyUp);
			// 
			// panel2
			// 
			this.panel2.Anchor = (AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)) 
            | System.Windows.Forms.AnchorStyles.Right);
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(60)), ((System.Byte)(60)), ((System.Byte)(60)));
			this.panel2.Controls.Add(this._typeHintPanel);
			this.panel2.Controls.Add(this._clearButton);
			this.panel2.Controls.Add(this._commandTextBox);
			this.panel2.Controls.Add(this._sendButton);
			this.panel2.Location = new System.Drawing.Point(0, 484);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(552, 21);
			this.panel2.TabIndex = 25;
			// 
			// _clearButton
			// 
			this._clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._clearButton.BackColor = System.Drawing.Color.Transparent;
			this._clearButton.BorderColor = System.Drawing.Color.Black;
			this._clearButton.BorderShow = false;
			designerRectTracker1.IsActive = false;
			designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
			this._clearButton.CenterPtTracker = designerRectTracker1;
			this._clearButton.ColorFillSolid = System.Drawing.Color.FromArgb(((System.Byte)(140)), ((System.Byte)(140)), ((System.Byte)(140)));
			this._clearButton.Corners.All = ((System.Int16)(0));
			this._clearButton.Corners.LowerLeft = ((System.Int16)(0));
			this._clearButton.Corners.LowerRight = ((System.Int16)(0));
			this._clearButton.Corners.UpperLeft = ((System.Int16)(0));
			this._clearButton.Corners.UpperRight = ((System.Int16)(0));
			this._clearButton.FillType = CButtonLib.CButton.eFillType.Solid;
			this._clearButton.FocalPoints.CenterPtX = 0.5F;
			this._clearButton.FocalPoints.CenterPtY = 0.2857143F;
			this._clearButton.FocalPoints.FocusPtX = 0F;
			this._clearButton.FocalPoints.FocusPtY = 0F;
			designerRectTracker2.IsActive = false;
			designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
			this._clearButton.FocusPtTracker = designerRectTracker2;
			this._clearButton.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._clearButton.ForeColor = System.Drawing.Color.Black;
			this._clearButton.ImageIndex = 0;
			this._clearButton.Location = new System.Drawing.Point(492, 0);
			this._clearButton.Name = "_clearButton";
			this._clearButton.Size = new System.Drawing.Size(60, 21);
			this._clearButton.TabIndex = 13;
			this._clearButton.Text = "Clear";
			this._clearButton.TextShadowShow = false;
			this._clearButton.Click += new System.EventHandler(this.buttonClear_Click);
			this._clearButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CliWindow_KeyUp);
			// 
			// CliWindow
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this._closeButton;
			this.ClientSize = new System.Drawing.Size(551, 547);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this._allowAllCommandsCheckbox);
			this.Controls.Add(this._logAllCheckbox);
			this.Controls.Add(this._closeButton);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "CliWindow";
			this.Text = "Laser Command Prompt";
			this.Shown += new System.EventHandler(this.CliWindow_Shown);
			this.KeyUp += this.CliWindow_KeyUp;
			this.panel3.ResumeLayout(false);
			this._typeHintPanel.ResumeLayout(false);
			this._typeHintPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
            this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion

		private ListBox _responseWindow;
		private CheckBox _logAllCheckbox;
		private CButtonLib.CButton _closeButton;
		private CheckBox _allowAllCommandsCheckbox;
		private Panel panel3;
		private CButtonLib.CButton _sendButton;
		private TextBox _commandTextBox;
		private Panel panel2;
		private CButtonLib.CButton _clearButton;
		private Panel _typeHintPanel;
    }
}
