/*
 * Shows a laser's modulation settings and sends the user's changes to it. The constructor
 * subscribes UpdateGui to the laser's LaserUpdatedEvent and then requests each setting whose Get
 * command is available at the given login state. UpdateGui moves itself onto the UI thread and,
 * keyed by the reply's CommandId, copies values held on the laser object into the text boxes,
 * check boxes and duty label. Each numeric box commits on Enter by calling a laser Set method and
 * then the matching Get, so the later reply rewrites the box. The Digital, Analog and Internal
 * check boxes interlock through UpdateModulationGUIState, and Dispose detaches the event handler.
 */
using CButtonLib;
using belvoRix.GUIUtils;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Timers;
using System.Windows.Forms;

namespace belvoRix
{
    /// <summary>
    /// Panel that shows and edits a laser's modulation settings. Values shown in it come only from
    /// the laser's LaserUpdatedEvent replies, never directly from the edits.
    /// </summary>
    public class ModulationModeLevel2InternalControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Signature used to re-post UpdateGui onto the UI thread.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        /// <summary>
        /// The laser this panel reads from and commands. Several handlers check it for null before
        /// sending anything.
        /// </summary>
        private belvoRix.Logic.Lasers.Laser _laser;

        private IContainer components;

        /// <summary>
        /// Mirrors bit 0 of the laser's ModulationSettings. A mouse click sends the digital enable
        /// state.
        /// </summary>
        private CheckBox cbDigital;

        /// <summary>
        /// Checked from the laser's Modulation flag. A mouse click asks the laser to enter
        /// modulation mode.
        /// </summary>
        private RadioButton rbModulationMode;

        /// <summary>
        /// The High Current value in mA, shown with one decimal and committed with Enter.
        /// </summary>
        private CustomNumericTextBox tbModAmps;

        private Label lblAmps;

        /// <summary>
        /// The Low Current value in mA. Entries above the current modulation current are refused
        /// before anything is sent.
        /// </summary>
        private CustomNumericTextBox modLowerThreashold;

        private Label modLowerThreasholdMa;

        private Label label3;

        private Label label1;

        /// <summary>
        /// Mirrors bit 1 of ModulationSettings. A click sends the analog enable state.
        /// </summary>
        private CheckBox cbAnalog;

        /// <summary>
        /// The Internal mode box. It is enabled only while Digital and Analog are both unchecked.
        /// </summary>
        private CheckBox cbSwModulation;

        private Label label2;

        private Label label4;

        /// <summary>
        /// Period in whole milliseconds. Together with onTime it gives the duty shown in lblDuty.
        /// </summary>
        private CustomNumericTextBox periodTime;

        private Label label6;

        private Label label5;

        /// <summary>
        /// On time in whole milliseconds, the numerator of the duty cycle.
        /// </summary>
        private CustomNumericTextBox onTime;

        /// <summary>
        /// Holds only the computed duty text, which is rebuilt by UpdateDutyCycle.
        /// </summary>
        private Label lblDuty;

        private Label label7;

        /// <summary>
        /// Delay in whole milliseconds. It does not enter the duty calculation.
        /// </summary>
        private CustomNumericTextBox onTimeDelay;

        private Label label8;

        /// <summary>
        /// The handler is subscribed whatever commands are available, so the Get replies below
        /// reach this panel.
        /// </summary>
        public ModulationModeLevel2InternalControl(belvoRix.Logic.Lasers.Laser laser, bool loggedIn)
        {
            // The controls are created first, so they exist before any reply can reach UpdateGui.
            this.InitializeComponent();
            this._laser = laser;
            if (this._laser != null)
            {
                // Subscribe before sending the Get requests, because their answers arrive only
                // through this event.
                this._laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(this.UpdateGui);
            }
            // Each group of requests runs only when CommandAvailable reports its command for this
            // login state. Boxes whose group is skipped stay as InitializeComponent left them
            // until a matching reply arrives.
            if (this._laser.CommandAvailable(CommandId.GetSwModulation, loggedIn))
            {
                // These requests answer asynchronously, and UpdateGui applies each reply.
                this._laser.GetSofwareModulationState();
                this._laser.GetSoftwareModulationPeriod();
                this._laser.GetSoftwareModulationOn();
                this._laser.GetSoftwareModulationOnDelay();
                this._laser.GetLaserModLowerThreashold();
            }
            if (this._laser.CommandAvailable(CommandId.GetAnalogModulationEnabledState, loggedIn))
            {
                this._laser.GetAnalogModulationEnabledState();
            }
            if (this._laser.CommandAvailable(CommandId.GetDigitalModulationEnabledState, loggedIn))
            {
                this._laser.GetDigitalModulationEnabledState();
            }
            if (this._laser.CommandAvailable(CommandId.GetModulationCurrent, loggedIn))
            {
                // The lower threshold is requested here too, so it is read even when only the
                // modulation current command is available.
                this._laser.GetLaserModCurrent();
                this._laser.GetLaserModLowerThreashold();
            }
            if (this._laser.CommandAvailable(CommandId.GetMaximumLowerThreshold, loggedIn))
            {
                // UpdateGui takes no display action for the reply to this request.
                this._laser.GetLaserModMaximumLowerThreashold();
            }
        }

        /// <summary>
        /// May be raised off the UI thread. BeginInvoke re-posts the call so controls are touched
        /// only on the UI thread, and the sender does not wait for the form.
        /// </summary>
        private void UpdateGui(object sender, belvoRix.Logic.Lasers.Support.LaserUpdatedEvent e)
        {
            // InvokeRequired is true when the event is raised on a thread other than the one that
            // created the control's handle.
            if (base.InvokeRequired)
            {
                // The delegate points back to this method. The queued call therefore re-enters
                // with InvokeRequired false and runs the else branch.
                UpdateSerialData serialData = new UpdateSerialData(this.UpdateGui);
                base.BeginInvoke(serialData, new object[] { sender, e });
            }
            else
            {
                // Every case reads values held on _laser, not on the event arguments. The reply
                // only selects which controls to refresh.
                CommandId commandId = e.CommandResponse.CommandId;
                int modulationSettings;
                switch (commandId)
                {
                    // Cases that need no display change break without touching controls. A
                    // CommandId that is not listed falls through the switch and is ignored the
                    // same way.
                    case CommandId.GetMaximumLowerThreshold:
                        break;
                    case CommandId.GetModulationCurrent:
                        
                        // en-US formatting gives a '.' decimal separator, matching the en-US
                        // parsing in the key handlers. For example, 12.34 shows as "12.3".
                        this.tbModAmps.Text = this._laser.LaserModCurrent.ToString("0.0", new CultureInfo("en-US"));
                        break;
                    case CommandId.GetLowerThreshold:
                        
                        this.modLowerThreashold.Text = this._laser.LaserModLth.ToString("0.0", new CultureInfo("en-US"));
                        break;
                    case CommandId.SetLowerThreasold:
                        break;
                    // A ReadAllSetPoints reply refreshes both current boxes at once.
                    case CommandId.ReadAllSetPoints:
                        
                        this.tbModAmps.Text = this._laser.LaserModCurrent.ToString("0.0", new CultureInfo("en-US"));
                        this.modLowerThreashold.Text = this._laser.LaserModLth.ToString("0.0", new CultureInfo("en-US"));
                        break;
                    
                    // ReadAll and the two enable-state replies share one path that redraws the
                    // mode radio button and the Digital and Analog boxes.
                    case CommandId.ReadAll:
                    case CommandId.GetDigitalModulationEnabledState:
                    case CommandId.GetAnalogModulationEnabledState:
                        this.rbModulationMode.Checked = this._laser.Modulation;
                        // Only the low two bits count: bit 0 is digital and bit 1 is analog. For
                        // example, 6 & 3 = 2 checks Analog only.
                        modulationSettings = this._laser.ModulationSettings & 3;
                        // Masking with 3 leaves only the values 0 to 3, so exactly one of these
                        // four cases runs.
                        switch (modulationSettings)
                        {
                            case 0:
                                this.cbDigital.Checked = false;
                                this.cbAnalog.Checked = false;
                                break;
                            case 1:
                                this.cbDigital.Checked = true;
                                this.cbAnalog.Checked = false;
                                break;
                            case 2:
                                this.cbAnalog.Checked = true;
                                this.cbDigital.Checked = false;
                                break;
                            case 3:
                                this.cbDigital.Checked = true;
                                this.cbAnalog.Checked = true;
                                break;
                        }
                        // Rerun after the boxes mirror the laser, because Internal depends on
                        // them.
                        this.UpdateModulationGUIState();
                        break;
                    case CommandId.GetSwModulationPeriod:
                        CustomNumericTextBox customNumericTextBox = this.periodTime;
                        // modulationSettings is reused here as a scratch int. The "0" format
                        // prints the period as a whole number, for example 200.
                        modulationSettings = this._laser.SoftwareModulationPeriod;
                        customNumericTextBox.Text = modulationSettings.ToString("0", new CultureInfo("en-US"));
                        // The duty is recomputed because it depends on the period just received.
                        this.UpdateDutyCycle();
                        break;
                    case CommandId.GetSwModulationOn:
                        CustomNumericTextBox customNumericTextBox1 = this.onTime;
                        modulationSettings = this._laser.SoftwareModulationOn;
                        customNumericTextBox1.Text = modulationSettings.ToString("0", new CultureInfo("en-US"));
                        this.UpdateDutyCycle();
                        break;
                    // Set replies refresh only the duty readout from the laser's stored values.
                    // The text boxes keep what was typed until the matching Get reply arrives.
                    case CommandId.SetSwModulationPeriod:
                    case CommandId.SetSwModulationOn:
                        this.UpdateDutyCycle();
                        break;
                    case CommandId.GetSwModulation:
                        this.cbSwModulation.Checked = this._laser.SoftwareModulation;
                        // On an MDPL head the Low Current box is not tied to the internal
                        // modulation state.
                        if (this._laser.Head != LaserHead.MDPL)
                        {
                            this.modLowerThreashold.Enabled = this._laser.SoftwareModulation;
                        }
                        // The three timing fields can be edited only while internal modulation is
                        // on.
                        this.periodTime.Enabled = this._laser.SoftwareModulation;
                        this.onTimeDelay.Enabled = this._laser.SoftwareModulation;
                        this.onTime.Enabled = this._laser.SoftwareModulation;
                        break;
                    case CommandId.SetMaximumLowerThreshold:
                        // After a Set of the maximum, a Get is issued. Its reply reaches the first
                        // case, which does nothing.
                        this._laser.GetLaserModMaximumLowerThreashold();
                        break;
                    case CommandId.GetSwModulationOnDelay:
                        CustomNumericTextBox customNumericTextBox2 = this.onTimeDelay;
                        modulationSettings = this._laser.SoftwareModulationOnDelay;
                        // No duty update follows, because the duty uses only the period and on
                        // time.
                        customNumericTextBox2.Text = modulationSettings.ToString("0", new CultureInfo("en-US"));
                        break;
                }
            }
        }

        /// <summary>
        /// Duty equals on time divided by period, times 100. For example, on 25 and period 200 give
        /// "Duty Cycle: 12.50 %". It stays 0 when either value is 0 or below, which also avoids
        /// dividing by zero.
        /// </summary>
        private void UpdateDutyCycle()
        {
            float duty = 0f;
            if (this._laser.SoftwareModulationPeriod > 0 && this._laser.SoftwareModulationOn > 0)
            {
                // Both operands are cast to float before dividing. Integer division would give 0
                // whenever the on time is shorter than the period, for example 25 / 200.
                duty = (float)this._laser.SoftwareModulationOn / (float)this._laser.SoftwareModulationPeriod * 100f;
            }
            // The en-US culture fixes '.' as the decimal point, so the label reads 12.50 whatever
            // the machine's culture.
            this.lblDuty.Text = "Duty Cycle: " + duty.ToString("0.00", new CultureInfo("en-US")) + " %";
        }

        /// <summary>
        /// MouseClick fires only for user clicks, so setting Checked from UpdateGui does not
        /// re-enter modulation mode.
        /// </summary>
        private void rbModulationMode_MouseClick(object sender, MouseEventArgs e)
        {
            if (_laser != null)
            {
                // The operating mode is requested right after the mode change is sent.
                _laser.EnterModMode();
                _laser.GetOperatingMode();
            }
        }

        /// <summary>
        /// Enter commits the value. Whether it parses, is rejected or is accepted, the current is
        /// read back so the box ends up showing the laser's value. Handled stops the Enter key from
        /// being processed further.
        /// </summary>
        private void tbModAmps_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Without a laser, every key passes through unchanged, including Enter.
            if (this._laser != null)
            {
                float outFloat;
                // KeyPress fires before the typed character is inserted, so on Enter the text
                // holds exactly what the user entered.
                string errorInputString = this.tbModAmps.Text;
                if (e.KeyChar == '\r')
                {
                    // NumberStyles.Float with en-US accepts a '.' decimal point, a sign and an
                    // exponent such as 1.5e1, but no thousands separators.
                    if (!float.TryParse(errorInputString, NumberStyles.Float, new CultureInfo("en-US"), out outFloat))
                    {
                        MessageBox.Show("'" + errorInputString + "' is not a valid floating point number.", "Bad number format");
                    }
                    else if (!this._laser.SetLaserModCurrent(outFloat))
                    {
                        // SetLaserModCurrent returning false means the value was refused. The
                        // message names LaserModLth as the lower bound.
                        MessageBox.Show("Laser modulated current should be larger than " + this._laser.LaserModLth);
                    }
                    this._laser.GetLaserModCurrent();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Enter commits Low Current. The entry is checked first against the cached modulation
        /// current (for example, 60 against a current of 50 is refused without sending) and then by
        /// SetLaserModLowerThreashold. The threshold is read back in every case.
        /// </summary>
        private void lth_keyPressed(object sender, KeyPressEventArgs e)
        {
            if (this._laser != null)
            {
                float outFloat;
                string errorInputString = this.modLowerThreashold.Text;
                if (e.KeyChar == '\r')
                {
                    if (!float.TryParse(errorInputString, NumberStyles.Float, new CultureInfo("en-US"), out outFloat))
                    {
                        MessageBox.Show("'" + errorInputString + "' is not a valid floating point number.", "Bad number format");
                    }
                    else if (outFloat > this._laser.LaserModCurrent)
                    {
                        MessageBox.Show("Low Current may not exceed Modulation Current (" + this._laser.LaserModCurrent + " mA)");
                    }
                    else if (!this._laser.SetLaserModLowerThreashold(outFloat))
                    {
                        MessageBox.Show("Low Current may not exceed " + this._laser.LaserModMlth + " mA");
                    }
                    this._laser.GetLaserModLowerThreashold();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Removing a new delegate for the same method and instance detaches the handler added in
        /// the constructor.
        /// </summary>
        protected void unsubscribeToEvents()
        {
            this._laser.LaserUpdatedEvent -= new EventHandler<LaserUpdatedEvent>(this.UpdateGui);
        }

        /// <summary>
        /// Internal modulation can be chosen only while neither Digital nor Analog is checked.
        /// </summary>
        private void UpdateModulationGUIState()
        {
            this.cbSwModulation.Enabled = (this.cbDigital.Checked || this.cbAnalog.Checked ? false : true);
            // Stays checked only if it already was and both other modes are off. Unchecking here
            // raises CheckedChanged, which sends state 0 to the laser.
            this.cbSwModulation.Checked = (!this.cbSwModulation.Checked ? false : !this.cbDigital.Checked && !this.cbAnalog.Checked);
        }

        /// <summary>
        /// For an auto-check box, Click runs after Checked has toggled, so Checked already holds
        /// the new state.
        /// </summary>
        private void cbAnalog_Click(object sender, EventArgs e)
        {
            // The laser call is skipped when _laser is null, but the interlock below still runs,
            // so Internal's enabled state follows the boxes.
            if (this._laser != null)
            {
                if (!this.cbAnalog.Checked)
                {
                    // The enable state is sent as the string "0" or "1".
                    this._laser.SetAnalogModulationEnabledState("0");
                }
                else
                {
                    this._laser.SetAnalogModulationEnabledState("1");
                }
            }
            this.UpdateModulationGUIState();
        }

        /// <summary>
        /// Only mouse clicks reach this handler. A keyboard toggle changes the box without sending
        /// anything.
        /// </summary>
        private void cbDigital_MouseClick(object sender, MouseEventArgs e)
        {
            if (this._laser != null)
            {
                if (!this.cbDigital.Checked)
                {
                    this._laser.SetDigitalModulationEnabledState("0");
                }
                else
                {
                    this._laser.SetDigitalModulationEnabledState("1");
                }
            }
            // Unchecking Digital while Analog is also off enables Internal again, but leaves it
            // unchecked.
            this.UpdateModulationGUIState();
        }

        /// <summary>
        /// Also raised when UpdateGui sets Checked from a reply. That re-sends the same state once,
        /// and the echo stops because setting an unchanged value raises no event.
        /// </summary>
        private void cbSwModulation_CheckedChanged(object sender, EventArgs e)
        {
            // Without a laser, a toggle changes only the box.
            if (this._laser != null)
            {
                if (!this.cbSwModulation.Checked)
                {
                    // The state is sent as the integer 0 or 1, unlike the string values taken by
                    // the Analog and Digital setters.
                    this._laser.SetSoftwareModulationState(0);
                }
                else
                {
                    this._laser.SetSoftwareModulationState(1);
                }
                // Read back so the box and the period, on and delay fields follow the laser's
                // actual state.
                this._laser.GetSofwareModulationState();
            }
        }

        /// <summary>
        /// Integer milliseconds. Rejection is decided by SetSoftwareModulationPeriod, and the field
        /// is re-read either way.
        /// </summary>
        private void periodTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int outInt;
            string errorInputString = this.periodTime.Text;
            if (e.KeyChar == '\r')
            {
                // NumberStyles.Integer allows surrounding white space and a leading sign but no
                // decimal point, so "12.5" gets the format message.
                if (!int.TryParse(errorInputString, NumberStyles.Integer, new CultureInfo("en-US"), out outInt))
                {
                    MessageBox.Show("'" + errorInputString + "' is not a valid Integer.", "Bad number format");
                }
                else if (!this._laser.SetSoftwareModulationPeriod(outInt))
                {
                    // SetSoftwareModulationPeriod decides validity. The message gives the user the
                    // rule: a period above zero and at least the on time.
                    MessageBox.Show("The Period Time must be larger than zero and >= than the On Time.");
                }
                // The reply to this Get also recomputes the duty label in UpdateGui.
                this._laser.GetSoftwareModulationPeriod();
                e.Handled = true;
            }
        }

        private void onTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int outInt;
            string errorInputString = this.onTime.Text;
            if (e.KeyChar == '\r')
            {
                if (!int.TryParse(errorInputString, NumberStyles.Integer, new CultureInfo("en-US"), out outInt))
                {
                    MessageBox.Show("'" + errorInputString + "' is not a valid Integer.", "Bad number format");
                }
                else if (!this._laser.SetSoftwareModulationOn(outInt))
                {
                    MessageBox.Show("The On Time must be larger than zero and >= than the Period Time.");
                }
                // The reply to this Get refreshes both the on-time box and the duty label.
                this._laser.GetSoftwareModulationOn();
                e.Handled = true;
            }
        }

        private void onTimeDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            int outInt;
            string errorInputString = this.onTimeDelay.Text;
            if (e.KeyChar == '\r')
            {
                if (!int.TryParse(errorInputString, NumberStyles.Integer, new CultureInfo("en-US"), out outInt))
                {
                    MessageBox.Show("'" + errorInputString + "' is not a valid Integer.", "Bad number format");
                }
                else if (!this._laser.SetSoftwareModulationOnDelay(outInt))
                {
                    MessageBox.Show("The On Time must be larger than zero and >= than the Period Time.");
                }
                // The delay reply fills only its own box, since the duty does not use the delay.
                this._laser.GetSoftwareModulationOnDelay();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unsubscribes whether or not disposing is true, so the laser's event no longer holds this
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.unsubscribeToEvents();
            // Child components are disposed only on an explicit Dispose, that is, when disposing
            // is true.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and wires their handlers. Digital and the mode radio button
        /// use MouseClick, Analog uses Click, Internal uses CheckedChanged, and each numeric box
        /// uses KeyPress. Layout is suspended while the controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbDigital = new CheckBox();
            this.rbModulationMode = new RadioButton();
            this.lblAmps = new Label();
            this.modLowerThreasholdMa = new Label();
            this.label3 = new Label();
            this.label1 = new Label();
            this.modLowerThreashold = new CustomNumericTextBox();
            this.tbModAmps = new CustomNumericTextBox();
            this.cbAnalog = new CheckBox();
            this.cbSwModulation = new CheckBox();
            this.label2 = new Label();
            this.label4 = new Label();
            this.periodTime = new CustomNumericTextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.onTime = new CustomNumericTextBox();
            this.lblDuty = new Label();
            this.label7 = new Label();
            this.onTimeDelay = new CustomNumericTextBox();
            this.label8 = new Label();
            base.SuspendLayout();
            this.cbDigital.AutoSize = true;
            this.cbDigital.Location = new Point(312, 0);
            this.cbDigital.Name = "cbDigital";
            this.cbDigital.Size = new System.Drawing.Size(55, 17);
            this.cbDigital.TabIndex = 14;
            this.cbDigital.Text = "Digital";
            this.cbDigital.UseVisualStyleBackColor = true;
            this.cbDigital.MouseClick += new MouseEventHandler(this.cbDigital_MouseClick);
            this.rbModulationMode.AutoSize = true;
            this.rbModulationMode.Location = new Point(3, 4);
            this.rbModulationMode.Name = "rbModulationMode";
            this.rbModulationMode.Size = new System.Drawing.Size(107, 17);
            this.rbModulationMode.TabIndex = 17;
            this.rbModulationMode.TabStop = true;
            this.rbModulationMode.Text = "Modulation Mode";
            this.rbModulationMode.UseVisualStyleBackColor = true;
            this.rbModulationMode.MouseClick += new MouseEventHandler(this.rbModulationMode_MouseClick);
            this.lblAmps.AutoSize = true;
            this.lblAmps.Location = new Point(259, 31);
            this.lblAmps.Name = "lblAmps";
            this.lblAmps.Size = new System.Drawing.Size(22, 13);
            this.lblAmps.TabIndex = 18;
            this.lblAmps.Text = "mA";
            this.modLowerThreasholdMa.AutoSize = true;
            this.modLowerThreasholdMa.Location = new Point(259, 6);
            this.modLowerThreasholdMa.Name = "modLowerThreasholdMa";
            this.modLowerThreasholdMa.Size = new System.Drawing.Size(22, 13);
            this.modLowerThreasholdMa.TabIndex = 75;
            this.modLowerThreasholdMa.Text = "mA";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(140, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 77;
            this.label3.Text = "High Current";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(140, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 78;
            this.label1.Text = "Low Current";
            this.modLowerThreashold.AllowSpace = false;
            this.modLowerThreashold.BackColor = SystemColors.Window;
            this.modLowerThreashold.Location = new Point(212, 3);
            this.modLowerThreashold.Name = "modLowerThreashold";
            this.modLowerThreashold.Size = new System.Drawing.Size(41, 20);
            this.modLowerThreashold.TabIndex = 73;
            this.modLowerThreashold.TextAlign = HorizontalAlignment.Right;
            this.modLowerThreashold.KeyPress += new KeyPressEventHandler(this.lth_keyPressed);
            this.tbModAmps.AllowSpace = false;
            this.tbModAmps.BackColor = SystemColors.Window;
            this.tbModAmps.Location = new Point(212, 29);
            this.tbModAmps.Name = "tbModAmps";
            this.tbModAmps.Size = new System.Drawing.Size(41, 20);
            this.tbModAmps.TabIndex = 19;
            this.tbModAmps.TextAlign = HorizontalAlignment.Right;
            this.tbModAmps.KeyPress += new KeyPressEventHandler(this.tbModAmps_KeyPress);
            this.cbAnalog.AutoSize = true;
            this.cbAnalog.Location = new Point(312, 23);
            this.cbAnalog.Name = "cbAnalog";
            this.cbAnalog.Size = new System.Drawing.Size(59, 17);
            this.cbAnalog.TabIndex = 79;
            this.cbAnalog.Text = "Analog";
            this.cbAnalog.UseVisualStyleBackColor = true;
            this.cbAnalog.Click += new EventHandler(this.cbAnalog_Click);
            this.cbSwModulation.AutoSize = true;
            this.cbSwModulation.Location = new Point(312, 46);
            this.cbSwModulation.Name = "cbSwModulation";
            this.cbSwModulation.Size = new System.Drawing.Size(61, 17);
            this.cbSwModulation.TabIndex = 80;
            this.cbSwModulation.Text = "Internal";
            this.cbSwModulation.UseVisualStyleBackColor = true;
            this.cbSwModulation.CheckedChanged += new EventHandler(this.cbSwModulation_CheckedChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(140, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 83;
            this.label2.Text = "Period:";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(233, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 13);
            this.label4.TabIndex = 82;
            this.label4.Text = "ms";
            this.periodTime.AllowSpace = false;
            this.periodTime.Location = new Point(186, 65);
            this.periodTime.Name = "periodTime";
            this.periodTime.Size = new System.Drawing.Size(41, 20);
            this.periodTime.TabIndex = 81;
            this.periodTime.TextAlign = HorizontalAlignment.Right;
            this.periodTime.KeyPress += new KeyPressEventHandler(this.periodTime_KeyPress);
            this.label6.AutoSize = true;
            this.label6.Location = new Point(233, 98);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 13);
            this.label6.TabIndex = 86;
            this.label6.Text = "ms";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(156, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 13);
            this.label5.TabIndex = 85;
            this.label5.Text = "On:";
            this.onTime.AllowSpace = false;
            this.onTime.Location = new Point(186, 91);
            this.onTime.Name = "onTime";
            this.onTime.Size = new System.Drawing.Size(41, 20);
            this.onTime.TabIndex = 84;
            this.onTime.TextAlign = HorizontalAlignment.Right;
            this.onTime.KeyPress += new KeyPressEventHandler(this.onTime_KeyPress);
            this.lblDuty.AutoSize = true;
            this.lblDuty.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Italic, GraphicsUnit.Point, 0);
            this.lblDuty.Location = new Point(254, 98);
            this.lblDuty.Name = "lblDuty";
            this.lblDuty.Size = new System.Drawing.Size(75, 13);
            this.lblDuty.TabIndex = 87;
            this.lblDuty.Text = "Duty Cycle (%)";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(254, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 90;
            this.label7.Text = "Delay:";
            this.onTimeDelay.AllowSpace = false;
            this.onTimeDelay.Location = new Point(297, 65);
            this.onTimeDelay.Name = "onTimeDelay";
            this.onTimeDelay.Size = new System.Drawing.Size(41, 20);
            this.onTimeDelay.TabIndex = 89;
            this.onTimeDelay.TextAlign = HorizontalAlignment.Right;
            this.onTimeDelay.KeyPress += new KeyPressEventHandler(this.onTimeDelay_KeyPress);
            this.label8.AutoSize = true;
            this.label8.Location = new Point(344, 72);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 13);
            this.label8.TabIndex = 88;
            this.label8.Text = "ms";
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.Controls.Add(this.label7);
            base.Controls.Add(this.onTimeDelay);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.lblDuty);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.onTime);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.periodTime);
            base.Controls.Add(this.cbSwModulation);
            base.Controls.Add(this.cbAnalog);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.modLowerThreasholdMa);
            base.Controls.Add(this.modLowerThreashold);
            base.Controls.Add(this.tbModAmps);
            base.Controls.Add(this.cbDigital);
            base.Controls.Add(this.lblAmps);
            base.Controls.Add(this.rbModulationMode);
            this.DoubleBuffered = true;
            this.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.Name = "ModulationModeLevel2InternalControl";
            base.Size = new System.Drawing.Size(381, 115);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
