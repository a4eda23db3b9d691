/*
 * Mirrors a laser's autostart settings and progress in a panel and sends user edits back to the
 * laser. SetupWith(Laser) subscribes to laser updates and asks for the set-points; each reply
 * comes through Laser_Updated, which moves to the UI thread and refreshes the checkboxes, warm-up
 * fields and state list for that command id. Checkbox clicks, the Abort and Restart buttons, and
 * Enter in the two numeric fields call the laser directly; the numeric fields then request a
 * read-back so the display follows the laser. SetupWith(Session) makes editing depend on login,
 * and Dispose removes both subscriptions again.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Media;
using System.ComponentModel;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Infrastructure;
using belvoRix.Logic.Lasers.Support;
using belvoRix.GUIUtils;

namespace belvoRix.GUI
{
    /// <summary>
    /// Panel for the laser's autostart sequence; needs SetupWith(Laser) before events fire, and
    /// SetupWith(Session) to enable editing.
    /// </summary>
    public class AutostartControl : UserControl, ISessionAware
    {
        /// <summary>
        /// Set by SetupWith(Laser); the click and key handlers use it without a null check, so that
        /// call must come before the user can interact.
        /// </summary>
        private Laser _laser = null ;
        /// <summary>
        /// Stays null until SetupWith(Session); every login check treats null as logged out.
        /// </summary>
        private Session _session = null;
        /// <summary>
        /// Format string for the warm-up current, chosen in SetupWith(Laser) and used for both the
        /// full set-point refresh and the single-current reply.
        /// </summary>
        private String ampereFormat;

        /// <summary>
        /// Designer container for non-visual components, released in Dispose.
        /// </summary>
        private IContainer components;
        private Label lblAutostart;
        private Grouper grouper1;
        private CButtonLib.CButton btnRestart;
        private CButtonLib.CButton abortButton;
        private Label lblAutostartMode;
        private Grouper grpBoxAutostartMode;
        private CheckBox cbDirectInput;
        private CheckBox cbKeySwitch;
        private CheckBox cbAutoStart;
        private Label lblSetWarmTime;
        private Label lblWarmupCurrent;
        private CustomNumericTextBox warmupTimeField;
        private CustomNumericTextBox warmupCurrentField;
        private Label lblUnitTime;
        private Label lblUnitCurrent;
        /// <summary>
        /// Read-only indicator whose selected index is the laser's current autostart state.
        /// </summary>
        private ListBox lbAutostartState;

        /// <summary>
        /// With no session yet, UpdateGuiAccordingToLoginState disables the autostart checkbox and
        /// both warm-up fields until a logged-in session is supplied.
        /// </summary>
        public AutostartControl()
        {
            InitializeComponent();
            if (DesignMode) return;
            UpdateGuiAccordingToLoginState();
        }
        
        /// <summary>
        /// Removes the same subscriptions as Dispose, for a control that is finalized without being
        /// disposed.
        /// </summary>
        ~AutostartControl()
        {
            if (_laser != null) 
                _laser.LaserUpdatedEvent -= Laser_Updated;
            if (_session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }
        }
        
        /// <summary>
        /// Subscribes before requesting set-points so the ReadAllSetPoints reply is caught.
        /// </summary>
        public void SetupWith(Laser laser)
        {
            _laser = laser;
            _laser.LaserUpdatedEvent += Laser_Updated;
            _laser.GetSetPoints();
            // Milliampere lasers show whole numbers (e.g. "1500"); ampere lasers show three
            // decimals (e.g. "1.500").
            ampereFormat = (_laser.IsMilliAmpere) ? "0" : "0.000";
            // Keeps the unit label in step with ampereFormat, so "1500" reads as mA and "1.500" as
            // A.
            lblUnitCurrent.Text = (_laser.IsMilliAmpere) ? "mA" : "A";

            // Lasers without mapped stereotypes keep the designer's fixed list, which
            // Laser_Updated patches by index instead.
            if (_laser.HasMappedAutostartStateStereotypes)
            {
              ReloadStateList();
            }
        }

        /// <summary>
        /// Rebuilds the whole list from the stereotype enum, so the item count follows the enum.
        /// </summary>
        public void ReloadStateList()
        {
            lbAutostartState.Items.Clear();
            // Builds one entry per stereotype value 0..8 (unknown last), so list index equals the
            // enum value that the selection code casts back.
            for (int i = 0; i <= (int)AutostartStateStereotype.unknown; i++)
            {
              AutostartStateStereotype state = (AutostartStateStereotype) i;
                
              // Reads the checkbox states, so it must run after they are refreshed from the laser;
              // an unused trigger shows "---".
              if (state == AutostartStateStereotype.wait_key &&  !cbKeySwitch.Checked)
              {
                  lbAutostartState.Items.Add("---");
              }
              else if (state == AutostartStateStereotype.wait_remote && !cbDirectInput.Checked)
              {
                  lbAutostartState.Items.Add("---");
              }
              else
              {
                  // Description() supplies the display text for each stereotype.
                  lbAutostartState.Items.Add( state.Description() );
              }
            }
        }

        /// <summary>
        /// Signature matches Laser_Updated so the handler can pass itself to BeginInvoke.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        private void Laser_Updated(object sender, LaserUpdatedEvent e)
        {
            // Laser updates can arrive off the UI thread; they are re-posted with BeginInvoke so
            // controls are only touched on the UI thread.
            if(InvokeRequired)
            {
                UpdateSerialData delg = Laser_Updated; 
                // BeginInvoke queues the call and returns at once; the handler runs again on the
                // UI thread with the same sender and arguments.
                BeginInvoke(delg,sender,e);
                return;
            }

            // Without a session the user counts as logged out.
            bool isLoggedIn = _session?.IsLoggedIn ?? false;
            // Command ids not listed here are ignored, so other laser replies leave the panel
            // unchanged.
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.ReadAll:
                  if (_laser.HasMappedAutostartStateStereotypes)
                  {
                    // The enum value is used directly as the index, which holds because
                    // ReloadStateList added one item per value in enum order.
                    lbAutostartState.SelectedIndex = ((int)_laser.AutostartStateStereotype);
                  }
                  else
                  {
                    // An unmapped state id beyond the list keeps the current selection instead of
                    // throwing.
                    lbAutostartState.SelectedIndex = _laser.AutostartStateId < lbAutostartState.Items.Count ? _laser.AutostartStateId : lbAutostartState.SelectedIndex;
                  }
                  break;
                case CommandId.ReadAllSetPoints:
                    // Abort and Restart are only usable while the laser reports autostart on.
                    cbAutoStart.Checked = _laser.AutoStart;
                    abortButton.Enabled = _laser.AutoStart;
                    btnRestart.Enabled = _laser.AutoStart;
                    // Trigger choice is only editable while autostart is on and a user is logged
                    // in.
                    cbKeySwitch.Enabled = _laser.AutoStart & isLoggedIn;
                    cbKeySwitch.Checked = _laser.Cdrh;
                    // Direct input stays locked while the key switch is checked, so 126 must run
                    // first to read the fresh key-switch value.
                    cbDirectInput.Enabled = _laser.AutoStart & !(cbKeySwitch.Checked) & isLoggedIn;
                    cbDirectInput.Checked = _laser.DirectInput;
                  
                    // Runs after the checkboxes are updated above, because the list text depends
                    // on them.
                    if (_laser.HasMappedAutostartStateStereotypes)
                    {
                      ReloadStateList();
                    }
                    else
                    {
                      // Fixed indices 1 to 3 assume the designer's default item list is still in
                      // place.
                      lbAutostartState.Items[1] = "Waiting for Temp";
                      if (cbKeySwitch.Checked) 
                          lbAutostartState.Items[2] = "Waiting for Key";
                      else if (cbDirectInput.Checked)
                          lbAutostartState.Items[2] = "Waiting for 5V";
                      else
                          lbAutostartState.Items[2] = "---";
                      lbAutostartState.Items[3] = "Warming Up";
                    }
                    // The state list is greyed out when autostart is off.
                    lbAutostartState.Enabled = _laser.AutoStart;
                    // Formatted with en-US so the decimal point matches the en-US parse on Enter,
                    // e.g. 1.5 A shows as "1.500".
                    warmupCurrentField.Text = _laser.WarmUpCurrent.ToString(ampereFormat, new CultureInfo("en-US"));
                    // Warm-up time is shown as a whole number, e.g. 30 shows as "30".
                    warmupTimeField.Text = _laser.WarmUpTime.ToString("0", new CultureInfo("en-US"));
                  
                  break;
                case CommandId.GetAutostartState:
                    // This reply refreshes only the autostart checkbox and the key-switch gate;
                    // the direct-input gate is next updated by a set-point reply or a login
                    // change.
                    cbAutoStart.Checked = _laser.AutoStart;
                    cbKeySwitch.Enabled = _laser.AutoStart & isLoggedIn;
                  break;
                case CommandId.GetAutostartWarmUpCurrent:
                    warmupCurrentField.Text = _laser.WarmUpCurrent.ToString(ampereFormat, new CultureInfo("en-US"));
                  break;
                case CommandId.GetWarmUpDelay:
                    warmupTimeField.Text = _laser.WarmUpTime.ToString("0", new CultureInfo("en-US"));
                  break;
            }
        }

        /// <summary>
        /// Both login and logout go to the same handler, and the current state is applied at once
        /// so the panel is correct without waiting for an event.
        /// </summary>
        public void SetupWith(Session session)
        {
            _session = session;
            _session.LoggedIn += LoginState_Changed;
            _session.LoggedOut += LoginState_Changed;
            UpdateGuiAccordingToLoginState();
        }

        /// <summary>
        /// Only login-dependent fields are set here; trigger checkboxes are also re-gated once a
        /// laser is set.
        /// </summary>
        void UpdateGuiAccordingToLoginState() 
        {
            bool isLoggedIn = _session?.IsLoggedIn ?? false;
            cbAutoStart.Enabled = isLoggedIn;
            warmupCurrentField.Enabled = isLoggedIn;
            warmupTimeField.Enabled = isLoggedIn;
            // Trigger gating needs the laser's AutoStart value, so it is skipped until a laser is
            // set.
            if (_laser != null)
            {
                cbKeySwitch.Enabled = _laser.AutoStart & isLoggedIn;
                // Same gate as in Laser_Updated: direct input is editable only with autostart on,
                // the key switch unchecked and a user logged in.
                cbDirectInput.Enabled = _laser.AutoStart & !(cbKeySwitch.Checked) & isLoggedIn;
            }
        }

        /// <summary>
        /// The list is display-only: any user click is reverted to the laser's reported state.
        /// </summary>
        private void lbAutostartState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Before a laser is set there is no state to restore, so the user's pick stays.
            if (_laser == null) return;
            if (_laser.HasMappedAutostartStateStereotypes)
            {
              lbAutostartState.SelectedIndex = ((int)_laser.AutostartStateStereotype);
            }
            else
            {
              lbAutostartState.SelectedIndex = _laser.AutostartStateId < lbAutostartState.Items.Count ? _laser.AutostartStateId : lbAutostartState.SelectedIndex;
            }
        }

        /// <summary>
        /// A WinForms CheckBox has already toggled Checked when Click fires, so Checked here is the
        /// value the user just chose; the checkbox keeps that value until a later laser reply
        /// overwrites it.
        /// </summary>
        private void cbAutoStart_Click(object sender, EventArgs e)
        {
            if (cbAutoStart.Checked)
                _laser.EnableAutoStart();
            else
                _laser.DisableAutoStart();
        }

        /// <summary>
        /// Same pattern as the autostart checkbox: the new checked value picks enable or disable of
        /// the key-switch trigger.
        /// </summary>
        private void cbKeySwitch_Click(object sender, EventArgs e)
        {
            if (cbKeySwitch.Checked)
                _laser.EnableKeySwitch();
            else
                _laser.DisableKeySwitch();
        }

        /// <summary>
        /// Same pattern for the 5 V direct-input trigger.
        /// </summary>
        private void cbDirectInput_Click(object sender, EventArgs e)
        {
            if (cbDirectInput.Checked)
                _laser.Enable5VDirectInputStart();
            else
                _laser.Disable5VDirectInputStart();
        }

        /// <summary>
        /// The session argument is not used; the login state is read from _session.
        /// </summary>
        private void LoginState_Changed(Session session)
        {
            UpdateGuiAccordingToLoginState();
        }

        /// <summary>
        /// Sends abort straight to the laser; the panel changes only when a later reply arrives.
        /// </summary>
        private void AbortButton_Clicked(object sender, EventArgs e)
        {
            _laser.Abort();
        }

        private void RestartButton_Clicked(object sender, EventArgs e)
        {
            _laser.Restart();
        }

        /// <summary>
        /// Acts only on Enter: the text is parsed, sent as the warm-up current and then read back
        /// from the laser. For example "1.5" parses to 1.5f and goes to SetWarmUpCurrent.
        /// </summary>
        protected virtual void WarmupCurrentField_KeyPressed(object sender, KeyPressEventArgs e)
        {
            float numberOut;
            String textOut = warmupCurrentField.Text;
            // Only Enter (13) submits; other keys pass through to the text box.
            if (e.KeyChar == 13)
            {
                // Parsed with en-US so "1.5" works regardless of system locale.
                if (float.TryParse(textOut, NumberStyles.Float, new CultureInfo("en-US"), out numberOut))
                {
                    // A false return means the laser rejected the value; the message shows the
                    // laser's MinLaserCurrent and MaxLaserCurrent as the allowed range.
                    if (!_laser.SetWarmUpCurrent(numberOut))
                        MessageBox.Show("'" + textOut + "' is not a valid set-point value." + Environment.NewLine +
                                        "Warm up current should be between " + _laser.MinLaserCurrent.ToString() +
                                        " and " + _laser.MaxLaserCurrent.ToString() + " A",
                            "Value out of bounds");
                }
                else
                {
                    MessageBox.Show("'" + textOut + "' is not a valid floating point number.",
                        "Bad number format");
                }
                // Reads back the value whether the set succeeded or not, so the field ends up
                // showing what the laser holds.
                _laser.GetWarmUpCurrent();
                // Marks Enter handled so it is not passed on as a character.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same Enter-only flow as the current field, for an integer warm-up delay; e.g. "30"
        /// becomes 30 and goes to SetWarmUpDelay.
        /// </summary>
        protected virtual void WarmupTimeField_KeyPressed(object sender, KeyPressEventArgs e)
        {
            int numberOut;
            String textOut = warmupTimeField.Text;
            if (e.KeyChar == 13)
            {
                // Unlike the current field, this parse uses the current culture.
                if (int.TryParse(textOut, out numberOut))
                {
                    // A false return from SetWarmUpDelay leads to a message stating the delay must
                    // not be negative.
                    if (!_laser.SetWarmUpDelay(numberOut))
                        MessageBox.Show("'" + textOut + "' is not a valid set-point value." + Environment.NewLine +
                                        "Warm up time must be greater than or equal to 0.",
                            "Value out of bounds");
                }
                else
                {
                    MessageBox.Show("'" + textOut + "' is not a valid integer number.",
                        "Bad number format");
                }

                // Reads back the delay so a rejected entry is replaced by the laser's value.
                _laser.GetWarmUpDelay();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unsubscribing stops the laser and session from calling into a control that is already
        /// disposed.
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
            // Only managed disposal releases the designer container; a finalizer call (disposing
            // false) skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: it wires the checkbox Click, field KeyPress and button Click
        /// handlers, and fills the state list with seven fixed entries that lasers without mapped
        /// stereotypes index directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker designerRectTracker5 = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutostartControl));
            CButtonLib.DesignerRectTracker designerRectTracker6 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
            this.lblAutostart = new System.Windows.Forms.Label();
            this.grouper1 = new Grouper();
            this.lblUnitTime = new System.Windows.Forms.Label();
            this.lblAutostartMode = new System.Windows.Forms.Label();
            this.lblUnitCurrent = new System.Windows.Forms.Label();
            this.warmupTimeField = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.warmupCurrentField = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.lblSetWarmTime = new System.Windows.Forms.Label();
            this.lblWarmupCurrent = new System.Windows.Forms.Label();
            this.btnRestart = new CButtonLib.CButton();
            this.abortButton = new CButtonLib.CButton();
            this.grpBoxAutostartMode = new Grouper();
            this.lbAutostartState = new System.Windows.Forms.ListBox();
            this.cbDirectInput = new System.Windows.Forms.CheckBox();
            this.cbKeySwitch = new System.Windows.Forms.CheckBox();
            this.cbAutoStart = new System.Windows.Forms.CheckBox();
            this.grouper1.SuspendLayout();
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
            this.grouper1.Controls.Add(this.lblUnitTime);
            this.grouper1.Controls.Add(this.lblAutostartMode);
            this.grouper1.Controls.Add(this.lblUnitCurrent);
            this.grouper1.Controls.Add(this.warmupTimeField);
            this.grouper1.Controls.Add(this.warmupCurrentField);
            this.grouper1.Controls.Add(this.lblSetWarmTime);
            this.grouper1.Controls.Add(this.lblWarmupCurrent);
            this.grouper1.Controls.Add(this.btnRestart);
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
            // lblUnitTime
            // 
            this.lblUnitTime.Location = new System.Drawing.Point(71, 306);
            this.lblUnitTime.Name = "lblUnitTime";
            this.lblUnitTime.Size = new System.Drawing.Size(12, 13);
            this.lblUnitTime.TabIndex = 66;
            this.lblUnitTime.Text = "s";
            // 
            // lblAutostartMode
            // 
            this.lblAutostartMode.AutoSize = true;
            this.lblAutostartMode.Location = new System.Drawing.Point(10, 95);
            this.lblAutostartMode.Name = "lblAutostartMode";
            this.lblAutostartMode.Size = new System.Drawing.Size(79, 13);
            this.lblAutostartMode.TabIndex = 57;
            this.lblAutostartMode.Text = "Autostart Mode";
            // 
            // lblUnitCurrent
            // 
            this.lblUnitCurrent.Location = new System.Drawing.Point(71, 262);
            this.lblUnitCurrent.Name = "lblUnitCurrent";
            this.lblUnitCurrent.Size = new System.Drawing.Size(37, 13);
            this.lblUnitCurrent.TabIndex = 65;
            this.lblUnitCurrent.Text = "A";
            // 
            // warmupTimeField
            // 
            this.warmupTimeField.AllowSpace = false;
            this.warmupTimeField.Location = new System.Drawing.Point(10, 303);
            this.warmupTimeField.Name = "warmupTimeField";
            this.warmupTimeField.Size = new System.Drawing.Size(58, 20);
            this.warmupTimeField.TabIndex = 64;
            this.warmupTimeField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WarmupTimeField_KeyPressed);
            // 
            // warmupCurrentField
            // 
            this.warmupCurrentField.AllowSpace = false;
            this.warmupCurrentField.Location = new System.Drawing.Point(10, 259);
            this.warmupCurrentField.Name = "warmupCurrentField";
            this.warmupCurrentField.Size = new System.Drawing.Size(58, 20);
            this.warmupCurrentField.TabIndex = 63;
            this.warmupCurrentField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WarmupCurrentField_KeyPressed);
            // 
            // lblSetWarmTime
            // 
            this.lblSetWarmTime.AutoSize = true;
            this.lblSetWarmTime.Location = new System.Drawing.Point(10, 287);
            this.lblSetWarmTime.Name = "lblSetWarmTime";
            this.lblSetWarmTime.Size = new System.Drawing.Size(97, 13);
            this.lblSetWarmTime.TabIndex = 62;
            this.lblSetWarmTime.Text = "Set Warm Up Time";
            // 
            // lblWarmupCurrent
            // 
            this.lblWarmupCurrent.AutoSize = true;
            this.lblWarmupCurrent.Location = new System.Drawing.Point(10, 243);
            this.lblWarmupCurrent.Name = "lblWarmupCurrent";
            this.lblWarmupCurrent.Size = new System.Drawing.Size(108, 13);
            this.lblWarmupCurrent.TabIndex = 61;
            this.lblWarmupCurrent.Text = "Set Warm Up Current";
            // 
            // btnRestart
            // 
            this.btnRestart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRestart.BackColor = System.Drawing.Color.Transparent;
            this.btnRestart.BorderColor = System.Drawing.Color.Black;
            designerRectTracker5.IsActive = false;
            designerRectTracker5.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker5.TrackerRectangle")));
            this.btnRestart.CenterPtTracker = designerRectTracker5;
            this.btnRestart.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnRestart.Corners.All = ((short)(10));
            this.btnRestart.Corners.LowerLeft = ((short)(10));
            this.btnRestart.Corners.LowerRight = ((short)(10));
            this.btnRestart.Corners.UpperLeft = ((short)(10));
            this.btnRestart.Corners.UpperRight = ((short)(10));
            this.btnRestart.FillType = CButtonLib.CButton.eFillType.Solid;
            designerRectTracker6.IsActive = false;
            designerRectTracker6.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker6.TrackerRectangle")));
            this.btnRestart.FocusPtTracker = designerRectTracker6;
            this.btnRestart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRestart.ForeColor = System.Drawing.Color.Black;
            this.btnRestart.ImageIndex = 0;
            this.btnRestart.Location = new System.Drawing.Point(10, 365);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(75, 23);
            this.btnRestart.TabIndex = 60;
            this.btnRestart.Text = "Restart";
            this.btnRestart.TextShadowShow = false;
            this.btnRestart.Click += new System.EventHandler(this.RestartButton_Clicked);
            // 
            // abortButton
            // 
            this.abortButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.abortButton.BackColor = System.Drawing.Color.Transparent;
            this.abortButton.BorderColor = System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this.abortButton.CenterPtTracker = designerRectTracker1;
            this.abortButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.abortButton.Corners.All = ((short)(10));
            this.abortButton.Corners.LowerLeft = ((short)(10));
            this.abortButton.Corners.LowerRight = ((short)(10));
            this.abortButton.Corners.UpperLeft = ((short)(10));
            this.abortButton.Corners.UpperRight = ((short)(10));
            this.abortButton.FillType = CButtonLib.CButton.eFillType.Solid;
            this.abortButton.FocalPoints.CenterPtX = 0.5466667F;
            this.abortButton.FocalPoints.CenterPtY = 0.5217391F;
            this.abortButton.FocalPoints.FocusPtX = 0F;
            this.abortButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this.abortButton.FocusPtTracker = designerRectTracker2;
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
            this.grpBoxAutostartMode.Location = new System.Drawing.Point(10, 101);
            this.grpBoxAutostartMode.Name = "grpBoxAutostartMode";
            this.grpBoxAutostartMode.Padding = new System.Windows.Forms.Padding(20, 20, 0, 0);
            this.grpBoxAutostartMode.PaintGroupBox = false;
            this.grpBoxAutostartMode.RoundCorners = 10;
            this.grpBoxAutostartMode.ShadowColor = System.Drawing.Color.DarkGray;
            this.grpBoxAutostartMode.ShadowControl = false;
            this.grpBoxAutostartMode.ShadowThickness = 3;
            this.grpBoxAutostartMode.Size = new System.Drawing.Size(106, 130);
            this.grpBoxAutostartMode.TabIndex = 58;
            // 
            // lbAutostartState
            // 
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
            "Aborted"});
            this.lbAutostartState.Location = new System.Drawing.Point(6, 18);
            this.lbAutostartState.MinimumSize = new System.Drawing.Size(0, 100);
            this.lbAutostartState.Name = "lbAutostartState";
            this.lbAutostartState.Size = new System.Drawing.Size(92, 104);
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
            // AutostartControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblAutostart);
            this.Controls.Add(this.grouper1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AutostartControl";
            this.Size = new System.Drawing.Size(125, 408);
            this.grouper1.ResumeLayout(false);
            this.grouper1.PerformLayout();
            this.grpBoxAutostartMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
