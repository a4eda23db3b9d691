/*
 * A window for one connected laser: it shows the laser's port, interface, model, serial number,
 * firmware, operating hours and a wavelength color bar, and its menus open tool windows, run or
 * save command files, log in or out and switch the polling rate. The constructor fills the labels
 * from the laser and subscribes to the laser's update event and the session's login and logout
 * events. UpdateGuiAccordingToLoginState runs at startup and on every login change to set which
 * menu items show, and it closes the windows that need a login when the user logs out. Each tool
 * window is held in one field while it is open, and its FormClosed handler clears that field so
 * the next click builds a new window. Shown and SizeChanged keep the form at least as tall as its
 * first-shown height plus the bottom panel, and Dispose and the finalizer remove the event
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.Reflection;
using System.Globalization;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using System.IO;

namespace belvoRix.GUI
{
	/// <summary>
	/// Base form meant to be subclassed: the laser and session are protected, and the login
	/// handlers are virtual, so derived forms can extend the behavior.
	/// </summary>
	public class Level2BaseForm : CustomForm
	{
		protected Laser _laser;
        protected Session _session;
        private ParameterLog parameterLogGUI;
		private PIDMonitor pidMonitorGUI;
		private ILog iLogGUI;
		private CalibratePower calibratePowerGUI;
        private CalibrateRepRate calibrateRepRateGUI;
        /// <summary>
        /// Wavelength in nm parsed from the model prefix. It is 0 when unknown, and the Paint
        /// handler turns it into the bar color.
        /// </summary>
        private int waveLength = 0;
		/// <summary>
		/// Stays 0 until the first Shown event. Until then, the SizeChanged floor is only the
		/// bottom panel height.
		/// </summary>
		private int _initialHeight = 0;
		private System.ComponentModel.IContainer components = null;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem optionsToolStripMenuItem;
		private Label lbLaserCommercialName;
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
		private ToolStripMenuItem iLoggCurveToolStripMenuItem;
		private ToolStripMenuItem parameterLoggingToolStripMenuItem;
		private Panel pnlWaveLengthBar;
		private PictureBox pbLogotype;
		private Label lbWelcome;
		private ToolStripMenuItem calibrateRepRateToolStripMenuItem;
		private ToolStripMenuItem readAllRefreshrateToolStripMenuItem;
		private ToolStripMenuItem fastToolStripMenuItem;
		private ToolStripMenuItem defaultToolStripMenuItem;
		protected MenuStrip menuStrip;
		protected ToolStripMenuItem calibratePowerToolStripMenuItem;
		protected Label lbModelNumber;
		public Label lbSerialNumberWrite;
		public Label lbOperatingHours;
		public Label lbOperatingHoursWrite;
		public Label lbSerialNumber;
		public Label lbModelNumberWrite;
		private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Has the same signature as UpdateGui, so a laser update can be re-posted to the UI thread
        /// through BeginInvoke.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        /// <summary>
        /// These events only tell the owner what the user asked for. This form does not disconnect
        /// the laser or open the command log itself.
        /// </summary>
        public event EventHandler<Level2DisconnectEvent> Level2DisconnectEvent;
        public event EventHandler<Level2ShowComLogEvent> Level2ShowComLogEvent;

        /// <summary>
        /// Builds the controls only. It leaves _laser and _session null and subscribes to no
        /// events.
        /// </summary>
        public Level2BaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If the DesignMode check returns early, not even InitializeComponent runs, so the form
        /// has no controls.
        /// </summary>
        public Level2BaseForm(Laser laser, Session session)
        {
            if (DesignMode)
            {
                return;
            }

            // Both cultures are forced to en-US before any controls or text are created, so
            // numbers are formatted the same on every machine.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US"); // fixed to make the application behave well with respect to the string format printed
				
			// Must come before the reflection call below, because pnlWaveLengthBar is created
			// here.
			InitializeComponent();
			// DoubleBuffered is protected on Panel, so it is set through reflection to stop the
			// gradient bar from flickering when it repaints.
			typeof(Panel).InvokeMember("DoubleBuffered", BindingFlags.NonPublic |
		   BindingFlags.Instance | BindingFlags.SetProperty, null, pnlWaveLengthBar, new Object[] { true });
            this._session = session;
			_laser = laser;
			// With no laser, the labels keep their designer placeholder text and no wavelength is
			// parsed.
			if (_laser != null)
			{
				// Removed again in Dispose and in the finalizer, so the laser stops calling back
				// into a dead form.
				_laser.LaserUpdatedEvent += UpdateGui;
				
				lbWelcome.Text = "Synotia Monitor™";
				lbWelcome.ForeColor = ThemeColors.AlvemexBlue();
				lbLaserTypeWrite.Text = _laser.GetPortName();
                lblInterface.Text = _laser.IsUSB ? "USB" : "Serial";
				// The commercial name label is left blank for lasers whose driver is
				// LaserPlatform.Zouk.
				lbLaserCommercialName.Text = _laser.Driver == LaserPlatform.Zouk ? "" : _laser.CommercialName;
				lbLaserCommercialName.ForeColor = ThemeColors.AlvemexBlue();
				lbModelNumberWrite.Text = _laser.Model;
				lbSerialNumberWrite.Text = _laser.SerialNumber;
				// Appends to the designer caption instead of replacing it, so the caption text
				// stays in front of the version.
				lblDriver.Text += " " + _laser.FirmwareVersion;
				if (_laser.Head == LaserHead.Multiline)
				{
					// Adds one submenu entry per sub-laser, labelled "id: model wavelengthnm", for
					// example "2: M 488nm". The I-log click handler later reads the leading digits
					// of that label back as the head id.
					foreach (Laser el in _laser.getMultilineLasers().Values)
					{
						var mnuItem = new ToolStripMenuItem(el.Id + ": " + el.Model + " " + el.LaserWaveLength + "nm");
						mnuItem.Click += iLoggCurveToolStripMenuItem_Click;
						iLoggCurveToolStripMenuItem.DropDownItems.Add(mnuItem);
					}
				}

				// The head firmware label is hidden when the version is empty or the laser reports
				// that the head has no firmware. Otherwise the version is appended to the caption.
				if (string.IsNullOrEmpty(_laser.FirmwareHeadVersion) || _laser.FirmwareHeadVersion.Contains("This laser head does not have firmvare"))
				{
					lblHead.Visible = false;
				}
				else
				{
					lblHead.Text += " " + _laser.FirmwareHeadVersion;
				}
				lbOperatingHoursWrite.Text = _laser.OperatingHours + " h";

                // Model is expected to start with the wavelength before the first '-', e.g.
                // "488-100" gives 488 nm. A model with no '-' is parsed whole, and a non-numeric
                // prefix hides the wavelength label and leaves waveLength at 0.
                string[] wl = _laser.Model.Split(new char[] { '-' });
                // String.Split always returns at least one element, so this check is always true
                // and the else branch never runs.
                if (wl.Length > 0)
                {
                    if (Int32.TryParse(wl[0], out waveLength))
                    {
                        lblLaserWaveLength.Text += waveLength.ToString() + " nm";
                    }
                    else
                    {
                        lblLaserWaveLength.Visible = false;

                    }
                }
                else{
                    lblLaserWaveLength.Visible = false;
                    lbModelNumber.Visible = false;
                    lbModelNumberWrite.Visible = false;
                }
                    
				// The gradient bar is drawn only when a positive wavelength was parsed; otherwise
				// it is hidden so no color is looked up for 0 nm.
				if (waveLength>0)
					pnlWaveLengthBar.Invalidate();
				else
					pnlWaveLengthBar.Visible = false;
				
				// Rep-rate calibration is hidden when the laser does not offer the constant
				// repetition rate command at the current login level.
				if (!_laser.CommandAvailable(CommandId.EnterConstantRepetitionRate, _session.IsLoggedIn))
				{
					calibrateRepRateToolStripMenuItem.Visible = false;
				}

				// The two refresh-rate items are kept mutually exclusive, so only the mode not
				// currently in use can be chosen.
				fastToolStripMenuItem.Enabled= !_laser.PollFast;
				defaultToolStripMenuItem.Enabled= _laser.PollFast;
				
			}

			// Each login event has two handlers: one updates the title and log, the other
			// refreshes which menu items are shown.
			_session.LoggedIn += HandleLoginEvent;
			// Handlers added to the same event run in the order they were added, so the title is
			// updated before the menu items are refreshed.
			_session.LoggedIn += LoginState_Changed;
			_session.LoggedOut += HandleLogoutEvent;
			_session.LoggedOut += LoginState_Changed;
			
			// Power calibration stays disabled for this laser type regardless of login state,
			// since only Visible is changed afterwards.
			if (laser is LysaLaser)
			{
				calibratePowerToolStripMenuItem.Enabled = false;
			}
			
			// Sets the first menu state from the session's current login state, because no login
			// event has fired yet.
			UpdateGuiAccordingToLoginState();
		}
		
		/// <summary>
		/// The finalizer unsubscribes from the laser and the session so their events stop calling
		/// into this form.
		/// </summary>
		~Level2BaseForm()
		{
            if (DesignMode)
            {
                return;
            }

			if (_laser != null)
			{
				_laser.LaserUpdatedEvent -= UpdateGui;
			}
			if(_session != null) 
			{
				_session.LoggedIn -= HandleLoginEvent;
				_session.LoggedIn -= LoginState_Changed;
				_session.LoggedOut -= HandleLogoutEvent;
				_session.LoggedOut -= LoginState_Changed;
			}
		}
		
		/// <summary>
		/// Overrides should call the base method; otherwise menu visibility and the closing of
		/// login-only windows stop following the login state.
		/// </summary>
		protected virtual void LoginState_Changed(Session session)
		{
			UpdateGuiAccordingToLoginState();
		}

		/// <summary>
		/// Marks the logged-in state in the window title, which includes the application version,
		/// and writes a log line for this laser.
		/// </summary>
		protected virtual void HandleLoginEvent(Session session)
		{
			Text = "Synotia Monitor " + Application.ProductVersion.ToString() + " - More (Logged In)";
			CustomPrints.OutputLogging("Logged in", _laser);
		}


		protected virtual void HandleLogoutEvent(Session session)
		{
            Text = "Synotia Monitor " + Application.ProductVersion.ToString() + " - More";
			CustomPrints.OutputLogging("Logged out", _laser);
		}
		
		private void Level2BaseForm_Load(object sender, System.EventArgs e)
		{
			// The Load handler does nothing at design time, so layout and session access only
			// happen at run time.
			if (this.Site == null || !this.Site.DesignMode)
			{
				// Refreshes the menus again at load time, so a login change between construction
				// and loading is picked up. The maximum width is also pinned to the current width.
				UpdateGuiAccordingToLoginState();
                  // The height is capped at the primary screen height minus 50 pixels so the
                  // bottom panel stays on screen.
                  MaximumSize = new Size(this.Width, Screen.PrimaryScreen.Bounds.Height-50);  

            }
		}
		
		/// <summary>
		/// BeginInvoke queues the call and returns at once, so the label changes later on the UI
		/// thread, not before this method returns.
		/// </summary>
		private void UpdateGui(object sender, LaserUpdatedEvent e) 
		{
			// Laser updates can arrive on a non-UI thread, so the call is re-posted with
			// BeginInvoke before any label is touched.
			if (InvokeRequired)
			{
				UpdateSerialData d = new UpdateSerialData(UpdateGui);
				BeginInvoke(d, new object[] {sender, e});
				return;
			}
			
			// Only operating-hours responses change this form; all other command responses are
			// ignored.
			if (e.CommandResponse.CommandId == CommandId.GetOperatingHours)
			{
				// Reads the laser's stored hours again instead of taking a value from the event
				// arguments.
				lbOperatingHoursWrite.Text = _laser.OperatingHours + " h";
			}   
		}

		/// <summary>
		/// Closes every open tool window; their FormClosed handlers then clear the cached
		/// references.
		/// </summary>
		private void cleanup() 
		{
			// Only visible windows are closed. Closing one fires its FormClosed handler, which
			// clears the matching field. A window that exists but is hidden keeps its field set.
			if (parameterLogGUI != null && parameterLogGUI.Visible)
            {
				parameterLogGUI.Close();
            }

			if (pidMonitorGUI != null && pidMonitorGUI.Visible)
			{
				pidMonitorGUI.Close();
			}
			
			if (iLogGUI != null && iLogGUI.Visible)
			{
				iLogGUI.Close();
			}

			if (calibratePowerGUI != null && calibratePowerGUI.Visible)
			{
				calibratePowerGUI.Close();
			}
			
			if (calibrateRepRateGUI != null && calibrateRepRateGUI.Visible)
			{
				calibrateRepRateGUI.Close();
			}
		}
		
		/// <summary>
		/// Tool windows are closed before listeners are told to disconnect, so none of them keeps
		/// working against the laser.
		/// </summary>
		private void disconnectToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.cleanup();
			// The null-conditional call makes this a no-op when no owner has subscribed.
			this.Level2DisconnectEvent?.Invoke(this, new Level2DisconnectEvent());
		}

        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The menus are not updated here. They change when the session raises LoggedIn and the
			// handlers subscribed in the constructor run.
			_session.PresentLoginDialog();
		}

        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Like login, the menu change comes from the session's LoggedOut event, which also
			// closes the windows that need a login.
			_session.Logout();
		}

        private void saveCMDToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// A new dialog is created on every click, and this local variable hides the field of
			// the same name.
			System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			saveFileDialog1.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*" ;
			saveFileDialog1.FilterIndex = 0;
			if(saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				string error = string.Empty;
				// SaveCommand reports failure through its return value and the error text, which
				// is shown to the user. Success gives no message.
				if (!_laser.SaveCommand(saveFileDialog1.FileName, out error))
				{
					MessageBox.Show(error, "Error saving file");
				}
			}
		}

        private void loadCMDToolStripMenuItem_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			openFileDialog1.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*" ;
			openFileDialog1.FilterIndex = 0;
			if(openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					string error = string.Empty;
					// A path that no longer exists is skipped silently. A script error reported by
					// the laser, or any exception it throws, is shown in a message box.
					if (System.IO.File.Exists(openFileDialog1.FileName))
					{
						if (!_laser.RunCommandsFromFile(openFileDialog1.FileName, out error))
						{
							MessageBox.Show(error, "Script File Error");
						}
					}
				} catch (Exception ex) {
					MessageBox.Show(ex.Message, "Exception loading command file");
				}
			}
		}													

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Logging happens after Close, so FormClosing cleanup has already run when the message
			// is written.
			Close();
			CustomPrints.OutputLogging("Closing Level2 for laser" +_laser.SerialNumber,_laser);
		}

		private void communicationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The owner of the event decides how the command log is shown.
			this.Level2ShowComLogEvent?.Invoke(this, new Level2ShowComLogEvent());
		}

		private void pidMonitorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Each tool window is cached; a second click restores and focuses the existing window
			// instead of opening another one.
			if(pidMonitorGUI != null) 
			{
				if (pidMonitorGUI.WindowState == FormWindowState.Minimized) 
				{
					pidMonitorGUI.WindowState = FormWindowState.Normal;
				}
				pidMonitorGUI.Show();
				pidMonitorGUI.BringToFront();
				return;
			}
			try
			{
				// If the window's constructor throws, the field stays null and the failure is only
				// logged, so a later click tries again.
				pidMonitorGUI = new PIDMonitor(_laser);
				CustomPrints.OutputLogging(pidMonitorGUI.GetType()?.ToString() ?? "", _laser);
				// Clearing the field on close makes the next menu click build a new window instead
				// of showing a disposed one.
				pidMonitorGUI.FormClosed += new FormClosedEventHandler(pidMonitorClosedHandler);
				pidMonitorGUI.Show();
			}
			catch
			{
				CustomPrints.OutputLogging("Not supported laser type",_laser);
			}
			
		}


		private void pidMonitorClosedHandler(object sender, FormClosedEventArgs e)
		{
				pidMonitorGUI = null;
		}

		private void iLoggCurveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only one I-log window exists at a time, even for multiline lasers, so choosing
			// another head while one is open just brings the existing window forward.
			if(iLogGUI != null) 
			{
                if (iLogGUI.WindowState == FormWindowState.Minimized)
                {
                    iLogGUI.WindowState = FormWindowState.Normal;
                }
                iLogGUI.Show();
                iLogGUI.BringToFront();
				return;
			}
			try
			{
				// For a multiline laser, the window is opened for one sub-laser, chosen from the
				// clicked menu item.
				if (_laser.Head == LaserHead.Multiline)
                {					
                    Laser targetLaser=null;
			    	int head_id  = 0;
                    // When the sender is not a menu item, no window is created, and the null check
                    // below skips showing anything.
                    if (sender is ToolStripMenuItem)
                    {
                        if(Int32.TryParse(new string(((ToolStripMenuItem)sender).Text.TakeWhile(char.IsDigit).ToArray()), out head_id))
                        {
                            targetLaser =_laser.getMultilineLasers()[ head_id ];
                        }
                        else
    					{
    					    foreach (Laser dev in _laser.getMultilineLasers().Values) 
    					    {
    						    if (dev.Head == LaserHead.MDPL)
    						    {
    							    targetLaser = dev;
    							    break;
    						    }
    					    }
    				    }
                        // If no item id matched and no MDPL head exists, targetLaser stays null
                        // and the dereference throws, which the catch below logs as an unsupported
                        // laser type.
                        iLogGUI = new ILog(targetLaser, targetLaser.IsMilliAmpere);
                        CustomPrints.OutputLogging(iLogGUI.GetType()?.ToString() ?? "", targetLaser);
					}
            	}
				else
				{
					// A single-head laser gets its I-log window directly, using the laser's own
					// current unit setting.
					iLogGUI = new ILog(_laser, _laser.IsMilliAmpere);
					CustomPrints.OutputLogging(iLogGUI.GetType()?.ToString() ?? "", _laser);
				}
				if (iLogGUI != null)
				{
					iLogGUI.FormClosed += new FormClosedEventHandler(iLogClosedHandler);
					iLogGUI.Show();
				}
			}
			catch
			{
				CustomPrints.OutputLogging("Not supported laser type",_laser);
			}
		}

		private void iLogClosedHandler(object sender, FormClosedEventArgs e)
		{

			// The I-log window is disposed explicitly here, unlike the other tool windows, whose
			// references are only cleared on close.
			if (iLogGUI !=null && !iLogGUI.IsDisposed)
			{
				iLogGUI.Dispose();
			}
			iLogGUI = null;
		}

        private void parameterLoggingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(parameterLogGUI != null) 
			{
                if (parameterLogGUI.WindowState == FormWindowState.Minimized)
                {
                    parameterLogGUI.WindowState = FormWindowState.Normal;
                }
                parameterLogGUI.Show();
                parameterLogGUI.BringToFront();
				return;
			}
			try
			{
				// Follows the same pattern as the other tool windows: a failed construction is
				// only logged, and the field stays null.
				parameterLogGUI = new ParameterLog(_laser);
				parameterLogGUI.FormClosed += new FormClosedEventHandler(parameterLogClosedHandler);
				parameterLogGUI.Show();
			}
			catch
			{
				CustomPrints.OutputLogging("Not supported laser type",_laser);
			}
		}

		private void parameterLogClosedHandler(object sender, FormClosedEventArgs e)
		{
			parameterLogGUI = null;
		}
		
		private void calibratePowerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Power calibration is never opened for multiline lasers, even though the menu item
			// may be visible.
			if (_laser.Head == LaserHead.Multiline)
			{
				return;
			}
			if(calibratePowerGUI != null) 
			{
                if (calibratePowerGUI.WindowState == FormWindowState.Minimized)
                {
                    calibratePowerGUI.WindowState = FormWindowState.Normal;
                }
                calibratePowerGUI.Show();
                calibratePowerGUI.BringToFront();
				return;
			}
			try
			{
				calibratePowerGUI = new CalibratePower(_laser);
				calibratePowerGUI.FormClosed += new FormClosedEventHandler(calibratePowerClosedHandler);
				calibratePowerGUI.Show();
			}
			catch
			{
				CustomPrints.OutputLogging("Not supported laser type",_laser);
			}
		}

		private void calibratePowerClosedHandler(object sender, FormClosedEventArgs e)
		{
			calibratePowerGUI = null;
		}
		
		/// <summary>
		/// Also runs from the constructor and from Load, so it needs the session and laser to be
		/// set before either point.
		/// </summary>
		private void UpdateGuiAccordingToLoginState() 
		{
			// Command load and save, PID monitor, I-log, refresh rate and calibration items are
			// shown only while logged in. The Login and Logout items are always enabled opposite
			// to each other.
			loadCMDToolStripMenuItem.Visible = _session.IsLoggedIn;
			saveCMDToolStripMenuItem.Visible = _session.IsLoggedIn;
			loginToolStripMenuItem.Enabled = !_session.IsLoggedIn;
			logoutToolStripMenuItem.Enabled = _session.IsLoggedIn;
			pidMonitorToolStripMenuItem.Visible = _session.IsLoggedIn;
			iLoggCurveToolStripMenuItem.Visible = _session.IsLoggedIn;
			readAllRefreshrateToolStripMenuItem.Visible = _session.IsLoggedIn;
			
			calibratePowerToolStripMenuItem.Visible = _session.IsLoggedIn;
			// OdinNb heads never show power calibration, even when logged in; this check must come
			// after the login-based assignment.
			if (_laser.Head == LaserHead.OdinNb)
			{
				calibratePowerToolStripMenuItem.Visible = false;
			}
			
			// Visibility follows the login state first, then the command check can hide the item,
			// which repeats the constructor's test with the current login state.
			calibrateRepRateToolStripMenuItem.Visible = _session.IsLoggedIn; 
			if (!_laser.CommandAvailable(CommandId.EnterConstantRepetitionRate, _session.IsLoggedIn))
			{
				calibrateRepRateToolStripMenuItem.Visible = false;
			}
			
			
			// Disabling is never reversed here, so these heads keep the I-log item disabled for
			// the life of the form.
			if (_laser.Head == LaserHead.MLD || _laser.Head == LaserHead.MLD_No_PD || _laser.Head == LaserHead.TorXe || _laser.Head == LaserHead.TorXs) 
			{
				iLoggCurveToolStripMenuItem.Enabled = false;
			}

			// On logout, windows that need login are closed; parameter logging and rep-rate
			// calibration stay open.
			if (!_session.IsLoggedIn)
			{
				if (pidMonitorGUI != null && pidMonitorGUI.Visible)
				{
					pidMonitorGUI.Close();
				}
				if (iLogGUI != null && iLogGUI.Visible) 
				{
					iLogGUI.Close();
				}
				
				if (calibratePowerGUI != null && calibratePowerGUI.Visible)
				{
					calibratePowerGUI.Close();
				}
			}
		}
		/// <summary>
		/// At 180 degrees the gradient runs right to left: the form background is at the right edge
		/// and the wavelength color is at the left. The bar is hidden when no wavelength was
		/// parsed, so this normally runs only with a positive wavelength.
		/// </summary>
		private void pnlWaveLengthBar_Paint(object sender, PaintEventArgs e)
        {
			// The gradient runs at 180 degrees from the form background to the color for
			// waveLength across the bar.
			LinearGradientBrush linearGradientBrush = new LinearGradientBrush(pnlWaveLengthBar.ClientRectangle,BackColor,belvoRix.Logic.WaveLength2Color.getColor(waveLength), 180);
            e.Graphics.FillRectangle(linearGradientBrush, pnlWaveLengthBar.ClientRectangle);
        }
		
		/// <summary>
		/// Closing the form first closes every open tool window, so none of them outlives this
		/// form.
		/// </summary>
		private void Level2BaseForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			this.cleanup();
		}

		private void calibrateRepRateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(calibrateRepRateGUI != null) 
			{
                if (calibrateRepRateGUI.WindowState == FormWindowState.Minimized)
                {
                    calibrateRepRateGUI.WindowState = FormWindowState.Normal;
                }
                calibrateRepRateGUI.Show();
                calibrateRepRateGUI.BringToFront();
				return;
			}
			try
			{
				calibrateRepRateGUI = new CalibrateRepRate(_laser);
				calibrateRepRateGUI.FormClosed += new FormClosedEventHandler(calibrateRepRateClosedHandler);
				calibrateRepRateGUI.Show();
			}
			catch
			{
				CustomPrints.OutputLogging("Not supported laser type",_laser);
			}
		}

		private void calibrateRepRateClosedHandler(object sender, FormClosedEventArgs e)
		{
			calibrateRepRateGUI = null;
		}
		
		
		/// <summary>
		/// Keeps the two refresh-rate items mutually exclusive after the switch, in the same way
		/// the constructor set them from PollFast.
		/// </summary>
		private void fastToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_laser.SetFastRefresRate(true);
			fastToolStripMenuItem.Enabled= false;
			defaultToolStripMenuItem.Enabled= true;
		}
		
		
		private void defaultToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Switches the laser back to the default polling rate and makes only the Fast item
			// available again.
			_laser.SetFastRefresRate(false);
			fastToolStripMenuItem.Enabled= true;
			defaultToolStripMenuItem.Enabled= false;
		}
		
		private void Form_Shown(object sender, System.EventArgs e) {
			// The first Shown event records the height and grows the form by the bottom panel
			// height, so that panel is not clipped. Later Shown events leave the size alone.
			if (_initialHeight == 0)
			{
				// For example, a Height of 642 at the first Shown event, plus the 21-pixel bottom
				// panel, grows the form to 663, and SizeChanged then keeps it at least that tall.
				_initialHeight = Height;
				Size = new Size (Width, _initialHeight + bottomPanel.Height);
			}
		}
		
		// Mono's Form.OnLayout returns before laying out the children of an auto-sized form that
		// keeps its size, so the flow panels kept their designed size and wrapped groups out of sight.
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			LayoutEngine.Layout(this, levent);
		}

		private void Form_SizeChanged(object sender, EventArgs e)
		{
			// The form can never shrink below the height recorded when it was first shown plus the
			// bottom panel height.
			if (Height < _initialHeight + bottomPanel.Height)
			{
				Size = new Size (Width, _initialHeight + bottomPanel.Height);
			}
		}

		/// <summary>
		/// Removing a handler that is not subscribed has no effect, so it does not matter whether
		/// the finalizer also unsubscribes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing && _laser != null)
			{
				_laser.LaserUpdatedEvent -= UpdateGui;
			}
			if (disposing && _session != null)
			{
				_session.LoggedIn -= HandleLoginEvent;
				_session.LoggedIn -= LoginState_Changed;
				_session.LoggedOut -= HandleLogoutEvent;
				_session.LoggedOut -= LoginState_Changed;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and places the controls and connects the menu click handlers and the
		/// FormClosing, Shown and SizeChanged handlers. The bottom panel is docked at the bottom
		/// with the 21-pixel height that the height calculations use. The Connect item starts
		/// hidden and disabled, and Logout starts disabled.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Level2BaseForm));
			this.lbWelcome = new System.Windows.Forms.Label();
			this.pbLogotype = new System.Windows.Forms.PictureBox();
			this.pnlWaveLengthBar = new System.Windows.Forms.Panel();
			this.lbOperatingHoursWrite = new System.Windows.Forms.Label();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.lblHead = new System.Windows.Forms.Label();
			this.lblInterface = new System.Windows.Forms.Label();
			this.lblDriver = new System.Windows.Forms.Label();
			this.lblLaserWaveLength = new System.Windows.Forms.Label();
			this.lbLaserCommercialName = new System.Windows.Forms.Label();
			this.lbSerialNumberWrite = new System.Windows.Forms.Label();
			this.lbModelNumberWrite = new System.Windows.Forms.Label();
			this.lbLaserTypeWrite = new System.Windows.Forms.Label();
			this.lbLaserNr = new System.Windows.Forms.Label();
			this.lbOperatingHours = new System.Windows.Forms.Label();
			this.lbSerialNumber = new System.Windows.Forms.Label();
			this.lbModelNumber = new System.Windows.Forms.Label();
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
			this.iLoggCurveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.parameterLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.calibratePowerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.calibrateRepRateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.readAllRefreshrateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fastToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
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
			this.lbWelcome.Text = "Synotia Monitor";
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
			// pnlWaveLengthBar
			// 
			this.pnlWaveLengthBar.AutoSize = true;
			this.pnlWaveLengthBar.BackColor = System.Drawing.Color.Transparent;
			this.pnlWaveLengthBar.Location = new System.Drawing.Point(161, 114);
			this.pnlWaveLengthBar.Name = "pnlWaveLengthBar";
			this.pnlWaveLengthBar.Size = new System.Drawing.Size(409, 6);
			this.pnlWaveLengthBar.TabIndex = 66;
			this.pnlWaveLengthBar.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlWaveLengthBar_Paint);
			// 
			// lbOperatingHoursWrite
			// 
			this.lbOperatingHoursWrite.AutoSize = true;
			this.lbOperatingHoursWrite.BackColor = System.Drawing.Color.Transparent;
			this.lbOperatingHoursWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbOperatingHoursWrite.Location = new System.Drawing.Point(517, 90);
			this.lbOperatingHoursWrite.Name = "lbOperatingHoursWrite";
			this.lbOperatingHoursWrite.Size = new System.Drawing.Size(19, 13);
			this.lbOperatingHoursWrite.TabIndex = 65;
			this.lbOperatingHoursWrite.Text = "    ";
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
			// lbLaserCommercialName
			// 
			this.lbLaserCommercialName.AutoSize = true;
			this.lbLaserCommercialName.BackColor = System.Drawing.Color.Transparent;
			this.lbLaserCommercialName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbLaserCommercialName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
			this.lbLaserCommercialName.Location = new System.Drawing.Point(11, 52);
			this.lbLaserCommercialName.Name = "lbLaserCommercialName";
			this.lbLaserCommercialName.Size = new System.Drawing.Size(49, 20);
			this.lbLaserCommercialName.TabIndex = 51;
			this.lbLaserCommercialName.Text = "Zouk";
			// 
			// lbSerialNumberWrite
			// 
			this.lbSerialNumberWrite.AutoSize = true;
			this.lbSerialNumberWrite.BackColor = System.Drawing.Color.Transparent;
			this.lbSerialNumberWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbSerialNumberWrite.Location = new System.Drawing.Point(382, 90);
			this.lbSerialNumberWrite.Name = "lbSerialNumberWrite";
			this.lbSerialNumberWrite.Size = new System.Drawing.Size(16, 13);
			this.lbSerialNumberWrite.TabIndex = 50;
			this.lbSerialNumberWrite.Text = "   ";
			// 
			// lbModelNumberWrite
			// 
			this.lbModelNumberWrite.AutoSize = true;
			this.lbModelNumberWrite.BackColor = System.Drawing.Color.Transparent;
			this.lbModelNumberWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbModelNumberWrite.Location = new System.Drawing.Point(164, 90);
			this.lbModelNumberWrite.Name = "lbModelNumberWrite";
			this.lbModelNumberWrite.Size = new System.Drawing.Size(16, 13);
			this.lbModelNumberWrite.TabIndex = 49;
			this.lbModelNumberWrite.Text = "   ";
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
			// lbOperatingHours
			// 
			this.lbOperatingHours.AutoSize = true;
			this.lbOperatingHours.BackColor = System.Drawing.Color.Transparent;
			this.lbOperatingHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbOperatingHours.Location = new System.Drawing.Point(460, 90);
			this.lbOperatingHours.Name = "lbOperatingHours";
			this.lbOperatingHours.Size = new System.Drawing.Size(56, 13);
			this.lbOperatingHours.TabIndex = 45;
			this.lbOperatingHours.Text = "Operation:";
			// 
			// lbSerialNumber
			// 
			this.lbSerialNumber.AutoSize = true;
			this.lbSerialNumber.BackColor = System.Drawing.Color.Transparent;
			this.lbSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbSerialNumber.Location = new System.Drawing.Point(346, 90);
			this.lbSerialNumber.Name = "lbSerialNumber";
			this.lbSerialNumber.Size = new System.Drawing.Size(30, 13);
			this.lbSerialNumber.TabIndex = 43;
			this.lbSerialNumber.Text = "S/N:";
			// 
			// lbModelNumber
			// 
			this.lbModelNumber.AutoSize = true;
			this.lbModelNumber.BackColor = System.Drawing.Color.Transparent;
			this.lbModelNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbModelNumber.Location = new System.Drawing.Point(126, 90);
			this.lbModelNumber.Name = "lbModelNumber";
			this.lbModelNumber.Size = new System.Drawing.Size(32, 13);
			this.lbModelNumber.TabIndex = 42;
			this.lbModelNumber.Text = "M/N:";
			// 
			// menuStrip
			// 
			this.menuStrip.BackColor = System.Drawing.Color.Transparent;
			this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.optionsToolStripMenuItem});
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
			this.iLoggCurveToolStripMenuItem,
			this.parameterLoggingToolStripMenuItem,
			this.calibratePowerToolStripMenuItem,
			this.calibrateRepRateToolStripMenuItem,
			this.readAllRefreshrateToolStripMenuItem});
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
			this.optionsToolStripMenuItem.Text = "Tools";
			// 
			// communicationToolStripMenuItem
			// 
			this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
			this.communicationToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.communicationToolStripMenuItem.Text = "Commands";
			this.communicationToolStripMenuItem.Click += new System.EventHandler(this.communicationToolStripMenuItem_Click);
			// 
			// pidMonitorToolStripMenuItem
			// 
			this.pidMonitorToolStripMenuItem.Name = "pidMonitorToolStripMenuItem";
			this.pidMonitorToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.pidMonitorToolStripMenuItem.Text = "PID monitor";
			this.pidMonitorToolStripMenuItem.Click += new System.EventHandler(this.pidMonitorToolStripMenuItem_Click);
			// 
			// iLoggCurveToolStripMenuItem
			// 
			this.iLoggCurveToolStripMenuItem.Name = "iLoggCurveToolStripMenuItem";
			this.iLoggCurveToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.iLoggCurveToolStripMenuItem.Text = "I logg curve";
			this.iLoggCurveToolStripMenuItem.Click += new System.EventHandler(this.iLoggCurveToolStripMenuItem_Click);
			// 
			// parameterLoggingToolStripMenuItem
			// 
			this.parameterLoggingToolStripMenuItem.Name = "parameterLoggingToolStripMenuItem";
			this.parameterLoggingToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.parameterLoggingToolStripMenuItem.Text = "Parameter logging";
			this.parameterLoggingToolStripMenuItem.Click += new System.EventHandler(this.parameterLoggingToolStripMenuItem_Click);
			// 
			// calibratePowerToolStripMenuItem
			// 
			this.calibratePowerToolStripMenuItem.Name = "calibratePowerToolStripMenuItem";
			this.calibratePowerToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.calibratePowerToolStripMenuItem.Text = "Calibrate power";
			this.calibratePowerToolStripMenuItem.Click += new System.EventHandler(this.calibratePowerToolStripMenuItem_Click);
			// 
			// calibrateRepRateToolStripMenuItem
			// 
			this.calibrateRepRateToolStripMenuItem.Name = "calibrateRepRateToolStripMenuItem";
			this.calibrateRepRateToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.calibrateRepRateToolStripMenuItem.Text = "Calibrate Rep rate";
			this.calibrateRepRateToolStripMenuItem.Click += new System.EventHandler(this.calibrateRepRateToolStripMenuItem_Click);
			// 
			// readAllRefreshrateToolStripMenuItem
			// 
			this.readAllRefreshrateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fastToolStripMenuItem,
			this.defaultToolStripMenuItem});
			this.readAllRefreshrateToolStripMenuItem.Name = "readAllRefreshrateToolStripMenuItem";
			this.readAllRefreshrateToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.readAllRefreshrateToolStripMenuItem.Text = "Read all refresh rate";
			// 
			// fastToolStripMenuItem
			// 
			this.fastToolStripMenuItem.Name = "fastToolStripMenuItem";
			this.fastToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.fastToolStripMenuItem.Text = "Fast";
			this.fastToolStripMenuItem.Click += new System.EventHandler(this.fastToolStripMenuItem_Click);
			// 
			// defaultToolStripMenuItem
			// 
			this.defaultToolStripMenuItem.Name = "defaultToolStripMenuItem";
			this.defaultToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.defaultToolStripMenuItem.Text = "Default";
			this.defaultToolStripMenuItem.Click += new System.EventHandler(this.defaultToolStripMenuItem_Click);
			// 
			// Level2BaseForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(584, 603);
			this.Controls.Add(this.lbWelcome);
			this.Controls.Add(this.pbLogotype);
			this.Controls.Add(this.pnlWaveLengthBar);
			this.Controls.Add(this.lbOperatingHoursWrite);
			this.Controls.Add(this.bottomPanel);
			this.Controls.Add(this.lblLaserWaveLength);
			this.Controls.Add(this.lbLaserCommercialName);
			this.Controls.Add(this.lbSerialNumberWrite);
			this.Controls.Add(this.lbModelNumberWrite);
			this.Controls.Add(this.lbLaserTypeWrite);
			this.Controls.Add(this.lbLaserNr);
			this.Controls.Add(this.lbOperatingHours);
			this.Controls.Add(this.lbSerialNumber);
			this.Controls.Add(this.lbModelNumber);
			this.Controls.Add(this.menuStrip);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "Level2BaseForm";
			this.Text = "Synotia Monitor - More";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Level2BaseForm_FormClosing);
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
	}
}
