/*
 * A Windows Forms panel that shows and edits a laser's auto-start settings: the enable flag, the
 * key-switch and 5 V direct-input triggers, the warm-up current and delay, and the current
 * auto-start stage. SetupWith(Laser) subscribes to laser updates and requests set-points, and
 * SetupWith(Session) subscribes to login changes. Laser_Updated moves each update onto the UI
 * thread and refreshes only the controls tied to the reply's command id. Clicks and Return presses
 * send requests to the laser, and the fields then read the value back so the display follows the
 * device. The login state decides which controls are enabled, and both subscriptions are removed
 * in Dispose and in the finalizer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using belvoRix.GUIUtils;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using CButtonLib;

namespace belvoRix.GUI
{
    /// <summary>
    /// Holds one laser and one session. The click and key handlers use _laser without a null check,
    /// so they rely on SetupWith(Laser) having run first.
    /// </summary>
    public class AutostartControlMDPL : UserControl, ISessionAware
    {
        /// <summary>
        /// Only builds the designer control tree; nothing is live until the SetupWith calls attach
        /// a laser and a session.
        /// </summary>
        public AutostartControlMDPL()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unhooks from the laser and session so they no longer call into this control.
        /// </summary>
        ~AutostartControlMDPL()
        {
            // In the designer no laser or session is attached.
            if (DesignMode) return;

            if (_laser != null) 
                _laser.LaserUpdatedEvent -= Laser_Updated;

            if (_session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }
        }


        /// <summary>
        /// Call once per laser; each call adds another handler. GetSetPoints asks for the values
        /// that the ReadAllSetPoints branch shows.
        /// </summary>
        public void SetupWith(Laser laser)
        {
            // The handler is attached before GetSetPoints is called, so a reply raised by that
            // request already reaches Laser_Updated.
            _laser = laser;
            _laser.LaserUpdatedEvent += Laser_Updated;
            _laser.GetSetPoints();

            // Milliampere lasers show whole numbers, e.g. 250; ampere lasers show three decimals,
            // e.g. 0.250.
            this.ampereFormat = _laser.IsMilliAmpere ? "0" : "0.000";

            // Follows the same IsMilliAmpere flag as ampereFormat, so the unit label always
            // matches the number format.
            lblUnitCurrent.Text = _laser.IsMilliAmpere ? "mA" : "A";

            // TorXs does not have power-up current behaviour.
            if (_laser.Head == LaserHead.TorXs)
            {
                warmupCurrentView.Visible = false;
                warmupTimeView.Visible = false;
            }
        }

        /// <summary>
        /// Applies the login state at once, so the enabled state is right before the first login
        /// event.
        /// </summary>
        public void SetupWith(Session session)
        {
            _session = session;
            // One handler serves both events; it reads IsLoggedIn rather than which event fired.
            _session.LoggedIn += LoginState_Changed;
            _session.LoggedOut += LoginState_Changed;
            UpdateGuiAccordingToLoginState();
        }

        /// <summary>
        /// Matches the signature of Laser_Updated, so BeginInvoke can queue that same method.
        /// </summary>
        public delegate void UpdateSerialData(Object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        protected virtual void Laser_Updated(Object sender, LaserUpdatedEvent e)
        {
            // Laser events can arrive on a non-UI thread; the call is re-posted to the UI thread
            // and this pass returns without touching controls.
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call and does not wait, so the laser's thread is not held
                // up by UI work. The queued pass runs with InvokeRequired false.
                var m = new UpdateSerialData(Laser_Updated);
                BeginInvoke(m, new object[] {sender, e});
                return;
            }

            // A missing session counts as logged out.
            var loggedOn = _session?.IsLoggedIn ?? false;

            // Command ids without a case leave the control unchanged.
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.ReadAll:
                    // AutostartStateId indexes the list items directly; an id past the last item
                    // keeps the current selection rather than throwing.
                    lbAutostartState.SelectedIndex = (_laser.AutostartStateId < lbAutostartState.Items.Count) ?
                        _laser.AutostartStateId : lbAutostartState.SelectedIndex;
                    // ReadAll refreshes only the tick; the Enabled gate for this box is set by
                    // ReadAllSetPoints and by the login update.
                    cbDirectInput.Checked = _laser.DirectInput;
                    break;

                case CommandId.ReadAllSetPoints:
                    cbAutoStart.Checked = _laser.AutoStart;
                    // Abort and Restart follow auto-start alone, whatever the login state.
                    abortButton.Enabled = _laser.AutoStart;
                    restartButton.Enabled = _laser.AutoStart;
                    cbKeySwitch.Enabled = _laser.AutoStart && loggedOn;
                    // This must be assigned before the direct-input gate below, which reads
                    // cbKeySwitch.Checked. Example: AutoStart true, Cdrh false and logged in
                    // enables direct input; with Cdrh true it is disabled.
                    cbKeySwitch.Checked = _laser.Cdrh;
                    // The 5 V input is offered only when auto-start is on, the key switch is off
                    // and a session is logged in.
                    cbDirectInput.Enabled = (_laser.AutoStart && !cbKeySwitch.Checked) && loggedOn;
                    cbDirectInput.Checked = _laser.DirectInput;

                    // Items 1 to 3 are relabelled to match the configured trigger, so the stage
                    // list only names steps this configuration passes through.
                    if (_laser.AutoStart)
                    {
                        // This overwrites the designer label for item 1.
                        lbAutostartState.Items[1] = "Waiting for Temp";

                        // When both triggers are ticked, the key switch wins the label.
                        if (cbKeySwitch.Checked)
                        {
                            lbAutostartState.Items[2] = "Waiting for Key";
                        }
                        else if (cbDirectInput.Checked)
                        {
                            lbAutostartState.Items[2] = "Waiting for 5V";
                        }
                        else
                        {
                            lbAutostartState.Items[2] = "---";
                        }

                        // For example, a WarmUpTime of 30 shows "Warming Up", and 0 shows "---"
                        // because that stage is skipped.
                        lbAutostartState.Items[3] = _laser.WarmUpTime > 0 ? "Warming Up" : "---";
                    }
                    else
                    {
                        // With auto-start off, the middle stages 1 to 3 are all shown as dashes.
                        lbAutostartState.Items[1] = "---";
                        lbAutostartState.Items[2] = "---";
                        lbAutostartState.Items[3] = "---";
                    }
                    // Set-points are formatted with en-US so the decimal separator matches what
                    // the key handlers parse back, whatever the machine culture.
                    warmupCurrentField.Text = _laser.WarmUpCurrent.ToString(this.ampereFormat, new System.Globalization.CultureInfo("en-US"));
                    warmUpTimeField.Text = _laser.WarmUpTime.ToString("0", new System.Globalization.CultureInfo("en-US"));
                    break;

                // Refreshes only the auto-start tick and the key-switch gate. Abort, Restart and
                // direct input keep their state until the next ReadAllSetPoints.
                case CommandId.GetAutostartState:
                    cbAutoStart.Checked = _laser.AutoStart;
                    cbKeySwitch.Enabled = _laser.AutoStart && loggedOn;
                    break;

                case CommandId.GetAutostartWarmUpCurrent:
                    // Uses the same format and culture as the ReadAllSetPoints branch, so both
                    // paths show identical text.
                    warmupCurrentField.Text = _laser.WarmUpCurrent.ToString(this.ampereFormat, new System.Globalization.CultureInfo("en-US"));
                    break;

                case CommandId.GetWarmUpDelay:
                    warmUpTimeField.Text = _laser.WarmUpTime.ToString("0", new System.Globalization.CultureInfo("en-US"));
                    // Mirrors the warming-up label rule from ReadAllSetPoints, so a changed delay
                    // updates that stage label without a full read.
                    lbAutostartState.Items[3] = _laser.AutoStart && _laser.WarmUpTime > 0 ? "Warming Up" : "---";
                    break;
            }
        }

        // Selecting an autostart state does nothing
        private void lbAutostartState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Snaps the selection back to the device state, so the list acts as a read-only
            // indicator; assigning the same index does not raise this event again.
            if (_laser != null && _laser.AutostartStateId < lbAutostartState.Items.Count)
                lbAutostartState.SelectedIndex = _laser.AutostartStateId;
        }

        /// <summary>
        /// Only the request is sent here. Dependent controls are re-gated only when Laser_Updated
        /// handles a later reply.
        /// </summary>
        private void cbAutoStart_Click(object sender, EventArgs e)
        {
            // Click fires after the box has toggled, so Checked is the state the user asked for.
            if (cbAutoStart.Checked)
                _laser.EnableAutoStart();
            else 
                _laser.DisableAutoStart();
        }

        /// <summary>
        /// Same pattern as auto-start: Checked already holds the toggled value when Click fires.
        /// </summary>
        private void cbKeySwitch_Click(object sender, EventArgs e)
        {
            if (cbKeySwitch.Checked)
            {
                _laser.EnableKeySwitch();
            }
            else
            {
                _laser.DisableKeySwitch();
            }
        }

        private void cbDirectInput_Click(object sender, EventArgs e)
        {
            if (cbDirectInput.Checked)
            {
                // The request is not sent while analog modulation is on. The box keeps its new
                // tick until the next set-point read refreshes it.
                if (_laser.AnalogModulationEnabled)
                {
                    MessageBox.Show("Direct Input and Analog modulation cannot be active at the same time.", "Direct Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                _laser.Enable5VDirectInputStart();
            }
            else
            {
                _laser.Disable5VDirectInputStart();
            }
        }

        /// <summary>
        /// The session argument is ignored; the update re-reads _session.
        /// </summary>
        public void LoginState_Changed(Session session)
        {
            UpdateGuiAccordingToLoginState();
        }

        /// <summary>
        /// This button and Restart are enabled only while the last set-point read showed auto-start
        /// on.
        /// </summary>
        private void AbortButton_Clicked(object sender, EventArgs e)
        {
            _laser.Abort();
        }

        private void RestartButton_Clicked(object sender, EventArgs e)
        {
            _laser.Restart();
        }

        protected virtual void WarmupCurrentField_KeyPressed(object sender, KeyPressEventArgs e)
        {
            // Only Return acts; other keys are left to the text box.
            if (e.KeyChar == (char)Keys.Return)
            {
                float val;
                string valueStr = warmupCurrentField.Text;
                // Parses with en-US, so "1.5" is accepted and "1,5" is rejected whatever the
                // machine culture.
                if (float.TryParse(valueStr, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out val))
                {
                    // A false result is reported together with the laser's current limits.
                    if (!_laser.SetWarmUpCurrent(val))
                    {
                        MessageBox.Show("'" + valueStr + "' is not a valid set-point value." + Environment.NewLine +
                            "Warm up current should be between " + _laser.MinLaserCurrent + " and " + _laser.MaxLaserCurrent + " A", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + valueStr + "' is not a valid floating point number.", "Bad number format");
                }
                // The device value is read back whether the set succeeded or not, so the field
                // ends up showing what the laser holds.
                _laser.GetWarmUpCurrent();
                // Selecting the text lets the next typed value replace it.
                warmupCurrentField.SelectAll();
                e.Handled = true;   // set event to handled so no "ding"-sound when hitting enter.
            }
        }

        protected virtual void WarmupTimeField_KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                int val;
                string valueStr = warmUpTimeField.Text;
                // Parses with the current culture; a value outside the int range fails here and
                // shows the format message.
                if (int.TryParse(valueStr, out val))
                {
                    // The message is shown only when SetWarmUpDelay returns false; the read-back
                    // below runs either way.
                    if (!_laser.SetWarmUpDelay(val))
                    {
                        MessageBox.Show("'" + valueStr + "' is not a valid set-point value." + Environment.NewLine +
                            "Warm up time must be greater than or equal to 0.", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + valueStr + "' is not a valid integer number.", "Bad number format");
                }
                // Reads the delay back so the field and the warming-up label reflect the device
                // after any attempt.
                _laser.GetWarmUpDelay();
                warmUpTimeField.SelectAll();
                e.Handled = true;   // set event to handled so no "ding"-sound when hitting enter.
            }
        }

        /// <summary>
        /// Auto-start and the two warm-up fields follow login here; the trigger boxes also depend
        /// on auto-start, so they are re-gated here only once a laser is set.
        /// </summary>
        private void UpdateGuiAccordingToLoginState()
        {
            var loggedOn = _session?.IsLoggedIn ?? false;

            // Only the enabled state changes; the values stay as last read.
            cbAutoStart.Enabled = loggedOn;
            warmupCurrentField.Enabled = loggedOn;
            warmUpTimeField.Enabled = loggedOn;
            // Without a laser, the two trigger boxes keep their current enabled state, because
            // their gate needs AutoStart.
            if (_laser != null)
            {
                cbKeySwitch.Enabled = _laser.AutoStart && loggedOn;
                cbDirectInput.Enabled = (_laser.AutoStart && !cbKeySwitch.Checked) && loggedOn;
            }
        }

        /// <summary>
        /// Removing the handlers stops the laser and the session from holding references to this
        /// control after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_laser != null)
                    _laser.LaserUpdatedEvent -= Laser_Updated;

                if (_session != null)
                {
                    _session.LoggedIn -= LoginState_Changed;
                    _session.LoggedOut -= LoginState_Changed;
                }
            }
            // Designer components are disposed only on the explicit path, after the event handlers
            // are removed.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The eight list items are in the order whose indices AutostartStateId selects. Items 1 to
        /// 3 are relabelled at run time from the set-points.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DesignerRectTracker designerRectTracker1 = new DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutostartControlMDPL));
            DesignerRectTracker designerRectTracker2 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker3 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker4 = new DesignerRectTracker();
            this.lblAutostart = new System.Windows.Forms.Label();
            this.grouper1 = new Grouper();
            this.warmupTimeView = new System.Windows.Forms.Panel();
            this.lblUnitTime = new System.Windows.Forms.Label();
            this.warmUpTimeField = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.lblSetWarmTime = new System.Windows.Forms.Label();
            this.warmupCurrentView = new System.Windows.Forms.Panel();
            this.lblUnitCurrent = new System.Windows.Forms.Label();
            this.warmupCurrentField = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.lblWarmupCurrent = new System.Windows.Forms.Label();
            this.lblAutostartMode = new System.Windows.Forms.Label();
            this.restartButton = new CButtonLib.CButton();
            this.abortButton = new CButtonLib.CButton();
            this.grpBoxAutostartMode = new Grouper();
            this.lbAutostartState = new System.Windows.Forms.ListBox();
            this.cbDirectInput = new System.Windows.Forms.CheckBox();
            this.cbKeySwitch = new System.Windows.Forms.CheckBox();
            this.cbAutoStart = new System.Windows.Forms.CheckBox();
            this.grouper1.SuspendLayout();
            this.warmupTimeView.SuspendLayout();
            this.warmupCurrentView.SuspendLayout();
            this.grpBoxAutostartMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAutostart
            // 
            this.lblAutostart.AutoSize = true;
            this.lblAutostart.Location = new System.Drawing.Point(0, 0);
            this.lblAutostart.Name = "lblAutostart";
            this.lblAutostart.Size = new System.Drawing.Size(91, 13);
            this.lblAutostart.TabIndex = 61;
            this.lblAutostart.Text = "Autostart Program";
            // 
            // grouper1
            // 
            this.grouper1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grouper1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grouper1.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper1.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grouper1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.grouper1.BorderThickness = 2F;
            this.grouper1.Controls.Add(this.warmupTimeView);
            this.grouper1.Controls.Add(this.warmupCurrentView);
            this.grouper1.Controls.Add(this.lblAutostartMode);
            this.grouper1.Controls.Add(this.restartButton);
            this.grouper1.Controls.Add(this.abortButton);
            this.grouper1.Controls.Add(this.grpBoxAutostartMode);
            this.grouper1.Controls.Add(this.cbDirectInput);
            this.grouper1.Controls.Add(this.cbKeySwitch);
            this.grouper1.Controls.Add(this.cbAutoStart);
            this.grouper1.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper1.GroupImage = null;
            this.grouper1.GroupTitle = "";
            this.grouper1.Location = new System.Drawing.Point(0, 8);
            this.grouper1.Margin = new System.Windows.Forms.Padding(0);
            this.grouper1.Name = "grouper1";
            this.grouper1.Padding = new System.Windows.Forms.Padding(1);
            this.grouper1.PaintGroupBox = false;
            this.grouper1.RoundCorners = 10;
            this.grouper1.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper1.ShadowControl = false;
            this.grouper1.ShadowThickness = 3;
            this.grouper1.Size = new System.Drawing.Size(125, 400);
            this.grouper1.TabIndex = 62;
            // 
            // warmupTimeView
            // 
            this.warmupTimeView.Controls.Add(this.lblUnitTime);
            this.warmupTimeView.Controls.Add(this.warmUpTimeField);
            this.warmupTimeView.Controls.Add(this.lblSetWarmTime);
            this.warmupTimeView.Location = new System.Drawing.Point(0, 282);
            this.warmupTimeView.Name = "warmupTimeView";
            this.warmupTimeView.Size = new System.Drawing.Size(125, 50);
            this.warmupTimeView.TabIndex = 68;
            // 
            // lblUnitTime
            // 
            this.lblUnitTime.Location = new System.Drawing.Point(75, 26);
            this.lblUnitTime.Name = "lblUnitTime";
            this.lblUnitTime.Size = new System.Drawing.Size(12, 13);
            this.lblUnitTime.TabIndex = 69;
            this.lblUnitTime.Text = "s";
            // 
            // warmUpTimeField
            // 
            this.warmUpTimeField.AllowSpace = false;
            this.warmUpTimeField.Location = new System.Drawing.Point(14, 23);
            this.warmUpTimeField.Name = "warmUpTimeField";
            this.warmUpTimeField.Size = new System.Drawing.Size(58, 20);
            this.warmUpTimeField.TabIndex = 68;
            this.warmUpTimeField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WarmupTimeField_KeyPressed);
            // 
            // lblSetWarmTime
            // 
            this.lblSetWarmTime.AutoSize = true;
            this.lblSetWarmTime.Location = new System.Drawing.Point(14, 7);
            this.lblSetWarmTime.Name = "lblSetWarmTime";
            this.lblSetWarmTime.Size = new System.Drawing.Size(97, 13);
            this.lblSetWarmTime.TabIndex = 67;
            this.lblSetWarmTime.Text = "Set Warm Up Time";
            // 
            // warmupCurrentView
            // 
            this.warmupCurrentView.Controls.Add(this.lblUnitCurrent);
            this.warmupCurrentView.Controls.Add(this.warmupCurrentField);
            this.warmupCurrentView.Controls.Add(this.lblWarmupCurrent);
            this.warmupCurrentView.Location = new System.Drawing.Point(0, 234);
            this.warmupCurrentView.Name = "warmupCurrentView";
            this.warmupCurrentView.Size = new System.Drawing.Size(125, 48);
            this.warmupCurrentView.TabIndex = 67;
            // 
            // lblUnitCurrent
            // 
            this.lblUnitCurrent.Location = new System.Drawing.Point(75, 26);
            this.lblUnitCurrent.Name = "lblUnitCurrent";
            this.lblUnitCurrent.Size = new System.Drawing.Size(37, 13);
            this.lblUnitCurrent.TabIndex = 68;
            this.lblUnitCurrent.Text = "A";
            // 
            // warmupCurrentField
            // 
            this.warmupCurrentField.AllowSpace = false;
            this.warmupCurrentField.Location = new System.Drawing.Point(14, 23);
            this.warmupCurrentField.Name = "warmupCurrentField";
            this.warmupCurrentField.Size = new System.Drawing.Size(58, 20);
            this.warmupCurrentField.TabIndex = 67;
            this.warmupCurrentField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WarmupCurrentField_KeyPressed);
            // 
            // lblWarmupCurrent
            // 
            this.lblWarmupCurrent.AutoSize = true;
            this.lblWarmupCurrent.Location = new System.Drawing.Point(14, 7);
            this.lblWarmupCurrent.Name = "lblWarmupCurrent";
            this.lblWarmupCurrent.Size = new System.Drawing.Size(108, 13);
            this.lblWarmupCurrent.TabIndex = 66;
            this.lblWarmupCurrent.Text = "Set Warm Up Current";
            // 
            // lblAutostartMode
            // 
            this.lblAutostartMode.AutoSize = true;
            this.lblAutostartMode.Location = new System.Drawing.Point(10, 85);
            this.lblAutostartMode.Name = "lblAutostartMode";
            this.lblAutostartMode.Size = new System.Drawing.Size(79, 13);
            this.lblAutostartMode.TabIndex = 57;
            this.lblAutostartMode.Text = "Autostart Mode";
            // 
            // restartButton
            // 
            this.restartButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.restartButton.BackColor = System.Drawing.Color.Transparent;
            this.restartButton.BorderColor = System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this.restartButton.CenterPtTracker = designerRectTracker1;
            this.restartButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.restartButton.Corners.All = ((short)(10));
            this.restartButton.Corners.LowerLeft = ((short)(10));
            this.restartButton.Corners.LowerRight = ((short)(10));
            this.restartButton.Corners.UpperLeft = ((short)(10));
            this.restartButton.Corners.UpperRight = ((short)(10));
            this.restartButton.FillType = CButton.eFillType.Solid;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this.restartButton.FocusPtTracker = designerRectTracker2;
            this.restartButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.restartButton.ForeColor = System.Drawing.Color.Black;
            this.restartButton.ImageIndex = 0;
            this.restartButton.Location = new System.Drawing.Point(10, 365);
            this.restartButton.Name = "restartButton";
            this.restartButton.Size = new System.Drawing.Size(75, 23);
            this.restartButton.TabIndex = 60;
            this.restartButton.Text = "Restart";
            this.restartButton.TextShadowShow = false;
            this.restartButton.Click += new System.EventHandler(this.RestartButton_Clicked);
            // 
            // abortButton
            // 
            this.abortButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.abortButton.BackColor = System.Drawing.Color.Transparent;
            this.abortButton.BorderColor = System.Drawing.Color.Black;
            designerRectTracker3.IsActive = false;
            designerRectTracker3.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
            this.abortButton.CenterPtTracker = designerRectTracker3;
            this.abortButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.abortButton.Corners.All = ((short)(10));
            this.abortButton.Corners.LowerLeft = ((short)(10));
            this.abortButton.Corners.LowerRight = ((short)(10));
            this.abortButton.Corners.UpperLeft = ((short)(10));
            this.abortButton.Corners.UpperRight = ((short)(10));
            this.abortButton.FillType = CButton.eFillType.Solid;
            this.abortButton.FocalPoints.CenterPtX = 0.5466667F;
            this.abortButton.FocalPoints.CenterPtY = 0.5217391F;
            this.abortButton.FocalPoints.FocusPtX = 0F;
            this.abortButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker4.IsActive = false;
            designerRectTracker4.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
            this.abortButton.FocusPtTracker = designerRectTracker4;
            this.abortButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.abortButton.ForeColor = System.Drawing.Color.Black;
            this.abortButton.ImageIndex = 0;
            this.abortButton.Location = new System.Drawing.Point(10, 336);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(75, 23);
            this.abortButton.TabIndex = 59;
            this.abortButton.Text = "Abort";
            this.abortButton.TextShadowShow = false;
            this.abortButton.Click += new System.EventHandler(this.AbortButton_Clicked);
            // 
            // grpBoxAutostartMode
            // 
            this.grpBoxAutostartMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxAutostartMode.AutoSize = true;
            this.grpBoxAutostartMode.BackgroundColor = System.Drawing.Color.White;
            this.grpBoxAutostartMode.BackgroundGradientColor = System.Drawing.Color.White;
            this.grpBoxAutostartMode.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpBoxAutostartMode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.grpBoxAutostartMode.BorderThickness = 2F;
            this.grpBoxAutostartMode.Controls.Add(this.lbAutostartState);
            this.grpBoxAutostartMode.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grpBoxAutostartMode.GroupImage = null;
            this.grpBoxAutostartMode.GroupTitle = "";
            this.grpBoxAutostartMode.Location = new System.Drawing.Point(10, 91);
            this.grpBoxAutostartMode.Name = "grpBoxAutostartMode";
            this.grpBoxAutostartMode.Padding = new System.Windows.Forms.Padding(20, 20, 0, 20);
            this.grpBoxAutostartMode.PaintGroupBox = false;
            this.grpBoxAutostartMode.RoundCorners = 10;
            this.grpBoxAutostartMode.ShadowColor = System.Drawing.Color.DarkGray;
            this.grpBoxAutostartMode.ShadowControl = false;
            this.grpBoxAutostartMode.ShadowThickness = 3;
            this.grpBoxAutostartMode.Size = new System.Drawing.Size(106, 142);
            this.grpBoxAutostartMode.TabIndex = 58;
            // 
            // lbAutostartState
            // 
            this.lbAutostartState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbAutostartState.BackColor = System.Drawing.Color.White;
            this.lbAutostartState.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbAutostartState.ForeColor = System.Drawing.Color.Black;
            this.lbAutostartState.FormattingEnabled = true;
            this.lbAutostartState.Items.AddRange(new object[] {
            "Off",
            "Waiting for TEC",
            "Waiting for Key",
            "Warming Up",
            "Completed",
            "Fault",
            "Aborted",
            "Modulation"});
            this.lbAutostartState.Location = new System.Drawing.Point(3, 15);
            this.lbAutostartState.Name = "lbAutostartState";
            this.lbAutostartState.Size = new System.Drawing.Size(95, 104);
            this.lbAutostartState.TabIndex = 3;
            this.lbAutostartState.SelectedIndexChanged += new System.EventHandler(this.lbAutostartState_SelectedIndexChanged);
            // 
            // cbDirectInput
            // 
            this.cbDirectInput.AutoSize = true;
            this.cbDirectInput.Location = new System.Drawing.Point(22, 61);
            this.cbDirectInput.Name = "cbDirectInput";
            this.cbDirectInput.Size = new System.Drawing.Size(97, 17);
            this.cbDirectInput.TabIndex = 2;
            this.cbDirectInput.Text = "Direct Input 5V";
            this.cbDirectInput.UseVisualStyleBackColor = true;
            this.cbDirectInput.Click += new System.EventHandler(this.cbDirectInput_Click);
            // 
            // cbKeySwitch
            // 
            this.cbKeySwitch.AutoSize = true;
            this.cbKeySwitch.Location = new System.Drawing.Point(22, 43);
            this.cbKeySwitch.Name = "cbKeySwitch";
            this.cbKeySwitch.Size = new System.Drawing.Size(79, 17);
            this.cbKeySwitch.TabIndex = 1;
            this.cbKeySwitch.Text = "Key Switch";
            this.cbKeySwitch.UseVisualStyleBackColor = true;
            this.cbKeySwitch.Click += new System.EventHandler(this.cbKeySwitch_Click);
            // 
            // cbAutoStart
            // 
            this.cbAutoStart.AutoSize = true;
            this.cbAutoStart.Location = new System.Drawing.Point(10, 24);
            this.cbAutoStart.Name = "cbAutoStart";
            this.cbAutoStart.Size = new System.Drawing.Size(110, 17);
            this.cbAutoStart.TabIndex = 0;
            this.cbAutoStart.Text = "Autostart Enabled";
            this.cbAutoStart.UseVisualStyleBackColor = true;
            this.cbAutoStart.Click += new System.EventHandler(this.cbAutoStart_Click);
            // 
            // AutostartControlMDPL
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblAutostart);
            this.Controls.Add(this.grouper1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AutostartControlMDPL";
            this.Size = new System.Drawing.Size(125, 408);
            this.grouper1.ResumeLayout(false);
            this.grouper1.PerformLayout();
            this.warmupTimeView.ResumeLayout(false);
            this.warmupTimeView.PerformLayout();
            this.warmupCurrentView.ResumeLayout(false);
            this.warmupCurrentView.PerformLayout();
            this.grpBoxAutostartMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblAutostart;
        /// <summary>
        /// Set by SetupWith(Laser) and null until then.
        /// </summary>
        private belvoRix.Logic.Lasers.Laser _laser;
        /// <summary>
        /// Set by SetupWith(Session); while it is null, the control counts as logged out.
        /// </summary>
        private belvoRix.Infrastructure.Session _session;
        /// <summary>
        /// Either "0" or "0.000", chosen in SetupWith(Laser) from IsMilliAmpere.
        /// </summary>
        private string ampereFormat;
        private System.ComponentModel.IContainer components = null;
        private Grouper grouper1;
        private CButton restartButton;
        private CButton abortButton;
        private System.Windows.Forms.Label lblAutostartMode;
        private Grouper grpBoxAutostartMode;
        private System.Windows.Forms.CheckBox cbDirectInput;
        private System.Windows.Forms.CheckBox cbKeySwitch;
        private System.Windows.Forms.CheckBox cbAutoStart;
        /// <summary>
        /// Works as a read-only stage indicator: user selections snap back to the laser's
        /// AutostartStateId.
        /// </summary>
        private System.Windows.Forms.ListBox lbAutostartState;
        private System.Windows.Forms.Panel warmupTimeView;
        private System.Windows.Forms.Label lblUnitTime;
        /// <summary>
        /// Whole seconds, sent on Return and parsed with the current culture.
        /// </summary>
        private CustomNumericTextBox warmUpTimeField;
        private System.Windows.Forms.Label lblSetWarmTime;
        private System.Windows.Forms.Panel warmupCurrentView;
        private System.Windows.Forms.Label lblUnitCurrent;
        /// <summary>
        /// Sent on Return and parsed with the en-US culture, in mA or A as set by SetupWith(Laser).
        /// </summary>
        private CustomNumericTextBox warmupCurrentField;
        private System.Windows.Forms.Label lblWarmupCurrent;

        #endregion
    }
}
