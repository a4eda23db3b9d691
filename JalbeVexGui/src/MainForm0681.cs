/*
 * Main window of a serial-port laser controller. It shows three TEC channels, the laser diode,
 * autostart state and four status LEDs, and turns user edits into commands on a LaserCommon
 * object. Connect obtains that object from selraTo, subscribes UpdateGui to its LaserUpdatedEvent
 * and creates the helper windows; until then laser and the helper forms are null, and Disconnect
 * keeps the controls that use them disabled. Each response arrives as a LaserUpdatedEvent.
 * UpdateGui moves it onto the UI thread and refreshes only the controls tied to that CommandId.
 * Login state, held in selraTo.LoggedIn, and the laser's AutoStart flag together decide which
 * controls are enabled.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel.Design;

using SelraTo.Laser;
using SelraTo.Gui;
using JalbeVex.Properties;

namespace JalbeVex.Gui
{
	public partial class MainForm0681 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Values must match the item order of lbAutostartState, whose seven entries run from "Off"
		/// to "Aborted". ShowOpMode uses the mode number directly as the list index, and mode_count
		/// (7) is the upper bound checked before doing so.
		/// </summary>
		public  enum OperatingMode {		// Laser operating modes
			mode_off = 0,					// Laser is entirely off. No TECs are running and laser diode is off
			mode_wait_tec,					// TECs are running but laser diode is off
			mode_wait_key,					// wait for key switch to be on
			mode_warm_up,					// TECs are temperature locked
			mode_final,						// laser diode is stable
			mode_fault,						// laser diode or TECs faulted
			mode_aborted,                   // user abort the startup
			mode_count 
		}

		/// <summary>
		/// The numeric value of each member indexes _strTecFault, so a new fault must be added
		/// before fault_count and given a string in the constructor.
		/// </summary>
		public  enum TecFaults	{			// Faults from the TEC driver
			fault_none = 0,                 // No fault
			fault_upper_rail,               // Upper rail fault
			fault_lower_rail,               // Lower rail fault
			fault_no_conv,                  // No output current detected
			fault_NTC_bad_conn,             // Cannot detect present of NTC. Invalid jmp or wiring
			fault_NTC_short,	            // NTC shorted
			fault_driver_overcurr,          // Driver is overcurrent
			fault_driver_undervolt,         // The driver cannot deliver the requested current
			fault_driver_overtemp,	        // Driver is overtemp
			fault_count
		}

		/// <summary>
		/// As with TecFaults, each value indexes _strLaserFault. fault_current_clamp is displayed
		/// in green, like fault_none, rather than as an error.
		/// </summary>
		public  enum LaserFaults {			// Faults from the Laser driver
			fault_none = 0,
			fault_no_conv_warm_up,			// No mon photodiode response during warm-up
			fault_no_completion,			// No mon photodiode response after warm-up
			fault_interlock,				// Safety interlock is open
			fault_current_clamp,			// Current clamp tripped
			fault_count
		}

		/// <summary>
		/// Signature matches UpdateGui so it can be wrapped and re-posted through BeginInvoke when
		/// an update arrives off the UI thread.
		/// </summary>
		public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

		private SelraTo.SelraTo selraTo;
		/// <summary>
		/// Null until Connect succeeds in creating a laser object. Most handlers dereference it
		/// without a check and rely on their controls being disabled until then.
		/// </summary>
		SelraTo.Laser.LaserCommon laser = null;

		/// <summary>
		/// Helper windows are created anew on each successful Connect. The menu items that open
		/// them stay disabled before that.
		/// </summary>
		private LogTerm _log = null;
		private PIDMonitor _PidMon = null;
		private ParLog _parLog = null;
		private IPLog2 _ipLog = null;

		private System.Drawing.Image _ledGray;
		private System.Drawing.Image _ledGreen;
		private System.Drawing.Image _ledOrange;
		private System.Drawing.Image _ledRed;

		/// <summary>
		/// "On" images for the four LEDs. LED1 is green, LED2 and LED3 share one orange Image
		/// instance, and LED4 is red.
		/// </summary>
		private System.Drawing.Image _led1;
		/// <summary>
		/// Each "off" image is the shared gray bitmap.
		/// </summary>
		private System.Drawing.Image _led1Off;
		private System.Drawing.Image _led2;
		private System.Drawing.Image _led2Off;
		private System.Drawing.Image _led3;
		private System.Drawing.Image _led3Off;
		private System.Drawing.Image _led4;
		private System.Drawing.Image _led4Off;

		/// <summary>
		/// Set by ParseLedBits when an LED's two-bit code is 2. Only LEDs flagged here are toggled
		/// on each ReadAll update.
		/// </summary>
		private bool _led1Blinks = false;
		private bool _led2Blinks = false;
		private bool _led3Blinks = false;
		private bool _led4Blinks = false;

		/// <summary>
		/// Counts ReadAll updates and drives the blink phase (see UpdateGui).
		/// </summary>
		private int _blinkTimer = 0;

		private	string serialPortName;
		private string SerialPortName
		{
			set { serialPortName = value; }
			get { return serialPortName; }
		}

		private int serialBaudRate;
		private int SerialBaudRate
		{
			set { serialBaudRate = value; }
			get { return serialBaudRate; }
		}
	
		// Strings for TecFaults
		private string[] _strTecFault;
		/// <summary>
		/// Lookup tables from fault code to display text, filled in the constructor and sized by
		/// each enum's fault_count.
		/// </summary>
		private string[] _strLaserFault;

		/// <summary>
		/// Order matters here. InitializeComponent must create the picture boxes before LED images
		/// are assigned, and Disconnect disables controls before the saved port settings are shown.
		/// </summary>
		public MainForm0681()
		{
			// Force use of .NET period.
			Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			// Culture is set before the controls are built, so any formatting or parsing on this
			// thread uses '.' as the decimal separator.
			InitializeComponent();

			selraTo = new SelraTo.SelraTo();

			// load bitmaps for LEDs
			// get stream to resource
			Stream stream = GetEmbeddedFile("JalbeVex.Resources.LedGray.bmp");
			// Recover Bitmap from stream
			_ledGray = System.Drawing.Image.FromStream(stream);

			// The same Image object is stored in both fields, so _led1 and _ledGreen refer to one
			// bitmap.
			stream = GetEmbeddedFile("JalbeVex.Resources.LedGreen.bmp");
			_led1 = _ledGreen = System.Drawing.Image.FromStream(stream);

			stream = GetEmbeddedFile("JalbeVex.Resources.LedOrange.bmp");
			_led2 = _led3 = _ledOrange = System.Drawing.Image.FromStream(stream);

			stream = GetEmbeddedFile("JalbeVex.Resources.LedRed.bmp");
			_led4 = _ledRed = System.Drawing.Image.FromStream(stream);

			// initialize leds with gray bitmap
			_led1Off = _ledGray;
			_led2Off = _ledGray;
			_led3Off = _ledGray;
			_led4Off = _ledGray;
			// All LEDs start gray until the first ReadAll supplies LedBits.
			pbLed1.Image = _led1Off;
			pbLed2.Image = _led2Off;
			pbLed3.Image = _led3Off;
			pbLed4.Image = _led4Off;

			// Disconnect GUI controls
			Disconnect();

			// Port name and baud rate come from user settings and are only applied when Connect
			// runs.
			SerialBaudRate = Settings.Default.SerialBaudRate;
			SerialPortName = Settings.Default.SerialPortName;
			UpdateStatusBar();

			// initialize string for TEC faults
			_strTecFault = new string[(int)TecFaults.fault_count];
			_strTecFault[(int)TecFaults.fault_none] = "None";
			_strTecFault[(int)TecFaults.fault_upper_rail] = "Upper rail";
			_strTecFault[(int)TecFaults.fault_lower_rail] = "Lower rail";
			_strTecFault[(int)TecFaults.fault_no_conv] = "No convergence";
			_strTecFault[(int)TecFaults.fault_NTC_bad_conn] = "NTC bad conn";
			_strTecFault[(int)TecFaults.fault_NTC_short] = "NTC shorted";
			_strTecFault[(int)TecFaults.fault_driver_overcurr] = "Over-current";
			_strTecFault[(int)TecFaults.fault_driver_undervolt] = "Under-voltage";
			_strTecFault[(int)TecFaults.fault_driver_overtemp] = "Over-temp";

			// initialize strings for LD faults
			_strLaserFault = new string[(int)LaserFaults.fault_count];
			_strLaserFault[(int)LaserFaults.fault_none] = "None";
			_strLaserFault[(int)LaserFaults.fault_no_conv_warm_up] = "No convergence";
			_strLaserFault[(int)LaserFaults.fault_no_completion] = "Unstable";
			_strLaserFault[(int)LaserFaults.fault_interlock] = "Interlock open";
			_strLaserFault[(int)LaserFaults.fault_current_clamp] = "Current Clamp";

		}

		/// <summary>
		/// Looks up a manifest resource in this assembly by its full name, such as
		/// "JalbeVex.Resources.LedGray.bmp", and returns its stream.
		/// </summary>
		public Stream GetEmbeddedFile(string Name)
		{
			return Assembly.GetExecutingAssembly().GetManifestResourceStream(Name);
		}

		// Form was closing
		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closing before any connection leaves laser null, so there is nothing to disconnect.
			if (laser != null)
			{
				laser.Disconnect();
			}
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			// Append application version to title
			this.Text += " - " + Application.ProductVersion.ToString();
		}

		//
		// Message Handler -
		// Receives laser updates and refreshes the GUI controls.
		//
		void UpdateGui(object sender, SelraTo.Laser.LaserUpdatedEvent e)
		{
			// Added for invoke trans-thread calling
			if (InvokeRequired) 
			{
				// marshall this method to GUI thread using BeginInvoke()
				UpdateSerialData serData = new UpdateSerialData(UpdateGui);
				// BeginInvoke does not wait, so the laser's thread continues while this same
				// method runs again on the UI thread with the same sender and event. The return
				// stops the off-thread call from touching controls.
				BeginInvoke(serData, new object[] { sender, e });
				return;
			}

			// get tec's for display
			Tec[] tecs = laser.GetTecs();

			// Each response ID updates only the controls for its own data. IDs with an empty case
			// are acknowledged without changing the display.
			switch (e.CommandResponse.CommandId)
			{
			case CommandId.ClearFault :
				break;

			case CommandId.EnterCcMode :
				break;

			case CommandId.Enable5VDirectInputStart :
			case CommandId.Disable5VDirectInputStart :
			case CommandId.GetDirectInputEnableState :
				break;

			case CommandId.LaserDiodeEnable :
				buttonLaserOn.Enabled = false;
				buttonLaserOff.Enabled = true;
				break;

			case CommandId.LaserDisable :
				buttonLaserOn.Enabled = true;
				buttonLaserOff.Enabled = false;
				break;

			// Manual laser on/off is offered only when autostart is off. CDRH can be changed only
			// with autostart on and a logged-in user.
			case CommandId.GetAutostartState :
				cbAutostartEnable.Checked = laser.AutoStart;
				// laser control is only valid if autostart is disabled
				buttonLaserOn.Enabled = !laser.AutoStart;
				buttonLaserOff.Enabled = !laser.AutoStart;
				cbCdrh.Enabled = laser.AutoStart && selraTo.LoggedIn;
				buttonAbort.Enabled = laser.AutoStart;
				buttonRestart.Enabled = laser.AutoStart;
				break;

			case CommandId.DisableAutostart :
				buttonLaserOn.Enabled = true;
				buttonLaserOff.Enabled = false;
				break;

			case CommandId.GetAutostartWarmUpCurrent :
				tbSetWarmUpCurrent.Text = Math.Round(laser.WarmUpCurrent, 0).ToString("0", new CultureInfo("en-US"));
				break;

			case CommandId.GetWarmUpDelay :
				tbSetWarmUpTime.Text = laser.WarmUpTime.ToString("0", new CultureInfo("en-US"));
				break;

			case CommandId.GetLaserCurrent :
				tbSetCurrent.Text = Math.Round(laser.LaserCurrentSetPoint, 0).ToString("0", new CultureInfo("en-US"));
				break;

			case CommandId.ReadLaserCurrent :
				tbCurrent.Text = Math.Round(laser.LaserCurrent, 0).ToString("0", new CultureInfo("en-US"));
				break;

			// tecs[0], [1] and [2] correspond to TEC1, TEC2 and TEC3; the third row is labelled
			// "LD" on the form.
			case CommandId.ReadTec1Temperature :
				// Update temperature display
				tbTec1Temp.Text = tecs[0].Temp.ToString("0.00", new CultureInfo("en-US"));
				SetReadTempToolTip(tbTec1Temp, 0, tecs);
				break;

			case CommandId.ReadTec2Temperature :
				tbTec2Temp.Text = tecs[1].Temp.ToString("0.00", new CultureInfo("en-US"));
				SetReadTempToolTip(tbTec2Temp, 1, tecs);
				break;

			case CommandId.ReadTec3Temperature :
				tbTec3Temp.Text = tecs[2].Temp.ToString("0.00", new CultureInfo("en-US"));
				SetReadTempToolTip(tbTec3Temp, 2, tecs);
				break;

			case CommandId.GetTec1EnabledState :
				cbTec1Ena.Checked = tecs[0].Enabled;
				break;

			case CommandId.GetTec2EnabledState :
				cbTec2Ena.Checked = tecs[1].Enabled;
				break;

			case CommandId.GetTec3EnabledState :
				cbTec3Ena.Checked = tecs[2].Enabled;
				break;

			case CommandId.ReadTec1Drive :
				tbTec1Drive.Text = tecs[0].Drive.ToString("0.00", new CultureInfo("en-US"));
				break;

			case CommandId.ReadTec2Drive :
				tbTec2Drive.Text = tecs[1].Drive.ToString("0.00", new CultureInfo("en-US"));
				break;

			case CommandId.ReadTec3Drive :
				tbTec3Drive.Text = tecs[2].Drive.ToString("0.00", new CultureInfo("en-US"));
				break;
			
			// ReadAll is the full status refresh. Besides readings it sets colours, fault texts,
			// button states and LED images, and it also advances the blink timer.
			case CommandId.ReadAll :
				lbBoardTemp.Text = laser.BoardTemp.ToString("0.00", new CultureInfo("en-US")) + " °C";
				// Update temperature display
				tbTec1Temp.Text = tecs[0].Temp.ToString("0.00", new CultureInfo("en-US"));
				tbTec2Temp.Text = tecs[1].Temp.ToString("0.00", new CultureInfo("en-US"));
				tbTec3Temp.Text = tecs[2].Temp.ToString("0.00", new CultureInfo("en-US"));
				SetReadTempToolTip(tbTec1Temp, 0, tecs);
				SetReadTempToolTip(tbTec2Temp, 1, tecs);
				SetReadTempToolTip(tbTec3Temp, 2, tecs);
				// Update Drive state
				tbTec1Drive.Text = tecs[0].Drive.ToString("0.00", new CultureInfo("en-US"));
				tbTec2Drive.Text = tecs[1].Drive.ToString("0.00", new CultureInfo("en-US"));
				tbTec3Drive.Text = tecs[2].Drive.ToString("0.00", new CultureInfo("en-US"));
				// Update current display
				tbCurrent.Text = Math.Round(laser.LaserCurrent, 0).ToString("0", new CultureInfo("en-US"));
				tbPower.Text = laser.LaserPower.ToString("0.0", new CultureInfo("en-US"));
				tbPhotoDiodeVoltage.Text = laser.PhotoDiodeVoltage.ToString("0.000",new CultureInfo("en-US"));

				// A disabled Laser On button is taken to mean the diode is on. Only then is the
				// reading coloured against its setpoint; otherwise it stays yellow.
				if(rbSetCurrent.Checked && !buttonLaserOn.Enabled)
				{
					// The tolerance is an absolute 15 mA. For example, a setpoint of 500 and a
					// reading of 488 differ by 12, giving green; a reading of 480 differs by 20,
					// giving pink.
					if(Math.Abs(laser.LaserCurrentSetPoint - laser.LaserCurrent) <= 15.0)
						tbCurrent.ForeColor = Color.LightGreen;
					else
						tbCurrent.ForeColor = Color.HotPink;
				}
				else
					tbCurrent.ForeColor = Color.Yellow;

				// Same colouring for constant-power mode, but with a relative tolerance.
				if (rbSetPower.Checked && !buttonLaserOn.Enabled)
				{
					// The difference is divided by the setpoint. For example, a setpoint of 100 mW
					// with a reading of 97.5 gives 0.025, which is within 0.03, so green; a
					// reading of 96 gives 0.04, so pink.
					if (Math.Abs(laser.LaserPowerSetPoint - laser.LaserPower)/laser.LaserPowerSetPoint <= 0.03f)
						tbPower.ForeColor = Color.LightGreen;
					else
						tbPower.ForeColor = Color.HotPink;
				}
				else
					tbPower.ForeColor = Color.Yellow;

				// Parse led bits
				ParseLedBits(laser.LedBits);

				// update opmode display
				if ((int)laser.OperatingMode >= 0 && (int)laser.OperatingMode < (int)OperatingMode.mode_count)
				{
					// The range check above keeps SelectedIndex within the seven list items, since
					// ListBox throws on an out-of-range index.
					ShowOpMode();
					// warm_up and final are the modes in which the diode is driven, so only Laser
					// Off is offered then. In other modes Laser On is offered only under manual
					// control.
					if ((int)laser.OperatingMode == (int)OperatingMode.mode_final || (int)laser.OperatingMode == (int)OperatingMode.mode_warm_up)
				{
						buttonLaserOff.Enabled = true;
						buttonLaserOn.Enabled = false; // not valid when laser diode is on
				}
					else
					{
						buttonLaserOff.Enabled = false;
						buttonLaserOn.Enabled = !laser.AutoStart;
				}
				}

				// update constant power indicator
				if (laser.ConstantCurrent == true)
					rbSetCurrent.Checked = true;
				else if (laser.ConstantPower == true)
					rbSetPower.Checked = true;

				// update TEC fault field
				if (tecs[0].Fault >= 0 && tecs[0].Fault < (int)TecFaults.fault_count)
				{
					// The range check guards the array lookup; any code outside 0 to fault_count-1
					// is shown as "Unknown" in red.
					lbTec1Fault.Text = GetTecFault(tecs[0].Fault);
					lbTec1Fault.ForeColor = tecs[0].Fault == (int)TecFaults.fault_none ? Color.Green : Color.Red;
				}
				else
				{
					lbTec1Fault.Text = "Unknown";
					lbTec1Fault.ForeColor = Color.Red;
				}
				if (tecs[1].Fault >= 0 && tecs[1].Fault < (int)TecFaults.fault_count)
				{
					lbTec2Fault.Text = GetTecFault(tecs[1].Fault);
					lbTec2Fault.ForeColor = tecs[1].Fault == (int)TecFaults.fault_none ? Color.Green : Color.Red;
				}
				else
				{
					lbTec2Fault.Text = "Unknown";
					lbTec2Fault.ForeColor = Color.Red;
				}
				if (tecs[2].Fault >= 0 && tecs[2].Fault < (int)TecFaults.fault_count)
				{
					lbTec3Fault.Text = GetTecFault(tecs[2].Fault);
					lbTec3Fault.ForeColor = tecs[2].Fault == (int)TecFaults.fault_none ? Color.Green : Color.Red;
				}
				else
				{
					lbTec3Fault.Text = "Unknown";
					lbTec3Fault.ForeColor = Color.Red;
				}

				// update laser diode fault field
				if (laser.LaserFault >= 0 && laser.LaserFault < (int)LaserFaults.fault_count)
				{
					lbLaserFault.Text = GetLaserFault(laser.LaserFault);
					lbLaserFault.ForeColor = laser.LaserFault == (int)LaserFaults.fault_none || laser.LaserFault == (int)LaserFaults.fault_current_clamp ? Color.Green : Color.Red; 
				}
				else
				{
					lbLaserFault.Text = "Unknown";
					lbLaserFault.ForeColor = Color.Red;
				}

				// combine all faults for clear command
				int combinedFaults = tecs[0].Fault | tecs[1].Fault | tecs[2].Fault | laser.LaserFault;
				// The clear button's enabled state changes only when the laser reports a fault
				// other than current clamp. In other cases it keeps whatever state it had.
				if (laser.LaserFault > (int)LaserFaults.fault_none && laser.LaserFault != (int)LaserFaults.fault_current_clamp)
				{
					buttonClearFault.Enabled = combinedFaults != 0;
				}

				// update running checkboxes
				cbTec1Running.Checked = tecs[0].Running;
				cbTec2Running.Checked = tecs[1].Running;
				cbTec3Running.Checked = tecs[2].Running;

				// toggle led bitmaps
				if ((_blinkTimer++ & 0x2) == 0x2)
				{
					// put on bitmap
					if(_led1Blinks)
						pbLed1.Image = _led1;
					// Blink phase: _blinkTimer++ tests the value before the increment. Bit 1 of
					// counts 0 and 1 is clear (off image), and bit 1 of 2 and 3 is set (on image),
					// so blinking LEDs change state every two ReadAll updates.
					if (_led2Blinks) 
						pbLed2.Image = _led2;
					if (_led3Blinks) 
						pbLed3.Image = _led3;
					if (_led4Blinks) 
						pbLed4.Image = _led4;
				}
				else
				{
					// put off bitmap
					if (_led1Blinks) 
						pbLed1.Image = _led1Off;
					if (_led2Blinks) 
						pbLed2.Image = _led2Off;
					if (_led3Blinks) 
						pbLed3.Image = _led3Off;
					if (_led4Blinks) 
						pbLed4.Image = _led4Off;
				}
				break;

			case CommandId.ReadAllSetPoints :
				// The casts must fall within the controls' 10 to 160 range, because
				// NumericUpDown.Value throws outside Minimum..Maximum. A changed value also raises
				// ValueChanged, so the handler sends it back to the laser with SetTecNTemp.
				nudTec1SetTemp.Value = (decimal)tecs[0].SetPoint;
				nudTec2SetTemp.Value = (decimal)tecs[1].SetPoint;
				nudTec3SetTemp.Value = (decimal)tecs[2].SetPoint;
				// Assigning Checked in code does not raise the checkboxes' Click handlers, so no
				// enable or disable command is sent from here.
				cbTec1Ena.Checked = tecs[0].Enabled;
				cbTec2Ena.Checked = tecs[1].Enabled;
				cbTec3Ena.Checked = tecs[2].Enabled;
				cbAutostartEnable.Checked = laser.AutoStart;

				if (laser.AutoStart)
					{
					buttonLaserOn.Enabled = false;
					buttonLaserOff.Enabled = false;
				}

				// laser control is only valid if autostart is disabled
				buttonAbort.Enabled = laser.AutoStart;
				buttonRestart.Enabled = laser.AutoStart;
				cbCdrh.Enabled = laser.AutoStart && selraTo.LoggedIn;
				cbCdrh.Checked = laser.Cdrh;
				// cbDirectInput is wired to CheckStateChanged, which fires on programmatic
				// changes. Assigning it here therefore sends Enable5VDirectInputStart or
				// Disable5VDirectInputStart whenever the value changes.
				cbDirectInput.Enabled = laser.AutoStart && !cbCdrh.Checked && selraTo.LoggedIn;
				cbDirectInput.Checked = laser.DirectInput;

				// List items are indexed by OperatingMode values. The wait and warm-up rows show
				// real labels only under autostart, and the key-wait label depends on which start
				// input is selected.
				if (laser.AutoStart) {
					lbAutostartState.Items[(int)MainForm0681.OperatingMode.mode_wait_tec] = "Waiting for Temp";
					if (cbCdrh.Checked)
						lbAutostartState.Items[(int)MainForm0681.OperatingMode.mode_wait_key] = "Waiting for Key";
					else if (cbDirectInput.Checked)
						lbAutostartState.Items[(int)MainForm0681.OperatingMode.mode_wait_key] = "Waiting for 5V Input";
					else
						lbAutostartState.Items[(int)MainForm0681.OperatingMode.mode_wait_key] = "---";
					lbAutostartState.Items[(int)MainForm0681.OperatingMode.mode_warm_up] = "Warming Up";
				}
				else {
					lbAutostartState.Items[(int)MainForm0681.OperatingMode.mode_wait_tec] = "---";
					lbAutostartState.Items[(int)MainForm0681.OperatingMode.mode_wait_key] = "---";
					lbAutostartState.Items[(int)MainForm0681.OperatingMode.mode_warm_up] = "---";
				}

                if(!laser.AutoStart)
                    lblMode.Text = "Manual Mode";
                else
                    lblMode.Text = (cbCdrh.Checked ? "CDRH Mode" : "OEM Mode");

                // TEC enable and run controls are editable only when logged in and under manual
                // control. This overrides the enables set by SetAuthorizedState whenever this
                // response arrives.
                cbTec1Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
				cbTec2Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
				cbTec3Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
				cbTec1Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;
				cbTec2Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;
				cbTec3Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;

				// Get displayed current set-point
				tbSetCurrent.Text = Math.Round(laser.LaserCurrentSetPoint, 0).ToString("0", new CultureInfo("en-US"));
				tbSetPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new CultureInfo("en-US"));
				tbSetWarmUpCurrent.Text = Math.Round(laser.WarmUpCurrent, 0).ToString("0", new CultureInfo("en-US"));
				tbSetWarmUpTime.Text = laser.WarmUpTime.ToString("0", new CultureInfo("en-US"));

				break;

			case CommandId.GetFirmwareVersion :
				tsFwVer.Text = laser.FirmwareVersion;
				break;

			case CommandId.GetSerialNumber :
				tsSerNo.Text = laser.SerialNumber.ToString();
				break;

			case CommandId.SetTec1Temperature:
				break;

			case CommandId.SetTec2Temperature:
				break;

			case CommandId.SetTec3Temperature:
				break;

			case CommandId.GetLaserPower:
				// Get displayed power set-point
				tbSetPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new CultureInfo("en-US"));
				break;

			case CommandId.GetCmdName:
				// Get displayed command file name
				tbLastCmdFile.Text = laser.CmdName;
				break;

			case CommandId.GetCalibrateLdCurr:
				// show warning if laser driver is not calibrated
				if (!laser.LdCalibrated)
				{
					toolStripStatusLabelCalibrated.Text = "Calibrate Laser Driver";
					toolStripStatusLabelCalibrated.Visible = true;
				}
				else
					toolStripStatusLabelCalibrated.Visible = false;
				break;

			case CommandId.GetOperatingHours :
				// update operating hours
				toolStripStatusLabelHours.Text = laser.OperatingHours;
				break;


			case CommandId.GetFirmwareBuildDate:
				toolTip1.SetToolTip(statusStrip1, "Firmware Date: " + laser.FirmwareDate +
					"\nFirmware Build Date: " + laser.FirmwareBuildDate);
				break;

			case CommandId.EnterCpMode:
				break;
			}
		}

		/// <summary>
		/// Unpacks four two-bit LED codes, with LED1 in the lowest bits. A code of 0 means off, 1
		/// means steady on and 2 means blink; a code of 3 matches no case and leaves that LED as it
		/// was. For example, 0x29 (binary 101001) gives LED1 = 1 (on), LED2 = 2 (blink), LED3 = 2
		/// (blink) and LED4 = 0 (off). Blinking LEDs keep their current image here; UpdateGui
		/// toggles them.
		/// </summary>
		private void ParseLedBits(int bits)
		{
			// 1st 2-bits
			int bit2 = bits & 3;
			switch (bit2)
			{
				case 0:
					_led1Blinks = false;
					pbLed1.Image = _led1Off;
					break;
				case 1:
					_led1Blinks = false;
					pbLed1.Image = _led1;
					break;
				case 2:
					_led1Blinks = true;
					break;
			}
			bits >>= 2;

			// 2nd 2-bits
			int bit3 = bits & 3;
			switch (bit3)
			{
				case 0:
					_led2Blinks = false;
					pbLed2.Image = _led2Off;
					break;
				case 1:
					_led2Blinks = false;
					pbLed2.Image = _led2;
					break;
				case 2:
					_led2Blinks = true;
					break;
			}
			bits >>= 2;

			// 3rd 2-bits
			int bit4 = bits & 3;
			switch (bit4)
			{
				case 0:
					_led3Blinks = false;
					pbLed3.Image = _led3Off;
					break;
				case 1:
					_led3Blinks = false;
					pbLed3.Image = _led3;
					break;
				case 2:
					_led3Blinks = true;
					break;
			}
			bits >>= 2;

			// 4th 2-bits
			int bit5 = bits & 3;
			switch (bit5)
			{
				case 0:
					_led4Blinks = false;
					pbLed4.Image = _led4Off;
					break;
				case 1:
					_led4Blinks = false;
					pbLed4.Image = _led4;
					break;
				case 2:
					_led4Blinks = true;
					break;
			}
			bits >>= 2;

		}

		/// <summary>
		/// The tooltip shows the TEC number as 1-based, using idx+1. The text colour follows the
		/// TEC's Locked flag: light green when locked, hot pink otherwise.
		/// </summary>
		private void SetReadTempToolTip(TextBox tb, int idx, Tec[] tecs)
		{
			toolTip1.SetToolTip(tb, "Actual TEC" + (idx+1) + " temperature\rDiff: " + tecs[idx].StrDiff +
				"\rDelta: " + tecs[idx].StrDelta);

			if (tecs[idx].Locked == true)
			{
				// Set text color based on stability
				tb.ForeColor = Color.LightGreen;
			}
			else
			{
				// Set text color based on stability
				tb.ForeColor = Color.HotPink;
			}

		}


		private void ShowOpMode()
		{
			// Callers must ensure OperatingMode lies within 0 to mode_count-1, as UpdateGui checks
			// before calling.
			lbAutostartState.SelectedIndex = (int)laser.OperatingMode;
		}

		private void connectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Connect();
		}

		private void disconnectToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Uses _log without a check; the menu item is only enabled after a successful Connect
			// has created it.
			laser.Disconnect();
			// The controls are reset after the updates the laser posted while it closed its port.
			BeginInvoke(new MethodInvoker(Disconnect));
			connectToolStripMenuItem.Enabled = true;
			disconnectToolStripMenuItem.Enabled = false;
			// Update connect state since we disconnected
			_log.Connected = laser.IsConnected();
		}

		private void loginToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LogInDlg login = new LogInDlg();
			// A matching input enables service controls through SetAuthorizedState(true). Anything
			// else reports an error and forces the logged-out state, even if the user was logged
			// in before.
			if (login.ShowDialog(this) == DialogResult.OK)
			{
				if (login.InputString.Equals("<service-password>"))
				{
					SetAuthorizedState(true);
				}
				else
				{
					MessageBox.Show("Incorrect password");
					SetAuthorizedState(false);
					selraTo.LoggedIn = false;
				}
			}
		}

		private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetAuthorizedState(false);
		}

		private void aboutSelraToToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AboutDlg aboutBox = new AboutDlg();
			aboutBox.ShowDialog(this);
		}

		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void communicationsLogToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (_log.Visible == false)
			{
				_log.Show();
			}
			_log.BringToFront();
		}

		/*
		Open options menu.
		Update port only if it has been changed.
		User must change this manually if they want to change saved state.
		*/
		private void optionsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The dialog starts with the current port and rate. They are copied back only on OK,
			// but settings are saved either way, so Cancel re-saves the unchanged values.
			OptionsDlg optionsBox = new OptionsDlg();

			// Set controls on dlg
			optionsBox.SerialBaudRate = SerialBaudRate;
			optionsBox.SerialPortName = SerialPortName;

			if (optionsBox.ShowDialog(this) == DialogResult.OK)
			{
				// See if user changes serial port name or rate
				// If so update the one being used.
				SerialPortName = optionsBox.SerialPortName;
				SerialBaudRate = optionsBox.SerialBaudRate;
				UpdateStatusBar();
			}

			Settings.Default.SerialBaudRate = SerialBaudRate;
			Settings.Default.SerialPortName = SerialPortName;
			Settings.Default.Save();
		}

		//
		// Connect to laser and update initial state of gui
		//
		private void Connect()
		{
			// The returned object is kept even if opening the port fails below, so FormClosing and
			// later handlers still see a non-null laser.
			laser = selraTo.ConnectLaser0681(SerialPortName, SerialBaudRate);
			if (laser != null)
			{
				// Handlers and helper windows are attached before the port is opened, so responses
				// to the first commands after opening reach UpdateGui.
				laser.LaserUpdatedEvent += UpdateGui;
				_PidMon = new PIDMonitor(laser);
				_parLog = new ParLog(laser);
				_log = new LogTerm(laser);
				_ipLog = new IPLog2(laser, true);
				selraTo.LoggedInEvent += _log.LoggedIn_Received;
				// Called before laser.Connect, so IsConnected is still false. Only the login and
				// logout menu items change here; the other service controls stay disabled until
				// the next login.
				SetAuthorizedState(selraTo.LoggedIn);

				// Open serial port on laser
				if (laser.Connect(SerialPortName, SerialBaudRate))
				{
					//Enable GUI

					// Laser power
					rbSetPower.Enabled = true;
					tbSetPower.Enabled = true;

					// General
					buttonClearFault.Enabled = true;
					btnSetpoints.Enabled = true;
					// Menu
					communicationsLogToolStripMenuItem.Enabled = true;

					connectToolStripMenuItem.Enabled = false;
					disconnectToolStripMenuItem.Enabled = true;

					// Update connect state
					_log.Connected = laser.IsConnected();
				}
			}
			else
			{
				// Reached only when no laser object is returned. A failed laser.Connect above
				// leaves the controls disabled without any message.
				System.Windows.Forms.MessageBox.Show("Could not connect with laser");
			}
		}

		/// <summary>
		/// Returns every connection-dependent control to its disabled or hidden state. It touches
		/// only controls, not the laser, so it is used both at start-up and after the port has been
		/// closed.
		/// </summary>
		private void Disconnect()
		{
			// Menu
			communicationsLogToolStripMenuItem.Enabled = false;
			connectToolStripMenuItem.Enabled = true;
			disconnectToolStripMenuItem.Enabled = false;
			pIDMonitorToolStripMenuItem.Enabled = false;
			iPLoggingCurveToolStripMenuItem.Enabled = false;
			parameterLoggingToolStripMenuItem.Enabled = false;

			// TECs
			btnSetpoints.Enabled = false;

			// Laser currents
			// General
			buttonRestart.Enabled = false;
			buttonAbort.Enabled = false;
			buttonClearFault.Enabled = false;

			// Laser power and warm-up current
			tbPhotoDiodeVoltage.Visible = false;
			label19.Visible = false;
			label33.Visible = false;

			buttonLaserOff.Enabled = false;
			buttonLaserOn.Enabled = false;
			// Disable TEC GUIs
			cbTec1Ena.Enabled = false;
			cbTec2Ena.Enabled = false;
			cbTec3Ena.Enabled = false;
			cbTec1Running.Enabled = false;
			cbTec2Running.Enabled = false;
			cbTec3Running.Enabled = false;
			nudTec1SetTemp.Enabled = false;
			nudTec2SetTemp.Enabled = false;
			nudTec3SetTemp.Enabled = false;

			buttonSaveCmd.Enabled = false;
			buttonCmdFile.Enabled = false;
			tbLastCmdFile.Enabled = false;

			rbSetPower.Enabled = false;
			rbSetCurrent.Enabled = false;
			tbSetPower.Enabled = false;
			tbSetCurrent.Enabled = false;
			tbCalibratePower.Enabled = false;

			tbSetWarmUpCurrent.Enabled = false;
			tbSetWarmUpTime.Enabled = false;

			cbAutostartEnable.Enabled = false;
			cbCdrh.Enabled = false;
			cbDirectInput.Enabled = false;

			// Disable status bar items
			toolStripStatusLabel3.Visible = false;
			toolStripStatusLabelHours.Visible = false;
		}

		//
		// Set enabled state for laser login
		//
		private void SetAuthorizedState(bool enabled)
		{
			// LoggedIn and the login and logout menu items change even without a connection.
			// Everything after the two early returns needs an open port.
			selraTo.LoggedIn = enabled;

			loginToolStripMenuItem.Enabled = !enabled;
			logoutToolStripMenuItem.Enabled = enabled;

			if(laser == null)
				return;
			if (!laser.IsConnected())
				return;

			// Maintenance menus
			communicationsLogToolStripMenuItem.Enabled = enabled;
			pIDMonitorToolStripMenuItem.Enabled = enabled;
			parameterLoggingToolStripMenuItem.Enabled = enabled;
			iPLoggingCurveToolStripMenuItem.Enabled = enabled;

			// Laser power and warm-up current
			tbPhotoDiodeVoltage.Visible = enabled;
			label19.Visible = enabled;
			label33.Visible = enabled;

			// TECs
			cbTec1Ena.Enabled = enabled;
			cbTec2Ena.Enabled = enabled;
			cbTec3Ena.Enabled = enabled;

			cbTec1Running.Enabled = enabled;
			cbTec2Running.Enabled = enabled;
			cbTec3Running.Enabled = enabled;

			nudTec1SetTemp.Enabled = enabled;
			nudTec2SetTemp.Enabled = enabled;
			nudTec3SetTemp.Enabled = enabled;

			buttonSaveCmd.Enabled = enabled;
			buttonCmdFile.Enabled = enabled;
			tbLastCmdFile.Enabled = enabled;

			// Laser set points
			rbSetCurrent.Enabled = enabled;
			tbSetCurrent.Enabled = enabled;
			tbCalibratePower.Enabled = enabled;

			tbSetWarmUpCurrent.Enabled = enabled;
			tbSetWarmUpTime.Enabled = enabled;

			cbAutostartEnable.Enabled = enabled;
			cbCdrh.Enabled = enabled;
			cbDirectInput.Enabled = enabled;

			toolStripStatusLabel3.Visible = enabled;
			toolStripStatusLabelHours.Visible = enabled;

			// Close it if it is open
			if (enabled == false)
			{
				// On logout, the service-only PID monitor and I-P log windows are closed if they
				// are showing.
				if (_PidMon != null)
				{
					if (_PidMon.Visible == true)
						_PidMon.Close();
				}
				if (_ipLog != null)
				{
					if (_ipLog.Visible == true)
						_ipLog.Close();
				}
			}

			// inform log terminal that login state changed
			if (_log != null)
			{
				if (_log.Visible == true)
					_log.AuthChg();
			}

			// tell laser to send all values
			if (laser != null)
			{
				laser.GetValues = true;
			}
		}

		/// <summary>
		/// Click is raised after Checked has toggled, so Checked holds the requested state. The
		/// enabled-state query then lets UpdateGui reset the box to what the device reports.
		/// </summary>
		private void cbTec1Ena_Click(object sender, EventArgs e)
		{
			if (cbTec1Ena.Checked == true)
				laser.EnableTec1();
			else
				laser.DisableTec1();
			laser.GetTec1EnabledState();
		}

		private void cbTec2Ena_Click(object sender, EventArgs e)
		{
			if (cbTec2Ena.Checked == true)
				laser.EnableTec2();
			else
				laser.DisableTec2();
			laser.GetTec2EnabledState();
		}

		private void cbTec3Ena_Click(object sender, EventArgs e)
		{
			if (cbTec3Ena.Checked == true)
				laser.EnableTec3();
			else
				laser.DisableTec3();
			laser.GetTec3EnabledState();
		}

		/// <summary>
		/// As with the enable boxes, Checked is already the requested state. The display is
		/// corrected later from the Running flags in ReadAll.
		/// </summary>
		private void cbTec1Running_Click(object sender, EventArgs e)
		{
			if (cbTec1Running.Checked == true)
				laser.RunTec1();
			else
				laser.StopTec1();
		}

		private void cbTec2Running_Click(object sender, EventArgs e)
		{
			if (cbTec2Running.Checked == true)
				laser.RunTec2();
			else
				laser.StopTec2();
		}

		private void cbTec3Running_Click(object sender, EventArgs e)
		{
			if (cbTec3Running.Checked == true)
				laser.RunTec3();
			else
				laser.StopTec3();
		}

		private void nudTec1SetTemp_ValueChanged(object sender, EventArgs e)
		{
			// The decimal is formatted with en-US so the command always carries '.' as separator,
			// e.g. 25.05 becomes "25.05". The temperature read that follows refreshes the display
			// through UpdateGui.
			laser.SetTec1Temp(((NumericUpDown)sender).Value.ToString(new CultureInfo("en-US")));
			laser.GetTec1Temp();
		}

		private void nudTec2SetTemp_ValueChanged(object sender, EventArgs e)
		{
			laser.SetTec2Temp(((NumericUpDown)sender).Value.ToString(new CultureInfo("en-US")));
			laser.GetTec2Temp();
		}

		private void nudTec3SetTemp_ValueChanged(object sender, EventArgs e)
		{
			laser.SetTec3Temp(((NumericUpDown)sender).Value.ToString(new CultureInfo("en-US")));
			laser.GetTec3Temp();
		}

		/// <summary>
		/// Only the Enter key acts. Other keys pass through to the text box, and laser may still be
		/// null before the first connection.
		/// </summary>
		private void tbSetPower_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (laser == null)
				return;

			float inputValue;
			string box = tbSetPower.Text;

			if (e.KeyChar == '\r')
			{
				if (Single.TryParse(box, System.Globalization.NumberStyles.Float,
					new CultureInfo("en-US"), out inputValue))
				{
					// A false return means the laser object rejected the value; the message shows
					// its PowerRangeMin and PowerRangeMax.
					if (!laser.SetPower(inputValue))
					{
						MessageBox.Show("Laser power should be between " + laser.PowerRangeMin + " and " + laser.PowerRangeMax + " mW", "Bad Value");
					}
				}
				else
				{
					MessageBox.Show("'" + box + "' is not a valid floating point number.", "Bad number format");
				}

				// The setpoint is read back whether the input was accepted or not, so the box is
				// overwritten with the device's value. Handled stops the Enter key from being
				// processed further.
				laser.GetPower();
				e.Handled = true;
			}

		}

		private void tbSetCurrent_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (laser == null)
				return;

			float inputValue;
			string box = tbSetCurrent.Text;

			// Enter key pressed
			if (e.KeyChar == '\r')
			{
				// Send new current seting
				if (Single.TryParse(box, System.Globalization.NumberStyles.Float,
					new CultureInfo("en-US"), out inputValue))
				{
					// Rejection is reported with CurrentRangeMin and CurrentRangeMax, then
					// GetCurrent restores the device's setpoint in the box.
					if (!laser.SetCurrent(inputValue))
					{
						MessageBox.Show("Laser current should be between " + laser.CurrentRangeMin + " and " + laser.CurrentRangeMax + " mA", "'" + box + "' is not a valid set-point value.");
					}
				}
				else
				{
					MessageBox.Show("'" + box + "' is not a valid floating point number.", "Bad number format");
				}

				// get back the current displayed value
				laser.GetCurrent();
				e.Handled = true;
			}

		}

		/// <summary>
		/// Unlike the power and current handlers there is no null check on laser; the box is only
		/// enabled when connected and logged in.
		/// </summary>
		private void tbSetWarmUpCurrent_KeyPress(object sender, KeyPressEventArgs e)
		{
			float inputValue;
			string box = tbSetWarmUpCurrent.Text;

			// Enter key pressed
			if (e.KeyChar == '\r')
			{
				// Send new current seting
				if (Single.TryParse(box, System.Globalization.NumberStyles.Float,
					new CultureInfo("en-US"), out inputValue))
				{
					if (!laser.SetWarmUpCurrent(inputValue))
					{
						MessageBox.Show("Laser current should be between " + laser.CurrentRangeMin + " and " + laser.CurrentRangeMax + " mA", "'" + box + "' is not a valid set-point value.");
					}
				}
				else
				{
					MessageBox.Show("'" + box + "' is not a valid floating point number.", "Bad number format");
				}

				// get back the current displayed value
				laser.GetWarmUpCurrent();
				e.Handled = true;
			}
		}

		private void tbSetWarmUpTime_KeyPress(object sender, KeyPressEventArgs e)
		{
			int inputValue;
			string box = tbSetWarmUpTime.Text;

			// Enter key pressed
			if (e.KeyChar == '\r')
			{
				// Send new current seting
				if (Int32.TryParse(box, out inputValue))
				{
					if (!laser.SetWarmUpDelay(inputValue))
					{
						MessageBox.Show("'" + box + "' is not a valid set-point value.", "Value must be greater than or equal to 0.");
					}
				}
				else
				{
					MessageBox.Show("'" + box + "' is not a valid integer number.", "Bad number format");
				}

				// get back the current displayed value
				laser.GetWarmUpDelay();
				e.Handled = true;
			}
		}

		/// <summary>
		/// The calibration value is sent once and is not read back. The box is cleared after every
		/// Enter, whether the value was accepted or not.
		/// </summary>
		private void tbCalibratePower_KeyPress(object sender, KeyPressEventArgs e)
		{
			float inputValue;
			string box = tbCalibratePower.Text;

			if (e.KeyChar == '\r')
			{
				if (Single.TryParse(box, System.Globalization.NumberStyles.Float,
					new CultureInfo("en-US"), out inputValue))
				{
					if (!laser.SetCalibratePower(inputValue))
					{
						MessageBox.Show("Laser power should be between " + laser.PowerRangeMin + " and " + laser.PowerRangeMax + " mW", "Bad Value");
					}
				}
				else
				{
					MessageBox.Show("'" + box + "' is not a valid floating point number.", "Bad number format");
					tbCalibratePower.Text = "";
				}

				tbCalibratePower.Text = "";
				e.Handled = true;
			}
		}

		/// <summary>
		/// Bound to MouseClick, so only mouse selection sends the mode command. Checked changes
		/// made by UpdateGui or by the keyboard send nothing.
		/// </summary>
		private void rbSetPower_MouseClick(object sender, MouseEventArgs e)
		{
			if (laser != null)
				laser.EnterCpMode();
		}

		private void rbSetCurrent_MouseClick(object sender, MouseEventArgs e)
		{
			if (laser != null)
				laser.EnterCcMode();
		}

		/*
		 * Update the status strip based on user settings
		 */
		private void UpdateStatusBar()
		{
			// Shows the stored port settings, which may differ from the port in use until the next
			// Connect.
			tsPort.Text = SerialPortName;
			tsBaudRate.Text = SerialBaudRate.ToString();
		}

		/*
		 * Show PID Monitor
		 */
		private void pIDMonitorToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// _PidMon exists once Connect has run; the menu item is enabled only when logged in
			// with an open port.
			if (_PidMon.Visible == false)
			{
				_PidMon.Show();
			}
			_PidMon.BringToFront();
		}

		private void parameterLoggingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (_parLog.Visible == false)
			{
				_parLog.Show();
			}
			_parLog.BringToFront();
		}

		private void buttonAbort_Click(object sender, EventArgs e)
		{
			laser.Abort();
		}

		private void buttonRestart_Click(object sender, EventArgs e)
		{
			laser.Restart();
		}

		private void buttonSaveCmd_Click(object sender, EventArgs e)
		{
			SaveFileDialog fileDlg = new SaveFileDialog();

            fileDlg.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
			fileDlg.FilterIndex = 0;

			if (fileDlg.ShowDialog() == DialogResult.OK)
			{
				string strResult = String.Empty;
				// SaveCommand reports failure through its bool return and explains it in
				// strResult, which is then shown.
				if (laser.SaveCommand(fileDlg.FileName, out strResult) == false)
				{
					MessageBox.Show(strResult, "Error saving file");
				}
			}
		}

		private void buttonCmdFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
			dlg.FilterIndex = 0;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Read the file
				try
				{
					String strResult = string.Empty;
					// The condition reduces to "file exists and LoadCommand returned false". A
					// missing file is passed over silently, and a failed load shows strResult.
					if (!(!File.Exists(dlg.FileName) || laser.LoadCommand(dlg.FileName, out strResult)))
					{
						System.Windows.Forms.MessageBox.Show(strResult, "Script File Error");
					}	
				}
				catch (Exception ex)
				{
					// Any exception thrown while loading is shown instead of escaping the click
					// handler.
					System.Windows.Forms.MessageBox.Show(ex.Message, "Exception loading command file");
				}
			}
	
		}
		
		private void btnSetpoints_Click(object sender, EventArgs e)
		{
			// The resulting response is handled in UpdateGui, which refills the setpoint fields
			// and control enables.
			laser.GetSetPoints();
		}

		private void buttonLaserOn_Click(object sender, EventArgs e)
		{
			laser.SetLaserOn();
		}

		private void buttonLaserOff_Click(object sender, EventArgs e)
		{
			laser.SetLaserOff();
		}

		private void buttonClearFault_Click(object sender, EventArgs e)
		{
			laser.ClearFault();
		}

		private void cbAutostartEnable_Click(object sender, EventArgs e)
		{
			// Checked already reflects the click. The button states change when the device's
			// response reaches UpdateGui.
			if (cbAutostartEnable.Checked == true)
			{
				laser.EnableAutoStart();
			}
			else
			{
				laser.DisableAutoStart();
			}
		}

		private void cbCdrh_Click(object sender, EventArgs e)
		{
			if (cbCdrh.Checked == true)
			{
				laser.EnableKeySwitch();
			}
			else
			{
				laser.DisableKeySwitch();
			}
		}

		private void cbDirectInput_CheckedChanged(object sender, EventArgs e)
		{
			// Runs for programmatic Checked changes as well as user clicks (see UpdateGui's
			// ReadAllSetPoints case).
			if(cbDirectInput.Checked == true)
				laser.Enable5VDirectInputStart();
			else
				laser.Disable5VDirectInputStart();
		}

		/*
		 * Accessors for fault string conversion
		 */
		public string GetLaserFault(int fault)
		{
			// Indexes the table directly, so an out-of-range code throws IndexOutOfRangeException;
			// UpdateGui range-checks before calling.
			return _strLaserFault[fault];
		}

		public string GetTecFault(int fault)
		{
			return _strTecFault[fault];
		}

		private void lbAutostartState_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any selection other than the laser's current mode is replaced by it, so the list
			// keeps showing the device state.
			lbAutostartState.SelectedIndex = (int)laser.OperatingMode;
		}

		private void iPLoggingCurveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (_ipLog.Visible == false)
			{
				// The warning does not stop the window from opening.
				if (laser.LaserEnabled == false)
				{
					MessageBox.Show("Laser needs to be on to get a ip log", "SelraTo");
				}
				// A closed form is disposed, so a new IPLog2 is built for the same laser before
				// Show is called again.
				if (_ipLog.IsDisposed == true)
				{
					_ipLog = new SelraTo.Gui.IPLog2(laser, true);
				}
				_ipLog.Show();
			}
			_ipLog.BringToFront();
		}
	}
}
