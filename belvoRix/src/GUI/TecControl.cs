using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    public partial class TecControl : UserControl, ISessionAware
    {
        public bool ShowShortFaultName { get; set; } = true; // Show shortNames by default.

        private Laser _laser;
        private Tec _tec;
        private Session _session;
        private Laser multilineMdplSublaser;
        private Timer setTempTimer;
        private int setInterval = 1000; // 1 second period before updating the TEC setpoint
        private bool setModTemp;

        /// <summary>
        /// Builds one row for the cooler at index tecNumber of the laser's cooler list; an index
        /// outside that list throws here. Returns early in the designer so no laser is touched.
        /// </summary>
        public TecControl(Laser laser, int tecNumber)
        {
            InitializeComponent();
            if (DesignMode)
                return;

            _laser = laser;
            _tec = _laser.GetTecs()[tecNumber];

            multilineMdplSublaser = null;

            if (_laser.Head == LaserHead.MDPL)
            {
                lblNr.MouseEnter += new EventHandler(lblNr_MouseEnter);
                
            }

            // Only on a Multiline head and cooler number 2: the first MDPL sub-laser found is
            // taken, subscribed and fully read, and the modulation flag starts as set.
            if (_laser.Head == LaserHead.Multiline && _tec.Number ==2)     // If the second TEC, then this is likely the TEC 1 for the second MDPL. In such case, we need to retrieve the 2nd Laser object.
            {
                foreach (KeyValuePair<Int32, Laser> thisVal in _laser.getMultilineLasers())
                {
                    if (thisVal.Value.Head == LaserHead.MDPL)
                    {
                        multilineMdplSublaser = thisVal.Value;
                        // Mode changes on the sub-laser are what decide whether the Multiline
                        // reports the modulation cooler, so this row listens to it as well as to
                        // its own laser.
                        multilineMdplSublaser.LaserUpdatedEvent += UpdateGuiMdpl;
                        multilineMdplSublaser.ReadAll();
                        setModTemp = true;
                    }
                }
            }

            _laser.LaserUpdatedEvent += UpdateGui;
            Disposed += TecControl_Disposed;

            if (_tec.IsLD)
            {
                if (_laser.Head == LaserHead.MDPL)
                    lblNr.Text = "LDcw";
                else
                    lblNr.Text = "LD";
            }
            else if (_tec.IsLDMod)
            {
                lblNr.Text = "LDmod";
            }
            else
            {
                lblNr.Text = _tec.Number.ToString();
            }

            nudSetTemp.MouseWheel += new MouseEventHandler(nudSetTemp_MouseWheel);

            // The setpoint is not written on every keystroke or wheel step; this timer delays the
            // write by setInterval (1000 ms) after the last change, so a burst of edits sends one
            // command.
            setTempTimer = new Timer();
            setTempTimer.Enabled = false;
            setTempTimer.Interval = setInterval;
            setTempTimer.Tick += new EventHandler(setTemp_Tick); 
        }

        /// <summary>
        /// Unsubscribes from the session and the laser; the same is done when the control is
        /// disposed.
        /// </summary>
        ~TecControl()
        {
            if (DesignMode)
                return;

            if (_session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }

            if (_laser !=null)
            {
                _laser.LaserUpdatedEvent -= UpdateGui;
            }
            
        }

        private void TecControl_Disposed(object sender, EventArgs e)
        {
            if (_session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }
            if (_laser != null)
                _laser.LaserUpdatedEvent -= UpdateGui;
            if (multilineMdplSublaser != null)
                multilineMdplSublaser.LaserUpdatedEvent -= UpdateGuiMdpl;
        }

        /// <summary>
        /// Must be called once with the session; until then IsLoggedIn is false and every input
        /// stays disabled.
        /// </summary>
        public void SetupWith(Session session)
        {
            _session = session;
            _session.LoggedIn += LoginState_Changed;
            _session.LoggedOut += LoginState_Changed;
            UpdateGuiAccordingToLoginState();
        }

        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        /// <summary>
        /// Updates the GUI of a BL module. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateGuiMdpl(object sender, LaserUpdatedEvent e)
        {
            // Serial events may arrive off the UI thread, so the call is queued on the control's
            // thread and the current call ends.
            if (InvokeRequired)            {
                UpdateSerialData d = UpdateGuiMdpl;
                this.BeginInvoke(d, new Object[] { sender, e });
                return;
            }
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.EnterCcMode:
                case CommandId.EnterCpMode:
                    UpdateTemperatureSetpointInput();
                    setModTemp = false; // The Modulation internal temperature is only updated when the mode is changed.
                    if (_laser.Head == LaserHead.Multiline)
                        ((GenMultiline)_laser).SetModulationTec(setModTemp);

                    _laser.GetTecTemperatureSetpoint(_tec.Number); // To update temp readback in tec (modulation).
                    break;

                case CommandId.EnterModMode:
                    UpdateTemperatureSetpointInput();
                    setModTemp = true; // The Modulation internal temperature is only updated when the mode is changed.

                    if (_laser.Head == LaserHead.Multiline)
                        ((GenMultiline)_laser).SetModulationTec(setModTemp);

                    _laser.GetTecTemperatureSetpoint(_tec.Number); // To update temp readback in tec (modulation).

                    break;
                case CommandId.ReadAll:
                    UpdateTemperatureSetpointInput();
                    if (multilineMdplSublaser.Modulation)
                        setModTemp = true; // The Modulation internal temperature is only updated when the mode is changed.
                    else
                        setModTemp = false; // The Modulation internal temperature is only updated when the mode is changed.

                    if (_laser.Head == LaserHead.Multiline)
                        ((GenMultiline)_laser).SetModulationTec(setModTemp);
                    break;
                default:
                    break;
            }
        }

        /// <summary>The TEC this row shows.</summary>
        public Tec Tec { get { return _tec; } }

        /// <summary>Login state as the session reports it; setting it refreshes the row's inputs.</summary>
        public bool LoggedIn { get { return IsLoggedIn(); } set { UpdateGuiAccordingToLoginState(); } }

        private bool IsLoggedIn()
        {
            return _session?.IsLoggedIn ?? false;
        }

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (InvokeRequired)
            {
                UpdateSerialData d = UpdateGui;

                this.BeginInvoke(d, new Object[] { sender, e });
                return;
            }
            // Switch and setpoint states refresh on switch commands and ReadAllSetPoints;
            // readings, drive and fault refresh only on ReadAll.
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.EnableTec:
                case CommandId.DisableTec:
                case CommandId.RunTec:
                case CommandId.StopTec:
                case CommandId.ReadAllSetPoints:
                    UpdateEnabledCheckbox();
                    UpdateTemperatureSetpointInput();
                    break;
                case CommandId.ReadAll:
                    UpdateRunningCheckbox();
                    UpdateDriveTextbox();
                    UpdateTemperatureReading();
                    UpdateFaultTextbox();
                    break;
                default:
                    break;
            }
        }

        private void UpdateEnabledCheckbox()
        {
            cbEnabled.Checked = _tec.Enabled;
            // Switches are editable only when logged in and autostart is off.
            cbEnabled.Enabled = IsLoggedIn() && !_laser.AutoStart;
        }

        private void UpdateRunningCheckbox()
        {
            cbRunning.Checked = _tec.Running;
            cbRunning.Enabled = IsLoggedIn() && !_laser.AutoStart;
        }

        private void UpdateDriveTextbox()
        {
            // Fixed en-US culture with no decimals, e.g. a drive of -12.6 shows as -13 in blue.
            lblDrive.Text = _tec.Drive.ToString("0", new CultureInfo("en-US"));
            if (_tec.Drive < 0)
            {
                lblDrive.ForeColor = System.Drawing.Color.Blue;
            }
            else if (_tec.Drive > 0)
            {
                lblDrive.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                lblDrive.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void UpdateTemperatureSetpointInput()
        {
            // While a delayed write is pending, a device readback must not overwrite the value the
            // user is typing.
            if (setTempTimer.Enabled) // Only update GUI setpoint label when writing is not pending.
                return;

            var loggedIn = IsLoggedIn();

            // LD tec in modulation mode should allow change in setpoint level.
            if (!_tec.IsLD && _tec.IsLDMod) // For Multiline, and if TEC2, which I'm assuming is the LDmod
            {
                loggedIn = true;
            }

            // The cast throws if the setpoint lies outside the control range of 0 to 160.
            nudSetTemp.Value = (decimal)_tec.SetPoint;
            setTempTimer.Enabled = false;
            nudSetTemp.Enabled = loggedIn;
        }

        private void UpdateTemperatureReading()
        {
            lblTemp.Text = _tec.Temp.ToString("0.00", new CultureInfo("en-US"));
            lblTemp.ForeColor = (_tec.Locked ? System.Drawing.Color.Green : System.Drawing.Color.HotPink);
        }

        private void UpdateFaultTextbox()
        {
            if (ShowShortFaultName)
            {
                lbFault.Text = _tec.Fault.ShortName;
            }
            else
            {
                lbFault.Text = _tec.Fault.FullName;
            }
            lbFault.ForeColor = (_tec.Fault.IsFault ? System.Drawing.Color.Red : System.Drawing.Color.Green);
        }

        private void UpdateGuiAccordingToLoginState()
        {
            var loggedIn = IsLoggedIn();

            UpdateEnabledCheckbox();
            UpdateRunningCheckbox();
            UpdateTemperatureSetpointInput();
        }

        private void cbEnabled_Click(object sender, EventArgs e)
        {
            if (cbEnabled.Checked)
            {
                // Method chosen by name, e.g. EnableTec1 or DisableTec1, so Laser must keep these
                // names for every cooler number shown.
                typeof(Laser).GetMethod("EnableTec" + _tec.Number.ToString()).Invoke(_laser, null);
            }
            else
            {
                typeof(Laser).GetMethod("DisableTec" + _tec.Number.ToString()).Invoke(_laser, null);
            }
            // Blocks the UI thread 100 ms before reading the setpoints back.
            System.Threading.Thread.Sleep(100);
            _laser.SendCommand(CommandId.ReadAllSetPoints); // This is executed regardless. It could be attached to the above enable/disable command. It is done here because the method to send a command does not appear to pass an argument (it does not even accept an input parameter by design).
        }

        private void cbRunning_Click(object sender, EventArgs e)
        {
            if (cbRunning.Checked)
            {
                typeof(Laser).GetMethod("RunTec" + _tec.Number.ToString()).Invoke(_laser, null);
            }
            else
            {
                typeof(Laser).GetMethod("StopTec" + _tec.Number.ToString()).Invoke(_laser, null);
            }
        }

        private void LoginState_Changed(Session session)
        {
            UpdateGuiAccordingToLoginState();
        }

        private void nudSetTemp_MouseWheel(object sender, MouseEventArgs e)
        {
            // Marking the wheel event handled stops the control's own step, so the step below
            // happens once and is clamped to Minimum and Maximum.
            if (e is HandledMouseEventArgs eh) eh.Handled = true;

            // One step of Increment (0.05) per wheel event, whatever the size of Delta.
            if (e.Delta > 0)
            {
                nudSetTemp.Value = Math.Min(nudSetTemp.Value + nudSetTemp.Increment, nudSetTemp.Maximum);
            }
            else if (e.Delta < 0)
            {
                nudSetTemp.Value = Math.Max(nudSetTemp.Value - nudSetTemp.Increment, nudSetTemp.Minimum);
            }
            // This function does not update "nudSettemp.Value", so in case the temperature timer has been activated, stop it and restart, to allow accumulation of value changes before executing the serial command
            if (setTempTimer.Enabled)
            {
                setTempTimer.Stop();
                setTempTimer.Start();
            }
            else
            {
                setTempTimer.Enabled = true;
            }
        }

        private void nudSetTemp_ValueChanged(object sender, EventArgs e)
        {
            if (e is HandledMouseEventArgs eh) eh.Handled = true;

            // Stop timer in case number was changed
            if (setTempTimer.Enabled)
            {
                setTempTimer.Stop();
                setTempTimer.Start();
            }
            else
            {
                setTempTimer.Enabled = true;
            }
        }

        private void setTemp_Tick(object sender, EventArgs e)
        {
            setTempTimer.Enabled = false;
            // Skips the write when the value equals the last known setpoint, e.g. after a readback
            // set the control.
            if ((decimal)_tec.SetPoint != nudSetTemp.Value)
            {
                // Stored locally first so a readback arriving before the device confirms does not
                // bounce the control back.
                _tec.SetPoint = (float)nudSetTemp.Value;
                // Sent as text in en-US culture, so the decimal separator is always a dot.
                _laser.SetTecTemperatureSetpoint(_tec.Number, nudSetTemp.Value.ToString(new CultureInfo("en-US")));
                System.Threading.Thread.Sleep(100);
                _laser.GetTecTemperatureSetpoint(_tec.Number); // This is to allow the ngroup of LD sublaser to keep track of the localTecTargetTemp for command completed verification
            }
        }

        private void lblNr_MouseEnter(object sender, EventArgs e)
        {
            _laser.GetTecs();
            // Falls back to a generic label when the description is empty; a new ToolTip is
            // created on every hover.
            if (string.IsNullOrEmpty(_tec.toolTipDescription.ToString()))
            {
                ToolTip thisToolTip1 = new ToolTip();
                thisToolTip1.SetToolTip(lblNr, "TEC Element " + _tec.Number.ToString() + ".");
            }
            else
            {
                ToolTip thisToolTip2 = new ToolTip();
                thisToolTip2.SetToolTip(lblNr, _tec.toolTipDescription.ToString());
            }
        }

        /// <summary>
        /// Maps both comma and dot to the current culture's decimal separator so either key types a
        /// decimal point.
        /// </summary>
        private void nudSetTemp_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Fix because the OS-defined decimal separator is influencing the resulting input. It only accepts commas for some reason instead of dots, despite the culture settings. 
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                char decSeparatorCorrect = Convert.ToChar(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                e.KeyChar = decSeparatorCorrect;
            }
        }
    }
}
