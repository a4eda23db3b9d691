/*
 * Shows the live status of one connected laser and hosts the tool windows that work on it. The
 * constructor binds the child controls to the laser and the session and adds a measurement row for
 * each reading the device reports. The laser's command-completed event is moved onto the UI
 * thread, updates the name or hours label, and then reruns UpdateGui. UpdateGui re-reads device
 * properties and shows or hides the logged-in menu items. Login and logout also rerun UpdateGui
 * and toggle the measured-parameters panel. Saving a macro takes two steps: the menu click starts
 * a device memory readout, and the save dialog opens only when MemoryReadoutFinished fires.
 */
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.GUI;
using belvoRix.Lysa.Model;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Management.Instrumentation;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace belvoRix.Lysa.ViewController
{
    public partial class MoreWindow : CustomForm
    {
        /// <summary>
        /// The displayed laser; the constructor subscribes to its events and Dispose unsubscribes
        /// from them.
        /// </summary>
        protected Lysa.Model.Laser _laser;
        protected Session _session;
        /// <summary>
        /// Each tool-window field is null while no window of that kind exists. A menu click creates
        /// the window, and its FormClosed handler resets the field, so the next click builds a
        /// fresh one.
        /// </summary>
        private ParameterLog parameterLogGUI;
        private PIDMonitor pidMonitorGUI;
        private ILog iLogGUI;
        private PowerCalibrationWindow powerCalibrationWindow;

        /// <summary>
        /// Raised by the Disconnect menu item after the tool windows are closed; this window does
        /// not disconnect anything itself.
        /// </summary>
        public event EventHandler<MoreWindowDisconnectEvent> Level2DisconnectEvent;
        /// <summary>
        /// Raised by the Commands menu item; whoever listens decides what to show.
        /// </summary>
        public event EventHandler<MoreWindowShowCliWindowEvent> Level2ShowComLogEvent;

        /// <summary>
        /// Same signature as OnLaserGetCommandResponse, which takes the command path whose response
        /// arrived.
        /// </summary>
        public delegate void OnLaserGetCommandResponseDelegate(CommandPath commandContext);

        /// <summary>
        /// Builds the controls only, leaving _laser and _session unset.
        /// </summary>
        public MoreWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wires the window to one laser and one session. The order matters: InitializeComponent
        /// must run before any control is touched, and _laser and _session must be set before
        /// UpdateGui reads them.
        /// </summary>
        public MoreWindow(Lysa.Model.Laser laser, Session session)
        {
            // In design mode it returns before InitializeComponent, so no controls are built.
            if (DesignMode)
                return;

            // Sets both the formatting culture and the UI culture of the whole current thread to
            // en-US, not just this form's. This affects every later number formatting on that
            // thread.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            InitializeComponent();
            _session = session;
            _laser = laser;
            _productNameLabel.Text = _laser.Name;
            _menuStrip.ForeColor = Color.White;

            // DoubleBuffered is a protected property of Control, so it is set through reflection
            // on the wavelength bar to avoid flicker when its gradient repaints.
            typeof(Panel).InvokeMember("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null, _wavelengthColorPanel, new object[] { true });
            _laser.GetCommandCompletedEventHandler += OnLaserGetCommandResponse;
            _laser.MemoryReadoutFinished += OnMemoryReadoutIsFinished;            

            // Unbranded builds get a generic title and no icon. UpdateGui then replaces the title
            // with the versioned text from UpdateWindowName.
            if (!Registry.Instance.Branded)
            {
                this.Text = "Laser Monitor";
                this.ShowIcon = false;
            }

            _portNameLabel.Text = _laser.GetPortName();
            _usbOrRs232Label.Text = _laser.IsUSB ? "USB" : "Serial";
            _firmwareVersionValueLabel.Text = _laser.FirmwareVersion;
            UpdateGui();
            // The bar is shown only for a positive wavelength, because the paint handler picks its
            // colour from that value.
            _wavelengthColorPanel.Visible = _laser.WaveLength > 0;

            // Fast and Default work as a toggle: the item for the mode already in use is disabled.
            // The click handlers keep this rule.
            fastToolStripMenuItem.Enabled = !laser.PollFast;
            defaultToolStripMenuItem.Enabled = laser.PollFast;
            UpdateWindowName(session);
            // These handlers run the full UpdateGui on login and logout; the pair added below only
            // toggles the measured-parameters panel. Dispose removes all four.
            _session.LoggedIn += new Session.LoggedInHandler(LoginState_Changed);
            _session.LoggedOut += new Session.LoggedOutHandler(LoginState_Changed);

            // Enabled here, but UpdateGui shows this item only while logged in.
            this.calibratePowerToolStripMenuItem.Enabled = true;
            this.calibrateRepRateToolStripMenuItem.Enabled = false;

            _measuredParameters.Visible = session.IsLoggedIn;
            session.LoggedIn += OnLogInStatus_Changed;
            session.LoggedOut += OnLogInStatus_Changed;

            // Each child control gets the session first and then the laser. The autostart control
            // also gets the warmup runmode, only when the laser has one.
            _autostartControl.SetupWith(session);
            _tecsControl.SetupWith(session);
            _runmodesControl.SetupWith(session);

            _tecsControl.SetupWith(laser);
            ledStatusControl1.SetupWith(laser);
            _runmodesControl.SetupWith(laser);
            _measuredParameters.SetupWith(laser);
            _measuredParametersForUsers.SetupWith(laser);
            _autostartControl.SetupWith(laser);
            faultStatusControl.SetupWith(laser);

            if (laser.WarmupRunmode != null)
            {
                _autostartControl.SetupWith(laser.WarmupRunmode);
            }

            // A row is added only for a reading the device reports. The first row goes at index 0
            // and each later one at NumberOfDelegates(), so rows are appended in this order. For
            // example, without a current reading, Measured Power lands at index 0. Each delegate
            // reads and converts the value when it is called, in the laser's current, power or
            // frequency unit.
            if (_laser.HasDeviceProperty(CommandPath.laser1__current__reading))
                _measuredParametersForUsers.AddDelegate(0, 0, "Measured Diode Current", delegate () { return _laser.GetDeviceProperty(CommandPath.laser1__current__reading, "", "").ToCurrent(_laser.CurrentUnit).ToString(_laser.CurrentUnit) + " " + _laser.CurrentUnit; });

            if (_laser.HasDeviceProperty(CommandPath.laser1__power__reading))
                _measuredParametersForUsers.AddDelegate(_measuredParametersForUsers.NumberOfDelegates(), 0, "Measured Power", delegate () { return _laser.GetDeviceProperty(CommandPath.laser1__power__reading, "", "").ToPower(_laser.PowerUnit).ToString(_laser.PowerUnit) + " " + _laser.PowerUnit; });

            if (_laser.HasDeviceProperty(CommandPath.laser1__reprate__reading))
                _measuredParametersForUsers.AddDelegate(_measuredParametersForUsers.NumberOfDelegates(), 0, "Measured Rep. Rate", delegate () { return _laser.GetDeviceProperty(CommandPath.laser1__reprate__reading,"","").ToFrequency(_laser.FrequencyUnit).ToString(_laser.FrequencyUnit) + " " + _laser.FrequencyUnit; });

            // These rows fall back to "0" when the property has no value and are formatted with
            // two decimals in en-US, so a reading of 3.14159 shows as "3.14 V".
            if (_laser.HasDeviceProperty(CommandPath.laser1__anode__voltage__reading))
                _measuredParameters.AddDelegate(0, 0, "Laser Diode Voltage", delegate () { return (laser.GetDeviceProperty(CommandPath.laser1__anode__voltage__reading, "", "0").ToDouble()).ToString("0.00", new CultureInfo("en-US")) + " V"; });

            if (_laser.HasDeviceProperty(CommandPath.system__board__main__temperature))
                _measuredParameters.AddDelegate(_measuredParameters.NumberOfDelegates(), 0, "Main Board Temperature", delegate () { return (laser.GetDeviceProperty(CommandPath.system__board__main__temperature, "", "0").ToDouble()).ToString("0.00",new CultureInfo("en-US")) + " °C"; });

            if (_laser.HasDeviceProperty(CommandPath.system__board__driver__temperature))
                _measuredParameters.AddDelegate(_measuredParameters.NumberOfDelegates(), 0, "Driver Board Temperature", delegate () { return (laser.GetDeviceProperty(CommandPath.system__board__driver__temperature, "", "0").ToDouble()).ToString("0.00", new CultureInfo("en-US")) + " °C"; });

            if (_laser.HasDeviceProperty(CommandPath.laser1__photodiode__voltage__reading))
                _measuredParameters.AddDelegate(_measuredParameters.NumberOfDelegates(), 0, "Photodiode Voltage", delegate () { return (laser.GetDeviceProperty(CommandPath.laser1__photodiode__voltage__reading, "", "0").ToDouble()).ToString("0.00", new CultureInfo("en-US")) + " V"; });

            // With no rows, the panel is hidden at construction, even when the session is logged
            // in.
            if (_measuredParameters.NumberOfDelegates() == 0)
            {
                _measuredParameters.Visible = false;
            }
        }

        /// <summary>
        /// Detaches every laser and session handler before the base disposal, so these events no
        /// longer reach the disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse;
            _laser.MemoryReadoutFinished -= OnMemoryReadoutIsFinished;
            _session.LoggedIn -= LoginState_Changed;
            _session.LoggedOut -= LoginState_Changed;
            _session.LoggedIn -= OnLogInStatus_Changed;
            _session.LoggedOut -= OnLogInStatus_Changed;

            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Virtual, so a derived window can extend it. UpdateGui runs inside an extra suspend and
        /// resume of layout.
        /// </summary>
        protected virtual void LoginState_Changed(Session session)
        {
            SuspendLayout();
            UpdateGui();
            ResumeLayout();
        }

        /// <summary>
        /// Builds the title as a brand prefix, then Application.ProductVersion, then " - More",
        /// plus " (Logged In)" while the session is logged in.
        /// </summary>
        private void UpdateWindowName(Session session)
        {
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

        /// <summary>
        /// Outside the designer, refreshes the view and caps the height at the primary screen
        /// height minus 50 pixels, keeping the current width. AutoSize is then turned off.
        /// </summary>
        private void MoreWindow_Load(object sender, EventArgs e)
        {
            if (Site == null || !Site.DesignMode)
            {
                UpdateGui();
                MaximumSize = new Size(Width, Screen.PrimaryScreen.Bounds.Height - 50);
                AutoSize = false;
            }
        }

        /// <summary>
        /// Laser events can arrive on another thread. With a handle, the call is posted back
        /// through BeginInvoke. Without a handle, the update is dropped. An exception from
        /// BeginInvoke, for example when the handle goes away between the check and the call, is
        /// swallowed.
        /// </summary>
        private void OnLaserGetCommandResponse(CommandPath commandPath)
        {
            if (InvokeRequired || !this.IsHandleCreated)
            {
                if (IsHandleCreated)
                {
                    Action action = () => { OnLaserGetCommandResponse(commandPath); };
                    try
                    {
                        this.BeginInvoke(action);
                    }
                    catch { }
                }
                return;
            }

            // Only name and hours responses set a label directly; every path, default included,
            // ends with a full UpdateGui.
            switch (commandPath)
            {
            case CommandPath.system__model__name:
            case CommandPath.system__custom__name:
                _productNameLabel.Text = _laser.Name;
                break;
            case CommandPath.laser1__hours:
                _operatingHoursLabel.Text = _laser.OperatingHours+" h";
                break;
            default:
                break;
            }

            SuspendLayout();
            UpdateGui();
            ResumeLayout();
        }

        /// <summary>
        /// Closes only the tool windows that exist and are visible; each window's FormClosed
        /// handler then resets its field.
        /// </summary>
        private void cleanup()
        {
            if (parameterLogGUI != null && parameterLogGUI.Visible)
                parameterLogGUI.Close();
            if (pidMonitorGUI != null && pidMonitorGUI.Visible)
                pidMonitorGUI.Close();
            if (iLogGUI != null && iLogGUI.Visible)
                iLogGUI.Close();
            if (powerCalibrationWindow != null && powerCalibrationWindow.Visible)
                powerCalibrationWindow.Close();
        }

        /// <summary>
        /// Tool windows are closed first, so none is left open once listeners handle the
        /// disconnect.
        /// </summary>
        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cleanup();
            this.Level2DisconnectEvent?.Invoke(this, new MoreWindowDisconnectEvent());
        }
        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _session.PresentLoginDialog(this);
        }
        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _session.Logout();
        }

        /// <summary>
        /// The save only starts a readout here. If the start fails, the user is asked to retry. If
        /// it succeeds, OnMemoryReadoutIsFinished opens the save dialog later.
        /// </summary>
        private void saveCMDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this._laser.StartFetchingStorageFromDevice())
                MessageBox.Show(@"Something went wrong, please try again");
        }

        /// <summary>
        /// Called from the laser's MemoryReadoutFinished event, which can fire off the UI thread,
        /// so it reposts itself with BeginInvoke.
        /// </summary>
        public void OnMemoryReadoutIsFinished()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => OnMemoryReadoutIsFinished()));
                return;
            }

            // This local dialog shadows the designer field of the same name. Cancelling the dialog
            // does nothing.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 0;
            string error = @"";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!_laser.SaveCommand(saveFileDialog1.FileName, out error))
                {
                    // An empty or null error text is replaced with a generic message.
                    MessageBox.Show(string.IsNullOrEmpty(error) ? "Unknown error occurred while saving the file." : error, "Error saving file");
                }
            }
        }

        /// <summary>
        /// async void, so anything not caught below would go to the UI thread's exception handling.
        /// </summary>
        private async void loadCMDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
            ofd.FilterIndex = 0;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string error = string.Empty;
                    // A missing file is skipped without any message.
                    if (System.IO.File.Exists(ofd.FileName))
                    {
                        // Waits until the laser has finished fetching values from the device
                        // before the macro file is loaded. Exceptions thrown while waiting are
                        // caught below as well.
                        await _laser.WaitForIsFetchingValuesFromDevice();
                        _laser.LoadMacroFile(ofd.FileName, out error);                        
                        if (!error.IsEmpty())
                        {
                            MessageBox.Show(error, @"Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, @"Exception loading command file");
                }
            }
        }

        /// <summary>
        /// The window is closed first and the log entry written after.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
            CustomPrints.OutputLogging("Closing Level2 for laser" + _laser.SerialNumber,_laser);
        }

        private void communicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Level2ShowComLogEvent?.Invoke(this, new MoreWindowShowCliWindowEvent());
        }

        /// <summary>
        /// Keeps at most one PID monitor. An existing one is restored if minimised and brought to
        /// the front.
        /// </summary>
        private void _pidMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (pidMonitorGUI != null)
            {
                if (pidMonitorGUI.WindowState == FormWindowState.Minimized)
                    pidMonitorGUI.WindowState = FormWindowState.Normal;
                pidMonitorGUI.Show();
                pidMonitorGUI.BringToFront();
            }
            else
            {
                try
                {
                    pidMonitorGUI = new PIDMonitor(_laser);
                    // New tool windows open centred over this window, at X + (this width − child
                    // width) / 2. For example, this window at X=100, 604 wide, and a 400-wide
                    // child give X = 100 + 102 = 202; Y is worked out the same way.
                    pidMonitorGUI.Location = new Point(this.Location.X + (this.Size.Width - pidMonitorGUI.Size.Width) / 2, this.Location.Y + (this.Size.Height - pidMonitorGUI.Size.Height) / 2);
                    CustomPrints.OutputLogging(pidMonitorGUI.GetType()?.ToString(), _laser);
                    pidMonitorGUI.FormClosed += new FormClosedEventHandler(pidMonitorClosedHandler);
                    pidMonitorGUI.Show();
                }
                catch
                {
                    CustomPrints.OutputLogging("Not supported laser type", _laser);
                }
            }
        }

        /// <summary>
        /// Only toggles the measured-parameters panel; the menu changes come from
        /// LoginState_Changed.
        /// </summary>
        private void OnLogInStatus_Changed(Session session)
        {
            _measuredParameters.Visible = session.IsLoggedIn;
        }

        private void pidMonitorClosedHandler(object sender, FormClosedEventArgs e)
        {
            pidMonitorGUI = null;
        }
        //open output current log monitor window
        private void iLoggCurveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (iLogGUI != null)
            {
                if (iLogGUI.WindowState == FormWindowState.Minimized)
                {
                    iLogGUI.WindowState = FormWindowState.Normal;
                }
                iLogGUI.Location = new Point(this.Location.X + (this.Size.Width - iLogGUI.Size.Width) / 2, this.Location.Y + (this.Size.Height - iLogGUI.Size.Height) / 2);
                iLogGUI.Show();
                iLogGUI.BringToFront();
            }
            else
            {
                try
                {
                    // Passes the laser's flag for showing current in milliamperes.
                    iLogGUI = new ILog(_laser, _laser.PresentCurrentInMilliamperes);
                    CustomPrints.OutputLogging(iLogGUI.GetType()?.ToString(), _laser);
                    if (iLogGUI != null)
                    {
                        iLogGUI.FormClosed += new FormClosedEventHandler(iLogClosedHandler);
                        iLogGUI.Location = new Point(this.Location.X + (this.Size.Width - iLogGUI.Size.Width) / 2, this.Location.Y + (this.Size.Height - iLogGUI.Size.Height) / 2);
                        iLogGUI.Show();
                    }
                }
                catch
                {
                    CustomPrints.OutputLogging("Not supported laser type",_laser);
                }
                
            }
        }

        /// <summary>
        /// Disposes the window if it is not already disposed, then clears the field so the next
        /// click creates a new one.
        /// </summary>
        private void iLogClosedHandler(object sender, FormClosedEventArgs e)
        {
            if (iLogGUI != null && !iLogGUI.IsDisposed)
            {
                iLogGUI.Dispose();
            }
            iLogGUI = null;
        }

        /// <summary>
        /// The parameter log is not restricted by login: UpdateGui neither hides its menu item nor
        /// closes it on logout. Only cleanup closes it.
        /// </summary>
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
            }
            else
            {
                try
                {
                    parameterLogGUI = new ParameterLog(this._laser);
                    parameterLogGUI.FormClosed += new FormClosedEventHandler(parameterLogClosedHandler);
                    parameterLogGUI.Location = new Point(this.Location.X + (this.Size.Width - parameterLogGUI.Size.Width) / 2, this.Location.Y + (this.Size.Height - parameterLogGUI.Size.Height) / 2);
                    parameterLogGUI.Show();
                }
                catch
                {
                    CustomPrints.OutputLogging("Not supported laser type", _laser);
                }
            }
        }

        private void parameterLogClosedHandler(object sender, FormClosedEventArgs e)
        {
            parameterLogGUI = null;
        }

        /// <summary>
        /// Same single-instance pattern as the PID monitor, with the window centred over this one
        /// on creation.
        /// </summary>
        private void calibratePowerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (powerCalibrationWindow != null)
            {
                if (powerCalibrationWindow.WindowState == FormWindowState.Minimized)
                {
                    powerCalibrationWindow.WindowState = FormWindowState.Normal;
                }
                powerCalibrationWindow.Show();
                powerCalibrationWindow.BringToFront();
            }
            else
            {
                try
                {
                    powerCalibrationWindow = new PowerCalibrationWindow(this._laser);
                    powerCalibrationWindow.Location = new Point(this.Location.X + (this.Size.Width - powerCalibrationWindow.Size.Width) / 2, this.Location.Y + (this.Size.Height - powerCalibrationWindow.Size.Height) / 2);
                    powerCalibrationWindow.FormClosed += new FormClosedEventHandler(calibratePowerClosedHandler);
                    powerCalibrationWindow.Show();
                }
                catch
                {
                    CustomPrints.OutputLogging("Not supported laser type", _laser);
                }
            }
        }

        private void calibratePowerClosedHandler(object sender, FormClosedEventArgs e)
        {
            powerCalibrationWindow = null;
        }

        /// <summary>
        /// Re-reads every login-dependent and device-derived value; called from the constructor,
        /// Load, login changes and each command response.
        /// </summary>
        private void UpdateGui()
        {
            SuspendLayout();
            UpdateWindowName(_session);
            // This sets the header to ModelName, so after any refresh it shows ModelName, even
            // right after a name response has set it to Name.
            _productNameLabel.Text = _laser.ModelName;
            loadCMDToolStripMenuItem.Visible = _session.IsLoggedIn;
            saveCMDToolStripMenuItem.Visible = _session.IsLoggedIn;
            loginToolStripMenuItem.Enabled   = !_session.IsLoggedIn;
            logoutToolStripMenuItem.Enabled  = _session.IsLoggedIn;
            _pidMonitorToolStripMenuItem.Visible = _session.IsLoggedIn;
            iLoggCurveToolStripMenuItem.Visible = _session.IsLoggedIn;
            readAllRefreshrateToolStripMenuItem.Visible = _session.IsLoggedIn;
            calibratePowerToolStripMenuItem.Visible = _session.IsLoggedIn;

            // On logout, the PID monitor, current-log and power-calibration windows are closed;
            // the parameter log is left open.
            if (!_session.IsLoggedIn) // Closes all logged in stuff
            {
                if (pidMonitorGUI != null && pidMonitorGUI.Visible)
                    pidMonitorGUI.Close();
                if (iLogGUI != null && iLogGUI.Visible)
                    iLogGUI.Close();
                if (powerCalibrationWindow != null && powerCalibrationWindow.Visible)
                    powerCalibrationWindow.Close();
            }

            // Missing properties read as empty text, so the hours label then shows just " h"
            // instead of, for example, "1234 h".
            _modelNumberLabel.Text = _laser.GetDeviceProperty(CommandPath.system__model__number, "", "");
            _serialNumberLabel.Text = _laser.SerialNumber;
            _macroValueLabel.Text = _laser.GetDeviceProperty(CommandPath.system__macro__name, "", "");
            _operatingHoursLabel.Text = _laser.GetDeviceProperty(CommandPath.laser1__hours, "", "")+" h";
            ResumeLayout();
        }

        /// <summary>
        /// Paints the bar as a linear gradient at 180 degrees, from the form background to the
        /// colour chosen for the laser's wavelength.
        /// </summary>
        private void pnlWaveLengthBar_Paint(object sender, PaintEventArgs e)
        {
            LinearGradientBrush lgb = new LinearGradientBrush(_wavelengthColorPanel.ClientRectangle, this.BackColor, WaveLength2Color.getColor(_laser.WaveLength), 180);
            e.Graphics.FillRectangle(lgb,_wavelengthColorPanel.ClientRectangle);            
        }

        /// <summary>
        /// Closing this window also closes any tool windows it opened.
        /// </summary>
        private void MoreWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            cleanup();
        }

        /// <summary>
        /// Switches the laser to fast polling and flips which of the two items is enabled.
        /// </summary>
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

        /// <summary>
        /// Zero means the window has not been shown yet; the first Shown event stores the height.
        /// </summary>
        private int _initialHeight = 0;

        /// <summary>
        /// Runs once. On first show it adds the bottom bar's height to the window height, so a
        /// 920-pixel window becomes 941 with the 21-pixel bar.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            if(_initialHeight == 0)
            {
                _initialHeight = this.Height;
                Size = new System.Drawing.Size(this.Width, _initialHeight + bottomPanel.Height);
            }
        }

        /// <summary>
        /// Double-clicking copies the label text. Empty text is skipped because Clipboard.SetText
        /// throws on null or empty strings.
        /// </summary>
        private void _firmwareVersionValueLabel_DoubleClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_firmwareVersionValueLabel.Text))
                Clipboard.SetText(_firmwareVersionValueLabel.Text);
        }

        /// <summary>
        /// Same copy rule as the firmware label, applied to the macro name.
        /// </summary>
        private void _macroValueLabel_DoubleClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_macroValueLabel.Text))
                Clipboard.SetText(_macroValueLabel.Text);
        }

        /// <summary>
        /// Menu headers use white text on the blue bar, as set in the constructor, and switch back
        /// to white when their dropdown closes.
        /// </summary>
        private void toolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)sender).ForeColor = Color.White;
        }

        /// <summary>
        /// While its dropdown is open, the header text turns black.
        /// </summary>
        private void toolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)sender).ForeColor = Color.Black;
        }
    }
}
