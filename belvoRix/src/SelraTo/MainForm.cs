/*
 * Drives the main window of a serial laser controller. Menu, button, checkbox and text-box
 * handlers turn user actions into calls on the LaserCommon object. The laser reports back through
 * LaserUpdatedEvent, and UpdateGui dispatches each reply on its CommandId to refresh only the
 * controls tied to that command. Handlers that use laser rely on Connect having assigned it;
 * Disconnect, run from the constructor, starts the form with those controls disabled.
 * SetAuthorizedState adds a login gate on top of the connected state. Most writes follow a
 * set-then-get pattern, so the value displayed comes back from the device's reply.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using SelraTo.Laser;
using System.Drawing;
using SelraTo.Gui;

namespace SelraTo {
    public partial class MainForm : Form
    {
        #region Fields
        /// <summary>
        /// Application-level object: it supplies embedded resources and the laser connection, and
        /// holds the LoggedIn flag read throughout the authorization checks.
        /// </summary>
        private SelraTo selraTo;
        /// <summary>
        /// Null until Connect gets an instance from ConnectLaser; replaced on each Connect.
        /// </summary>
        private LaserCommon laser;
        /// <summary>
        /// Tool windows, each built around the current laser in Connect; null before the first
        /// ConnectLaser that returns an instance.
        /// </summary>
        private LogTerm _log;
        private PIDMonitor _PidMon;
        private IPLog2 _ipLog;
        private ParLog _parLog;
        private NEMon _neMon;

        /// <summary>
        /// Shared bitmaps decoded once in the constructor; the per-LED on/off fields below refer to
        /// these same Image instances.
        /// </summary>
        Image _ledGray;
        Image _ledGreen;
        Image _ledOrange;
        Image _ledRed;
        /// <summary>
        /// On and off images per LED, which ParseLedBits and the blink step in UpdateGui assign to
        /// pbLed1..pbLed4.
        /// </summary>
        Image _led1;
        Image _led1Off;
        Image _led2;
        Image _led2Off;
        Image _led3;
        Image _led3Off;
        Image _led4;
        Image _led4Off;
        /// <summary>
        /// Set by ParseLedBits when an LED's two-bit code is 2; while set, ReadAll responses toggle
        /// that LED between its on and off image.
        /// </summary>
        bool _led1Blinks;
        bool _led2Blinks;
        bool _led3Blinks;
        bool _led4Blinks;
        /// <summary>
        /// Counts ReadAll responses; bit 1 of its value before the increment picks the on or off
        /// phase, so blinking LEDs change state every second response.
        /// </summary>
        int _blinkTimer;

        #endregion
        #region Constructor
        /// <summary>
        /// Sets the thread culture before anything formats numbers, builds the designer controls,
        /// loads the LED bitmaps, shows every LED off, then calls Disconnect so the form opens in
        /// its unconnected layout with laser still null.
        /// </summary>
        public MainForm()
        {
            //Set US culture for calls to ToString()
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            //Windows generated
            InitializeComponent();
            //Initialize other things.
            selraTo = new SelraTo();

            // Bitmaps come from resources embedded in the assembly; InitializeComponent must
            // already have run because the PictureBoxes are assigned below. Lit colours: pbLed1
            // (beside Power On) green, pbLed2 (Laser On) and pbLed3 (Laser Lock) orange, pbLed4
            // (Error) red.
            _ledGray = Image.FromStream(selraTo.GetEmbeddedFile("SelraTo.Resources.LedGray.bmp"));
            _led1 = _ledGreen = Image.FromStream(selraTo.GetEmbeddedFile("SelraTo.Resources.LedGreen.bmp"));
            _led2 = _led3 = _ledOrange = Image.FromStream(selraTo.GetEmbeddedFile("SelraTo.Resources.LedOrange.bmp"));
            _led4 = _ledRed = Image.FromStream(selraTo.GetEmbeddedFile("SelraTo.Resources.LedRed.bmp"));

            // All four off states share the gray bitmap.
            _led1Off = _ledGray;
            _led2Off = _ledGray;
            _led3Off = _ledGray;
            _led4Off = _ledGray;
            pbLed1.Image = _led1Off;
            pbLed2.Image = _led2Off;
            pbLed3.Image = _led3Off;
            pbLed4.Image = _led4Off;

            // Disables every device control and tool-window menu item until a connection is made.
            Disconnect();
        }

        #endregion

        #region Application Events
        /// <summary>
        /// laser stays null when no Connect ever returned an instance, hence the check before
        /// disconnecting on close.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (laser != null )
                laser.Disconnect();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Appends the assembly's product version to the caption, then shows the configured
            // port and baud rate in the status bar.
            this.Text += " - " + Application.ProductVersion.ToString();
            UpdateStatusBar();
        }

        #endregion

        #region Updates
        /// <summary>
        /// Signature matching UpdateGui, so the method can be handed to BeginInvoke.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        /// <summary>
        /// Handler for LaserUpdatedEvent, which may arrive on a thread other than the UI thread.
        /// </summary>
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // Off the UI thread, the call is queued with BeginInvoke and this invocation returns
            // at once. The queued call re-enters with InvokeRequired false and does the work,
            // because everything below touches controls.
            if( InvokeRequired ){
                UpdateSerialData d = UpdateGui;
                BeginInvoke(d, new object[] { sender, e });
                return;
            }

            // TEC array indexed 0..3 for TEC1..TEC4; the TEC cases below index it directly, so it
            // needs four entries.
            Tec[] tecs = laser.GetTecs();

            // Each reply updates only the controls tied to its command; cases with empty bodies
            // are received but change nothing here.
            switch( e.CommandResponse.CommandId){
                case CommandId.LaserDisable:
                    buttonLaserOn.Enabled = true;
                    buttonLaserOff.Enabled = false;
                    break;
                case CommandId.LaserDiodeEnable:
                    buttonLaserOn.Enabled = false;
                    buttonLaserOff.Enabled = true;
                    break;
                case CommandId.GetOperatingHours:
                    toolStripStatusLabelHours.Text = laser.OperatingHours;
                    break;
                // While autostart is on it controls the laser: manual Laser On/Off are disabled
                // and Abort/Restart enabled. The CDRH checkbox also needs a login.
                case CommandId.GetAutostartState:
                    cbAutostartEnable.Checked = laser.AutoStart;
                    buttonLaserOn.Enabled = !laser.AutoStart;
                    buttonLaserOff.Enabled = !laser.AutoStart;
                    cbCdrh.Enabled = laser.AutoStart && selraTo.LoggedIn;
                    buttonAbort.Enabled = laser.AutoStart;
                    buttonRestart.Enabled = laser.AutoStart;
                    break;
                case CommandId.DisableAutostart:
                    buttonLaserOn.Enabled = true;
                    buttonLaserOff.Enabled = false;
                    break;
                case CommandId.GetAutostartWarmUpCurrent:
                    // Culture is passed explicitly with three decimals, so 1.5 shows as 1.500.
                    tbSetWarmUpCurrent.Text = laser.WarmUpCurrent.ToString("0.000", new CultureInfo("en-US"));
                    break;
                case CommandId.GetLaserCurrent:
                    tbSetCurrent.Text = laser.LaserCurrentSetPoint.ToString("0.000", new CultureInfo("en-US"));
                    break;
                case CommandId.ReadLaserCurrent:
                    this.tbCurrent.Text = laser.LaserCurrent.ToString("0.000", new CultureInfo("en-US"));
                    break;
                // Single-TEC reads refresh the value and its lock colour and tool tip; ReadAll
                // below does the same for all four at once.
                case CommandId.ReadTec1Temperature:
                    this.tbTec1Temp.Text = tecs[0].Temp.ToString("0.00", new CultureInfo("en-US"));
                    this.SetReadTempToolTip(tbTec1Temp, 0, tecs);
                    break;
                case CommandId.ReadTec2Temperature:
                    this.tbTec2Temp.Text = tecs[1].Temp.ToString("0.00", new CultureInfo("en-US"));
                    this.SetReadTempToolTip(tbTec2Temp, 1, tecs);
                    break;
                case CommandId.ReadTec3Temperature:
                    this.tbTec3Temp.Text = tecs[2].Temp.ToString("0.00", new CultureInfo("en-US"));
                    this.SetReadTempToolTip(tbTec3Temp, 2, tecs);
                    break;
                case CommandId.ReadTec4Temperature:
                    this.tbTec4Temp.Text = tecs[3].Temp.ToString("0.00", new CultureInfo("en-US"));
                    this.SetReadTempToolTip(tbTec4Temp, 3, tecs);
                    break;
                case CommandId.SetLaserPower:
                    break;
                case CommandId.GetLaserPower:
                    tbSetPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new CultureInfo("en-US"));
                    break;
                case CommandId.GetTec1EnabledState:
                    cbTec1Ena.Checked = tecs[0].Enabled;
                    break;
                case CommandId.GetTec2EnabledState:
                    cbTec2Ena.Checked = tecs[1].Enabled;
                    break;
                case CommandId.GetTec3EnabledState:
                    cbTec3Ena.Checked = tecs[2].Enabled;
                    break;
                case CommandId.GetTec4EnabledState:
                    cbTec4Ena.Checked = tecs[3].Enabled;
                    break;
                case CommandId.ReadTec1Drive:
                    tbTec1Drive.Text = tecs[0].Drive.ToString("0.00", new CultureInfo("en-US"));
                    break;
                case CommandId.ReadTec2Drive:
                    tbTec2Drive.Text = tecs[1].Drive.ToString("0.00", new CultureInfo("en-US"));
                    break;
                case CommandId.ReadTec3Drive:
                    tbTec3Drive.Text = tecs[2].Drive.ToString("0.00", new CultureInfo("en-US"));
                    break;
                case CommandId.ReadTec4Drive:
                    tbTec4Drive.Text = tecs[3].Drive.ToString("0.00", new CultureInfo("en-US"));
                    break;
                case CommandId.ReadLaserDiodeVoltage:
                    break;
                case CommandId.ReadPhotoDiodeVoltage:
                    break;
                // Periodic full status. It refreshes all readings, tolerance colours, LEDs,
                // operating mode, the CC/CP radio buttons, fault labels and running checkboxes in
                // one pass.
                case CommandId.ReadAll:
                    this.tbTec1Temp.Text = tecs[0].Temp.ToString("0.00", new CultureInfo("en-US"));
                    this.tbTec2Temp.Text = tecs[1].Temp.ToString("0.00", new CultureInfo("en-US"));
                    this.tbTec3Temp.Text = tecs[2].Temp.ToString("0.00", new CultureInfo("en-US"));
                    this.tbTec4Temp.Text = tecs[3].Temp.ToString("0.00", new CultureInfo("en-US"));
                    SetReadTempToolTip(tbTec1Temp, 0, tecs);
                    SetReadTempToolTip(tbTec2Temp, 1, tecs);
                    SetReadTempToolTip(tbTec3Temp, 2, tecs);
                    SetReadTempToolTip(tbTec4Temp, 3, tecs);
                    this.tbTec1Drive.Text = tecs[0].Drive.ToString("0.00", new CultureInfo("en-US"));
                    this.tbTec2Drive.Text = tecs[1].Drive.ToString("0.00", new CultureInfo("en-US"));
                    this.tbTec3Drive.Text = tecs[2].Drive.ToString("0.00", new CultureInfo("en-US"));
                    this.tbTec4Drive.Text = tecs[3].Drive.ToString("0.00", new CultureInfo("en-US"));
                    this.tbCurrent.Text = laser.LaserCurrent.ToString("0.000", new CultureInfo("en-US"));
                    this.tbPower.Text = laser.LaserPower.ToString("0.0", new CultureInfo("en-US"));
                    this.tbLaserDiodeVoltage.Text = laser.LaserDiodeVoltage.ToString("0.000", new CultureInfo("en-US"));
                    this.tbRmsVoltage.Text = laser.RmsVoltage.ToString("0.000", new CultureInfo("en-US"));
                    this.tbRmsPercent.Text = laser.RmsPercent.ToString("0.000", new CultureInfo("en-US"));
                    this.tbPhotoDiodeVoltage.Text = laser.PhotoDiodeVoltage.ToString("0.000", new CultureInfo("en-US"));
                    // A disabled Laser On button is taken to mean the laser is on. In
                    // constant-current mode the reading is green within 0.003 A of the set point:
                    // set 2.000, read 2.002 is 0.002 off and shows green; read 2.005 is 0.005 off
                    // and shows pink. Otherwise it is yellow.
                    if(rbSetCurrent.Checked && !buttonLaserOn.Enabled){
                        if (Math.Abs(laser.LaserCurrentSetPoint - laser.LaserCurrent) <= .003f)
                            this.tbCurrent.ForeColor = System.Drawing.Color.LightGreen;
                        else
                            this.tbCurrent.ForeColor = System.Drawing.Color.HotPink;
                    }
                    else
                        this.tbCurrent.ForeColor = System.Drawing.Color.Yellow;
                    // Power uses a relative 3% band: set 100 mW, read 97.5 is 2.5% off and shows
                    // green; read 96 is 4% off and shows pink.
                    if (rbSetPower.Checked && !buttonLaserOn.Enabled) {
                        if (Math.Abs(laser.LaserPowerSetPoint - laser.LaserPower) / laser.LaserPowerSetPoint <= .03f)
                            this.tbPower.ForeColor = System.Drawing.Color.LightGreen;
                        else
                            this.tbPower.ForeColor = System.Drawing.Color.HotPink;
                    }
                    else
                        this.tbPower.ForeColor = System.Drawing.Color.Yellow;
                    // LED states are decoded before the blink step at the end of this case, so a
                    // newly blinking LED already toggles on this same response.
                    ParseLedBits(laser.LedBits);
                    // The range check keeps SelectedIndex inside the seven lbAutostartState items;
                    // any other mode value leaves the list and buttons as they were.
                    if ((int)laser.OperatingMode >= 0 && (int)laser.OperatingMode < 7) {
                        ShowOpMode();
                        // In final or warm-up mode only Laser Off is offered; in other modes Laser
                        // On is offered only when autostart is off.
                        if (laser.OperatingMode == OperatingMode.mode_final || laser.OperatingMode == OperatingMode.mode_warm_up) {
                            buttonLaserOff.Enabled = true;
                            buttonLaserOn.Enabled = false;
                        } else {
                            buttonLaserOff.Enabled = false;
                            buttonLaserOn.Enabled = laser.AutoStart ? false : true;
                        }
                    }
                    // Checked is assigned in code, so the MouseClick handlers that send
                    // EnterCcMode/EnterCpMode do not fire and the radios only mirror the device.
                    // If neither flag is set, the radios stay as they are.
                    if (laser.ConstantCurrent)
                        rbSetCurrent.Checked = true;
                    else if (laser.ConstantPower)
                        rbSetPower.Checked = true;

                    // TEC fault codes 0..8 are looked up by GetTecFault: 0 shows green, 1..8 red.
                    // Any value outside that range shows 'Unknown' in red.
                    if (tecs[0].Fault >= 0 && tecs[0].Fault < 9) {
                        lbTec1Fault.Text = laser.GetTecFault(tecs[0].Fault);
                        lbTec1Fault.ForeColor = tecs[0].Fault == 0 ? Color.Green : Color.Red;
                    } else {
                        lbTec1Fault.Text = "Unknown";
                        lbTec1Fault.ForeColor = Color.Red;
                    }
                    if (tecs[1].Fault >= 0 && tecs[1].Fault < 9) {
                        lbTec2Fault.Text = laser.GetTecFault(tecs[1].Fault);
                        lbTec2Fault.ForeColor = tecs[1].Fault == 0 ? Color.Green : Color.Red;
                    } else {
                        lbTec2Fault.Text = "Unknown";
                        lbTec2Fault.ForeColor = Color.Red;
                    }
                    if (tecs[2].Fault >= 0 && tecs[2].Fault < 9) {
                        lbTec3Fault.Text = laser.GetTecFault(tecs[2].Fault);
                        lbTec3Fault.ForeColor = tecs[2].Fault == 0 ? Color.Green : Color.Red;
                    } else {
                        lbTec3Fault.Text = "Unknown";
                        lbTec3Fault.ForeColor = Color.Red;
                    }
                    if (tecs[3].Fault >= 0 && tecs[3].Fault < 9) {
                        lbTec4Fault.Text = laser.GetTecFault(tecs[3].Fault);
                        lbTec4Fault.ForeColor = tecs[3].Fault == 0 ? Color.Green : Color.Red;
                    } else {
                        lbTec4Fault.Text = "Unknown";
                        lbTec4Fault.ForeColor = Color.Red;
                    }
                    //get the fault
                    if (laser.LaserFault >= 0 && laser.LaserFault < 5) {
                        // Laser fault codes 0..4 are looked up here; 0 and 4 show green, 1..3 red.
                        lbLaserFault.Text = laser.GetLaserFault();
                        lbLaserFault.ForeColor = laser.LaserFault == 0 || laser.LaserFault == 4 ? Color.Green : Color.Red;
                    } else {
                        lbLaserFault.Text = "Unknown";
                        lbLaserFault.ForeColor = Color.Red;
                    }
                    // The Clear Fault button is updated only when the laser fault is above zero
                    // and not 4; in every other case it keeps its earlier Enabled state.
                    int fault = tecs[0].Fault | tecs[1].Fault | tecs[2].Fault | tecs[3].Fault | laser.LaserFault;
                    if (laser.LaserFault > 0 && laser.LaserFault != 4)      //ignore CDRH fault
                        buttonClearFault.Enabled = fault != 0 ? true : false;

                    // The running checkboxes react to Click, so these code assignments send no Run
                    // or Stop command.
                    cbTec1Running.Checked = tecs[0].Running;
                    cbTec2Running.Checked = tecs[1].Running;
                    cbTec3Running.Checked = tecs[2].Running;
                    cbTec4Running.Checked = tecs[3].Running;

                    // The post-increment tests the old value: counts 0 and 1 give off, 2 and 3 on,
                    // 4 and 5 off, and so on. Only LEDs flagged as blinking change here; steady
                    // ones keep the image ParseLedBits set.
                    if ((_blinkTimer++ & 2) == 2) {
                        if (_led1Blinks)
                            pbLed1.Image = _led1;
                        if (_led2Blinks)
                            pbLed2.Image = _led2;
                        if (_led3Blinks)
                            pbLed3.Image = _led3;
                        if (_led4Blinks)
                            pbLed4.Image = _led4;
                    } else {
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
                // Loads every set point and the autostart configuration, then rebuilds which
                // controls are editable.
                case CommandId.ReadAllSetPoints:
                    // Each SetPoint must lie in the 10..160 range these controls are given in
                    // InitializeComponent, because NumericUpDown.Value throws outside it. A
                    // changed Value raises ValueChanged, whose handler sends the set point back to
                    // the laser and requests the temperature.
                    nudTec1SetTemp.Value = (decimal)tecs[0].SetPoint;
                    nudTec2SetTemp.Value = (decimal)tecs[1].SetPoint;
                    nudTec3SetTemp.Value = (decimal)tecs[2].SetPoint;
                    nudTec4SetTemp.Value = (decimal)tecs[3].SetPoint;
                    //Update from command
                    cbTec1Ena.Checked = tecs[0].Enabled;
                    cbTec2Ena.Checked = tecs[1].Enabled;
                    cbTec3Ena.Checked = tecs[2].Enabled;
                    cbTec4Ena.Checked = tecs[3].Enabled;
                    cbAutostartEnable.Checked = laser.AutoStart;
                    // Here autostart can only disable the manual buttons; with autostart off they
                    // keep the state set by other replies.
                    if (laser.AutoStart) {
                        buttonLaserOn.Enabled = false;
                        buttonLaserOff.Enabled = false;
                    }
                    buttonAbort.Enabled = laser.AutoStart;
                    buttonRestart.Enabled = laser.AutoStart;
                    cbCdrh.Enabled = laser.AutoStart && selraTo.LoggedIn;
                    // cbCdrh reacts to Click, so this assignment sends nothing. cbDirectInput
                    // reacts to CheckStateChanged, so the assignment two lines down sends
                    // Enable5VDirectInputStart or Disable5VDirectInputStart whenever its state
                    // changes.
                    cbCdrh.Checked = laser.Cdrh;
                    // Direct input is editable only under autostart, only when logged in, and only
                    // while CDRH is unchecked, so the two start sources are never offered
                    // together.
                    cbDirectInput.Enabled = laser.AutoStart && !cbCdrh.Checked && selraTo.LoggedIn;
                    cbDirectInput.Checked = laser.DirectInput;
                    // Items 1..3 of the state list are relabelled to match the start source, with
                    // '---' for states that do not apply. Item 2 names the key switch when CDRH is
                    // checked, otherwise the 5V input, otherwise nothing.
                    if (laser.AutoStart) {
                        lbAutostartState.Items[1] = "Waiting for Temp";
                        if (cbCdrh.Checked)
                            lbAutostartState.Items[2] = "Waiting for Key";
                        else if (cbDirectInput.Checked)
                            lbAutostartState.Items[2] = "Waiting for 5V Input";
                        else
                            lbAutostartState.Items[2] = "---";
                        lbAutostartState.Items[3] = "Warming Up";
                    } else {
                        lbAutostartState.Items[1] = "---";
                        lbAutostartState.Items[2] = "---";
                        lbAutostartState.Items[3] = "---";
                    }
                    // Autostart with CDRH gives 'CDRH Mode', autostart without it 'OEM Mode', and
                    // no autostart 'Manual Mode'.
                    lblMode.Text = laser.AutoStart ? (cbCdrh.Checked ? "CDRH Mode" : "OEM Mode") : "Manual Mode";
                    // TEC enable and run checkboxes are editable only when logged in and with
                    // autostart off, overriding what SetAuthorizedState set.
                    cbTec1Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                    cbTec2Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                    cbTec3Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                    cbTec4Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                    cbTec1Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                    cbTec2Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                    cbTec3Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                    cbTec4Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                    tbSetCurrent.Text = laser.LaserCurrentSetPoint.ToString("0.000", new CultureInfo("en-US"));
                    tbSetPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new CultureInfo("en-US"));
                    tbSetWarmUpCurrent.Text = laser.WarmUpCurrent.ToString("0.000", new CultureInfo("en-US"));
                    tbSetWarmUpTime.Text = laser.WarmUpTime.ToString("0.0", new CultureInfo("en-US"));
                    break;
                case CommandId.GetSerialNumber:
                    tsSerNo.Text = laser.SerialNumber.ToString();
                    break;
                case CommandId.GetFirmwareVersion:
                    tsFwVer.Text = laser.FirmwareVersion;
                    break;
                case CommandId.GetFirmwareVersion2:
                    break;
                case CommandId.GetFirmwareDate:
                    break;
                case CommandId.GetFirmwareBuildDate:
                    // Both firmware dates appear together as a status-strip tool tip once the
                    // build-date reply arrives; the GetFirmwareDate reply itself changes nothing.
                    toolTip1.SetToolTip(this.statusStrip1, "Firmware Date: " + laser.FirmwareDate + "\nFirmware Build Date: " + laser.FirmwareBuildDate);
                    break;
                case CommandId.GetCmdName:
                    this.tbLastCmdFile.Text = laser.CmdName;
                    break;
                // Both calibration replies share one status label. An uncalibrated driver current
                // sets the laser-driver message; an uncalibrated TEC-LD with a calibrated driver
                // sets the TEC-LD message. The label shows while either flag is false and hides
                // only when both are true.
                case CommandId.GetCalibrateLdCurr:
                    if (!laser.LdCalibrated)
                        toolStripStatusLabelCalibrated.Text = "Calibrate Laser Driver";
                    if (!laser.LdCalibrated || !laser.TecLdCalibrated) {
                        toolStripStatusLabelCalibrated.Visible = true;
                    }else{
                        toolStripStatusLabelCalibrated.Visible = false;
                    }
                    break;
                case CommandId.GetTecLdThreshold:
                    if (!laser.TecLdCalibrated && laser.LdCalibrated)
                        toolStripStatusLabelCalibrated.Text = "Calibrate TEC-LD Driver";
                    if (!laser.LdCalibrated || !laser.TecLdCalibrated) {
                        toolStripStatusLabelCalibrated.Visible = true;
                    } else {
                        toolStripStatusLabelCalibrated.Visible = false;
                    }
                    break;
                case CommandId.SetCmdName:
                    break;
            }
        }

        /// <summary>
        /// Unpacks four 2-bit LED codes, LED1 in bits 0-1 up to LED4 in bits 6-7. Code 0 shows the
        /// off image and 1 the on image. Code 2 starts blinking without changing the current image.
        /// Code 3 matches no case, so that LED is left as it was. Example: 38 (binary 100110) gives
        /// LED1 blinking, LED2 on, LED3 blinking, LED4 off.
        /// </summary>
        private void ParseLedBits(int bits)
        {
            int led = bits & 3;
            switch (led)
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
            led = bits & 3;
            switch (led)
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
            led = bits & 3;
            switch (led)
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
            led = bits & 3;
            switch (led)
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
        /// The tool tip numbers the TEC as idx + 1 and adds its Diff and Delta strings. The text
        /// turns light green when the TEC reports lock and pink otherwise; idx must be 0..3.
        /// </summary>
        private void SetReadTempToolTip(TextBox tb, int idx, Tec[] tecs)
        {
            toolTip1.SetToolTip(tb, "Actual TEC" + (idx + 1) + " temperature" + "\rDiff: "
                + tecs[idx].StrDiff + "\rDelta: " + tecs[idx].StrDelta);
            if (tecs[idx].Locked)
            {
                tb.ForeColor = Color.LightGreen;
            }
            else
            {
                tb.ForeColor = Color.HotPink;
            }
        }

        /// <summary>
        /// OperatingMode values map one-to-one onto lbAutostartState items; the ReadAll case checks
        /// the 0..6 range before calling this.
        /// </summary>
        private void ShowOpMode()
        {
            lbAutostartState.SelectedIndex = (int)laser.OperatingMode;
        }

        #endregion

        #region Menu bar item events handler
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Connect();
        }

        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Disconnect only resets the controls, after the laser's own Disconnect and the updates
            // it posted meanwhile; laser and _log are assumed set because this item is enabled only
            // after a successful Connect.
            laser.Disconnect();
            BeginInvoke(new MethodInvoker(Disconnect));
            this.connectToolStripMenuItem.Enabled = true;
            this.disconnectToolStripMenuItem.Enabled = false;
            // Passes the link state, as the laser now reports it, to the log window.
            _log.Connected = laser.IsConnected();
        }

        /// <summary>
        /// The dialog's text is compared with a fixed string: a match logs in, and anything else
        /// shows an error and logs out. Cancelling the dialog leaves the login state unchanged.
        /// </summary>
        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LogInDlg dlg = new LogInDlg();
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                if( dlg.InputString.Equals("1960")){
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

        private void aboutSelraToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutDlg dlg = new AboutDlg();
            dlg.ShowDialog(this);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// _log exists only once ConnectLaser has returned an instance; this item is enabled only
        /// by Connect or by SetAuthorizedState while connected.
        /// </summary>
        private void communicationsLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(!_log.Visible)
                _log.Show();
        }

        /// <summary>
        /// On OK the new port and baud rate show in the status bar; they are read again on the next
        /// Connect.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsDlg dlg = new OptionsDlg();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                UpdateStatusBar();
            }
        }


        /// <summary>
        /// Creates the laser object, hooks UpdateGui, builds the tool windows around this laser,
        /// applies the current login state, then opens the serial port with the saved settings. A
        /// null laser shows a message and changes nothing else.
        /// </summary>
        private void Connect()
        {
            laser = selraTo.ConnectLaser(Properties.Settings.Default.SerialPortName, Properties.Settings.Default.SerialBaudRate);
            if (laser != null)
            {
                laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(UpdateGui);
                _ipLog = new IPLog2(laser);
                _PidMon = new PIDMonitor(laser);
                _parLog = new ParLog(laser);
                _log = new LogTerm(laser);
                _neMon = new NEMon(laser);

                //subscribe to login events
                selraTo.LoggedInEvent += new EventHandler<LoggedIn>(_log.LoggedIn_Received);
                // Runs before the port opens; SetAuthorizedState touches device controls only when
                // laser.IsConnected() is already true.
                SetAuthorizedState(selraTo.LoggedIn);

                //connect to port
                if (laser.Connect(Properties.Settings.Default.SerialPortName, Properties.Settings.Default.SerialBaudRate))
                {
                    // Set Power is enabled here whatever the login state, since SetAuthorizedState
                    // does not manage rbSetPower or tbSetPower.
                    this.rbSetPower.Enabled = true;
                    this.tbSetPower.Enabled = true;
                    this.buttonClearFault.Enabled = true;
                    this.btnSetpoints.Enabled = true;
                    this.communicationsLogToolStripMenuItem.Enabled = true;
                    this.connectToolStripMenuItem.Enabled = false;
                    this.disconnectToolStripMenuItem.Enabled = true;
                    _log.Connected = laser.IsConnected();
                }
            }
            else
            {
                MessageBox.Show("Could not connect with laser");
            }

        }

        /// <summary>
        /// Puts the form in its unconnected layout: every device control and tool-window menu item
        /// is disabled, and the RMS readings and operating hours are hidden. It touches only
        /// controls, not laser, so it serves both at construction and after a user disconnect.
        /// </summary>
        private void Disconnect()
        {
            this.communicationsLogToolStripMenuItem.Enabled = false;
            this.connectToolStripMenuItem.Enabled = true;
            this.disconnectToolStripMenuItem.Enabled = false;
            this.pIDMonitorToolStripMenuItem.Enabled = false;
            this.iPLoggingCurveToolStripMenuItem.Enabled = false;
            this.parameterLoggingToolStripMenuItem.Enabled = false;
            this.nEMonitorToolStripMenuItem.Enabled = false;

            this.btnSetpoints.Enabled = false;
            this.buttonRestart.Enabled = false;
            this.buttonAbort.Enabled = false;
            this.buttonClearFault.Enabled = false;
            this.buttonLaserOff.Enabled = false;
            this.buttonLaserOn.Enabled = false;
            this.cbTec1Ena.Enabled = false;
            this.cbTec2Ena.Enabled = false;
            this.cbTec3Ena.Enabled = false;
            this.cbTec4Ena.Enabled = false;
            this.cbTec1Running.Enabled = false;
            this.cbTec2Running.Enabled = false;
            this.cbTec3Running.Enabled = false;
            this.cbTec4Running.Enabled = false;
            this.nudTec1SetTemp.Enabled = false;
            this.nudTec2SetTemp.Enabled = false;
            this.nudTec3SetTemp.Enabled = false;
            this.nudTec4SetTemp.Enabled = false;
            this.buttonSaveCmd.Enabled = false;
            this.buttonCmdFile.Enabled = false;
            this.tbLastCmdFile.Enabled = false;
            this.labelRmsPercent.Visible = false;
            this.tbRmsPercent.Visible = false;
            this.labelRmsVoltage.Visible = false;
            this.tbRmsVoltage.Visible = false;
            this.rbSetPower.Enabled = false;
            this.rbSetCurrent.Enabled = false;
            this.tbSetPower.Enabled = false;
            this.tbSetCurrent.Enabled = false;
            this.tbCalibratePower.Enabled = false;
            this.tbSetWarmUpCurrent.Enabled = false;
            this.tbSetWarmUpTime.Enabled = false;
            this.cbAutostartEnable.Enabled = false;
            this.cbCdrh.Enabled = false;
            this.cbDirectInput.Enabled = false;
            this.toolStripStatusLabel3.Visible = false;
            toolStripStatusLabelHours.Visible = false;

        }

        /// <summary>
        /// Stores the login flag and swaps Login/Logout. It returns early without laser or a live
        /// connection, so only that menu pair changes; otherwise every login-gated control follows
        /// the flag. On logout the PID monitor and I-P log windows close, an open log window is
        /// told of the change, and GetValues is set on the laser.
        /// </summary>
        private void SetAuthorizedState(bool enabled)
        {
            selraTo.LoggedIn = enabled;
            this.loginToolStripMenuItem.Enabled = !enabled;
            this.logoutToolStripMenuItem.Enabled = enabled;

            if (laser == null || !laser.IsConnected())
                return;
            this.communicationsLogToolStripMenuItem.Enabled = enabled;
            this.pIDMonitorToolStripMenuItem.Enabled = enabled;
            this.iPLoggingCurveToolStripMenuItem.Enabled = enabled;
            this.parameterLoggingToolStripMenuItem.Enabled = enabled;
            this.nEMonitorToolStripMenuItem.Enabled = enabled;
            this.cbTec1Ena.Enabled = enabled;
            this.cbTec2Ena.Enabled = enabled;
            this.cbTec3Ena.Enabled = enabled;
            this.cbTec4Ena.Enabled = enabled;
            this.cbTec1Running.Enabled = enabled;
            this.cbTec2Running.Enabled = enabled;
            this.cbTec3Running.Enabled = enabled;
            this.cbTec4Running.Enabled = enabled;
            this.nudTec1SetTemp.Enabled = enabled;
            this.nudTec2SetTemp.Enabled = enabled;
            this.nudTec3SetTemp.Enabled = enabled;
            this.nudTec4SetTemp.Enabled = enabled;
            this.buttonSaveCmd.Enabled = enabled;
            this.buttonCmdFile.Enabled = enabled;
            this.tbLastCmdFile.Enabled = enabled;
            this.labelRmsPercent.Visible = enabled;
            this.tbRmsPercent.Visible = enabled;
            this.labelRmsVoltage.Visible = enabled;
            this.tbRmsVoltage.Visible = enabled;
            this.rbSetCurrent.Enabled = enabled;
            this.tbSetCurrent.Enabled = enabled;
            this.tbCalibratePower.Enabled = enabled;
            this.tbSetWarmUpCurrent.Enabled = enabled;
            this.tbSetWarmUpTime.Enabled = enabled;
            this.cbAutostartEnable.Enabled = enabled;
            this.cbCdrh.Enabled = enabled;
            this.cbDirectInput.Enabled = enabled;
            this.toolStripStatusLabel3.Visible = enabled;
            toolStripStatusLabelHours.Visible = enabled;

            if (!enabled) { // close open windows if logged out
                if (_PidMon != null && _PidMon.Visible)
                    _PidMon.Close();
                if (_ipLog != null && _ipLog.Visible)
                    _ipLog.Close();
            }
            if (_log != null && _log.Visible)
                _log.AuthChg();

            if( laser != null )
                laser.GetValues = true;
        }

        #endregion

        #region GroupTEC1
        /// <summary>
        /// Click fires only for user clicks, so code assignments to Checked in UpdateGui do not
        /// loop back here. The GetTec1EnabledState reply then resets the checkbox to the device's
        /// state, undoing a change the device did not take.
        /// </summary>
        private void cbTec1Ena_Click(object sender, EventArgs e)
        {
            if (cbTec1Ena.Checked)
                laser.EnableTec1();
            else
                laser.DisableTec1();
            laser.GetTec1EnabledState();
        }

        /// <summary>
        /// Same enable-then-read-back pattern as TEC1, for TEC2.
        /// </summary>
        private void cbTec2Ena_Click(object sender, EventArgs e)
        {
            if (cbTec2Ena.Checked)
                laser.EnableTec2();
            else
                laser.DisableTec2();
            laser.GetTec2EnabledState();
        }

        /// <summary>
        /// Same enable-then-read-back pattern as TEC1, for TEC3.
        /// </summary>
        private void cbTec3Ena_Click(object sender, EventArgs e)
        {
            if (cbTec3Ena.Checked)
                laser.EnableTec3();
            else
                laser.DisableTec3();
            laser.GetTec3EnabledState();
        }

        /// <summary>
        /// Same enable-then-read-back pattern as TEC1, for TEC4.
        /// </summary>
        private void cbTec4Ena_Click(object sender, EventArgs e)
        {
            if (cbTec4Ena.Checked)
                laser.EnableTec4();
            else
                laser.DisableTec4();
            laser.GetTec4EnabledState();
        }

        /// <summary>
        /// Run/stop has no readback here; the next ReadAll response corrects the checkbox from each
        /// TEC's Running flag.
        /// </summary>
        private void cbTec1Running_Click(object sender, EventArgs e)
        {
            if (cbTec1Running.Checked)
                laser.RunTec1();
            else
                laser.StopTec1();
        }

        private void cbTec2Running_Click(object sender, EventArgs e)
        {
            if (cbTec2Running.Checked)
                laser.RunTec2();
            else
                laser.StopTec2();
        }

        private void cbTec3Running_Click(object sender, EventArgs e)
        {
            if (cbTec3Running.Checked)
                laser.RunTec3();
            else
                laser.StopTec3();
        }

        private void cbTec4Running_Click(object sender, EventArgs e)
        {
            if (cbTec4Running.Checked)
                laser.RunTec4();
            else
                laser.StopTec4();
        }

        /// <summary>
        /// Fires for user edits and for Value assignments from the ReadAllSetPoints reply. The
        /// decimal is formatted with en-US, so the device gets a '.' separator; the TEC1
        /// temperature is then requested.
        /// </summary>
        private void nudTec1SetTemp_ValueChanged(object sender, EventArgs e)
        {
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

        private void nudTec4SetTemp_ValueChanged(object sender, EventArgs e)
        {
            laser.SetTec4Temp(((NumericUpDown)sender).Value.ToString(new CultureInfo("en-US")));
            laser.GetTec4Temp();
        }
        #endregion

        /// <summary>
        /// Enter (char 13) commits the text; other keys pass through to the box. With en-US and
        /// NumberStyles.Float, '12.5' parses and '12,5' does not. SetPower returns false for a
        /// rejected value. Either way GetPower is sent, so the GetLaserPower reply rewrites the box
        /// with the device's set point.
        /// </summary>
        private void tbSetPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
                return;
            if (e.KeyChar == 13)    //cr
            {
                string str = tbSetPower.Text;
                float power;
                if (float.TryParse(str, System.Globalization.NumberStyles.Float, new CultureInfo("en-US"), out power)) {
                    if (!laser.SetPower(power)) {
                        MessageBox.Show("'" + str + "' is not a valid set-point value.", "Value out of range");
                    }
                } else {
                    MessageBox.Show("'" + str + "' is not a valid floating point number.", "Bad number format");
                }
                laser.GetPower();
                // Handled keeps the Enter key from reaching the TextBox.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same Enter, parse, set and read-back sequence for the current set point; the
        /// GetLaserCurrent reply rewrites the box. The range in the caption is text only, and the
        /// check itself is inside SetCurrent.
        /// </summary>
        private void tbSetCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)    //cr
            {
                string str = tbSetCurrent.Text;
                float current;
                if (float.TryParse(str, System.Globalization.NumberStyles.Float, new CultureInfo("en-US"), out current)) {
                    if (!laser.SetCurrent(current)) {
                        MessageBox.Show("'" + str + "' is not a valid set-point value.", "Laser current should be between 0.25 and 6.5");
                    }
                } else {
                    MessageBox.Show("'" + str + "' is not a valid floating point number.", "Bad number format");
                }
                laser.GetCurrent();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same sequence for the warm-up current; the GetAutostartWarmUpCurrent reply refreshes the
        /// box.
        /// </summary>
        private void tbSetWarmUpCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)    //cr
            {
                string str = tbSetWarmUpCurrent.Text;
                float current;
                if (float.TryParse(str, System.Globalization.NumberStyles.Float, new CultureInfo("en-US"), out current)) {
                    if (!laser.SetWarmUpCurrent(current)) {
                        MessageBox.Show("'" + str + "' is not a valid set-point value.", "Laser current should be between 0.25 and 6.5");
                    }
                }else {
                    MessageBox.Show("'" + str + "' is not a valid floating point number.", "Bad number format");
                }
                laser.GetWarmUpCurrent();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Whole numbers only: int.TryParse uses the en-US thread culture set in the constructor,
        /// so '30' is accepted and '30.5' is rejected.
        /// </summary>
        private void tbSetWarmUpTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)    //cr
            {
                string str = tbSetWarmUpTime.Text;
                int delay;
                if (int.TryParse(str, out delay)) {
                    if (!laser.SetWarmUpDelay(delay)) {
                        MessageBox.Show("'" + str + "' is not a valid set-point value.", "Value must be greater than or equal to 0.");
                    }
                } else {
                    MessageBox.Show("'" + str + "' is not a valid floating point number.", "Bad number format");
                }
                laser.GetWarmUpDelay();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Calibration power has no readback; the box is cleared after each Enter, whether or not
        /// the value was accepted.
        /// </summary>
        private void tbCalibratePower_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)    //cr
            {
                string str = tbCalibratePower.Text;
                float power;
                if (float.TryParse(str, System.Globalization.NumberStyles.Float, new CultureInfo("en-US"), out power)) {
                    if (!laser.SetCalibratePower(power )) {
                        MessageBox.Show("Laser power should be between 5 and 3000 mW", "Bad Value");
                    }
                } else {
                    MessageBox.Show("'" + str + "' is not a valid floating point number.", "Bad number format");
                    tbCalibratePower.Text = "";
                }
                tbCalibratePower.Text = "";
                e.Handled = true;
            }
        }

        /// <summary>
        /// MouseClick rather than CheckedChanged, so ReadAll setting the radios in code sends no
        /// mode command; only a mouse click does.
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

        private void lbAutostartState_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbAutostartState.SelectedIndex = (int)laser.OperatingMode;
        }


        /// <summary>
        /// Update the status bar using the values in the settings file
        /// </summary>
        private void UpdateStatusBar()
        {
            // Display only; Connect reads the same two settings when it opens the port.
            this.tsPort.Text = Properties.Settings.Default.SerialPortName;
            this.tsBaudRate.Text = Properties.Settings.Default.SerialBaudRate.ToString();
        }

        /// <summary>
        /// The tool windows were created in Connect; these items are enabled only by
        /// SetAuthorizedState while connected and logged in.
        /// </summary>
        private void pIDMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_PidMon.Visible)
                _PidMon.Show();
        }

        private void iPLoggingCurveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_ipLog.Visible) {
                if (_ipLog.IsDisposed)      //dlg not disposed when close box pressed
                    _ipLog = new IPLog2(laser);
                _ipLog.Show();
            }
        }

        private void parameterLoggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_parLog.Visible)
                _parLog.Show();
        }

        private void nEMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_neMon.Visible)
                _neMon.Show();
        }

        /// <summary>
        /// Abort and Restart are enabled only while autostart is on, as set from the autostart
        /// replies in UpdateGui.
        /// </summary>
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            laser.Abort();
        }

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            laser.Restart();
        }

        /// <summary>
        /// The laser object writes the command file itself and reports failure through errMsg,
        /// which is shown unchanged.
        /// </summary>
        private void buttonSaveCmd_Click(object sender, EventArgs e)
        {
            //Display a save file dialog
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FilterIndex = 0;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string errMsg = string.Empty;
                if (!laser.SaveCommand(dlg.FileName, out errMsg))
                {
                    MessageBox.Show(errMsg, "Error saving file");
                }
            }
        }

        /// <summary>
        /// Only an existing file is passed to LoadCommand. A load error is shown from errMsg, and
        /// any exception becomes a message box instead of leaving the handler.
        /// </summary>
        private void buttonCmdFile_Click(object sender, EventArgs e)
        {
            //Display an open file dialog
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FilterIndex = 0;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string errMsg = string.Empty;
                    if (File.Exists(dlg.FileName))
                    {
                        if (!laser.LoadCommand(dlg.FileName, out errMsg))
                        {
                            MessageBox.Show(errMsg, "Script File Error");
                        }
                    }
                }
                catch (Exception e1)
                {
                    MessageBox.Show(e1.Message,"Exception loading command file");
                }
            }
        }

        private void btnSetpoints_Click(object sender, EventArgs e)
        {
            // Sends GetSetPoints; the form changes only when the replies reach UpdateGui.
            laser.GetSetPoints();
        }

        private void buttonLaserOn_Click(object sender, EventArgs e)
        {
            // Button states are not changed here; they follow the replies UpdateGui receives
            // afterwards.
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

        /// <summary>
        /// Click-driven, so UpdateGui setting Checked from the device does not resend the command.
        /// </summary>
        private void cbAutostartEnable_Click(object sender, EventArgs e)
        {
            if (cbAutostartEnable.Checked)
                laser.EnableAutoStart();
            else
                laser.DisableAutoStart();
        }

        private void cbCdrh_Click(object sender, EventArgs e)
        {
            if (cbCdrh.Checked)
                laser.EnableKeySwitch();
            else
                laser.DisableKeySwitch();
        }

        /// <summary>
        /// Bound to CheckStateChanged, so it fires for user clicks and also for the Checked
        /// assignment in the ReadAllSetPoints case. That sends the command again whenever the
        /// device-reported state differs from the box.
        /// </summary>
        private void cbDirectInput_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDirectInput.Checked)
                laser.Enable5VDirectInputStart();
            else
                laser.Disable5VDirectInputStart();
        }

    }

}
