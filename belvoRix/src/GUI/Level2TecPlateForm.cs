/*
 * Shows one connected laser's identity (port, interface, model, serial number, firmware versions)
 * in a fixed-width window and offers File and Tools menu actions on it. The constructor stores the
 * laser and session, fills the labels and subscribes to the laser's update event and to the
 * session's login and logout events. Dispose and the finalizer remove those same subscriptions.
 * Every login-state change calls UpdateGuiAccordingToLoginState, which shows or hides the menu
 * items that need a login and closes an open PID monitor on logout. Disconnect and the command log
 * are not handled here; they are raised as events for the owner. Height is kept at or above the
 * first shown height plus the bottom panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using belvoRix.GUI;
using belvoRix.Properties;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using System.Globalization;
using System.Threading;
using belvoRix.Logic.Lasers.Support;
using belvoRix.Infrastructure;
using System.IO.Ports;
using System.Collections.Generic;


namespace belvoRix.GUI
{
	/// <summary>
	/// Main level 2 window for any type of laser with a TEC plate.
	/// </summary>
	public class Level2TecPlateForm : CustomForm
	{
		#region Members
		/// <summary>
		/// Set only by the two-argument constructor; stays null with the designer constructor.
		/// </summary>
		protected Laser _laser;
		protected Session _session;
        #endregion
        #region Member controls
        /// <summary>
        /// Null while no PID monitor window exists; pidMonitorClosedHandler resets it when that
        /// window closes.
        /// </summary>
        private PIDMonitor pidMonitorGUI;
		/// <summary>
		/// Zero until the first Shown event; Form_Shown uses this to run its resize only once.
		/// </summary>
		private int _initialHeight;
		#endregion

		protected virtual void LoginState_Changed(Session session)
		{
			// The same method is subscribed to both LoggedIn and LoggedOut, so either change
			// reapplies menu visibility.
			UpdateGuiAccordingToLoginState();
		}

		protected virtual void HandleLoginEvent(Session session)
		{
			this.UpdateWindowName(session);
			CustomPrints.OutputLogging("Logged in", _laser);
		}

		protected virtual void HandleLogoutEvent(Session session)
		{
			this.UpdateWindowName(session);
			CustomPrints.OutputLogging("Logged out", _laser);
		}

		private void UpdateWindowName(Session session)
		{
			// Branded picks the product name and IsLoggedIn adds the suffix, giving for example
			// "Laser Monitor <version> - More (Logged In)".
			if (!Registry.Instance.Branded)
			{
				if (session.IsLoggedIn)
					Text = "Laser Monitor " + Application.ProductVersion.ToString() + " - More (Logged In)";
				else
					Text = "Laser Monitor " + Application.ProductVersion.ToString() + " - More";
			}
			else
			{
				if (session.IsLoggedIn)
					Text = "SelraTo " + Application.ProductVersion.ToString() + " - More (Logged In)";
				else
					Text = "SelraTo " + Application.ProductVersion.ToString() + " - More";
			}
		}

		private void Level2TecPlateForm_Load(object sender, EventArgs e)
		{
			// Site is null at runtime, so the body runs then; it is skipped only when a site
			// reports design mode.
			if (this.Site == null || !this.Site.DesignMode)
			{
				UpdateGuiAccordingToLoginState();
				// Width is capped at the current width, and height is capped 50 pixels below the
				// primary screen height.
				MaximumSize = new Size(Width, Screen.PrimaryScreen.Bounds.Height - 50);
			}
		}

		#region Laser events

        /// <summary>
        /// Matches UpdateGui's signature so the method can be passed to BeginInvoke.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // The update event can be raised off the UI thread; the call is then queued on the UI
            // thread and the current call returns at once.
            if (InvokeRequired)
            {
                UpdateSerialData updatedData = UpdateGui;
                BeginInvoke(updatedData, sender, e);
                return;
            }
        }
        #endregion



        #region Constructor & destructor
		/// <summary>
		/// Constructor used in conjunction with Visual Studio only !!!
		/// </summary>
		public Level2TecPlateForm()
		{
			this.InitializeComponent();
		}

		public Level2TecPlateForm(Laser laser, Session session)
		{
			// In design mode the constructor returns before InitializeComponent and before any
			// subscription.
			if (this.DesignMode)
				return;

			// This is to resolve the ',' and '.' difference
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			// The UI culture is set to the same en-US culture as the formatting culture.
			Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

			InitializeComponent();

			_session = session;
			_laser = laser;

			// With a null laser the labels keep their designer text, but _session is still used
			// below, so a session must always be passed.
			if (_laser != null)
			{
				_laser.LaserUpdatedEvent += this.UpdateGui;

				if (!Registry.Instance.Branded)
				{
					pbLogotype.Visible = false;
					this.Text = "Laser Monitor";
					lbWelcome.Text = "Laser Monitor";
					this.ShowIcon = false;
				}
				else
				{
					lbWelcome.Text = "SelraTo™";
				}
				lbWelcome.ForeColor = ThemeColors.AlvemexBlue();

                // The port name is written into lbLaserTypeWrite.
                lbLaserTypeWrite.Text = _laser.GetPortName();

                lblInterface.Text = (_laser.IsUSB ? "USB" : "Serial");
				_modelNumberLabel.Text = _laser.Model;
				_serialNumberLabel.Text = _laser.SerialNumber;
                // Appended to the designer text, for example "Driver FW ver:" becomes "Driver FW
                // ver: " followed by the firmware version.
                lblDriver.Text += " " + _laser.FirmwareVersion;

                lblLaserWaveLength.Visible = false; // taken away
                // The head label is hidden when no head version is known or when the laser reports
                // the no-firmware message; otherwise the version is appended.
                if (string.IsNullOrEmpty(_laser.FirmwareHeadVersion) || _laser.FirmwareHeadVersion.Contains("This laser head does not have firmvare"))
                    lblHead.Visible = false;
                else
				    lblHead.Text += " " + _laser.FirmwareHeadVersion;
                if(_laser.Model.Split('-').Length == 0)
                {
                    _modelNumberTitleLabel.Visible = false;
                    _modelNumberLabel.Visible = false;
                }

                // Exactly one of the two refresh-rate items is enabled: the one for the mode not
                // currently in use.
                fastToolStripMenuItem.Enabled = !_laser.PollFast;
                defaultToolStripMenuItem.Enabled = _laser.PollFast;

                UpdateWindowName(session);
            }
            

			// register & handle login events
			_session.LoggedIn += HandleLoginEvent;
			// Multicast delegates run in subscription order, so the window title changes before
			// the menus update.
			_session.LoggedIn += new Session.LoggedInHandler(LoginState_Changed);
			// register & handle logout events
			_session.LoggedOut += HandleLogoutEvent;
			_session.LoggedOut += new Session.LoggedOutHandler(LoginState_Changed);


			UpdateGuiAccordingToLoginState();
		}

		/// <summary>
		/// Removes the same handlers as Dispose; removing a handler that is no longer subscribed
		/// has no effect.
		/// </summary>
		~Level2TecPlateForm()
		{
			if (this.DesignMode)
				return;

			if (_laser != null)
				_laser.LaserUpdatedEvent -= this.UpdateGui;
			if (_session != null)
			{
				_session.LoggedIn -= HandleLoginEvent;
				// A new delegate with the same target and method compares equal, so this removes
				// the one added in the constructor.
				_session.LoggedIn -= new Session.LoggedInHandler(LoginState_Changed);
				_session.LoggedOut -= HandleLogoutEvent;
				_session.LoggedOut -= new Session.LoggedOutHandler(LoginState_Changed);
			}
		}


		#endregion


		#region Form menu item events

		private void cleanup()
		{
			// Closing raises FormClosed, and pidMonitorClosedHandler then sets the field to null.
			if ((pidMonitorGUI != null) && pidMonitorGUI.Visible == true)
			{
				pidMonitorGUI.Close();
			}
		}


		// this event should be handled by the application!!!
		// the form can only send out an event
		public event EventHandler<Level2DisconnectEvent> Level2DisconnectEvent;
		private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The PID monitor is closed before the owner is told to disconnect.
			this.cleanup();

			// With no subscriber the menu click only closes the PID monitor.
			if (this.Level2DisconnectEvent != null)
				this.Level2DisconnectEvent(this, new Level2DisconnectEvent());
		}


		private void loginToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_session.PresentLoginDialog(this);
		}

		private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_session.Logout();
		}


		private void saveCMDToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			
			sfd.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
			sfd.FilterIndex = 0;

			if (sfd.ShowDialog() == DialogResult.OK)
			{
				string errorMessage = string.Empty;
				// SaveCommand reports failure by returning false with a message in errorMessage.
				if (_laser.SaveCommand(sfd.FileName, out errorMessage) == false)
					MessageBox.Show(errorMessage, "Error saving file");
			}
		}


		private async void loadCMDToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
			ofd.FilterIndex = 0;

			if (ofd.ShowDialog() == DialogResult.OK)
			{
				try
				{
					string errorMessage = string.Empty;
					// A path that no longer exists is ignored without a message.
					if (System.IO.File.Exists(ofd.FileName))
					{
						// Before we override registers, wait to finish reading from the device
						await _laser.WaitForIsFetchingValuesFromDevice();

						// Warnings from running the file come back in errorMessage and are shown
						// without stopping; exceptions, including from the await, are caught
						// below.
						_laser.RunCommandsFromFile(ofd.FileName, out errorMessage);
						if (errorMessage.IsEmpty() == false)
							MessageBox.Show(errorMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message, "Exception loading command file");
				}
			}
		}


		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
			// Logging runs after Close and reads _laser.SerialNumber, so _laser must be set.
			CustomPrints.OutputLogging("Closing Level2 for laser" + _laser.SerialNumber, _laser);
		}

		// this event should be handled by the application!!!
		// the form can only send out an event
		public event EventHandler<Level2ShowComLogEvent> Level2ShowComLogEvent;
		private void communicationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.Level2ShowComLogEvent != null)
				this.Level2ShowComLogEvent(this, new Level2ShowComLogEvent());
		}


		private void pidMonitorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// An existing window is reused, restored from minimized and brought forward instead of
			// a second one being created.
			if (pidMonitorGUI != null)
			{
				if (pidMonitorGUI.WindowState == FormWindowState.Minimized) pidMonitorGUI.WindowState = FormWindowState.Normal;
				pidMonitorGUI.Show();
				pidMonitorGUI.BringToFront();
			}
			else
			{
				try
				{
					pidMonitorGUI = new PIDMonitor(_laser);
					// Centers the monitor over this form, for example form at (100,100) sized
					// 600x640 and monitor 400x300 gives (100+100, 100+170) = (200,270).
					pidMonitorGUI.Location = new Point(Location.X + (Size.Width - pidMonitorGUI.Size.Width) / 2,
														Location.Y + (Size.Height - pidMonitorGUI.Size.Height) / 2);
					CustomPrints.OutputLogging(pidMonitorGUI.GetType().ToString(), _laser);
					pidMonitorGUI.FormClosed += new FormClosedEventHandler(pidMonitorClosedHandler);
					pidMonitorGUI.Show();
				}
				catch
				{
					// Any exception while creating or showing the monitor is logged as an
					// unsupported laser type.
					CustomPrints.OutputLogging("Not supported laser type", _laser);
				}
			}

		}

		private void fastToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_laser.SetFastRefresRate(true);
			fastToolStripMenuItem.Enabled = false;
			defaultToolStripMenuItem.Enabled = true;
        }

		private void defaultToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_laser.SetFastRefresRate(false);
			fastToolStripMenuItem.Enabled = true;
			defaultToolStripMenuItem.Enabled = false;
        }

		private void pidMonitorClosedHandler(object sender, FormClosedEventArgs e)
		{
			// Clearing the field makes the next menu click build a new monitor.
			this.pidMonitorGUI = null;
		}




        #endregion

        private void UpdateGuiAccordingToLoginState()
		{
			// Command load/save, Help, PID monitor and refresh-rate items are visible only when
			// logged in; Login and Logout are enabled as opposites.
			loadCMDToolStripMenuItem.Visible = _session.IsLoggedIn;
			saveCMDToolStripMenuItem.Visible = _session.IsLoggedIn;
            helpToolStripMenuItem.Visible = _session.IsLoggedIn;
            loginToolStripMenuItem.Enabled = !_session.IsLoggedIn;
			logoutToolStripMenuItem.Enabled = _session.IsLoggedIn;

			pidMonitorToolStripMenuItem.Visible = _session.IsLoggedIn;
			readAllRefreshrateToolStripMenuItem.Visible = _session.IsLoggedIn;

			// Logging out also closes an open PID monitor, since its menu item becomes hidden.
			if (!_session.IsLoggedIn && pidMonitorGUI != null && pidMonitorGUI.Visible == true)
			{
				pidMonitorGUI.Close();
			}
		}

		private void Level2TecPlateForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.cleanup();
		}

		private void Form_Shown(object sender, System.EventArgs e)
		{
			if (_initialHeight == 0)
			{
				// For example a first height of 642 with the 21-pixel bottom panel gives a height
				// of 663.
				_initialHeight = this.Height;
				Size = new Size(Width, _initialHeight + bottomPanel.Height);
			}
		}

		private void Form_SizeChanged(object sender, System.EventArgs e)
		{
			// Enforces the height set in Form_Shown as a minimum; the resulting SizeChanged finds
			// the height equal to the threshold and stops. Before Shown the threshold is the panel
			// height alone.
			if (this.Height < _initialHeight + bottomPanel.Height)
			{
				Size = new Size(Width, _initialHeight + bottomPanel.Height);
			}
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private Label lbLaserTypeWrite;
        private Label lbLaserNr;
        private Label lblLaserWaveLength;
        private Label lblInterface;
        private Label lblDriver;
        private Label lblHead;
		private Panel bottomPanel;
		private ToolStripMenuItem connectToolStripMenuItem;
		private ToolStripMenuItem disconnectToolStripMenuItem;
		private ToolStripMenuItem loginToolStripMenuItem;
		private ToolStripMenuItem logoutToolStripMenuItem;
		private ToolStripMenuItem saveCMDToolStripMenuItem;
		private ToolStripMenuItem loadCMDToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem communicationToolStripMenuItem;
		private ToolStripMenuItem pidMonitorToolStripMenuItem;
		private PictureBox pbLogotype;
		private Label lbWelcome;
        private ToolStripMenuItem readAllRefreshrateToolStripMenuItem;
        private ToolStripMenuItem fastToolStripMenuItem;
        private ToolStripMenuItem defaultToolStripMenuItem;
		protected MenuStrip menuStrip;
		protected Label _modelNumberTitleLabel;
		public  Label _serialNumberLabel;
		public  Label _serialNumberTitleLabel;
		public  Label _modelNumberLabel;
		private SaveFileDialog saveFileDialog1;
		private ToolStripMenuItem helpToolStripMenuItem;
        private Label ModelNamePlaceHolder;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Unsubscribing stops the laser and session from calling into this form after it is
			// disposed.
			if (disposing && !this.DesignMode)
			{
				if (_laser != null)
					_laser.LaserUpdatedEvent -= this.UpdateGui;
				if (_session != null)
				{
					_session.LoggedIn -= HandleLoginEvent;
					_session.LoggedIn -= new Session.LoggedInHandler(LoginState_Changed);
					_session.LoggedOut -= HandleLogoutEvent;
					_session.LoggedOut -= new Session.LoggedOutHandler(LoginState_Changed);
				}
			}
			base.Dispose(disposing);
		}

		#region Form Items
		/// <summary>
		/// Builds every control with designer defaults; the constructor then replaces the title,
		/// welcome text, colour and identity labels for a real laser.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Level2TecPlateForm));
			this.lbWelcome = new System.Windows.Forms.Label();
			this.pbLogotype = new System.Windows.Forms.PictureBox();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.lblHead = new System.Windows.Forms.Label();
			this.lblInterface = new System.Windows.Forms.Label();
			this.lblDriver = new System.Windows.Forms.Label();
			this.lblLaserWaveLength = new System.Windows.Forms.Label();
			this._serialNumberLabel = new System.Windows.Forms.Label();
			this._modelNumberLabel = new System.Windows.Forms.Label();
			this.lbLaserTypeWrite = new System.Windows.Forms.Label();
			this.lbLaserNr = new System.Windows.Forms.Label();
			this._serialNumberTitleLabel = new System.Windows.Forms.Label();
			this._modelNumberTitleLabel = new System.Windows.Forms.Label();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveCMDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadCMDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.communicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pidMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.readAllRefreshrateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fastToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.ModelNamePlaceHolder = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbLogotype)).BeginInit();
			this.bottomPanel.SuspendLayout();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbWelcome
			// 
			this.lbWelcome.AutoSize = true;
			this.lbWelcome.BackColor = System.Drawing.Color.Transparent;
			this.lbWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbWelcome.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
			this.lbWelcome.Location = new System.Drawing.Point(11, 27);
			this.lbWelcome.Name = "lbWelcome";
			this.lbWelcome.Size = new System.Drawing.Size(126, 20);
			this.lbWelcome.TabIndex = 68;
			this.lbWelcome.Text = "SelraTo";
			// 
			// pbLogotype
			// 
			this.pbLogotype.BackColor = System.Drawing.Color.Transparent;
			this.pbLogotype.Image = global::belvoRix.Properties.Resources.logo_tr_hub;
			this.pbLogotype.Location = new System.Drawing.Point(382, 27);
			this.pbLogotype.Name = "pbLogotype";
			this.pbLogotype.Size = new System.Drawing.Size(188, 54);
			this.pbLogotype.TabIndex = 67;
			this.pbLogotype.TabStop = false;
			// 
			// bottomPanel
			// 
			this.bottomPanel.BackColor = System.Drawing.Color.Transparent;
			this.bottomPanel.Controls.Add(this.lblHead);
			this.bottomPanel.Controls.Add(this.lblInterface);
			this.bottomPanel.Controls.Add(this.lblDriver);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 582);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(584, 21);
			this.bottomPanel.TabIndex = 64;
			// 
			// lblHead
			// 
			this.lblHead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblHead.AutoSize = true;
			this.lblHead.BackColor = System.Drawing.Color.Transparent;
			this.lblHead.Location = new System.Drawing.Point(210, 3);
			this.lblHead.Name = "lblHead";
			this.lblHead.Size = new System.Drawing.Size(74, 13);
			this.lblHead.TabIndex = 63;
			this.lblHead.Text = "Laser FW ver:";
			// 
			// lblInterface
			// 
			this.lblInterface.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblInterface.BackColor = System.Drawing.Color.Transparent;
			this.lblInterface.Location = new System.Drawing.Point(11, 3);
			this.lblInterface.Name = "lblInterface";
			this.lblInterface.Size = new System.Drawing.Size(71, 16);
			this.lblInterface.TabIndex = 61;
			this.lblInterface.Text = "USB";
			// 
			// lblDriver
			// 
			this.lblDriver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblDriver.AutoSize = true;
			this.lblDriver.BackColor = System.Drawing.Color.Transparent;
			this.lblDriver.Location = new System.Drawing.Point(86, 3);
			this.lblDriver.Name = "lblDriver";
			this.lblDriver.Size = new System.Drawing.Size(76, 13);
			this.lblDriver.TabIndex = 62;
			this.lblDriver.Text = "Driver FW ver:";
			// 
			// lblLaserWaveLength
			// 
			this.lblLaserWaveLength.AutoSize = true;
			this.lblLaserWaveLength.BackColor = System.Drawing.Color.Transparent;
			this.lblLaserWaveLength.Location = new System.Drawing.Point(11, 109);
			this.lblLaserWaveLength.Name = "lblLaserWaveLength";
			this.lblLaserWaveLength.Size = new System.Drawing.Size(97, 13);
			this.lblLaserWaveLength.TabIndex = 52;
			this.lblLaserWaveLength.Text = "Laser Wavelength ";
			// 
			// _serialNumberLabel
			// 
			this._serialNumberLabel.AutoSize = true;
			this._serialNumberLabel.BackColor = System.Drawing.Color.Transparent;
			this._serialNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._serialNumberLabel.Location = new System.Drawing.Point(382, 90);
			this._serialNumberLabel.Name = "_serialNumberLabel";
			this._serialNumberLabel.Size = new System.Drawing.Size(16, 13);
			this._serialNumberLabel.TabIndex = 50;
			this._serialNumberLabel.Text = "   ";
			// 
			// _modelNumberLabel
			// 
			this._modelNumberLabel.AutoSize = true;
			this._modelNumberLabel.BackColor = System.Drawing.Color.Transparent;
			this._modelNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._modelNumberLabel.Location = new System.Drawing.Point(164, 90);
			this._modelNumberLabel.Name = "_modelNumberLabel";
			this._modelNumberLabel.Size = new System.Drawing.Size(16, 13);
			this._modelNumberLabel.TabIndex = 49;
			this._modelNumberLabel.Text = "   ";
			// 
			// lbLaserTypeWrite
			// 
			this.lbLaserTypeWrite.AutoSize = true;
			this.lbLaserTypeWrite.BackColor = System.Drawing.Color.Transparent;
			this.lbLaserTypeWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbLaserTypeWrite.Location = new System.Drawing.Point(11, 90);
			this.lbLaserTypeWrite.Name = "lbLaserTypeWrite";
			this.lbLaserTypeWrite.Size = new System.Drawing.Size(19, 13);
			this.lbLaserTypeWrite.TabIndex = 48;
			this.lbLaserTypeWrite.Text = "    ";
			// 
			// lbLaserNr
			// 
			this.lbLaserNr.AutoSize = true;
			this.lbLaserNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbLaserNr.Location = new System.Drawing.Point(93, 90);
			this.lbLaserNr.Name = "lbLaserNr";
			this.lbLaserNr.Size = new System.Drawing.Size(0, 13);
			this.lbLaserNr.TabIndex = 47;
			// 
			// _serialNumberTitleLabel
			// 
			this._serialNumberTitleLabel.AutoSize = true;
			this._serialNumberTitleLabel.BackColor = System.Drawing.Color.Transparent;
			this._serialNumberTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._serialNumberTitleLabel.Location = new System.Drawing.Point(346, 90);
			this._serialNumberTitleLabel.Name = "_serialNumberTitleLabel";
			this._serialNumberTitleLabel.Size = new System.Drawing.Size(30, 13);
			this._serialNumberTitleLabel.TabIndex = 43;
			this._serialNumberTitleLabel.Text = "S/N:";
			// 
			// _modelNumberTitleLabel
			// 
			this._modelNumberTitleLabel.AutoSize = true;
			this._modelNumberTitleLabel.BackColor = System.Drawing.Color.Transparent;
			this._modelNumberTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._modelNumberTitleLabel.Location = new System.Drawing.Point(126, 90);
			this._modelNumberTitleLabel.Name = "_modelNumberTitleLabel";
			this._modelNumberTitleLabel.Size = new System.Drawing.Size(32, 13);
			this._modelNumberTitleLabel.TabIndex = 42;
			this._modelNumberTitleLabel.Text = "M/N:";
			// 
			// menuStrip
			// 
			this.menuStrip.BackColor = System.Drawing.Color.Transparent;
			this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(584, 24);
			this.menuStrip.TabIndex = 1;
			this.menuStrip.Text = "menuStrip";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.saveCMDToolStripMenuItem,
            this.loadCMDToolStripMenuItem,
            this.loginToolStripMenuItem,
            this.logoutToolStripMenuItem,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// connectToolStripMenuItem
			// 
			this.connectToolStripMenuItem.Enabled = false;
			this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
			this.connectToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.connectToolStripMenuItem.Text = "Connect";
			this.connectToolStripMenuItem.Visible = false;
			// 
			// disconnectToolStripMenuItem
			// 
			this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
			this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.disconnectToolStripMenuItem.Text = "Disconnect";
			this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
			// 
			// saveCMDToolStripMenuItem
			// 
			this.saveCMDToolStripMenuItem.Name = "saveCMDToolStripMenuItem";
			this.saveCMDToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.saveCMDToolStripMenuItem.Text = "Save CMD";
			this.saveCMDToolStripMenuItem.Click += new System.EventHandler(this.saveCMDToolStripMenuItem_Click);
			// 
			// loadCMDToolStripMenuItem
			// 
			this.loadCMDToolStripMenuItem.Name = "loadCMDToolStripMenuItem";
			this.loadCMDToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.loadCMDToolStripMenuItem.Text = "Load CMD";
			this.loadCMDToolStripMenuItem.Click += new System.EventHandler(this.loadCMDToolStripMenuItem_Click);
			// 
			// loginToolStripMenuItem
			// 
			this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
			this.loginToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.loginToolStripMenuItem.Text = "Login";
			this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
			// 
			// logoutToolStripMenuItem
			// 
			this.logoutToolStripMenuItem.Enabled = false;
			this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
			this.logoutToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.logoutToolStripMenuItem.Text = "Logout";
			this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationToolStripMenuItem,
            this.pidMonitorToolStripMenuItem,
            this.readAllRefreshrateToolStripMenuItem});
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
			this.optionsToolStripMenuItem.Text = "Tools";
			// 
			// communicationToolStripMenuItem
			// 
			this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
			this.communicationToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.communicationToolStripMenuItem.Text = "Commands";
			this.communicationToolStripMenuItem.Click += new System.EventHandler(this.communicationToolStripMenuItem_Click);
			// 
			// pidMonitorToolStripMenuItem
			// 
			this.pidMonitorToolStripMenuItem.Name = "pidMonitorToolStripMenuItem";
			this.pidMonitorToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.pidMonitorToolStripMenuItem.Text = "PID monitor";
			this.pidMonitorToolStripMenuItem.Click += new System.EventHandler(this.pidMonitorToolStripMenuItem_Click);
			// 
			// readAllRefreshrateToolStripMenuItem
			// 
			this.readAllRefreshrateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fastToolStripMenuItem,
            this.defaultToolStripMenuItem});
			this.readAllRefreshrateToolStripMenuItem.Name = "readAllRefreshrateToolStripMenuItem";
			this.readAllRefreshrateToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.readAllRefreshrateToolStripMenuItem.Text = "Read all refresh rate";
			// 
			// fastToolStripMenuItem
			// 
			this.fastToolStripMenuItem.Name = "fastToolStripMenuItem";
			this.fastToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.fastToolStripMenuItem.Text = "Fast";
			this.fastToolStripMenuItem.Click += new System.EventHandler(this.fastToolStripMenuItem_Click);
			// 
			// defaultToolStripMenuItem
			// 
			this.defaultToolStripMenuItem.Name = "defaultToolStripMenuItem";
			this.defaultToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.defaultToolStripMenuItem.Text = "Default";
			this.defaultToolStripMenuItem.Click += new System.EventHandler(this.defaultToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// ModelNamePlaceHolder
			// 
			this.ModelNamePlaceHolder.AutoSize = true;
			this.ModelNamePlaceHolder.BackColor = System.Drawing.Color.Transparent;
			this.ModelNamePlaceHolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ModelNamePlaceHolder.ForeColor = System.Drawing.Color.Black;
			this.ModelNamePlaceHolder.Location = new System.Drawing.Point(11, 52);
			this.ModelNamePlaceHolder.Name = "ModelNamePlaceHolder";
			this.ModelNamePlaceHolder.Size = new System.Drawing.Size(49, 20);
			this.ModelNamePlaceHolder.TabIndex = 69;
			this.ModelNamePlaceHolder.Text = "Zouk";
			// 
			// Level2TecPlateForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(584, 603);
			this.Controls.Add(this.ModelNamePlaceHolder);
			this.Controls.Add(this.lbWelcome);
			this.Controls.Add(this.pbLogotype);
			this.Controls.Add(this.bottomPanel);
			this.Controls.Add(this.lblLaserWaveLength);
			this.Controls.Add(this._serialNumberLabel);
			this.Controls.Add(this._modelNumberLabel);
			this.Controls.Add(this.lbLaserTypeWrite);
			this.Controls.Add(this.lbLaserNr);
			this.Controls.Add(this._serialNumberTitleLabel);
			this.Controls.Add(this._modelNumberTitleLabel);
			this.Controls.Add(this.menuStrip);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "Level2TecPlateForm";
			this.Text = "SelraTo - More";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Level2TecPlateForm_FormClosing);
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.SizeChanged += new System.EventHandler(this.Form_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.pbLogotype)).EndInit();
			this.bottomPanel.ResumeLayout(false);
			this.bottomPanel.PerformLayout();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion




		#endregion
	}
}
