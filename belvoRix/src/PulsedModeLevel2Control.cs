/*
 * Shows a pulsed runmode's readings and setpoints in a WinForms user control and sends edited
 * setpoints back to it. The runmode raises command responses, which the control moves onto the GUI
 * thread. A ReadAll response refreshes the two measured labels, and a ReadAllSetPoints response
 * rewrites every setpoint box and the trigger buttons. Session login and logout show or hide the
 * admin panel, which holds the pulse length, current and delay-display controls. A setpoint box
 * commits only on Return and falls back to the runmode's current values when its text is empty or
 * cannot be parsed.
 */
namespace belvoRix {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    using belvoRix.GUIUtils;
    using belvoRix.Infrastructure;
    using belvoRix.Logic;
    using belvoRix.Logic.Lasers;

    /// <summary>
    /// The constructor dereferences both the runmode and the session, so neither may be null.
    /// </summary>
    public class PulsedModeLevel2Control : UserControl {
        private PulsedRunmode _runmode;
        private Session _session;
        private double _maxPulseFrequency;
        private double _maxCurrent;

        private IContainer components;
        /// <summary>
        /// Holds only the static "Hz" text beside the frequency setpoint box; no code outside
        /// InitializeComponent touches it.
        /// </summary>
        private Label triggCurrLbl;
        private CustomNumericTextBox _pulseFrequencySetpointTextBox;
        private CustomNumericTextBox _pulseLengthSetpointTextBox;
        private CheckBox _showTrigToPulseDelayCheckbox;
        private Label _measuredFrequencyLabel;
        private RadioButton _gatedTriggerRadioButton;
        private RadioButton _internalTriggerRadioButton;
        private RadioButton _externalTriggerRadioButton;
        private GroupBox _adminPanel;
        private CustomNumericTextBox _highCurrentSetpointTextBox;
        private CustomNumericTextBox _lowCurrentSetpointTextBox;
        private Label _measuredCurrentLabel;

        /// <summary>
        /// Has the same signature as OnLaserCommandResponse, so that handler can pass itself to
        /// BeginInvoke and run again on the GUI thread.
        /// </summary>
        private delegate void UpdateGuiDelegate(CommandId commandId);

        public PulsedModeLevel2Control(PulsedRunmode runmode, Session session) {
            // Must come first, because OnLogIn and OnLogOut below use the admin panel and setpoint
            // boxes that are created here.
            this.InitializeComponent();

            this._runmode = runmode;
            this._session = session;

            // Subscribing to runmode events
            this._runmode.CommandResponseEventHandlers += this.OnLaserCommandResponse;

            this._session.LoggedIn += this.OnLogIn;
            this._session.LoggedOut += this.OnLogOut;

            // Brings the admin panel into line with a session that may already be logged in when
            // the control is created.
            if (session.IsLoggedIn) {
                this.OnLogIn(session);
            }
            else {
                this.OnLogOut(session);
            }

        }

        /// <summary>
        /// Unsubscribes from runmode and session events. A backstop only; Dispose normally
        /// unsubscribes first.
        /// </summary>
        ~PulsedModeLevel2Control() {
            this._runmode.CommandResponseEventHandlers -= this.OnLaserCommandResponse;

            this._session.LoggedIn -= this.OnLogIn;
            this._session.LoggedOut -= this.OnLogOut;
        }

        /// <summary>
        /// May be raised on a non-GUI thread; in that case the call is re-posted to the GUI thread
        /// with BeginInvoke, which does not wait, so the runmode thread is never blocked on the UI.
        /// </summary>
        private void OnLaserCommandResponse(CommandId commandId) {
            //Must send gui update event to GUI thread if receiving it on another
            if (this.InvokeRequired) {
                var updateGui = new UpdateGuiDelegate(this.OnLaserCommandResponse);
                this.BeginInvoke(updateGui, new object[] { commandId });
                return;
            }

            // Only these two commands change the display; any other CommandId that arrives is
            // ignored.
            switch (commandId) {
                case CommandId.ReadAll:
                    this.UpdateMeasuredValuesInGui();
                    break;
                case CommandId.ReadAllSetPoints:
                    this.UpdateSetpointsInGui();
                    break;
            }
        }

        /// <summary>
        /// Rewrites every setpoint box from the runmode, which discards any text the user typed but
        /// did not confirm with Return.
        /// </summary>
        private void UpdateSetpointsInGui() {
            this._maxPulseFrequency = this._runmode.MaxPulseFrequencySetpoint;
            this._maxCurrent = this._runmode.MaxCurrentSetpoint;

            // Runs before the text boxes are filled, and also decides whether the frequency box is
            // enabled for the current trigger source.
            this.UpdateTriggerRadioButtons();

            // Frequency and pulse length use the default current-culture ToString, unlike the
            // current boxes below, which are fixed at two decimals.
            this._pulseFrequencySetpointTextBox.Text = this._runmode.PulseFrequencySetpoint.ToString();
            this._pulseLengthSetpointTextBox.Text = this._runmode.PulseLengthSetpoint.ToString();

            // "#0.00" always shows two decimals with at least one integer digit, e.g. 3.5 becomes
            // "3.50".
            this._highCurrentSetpointTextBox.Text = this._runmode.HighCurrentSetpoint.ToString("#0.00");
            this._lowCurrentSetpointTextBox.Text = this._runmode.LowCurrentSetpoint.ToString("#0.00");

            // Setting Checked raises CheckedChanged whenever the value changes, so this line also
            // writes the same flag back to the runmode and recolours the checkbox and measured
            // label.
            this._showTrigToPulseDelayCheckbox.Checked = this._runmode.ShowTrigToPulseDelayFlag;
        }

        /// <summary>
        /// Detaching the handler first keeps these programmatic Checked changes from writing
        /// TriggerSource back to the runmode; it is reattached once all three buttons reflect the
        /// runmode value.
        /// </summary>
        private void UpdateTriggerRadioButtons() {
            // We are going to update the GUI. We don't want those updates to get picked up as user events
            this._externalTriggerRadioButton.CheckedChanged -= this.TriggerModeRadioButton_CheckedChanged;
            this._internalTriggerRadioButton.CheckedChanged -= this.TriggerModeRadioButton_CheckedChanged;
            this._gatedTriggerRadioButton.CheckedChanged -= this.TriggerModeRadioButton_CheckedChanged;

            // Just an if, no else because if none of the following is true all the radio buttons will be unselected
            this._externalTriggerRadioButton.Checked = (this._runmode.TriggerSource == "external");
            this._internalTriggerRadioButton.Checked = (this._runmode.TriggerSource == "internal");
            this._gatedTriggerRadioButton.Checked = (this._runmode.TriggerSource == "gated");

            //If external trigger is selected it only makes sense to show the measured or true trigger freq
            this._pulseFrequencySetpointTextBox.Enabled = (this._runmode.TriggerSource != "external");

            // Unblock the callbacks
            this._externalTriggerRadioButton.CheckedChanged += this.TriggerModeRadioButton_CheckedChanged;
            this._internalTriggerRadioButton.CheckedChanged += this.TriggerModeRadioButton_CheckedChanged;
            this._gatedTriggerRadioButton.CheckedChanged += this.TriggerModeRadioButton_CheckedChanged;
        }

        /// <summary>
        /// Touches only the two reading labels and never a setpoint box, so frequent ReadAll
        /// responses do not overwrite text the user is typing.
        /// </summary>
        private void UpdateMeasuredValuesInGui() {
            // "0" rounds to a whole number, e.g. 999.6 shows as "1000".
            this._measuredFrequencyLabel.Text = this._runmode.FrequencyOrPulseDelayReading.ToString("0");
            // Rounds to two decimals with the current culture's separator, e.g. 2.348 shows as
            // "2.35" and 0.5 as "0.50".
            this._measuredCurrentLabel.Text = this._runmode.CurrentReading.ToString("#0.00");
        }

        /// <summary>
        /// Setpoints are refreshed before the admin panel becomes visible so it never shows stale
        /// values.
        /// </summary>
        private void OnLogIn(Session session) {
            this.UpdateSetpointsInGui();

            this._adminPanel.Visible = true;
        }

        private void OnLogOut(Session session) {
            // Only hides the panel; the box contents stay until the next setpoint refresh.
            this._adminPanel.Visible = false;
        }

        /// <summary>
        /// Fires for both the button being unchecked and the one being checked, so TriggerSource is
        /// written twice per switch; the last write comes from the newly checked button. Each Tag
        /// must match the strings tested in UpdateTriggerRadioButtons.
        /// </summary>
        private void TriggerModeRadioButton_CheckedChanged(object sender, EventArgs e) {
            var radioButton = (RadioButton)sender;
            // The Tag string is passed to the runmode unchanged, so the three designer Tags are
            // the only values this handler can send.
            this._runmode.TriggerSource = (string)radioButton.Tag;

            //If external trigger is selected it only makes sense to show the measured or true trigger freq
            this._pulseFrequencySetpointTextBox.Enabled = (this._runmode.TriggerSource != "external");
        }

        /// <summary>
        /// Acts only on Return. An empty box restores the runmode value instead of sending
        /// anything. Parsing uses en-US so "." is the decimal separator whatever the system culture
        /// is; text that does not parse also restores the runmode value.
        /// </summary>
        private void PulseFrequencySetpointTextbox_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.Return) {
                return;
            }

            double value;
            // A failed parse never calls the runmode setter; it only restores what the runmode
            // currently holds.
            if (this._pulseFrequencySetpointTextBox.Text.IsEmpty() || !this.TryParseSetpoint(this._pulseFrequencySetpointTextBox.Text, out value)) {
                this.UpdateSetpointsInGui();
            }
            else {
                this._runmode.PulseFrequencySetpoint = value;
                // Reading back after the write shows the value the runmode actually holds.
                this.UpdateSetpointsInGui();
                // Selecting after the readback means the next digits typed replace the refreshed
                // value instead of adding to it.
                this._pulseFrequencySetpointTextBox.SelectAll();
            }
        }

        /// <summary>
        /// Unlike the frequency handler, a written value is not read back into the box here.
        /// </summary>
        private void PulseLengthSetpointTextBox_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                double value;
                if (this._pulseLengthSetpointTextBox.Text.IsEmpty() || !this.TryParseSetpoint(this._pulseLengthSetpointTextBox.Text, out value)) {
                    // Also rewrites the other setpoint boxes, not just this one.
                    this.UpdateSetpointsInGui();
                }
                else {
                    // Selection happens before the write so the text stays selected even if the
                    // assignment throws.
                    this._pulseLengthSetpointTextBox.SelectAll();
                    this._runmode.PulseLengthSetpoint = value;
                }
            }
        }

        /// <summary>
        /// Follows the frequency pattern: write, read back with "#0.00" (a MaxLength of 5 fits
        /// values such as "12.50"), then select.
        /// </summary>
        private void HighCurrentSetpointTextBox_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.Return) {
                return;
            }

            double value;
            if (this._highCurrentSetpointTextBox.Text.IsEmpty() || !this.TryParseSetpoint(this._highCurrentSetpointTextBox.Text, out value)) {
                this.UpdateSetpointsInGui();
            }
            else {
                this._runmode.HighCurrentSetpoint = value;
                this.UpdateSetpointsInGui();
                this._highCurrentSetpointTextBox.SelectAll();
            }
        }

        /// <summary>
        /// Follows the pulse-length pattern: the box keeps the text as typed, e.g. "2.5" rather
        /// than "2.50", until the next ReadAllSetPoints response rewrites it.
        /// </summary>
        private void LowCurrentSetpointTextBox_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                double value;
                if (this._lowCurrentSetpointTextBox.Text.IsEmpty() || !this.TryParseSetpoint(this._lowCurrentSetpointTextBox.Text, out value)) {
                    this.UpdateSetpointsInGui();
                }
                else {
                    this._lowCurrentSetpointTextBox.SelectAll();
                    this._runmode.LowCurrentSetpoint = value;
                }
            }
        }

        /// <summary>
        /// Also runs when UpdateSetpointsInGui sets Checked programmatically, not only on user
        /// clicks.
        /// </summary>
        private void ShowTrigToPulseDelayCheckbox_CheckedChanged(object sender, EventArgs e) {
            this._runmode.ShowTrigToPulseDelayFlag = this._showTrigToPulseDelayCheckbox.Checked;
            // The measured-value label takes the checkbox colour, so blue marks the delay reading
            // and black the repetition rate.
            this._showTrigToPulseDelayCheckbox.ForeColor = this._showTrigToPulseDelayCheckbox.Checked ? Color.Blue : Color.Black;
            this._measuredFrequencyLabel.ForeColor = this._showTrigToPulseDelayCheckbox.ForeColor;
        }

        private bool TryParseSetpoint(string text, out double value) {
            // Float with AllowThousands under en-US accepts signs, exponents and comma grouping,
            // e.g. "1,000.5" gives 1000.5 and "1e3" gives 1000; "1000,5" is read as 10005, not as
            // a decimal comma.
            return Double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, new CultureInfo("en-US"), out value);
        }

        protected override void Dispose(bool disposing) {
            // Skips unsubscribing when either reference was never assigned.
            if (disposing && this._runmode != null && this._session != null) {
                this._runmode.CommandResponseEventHandlers -= this.OnLaserCommandResponse;
                this._session.LoggedIn -= this.OnLogIn;
                this._session.LoggedOut -= this.OnLogOut;
            }
            // Releases the designer component container when it exists; the child controls are
            // disposed by base.Dispose.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            // Must run last, so that the controls are torn down only after the event links to the
            // runmode and session are removed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every child control and wires their handlers. No Checked property is
        /// set here, so none of the handlers attached here runs before the constructor assigns
        /// _runmode. The admin panel starts hidden, and the constructor's login check decides
        /// whether it is shown.
        /// </summary>
        private void InitializeComponent() {
            this._gatedTriggerRadioButton = new RadioButton();
            this._internalTriggerRadioButton = new RadioButton();
            this._externalTriggerRadioButton = new RadioButton();
            this.triggCurrLbl = new Label();
            this._showTrigToPulseDelayCheckbox = new CheckBox();
            this._measuredFrequencyLabel = new Label();
            this._adminPanel = new GroupBox();
            this._lowCurrentSetpointTextBox = new CustomNumericTextBox();
            this._highCurrentSetpointTextBox = new CustomNumericTextBox();
            this._pulseLengthSetpointTextBox = new CustomNumericTextBox();
            this._measuredCurrentLabel = new Label();
            this._pulseFrequencySetpointTextBox = new CustomNumericTextBox();
            Label pulseLengthUnitLabel = new Label();
            Label repetitionRateLabel = new Label();
            Label pulseLengthLabel = new Label();
            Label repetitionRateUnitLabel = new Label();
            GroupBox triggerSourceGroupBox = new GroupBox();
            Label lowCurrentLabel = new Label();
            Label highCurrentLabel = new Label();
            Label lowCurrentUnitLabel = new Label();
            Label highCurrentUnitLabel = new Label();
            Label measuredCurrentUnitLabel = new Label();
            Label ldCurrentLabel = new Label();
            triggerSourceGroupBox.SuspendLayout();
            this._adminPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pulseLengthUnitLabel
            // 
            pulseLengthUnitLabel.AutoSize = true;
            pulseLengthUnitLabel.Location = new Point(121, 33);
            pulseLengthUnitLabel.Name = "lblPwmDac";
            pulseLengthUnitLabel.Size = new Size(18, 13);
            pulseLengthUnitLabel.TabIndex = 80;
            pulseLengthUnitLabel.Text = "μs";
            // 
            // repetitionRateLabel
            // 
            repetitionRateLabel.AutoSize = true;
            repetitionRateLabel.Location = new Point(5, 8);
            repetitionRateLabel.Name = "label1";
            repetitionRateLabel.Size = new Size(84, 13);
            repetitionRateLabel.TabIndex = 87;
            repetitionRateLabel.Text = "Repetition Rate:";
            // 
            // pulseLengthLabel
            // 
            pulseLengthLabel.AutoSize = true;
            pulseLengthLabel.Location = new Point(6, 33);
            pulseLengthLabel.Name = "label2";
            pulseLengthLabel.Size = new Size(72, 13);
            pulseLengthLabel.TabIndex = 88;
            pulseLengthLabel.Text = "Pulse Length:";
            // 
            // repetitionRateUnitLabel
            // 
            repetitionRateUnitLabel.AutoSize = true;
            repetitionRateUnitLabel.Location = new Point(192, 9);
            repetitionRateUnitLabel.Name = "label3";
            repetitionRateUnitLabel.Size = new Size(20, 13);
            repetitionRateUnitLabel.TabIndex = 90;
            repetitionRateUnitLabel.Text = "Hz";
            // 
            // triggerSourceGroupBox
            // 
            triggerSourceGroupBox.Controls.Add(this._gatedTriggerRadioButton);
            triggerSourceGroupBox.Controls.Add(this._internalTriggerRadioButton);
            triggerSourceGroupBox.Controls.Add(this._externalTriggerRadioButton);
            triggerSourceGroupBox.Location = new Point(228, 5);
            triggerSourceGroupBox.Name = "groupBox1";
            triggerSourceGroupBox.Size = new Size(144, 89);
            triggerSourceGroupBox.TabIndex = 92;
            triggerSourceGroupBox.TabStop = false;
            triggerSourceGroupBox.Text = "Trigger Source";
            // 
            // _gatedTriggerRadioButton
            // 
            this._gatedTriggerRadioButton.AutoSize = true;
            this._gatedTriggerRadioButton.Location = new Point(73, 64);
            this._gatedTriggerRadioButton.Name = "_gatedTriggerRadioButton";
            this._gatedTriggerRadioButton.Size = new Size(54, 17);
            this._gatedTriggerRadioButton.TabIndex = 4;
            this._gatedTriggerRadioButton.TabStop = true;
            this._gatedTriggerRadioButton.Tag = "gated";
            this._gatedTriggerRadioButton.Text = "Gated";
            this._gatedTriggerRadioButton.UseVisualStyleBackColor = true;
            this._gatedTriggerRadioButton.CheckedChanged += new EventHandler(this.TriggerModeRadioButton_CheckedChanged);
            // 
            // _internalTriggerRadioButton
            // 
            this._internalTriggerRadioButton.AutoSize = true;
            this._internalTriggerRadioButton.Location = new Point(73, 44);
            this._internalTriggerRadioButton.Name = "_internalTriggerRadioButton";
            this._internalTriggerRadioButton.Size = new Size(60, 17);
            this._internalTriggerRadioButton.TabIndex = 3;
            this._internalTriggerRadioButton.TabStop = true;
            this._internalTriggerRadioButton.Tag = "internal";
            this._internalTriggerRadioButton.Text = "Internal";
            this._internalTriggerRadioButton.UseVisualStyleBackColor = true;
            this._internalTriggerRadioButton.CheckedChanged += new EventHandler(this.TriggerModeRadioButton_CheckedChanged);
            // 
            // _externalTriggerRadioButton
            // 
            this._externalTriggerRadioButton.AutoSize = true;
            this._externalTriggerRadioButton.Location = new Point(73, 24);
            this._externalTriggerRadioButton.Name = "_externalTriggerRadioButton";
            this._externalTriggerRadioButton.Size = new Size(63, 17);
            this._externalTriggerRadioButton.TabIndex = 2;
            this._externalTriggerRadioButton.TabStop = true;
            this._externalTriggerRadioButton.Tag = "external";
            this._externalTriggerRadioButton.Text = "External";
            this._externalTriggerRadioButton.UseVisualStyleBackColor = true;
            this._externalTriggerRadioButton.CheckedChanged += new EventHandler(this.TriggerModeRadioButton_CheckedChanged);
            // 
            // lowCurrentLabel
            // 
            lowCurrentLabel.AutoSize = true;
            lowCurrentLabel.Location = new Point(8, 85);
            lowCurrentLabel.Name = "label8";
            lowCurrentLabel.Size = new Size(67, 13);
            lowCurrentLabel.TabIndex = 88;
            lowCurrentLabel.Text = "Low Current:";
            // 
            // highCurrentLabel
            // 
            highCurrentLabel.AutoSize = true;
            highCurrentLabel.Location = new Point(6, 59);
            highCurrentLabel.Name = "label6";
            highCurrentLabel.Size = new Size(69, 13);
            highCurrentLabel.TabIndex = 88;
            highCurrentLabel.Text = "High Current:";
            // 
            // lowCurrentUnitLabel
            // 
            lowCurrentUnitLabel.AutoSize = true;
            lowCurrentUnitLabel.Location = new Point(121, 85);
            lowCurrentUnitLabel.Name = "label7";
            lowCurrentUnitLabel.Size = new Size(14, 13);
            lowCurrentUnitLabel.TabIndex = 80;
            lowCurrentUnitLabel.Text = "A";
            // 
            // highCurrentUnitLabel
            // 
            highCurrentUnitLabel.AutoSize = true;
            highCurrentUnitLabel.Location = new Point(121, 59);
            highCurrentUnitLabel.Name = "label5";
            highCurrentUnitLabel.Size = new Size(14, 13);
            highCurrentUnitLabel.TabIndex = 80;
            highCurrentUnitLabel.Text = "A";
            // 
            // measuredCurrentUnitLabel
            // 
            measuredCurrentUnitLabel.AutoSize = true;
            measuredCurrentUnitLabel.Location = new Point(134, 36);
            measuredCurrentUnitLabel.Name = "label9";
            measuredCurrentUnitLabel.Size = new Size(14, 13);
            measuredCurrentUnitLabel.TabIndex = 94;
            measuredCurrentUnitLabel.Text = "A";
            // 
            // ldCurrentLabel
            // 
            ldCurrentLabel.AutoSize = true;
            ldCurrentLabel.Location = new Point(5, 35);
            ldCurrentLabel.Name = "label10";
            ldCurrentLabel.Size = new Size(61, 13);
            ldCurrentLabel.TabIndex = 96;
            ldCurrentLabel.Text = "LD Current:";
            // 
            // triggCurrLbl
            // 
            this.triggCurrLbl.AutoSize = true;
            this.triggCurrLbl.Location = new Point(134, 9);
            this.triggCurrLbl.Name = "triggCurrLbl";
            this.triggCurrLbl.Size = new Size(20, 13);
            this.triggCurrLbl.TabIndex = 83;
            this.triggCurrLbl.Text = "Hz";
            // 
            // _showTrigToPulseDelayCheckbox
            // 
            this._showTrigToPulseDelayCheckbox.AutoSize = true;
            this._showTrigToPulseDelayCheckbox.Location = new Point(220, 29);
            this._showTrigToPulseDelayCheckbox.Name = "_showTrigToPulseDelayCheckbox";
            this._showTrigToPulseDelayCheckbox.Size = new Size(138, 17);
            this._showTrigToPulseDelayCheckbox.TabIndex = 8;
            this._showTrigToPulseDelayCheckbox.Text = "Show trig to pulse delay";
            this._showTrigToPulseDelayCheckbox.UseVisualStyleBackColor = true;
            this._showTrigToPulseDelayCheckbox.CheckedChanged += new EventHandler(this.ShowTrigToPulseDelayCheckbox_CheckedChanged);
            // 
            // _measuredFrequencyLabel
            // 
            this._measuredFrequencyLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._measuredFrequencyLabel.Location = new Point(159, 9);
            this._measuredFrequencyLabel.Name = "_measuredFrequencyLabel";
            this._measuredFrequencyLabel.RightToLeft = RightToLeft.No;
            this._measuredFrequencyLabel.Size = new Size(36, 13);
            this._measuredFrequencyLabel.TabIndex = 91;
            this._measuredFrequencyLabel.Text = "?";
            this._measuredFrequencyLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _adminPanel
            // 
            this._adminPanel.AutoSize = true;
            this._adminPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._adminPanel.Controls.Add(lowCurrentLabel);
            this._adminPanel.Controls.Add(highCurrentLabel);
            this._adminPanel.Controls.Add(lowCurrentUnitLabel);
            this._adminPanel.Controls.Add(highCurrentUnitLabel);
            this._adminPanel.Controls.Add(pulseLengthLabel);
            this._adminPanel.Controls.Add(this._lowCurrentSetpointTextBox);
            this._adminPanel.Controls.Add(this._highCurrentSetpointTextBox);
            this._adminPanel.Controls.Add(pulseLengthUnitLabel);
            this._adminPanel.Controls.Add(this._pulseLengthSetpointTextBox);
            this._adminPanel.Controls.Add(this._showTrigToPulseDelayCheckbox);
            this._adminPanel.Location = new Point(8, 107);
            this._adminPanel.Name = "_adminPanel";
            this._adminPanel.Size = new Size(364, 121);
            this._adminPanel.TabIndex = 93;
            this._adminPanel.TabStop = false;
            this._adminPanel.Text = "Admin Panel";
            this._adminPanel.Visible = false;
            // 
            // _lowCurrentSetpointTextBox
            // 
            this._lowCurrentSetpointTextBox.AllowSpace = false;
            this._lowCurrentSetpointTextBox.BackColor = SystemColors.Window;
            this._lowCurrentSetpointTextBox.Location = new Point(78, 82);
            this._lowCurrentSetpointTextBox.MaxLength = 4;
            this._lowCurrentSetpointTextBox.Name = "_lowCurrentSetpointTextBox";
            this._lowCurrentSetpointTextBox.Size = new Size(42, 20);
            this._lowCurrentSetpointTextBox.TabIndex = 7;
            this._lowCurrentSetpointTextBox.Text = "?";
            this._lowCurrentSetpointTextBox.TextAlign = HorizontalAlignment.Right;
            this._lowCurrentSetpointTextBox.KeyUp += new KeyEventHandler(this.LowCurrentSetpointTextBox_KeyUp);
            // 
            // _highCurrentSetpointTextBox
            // 
            this._highCurrentSetpointTextBox.AllowSpace = false;
            this._highCurrentSetpointTextBox.BackColor = SystemColors.Window;
            this._highCurrentSetpointTextBox.Location = new Point(78, 56);
            this._highCurrentSetpointTextBox.MaxLength = 5;
            this._highCurrentSetpointTextBox.Name = "_highCurrentSetpointTextBox";
            this._highCurrentSetpointTextBox.Size = new Size(42, 20);
            this._highCurrentSetpointTextBox.TabIndex = 6;
            this._highCurrentSetpointTextBox.Text = "?";
            this._highCurrentSetpointTextBox.TextAlign = HorizontalAlignment.Right;
            this._highCurrentSetpointTextBox.KeyUp += new KeyEventHandler(this.HighCurrentSetpointTextBox_KeyUp);
            // 
            // _pulseLengthSetpointTextBox
            // 
            this._pulseLengthSetpointTextBox.AllowSpace = false;
            this._pulseLengthSetpointTextBox.BackColor = SystemColors.Window;
            this._pulseLengthSetpointTextBox.Location = new Point(78, 30);
            this._pulseLengthSetpointTextBox.MaxLength = 4;
            this._pulseLengthSetpointTextBox.Name = "_pulseLengthSetpointTextBox";
            this._pulseLengthSetpointTextBox.Size = new Size(42, 20);
            this._pulseLengthSetpointTextBox.TabIndex = 5;
            this._pulseLengthSetpointTextBox.Text = "?";
            this._pulseLengthSetpointTextBox.TextAlign = HorizontalAlignment.Right;
            this._pulseLengthSetpointTextBox.KeyUp += new KeyEventHandler(this.PulseLengthSetpointTextBox_KeyUp);
            // 
            // _measuredCurrentLabel
            // 
            this._measuredCurrentLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._measuredCurrentLabel.Location = new Point(95, 36);
            this._measuredCurrentLabel.Name = "_measuredCurrentLabel";
            this._measuredCurrentLabel.RightToLeft = RightToLeft.No;
            this._measuredCurrentLabel.Size = new Size(39, 13);
            this._measuredCurrentLabel.TabIndex = 95;
            this._measuredCurrentLabel.Text = "?";
            this._measuredCurrentLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _pulseFrequencySetpointTextBox
            // 
            this._pulseFrequencySetpointTextBox.AllowSpace = false;
            this._pulseFrequencySetpointTextBox.BackColor = SystemColors.Window;
            this._pulseFrequencySetpointTextBox.Location = new Point(91, 6);
            this._pulseFrequencySetpointTextBox.Name = "_pulseFrequencySetpointTextBox";
            this._pulseFrequencySetpointTextBox.Size = new Size(42, 20);
            this._pulseFrequencySetpointTextBox.TabIndex = 1;
            this._pulseFrequencySetpointTextBox.Text = "?";
            this._pulseFrequencySetpointTextBox.TextAlign = HorizontalAlignment.Right;
            this._pulseFrequencySetpointTextBox.KeyUp += new KeyEventHandler(this.PulseFrequencySetpointTextbox_KeyUp);
            // 
            // PulsedModeLevel2Control
            // 
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(ldCurrentLabel);
            this.Controls.Add(this._measuredCurrentLabel);
            this.Controls.Add(measuredCurrentUnitLabel);
            this.Controls.Add(this._adminPanel);
            this.Controls.Add(triggerSourceGroupBox);
            this.Controls.Add(this._measuredFrequencyLabel);
            this.Controls.Add(repetitionRateUnitLabel);
            this.Controls.Add(repetitionRateLabel);
            this.Controls.Add(this.triggCurrLbl);
            this.Controls.Add(this._pulseFrequencySetpointTextBox);
            this.Margin = new Padding(7);
            this.MinimumSize = new Size(381, 100);
            this.Name = "PulsedModeLevel2Control";
            this.Padding = new Padding(0, 0, 0, 5);
            this.Size = new Size(381, 236);
            triggerSourceGroupBox.ResumeLayout(false);
            triggerSourceGroupBox.PerformLayout();
            this._adminPanel.ResumeLayout(false);
            this._adminPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
