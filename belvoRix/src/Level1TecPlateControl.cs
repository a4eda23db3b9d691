/*
 * Displays and controls one TEC plate laser: identity labels, operating hours, two status LEDs, a
 * list of fault messages and the fault controls. The constructor fills the labels from the laser
 * and builds the level-1 message list once from a parsed message resource. It creates the terminal
 * window and subscribes to the session's login and logout and to the laser's update event. Laser
 * updates arrive off the UI thread and are marshalled by UpdateGui. Each ReadAll refreshes the
 * LEDs, serial number, fault button and messages. A reported fault arms a one-shot timer that,
 * with Keep Alive checked, clears the fault and reruns the TEC if its temperature is in range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CButtonLib;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.Properties;

namespace belvoRix
{
    /// <summary>
    /// The class is not partial, so _laser, _session, comLogGUI, Cleanup, OnDisconnected and
    /// Level1SetAuthorizedState, used here but not declared, come from the base class.
    /// </summary>
    public class Level1TecPlateControl : GUI.Base.Level1BaseInterface
    {
        /// <summary>
        /// ParseLedBits sets a flag when that LED's 2-bit field is 2. UpdateGui then swaps the LED
        /// between its on and off image on alternate ReadAll phases instead of setting it once.
        /// </summary>
        private bool _led1Blinks = false;
        private bool _led2Blinks = false;
        private bool _led3Blinks = false;
        private bool _led4Blinks = false;
        /// <summary>
        /// The four colour images are loaded in the constructor. The per-LED fields below point at
        /// them.
        /// </summary>
        protected Image _ledGray;
        protected Image _ledGreen;
        protected Image _ledOrange;
        protected Image _ledRed;
        /// <summary>
        /// The constructor maps LED 1 to green, LEDs 2 and 3 to orange and LED 4 to red, and sets
        /// the off image of LEDs 1 and 4 to gray.
        /// </summary>
        protected Image _led1;
        protected Image _led1Off;
        protected Image _led2;
        protected Image _led2Off;
        protected Image _led3;
        protected Image _led3Off;
        protected Image _led4;
        protected Image _led4Off;
        /// <summary>
        /// UpdateGui advances this counter once per ReadAll and reads only bit 1 of it to pick the
        /// blink phase.
        /// </summary>
        private int _blinkTimer = 0;
        /// <summary>
        /// Both lists are built once in the constructor and reused by every messageUpdate, so
        /// message order and property names stay fixed for the control's lifetime.
        /// </summary>
        private List<Messages> sortedLevel1Messages;
        private List<string> propNamesForLevel1;
        /// <summary>
        /// Only changeGrouperFonts sets this flag to true, and nothing shown here resets it.
        /// </summary>
        private bool grouperScalesChanged;
        /// <summary>
        /// A field initializer runs before the constructor body, so the parsed messages exist even
        /// when the constructor returns early in design mode.
        /// </summary>
        private MessageHandlerContainer mhc = MessageHandler.LoadFromDocumentFormat(Resources.Messages);  // parse Messaging

        //Initialization
        public Level1TecPlateControl(Laser laser, Session session)
            : base(laser, session)
        {
            // The images are assigned before the design-mode return, so the LED fields are set on
            // both paths.
            _ledGray = belvoRix.Properties.Resources.LedGray;
            _ledGreen = belvoRix.Properties.Resources.LedGreen;
            _ledOrange = belvoRix.Properties.Resources.LedOrange;
            _ledRed = belvoRix.Properties.Resources.LedRed;
            _led1 = _ledGreen;
            _led2 = _led3 = _ledOrange;
            _led4 = _ledRed;
            _led1Off = _led4Off = _ledGray;

            // In design mode the control returns before InitializeComponent, so none of the child
            // controls exist.
            if (this.DesignMode)
            {
                return; // close initializer
            }

            // This must run before any line below, because all of them touch child controls that
            // it creates.
            InitializeComponent();
            tecSettingsControl1.SetupWith(_session);
            List<int> tecIndexes = new List<int>();
            tecIndexes.Add(3);
            // The settings control receives the laser and a one-element TEC index list holding 3,
            // the same index that the keep-alive tick reads.
            tecSettingsControl1.SetupWith(laser, tecIndexes);
            // DoubleBuffered is protected, so it is set through reflection. This reduces flicker
            // while the message box is cleared and refilled on every update.
            typeof(GUIUtils.CustomTextBox).InvokeMember("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty, null, tbMessage, new object[] { true });
            Level1SetAuthorizedState();
            if (_session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }


            // parse level 1 in message handler 
            sortedLevel1Messages = mhc.GetMessagesSortedLevelAndPrio(1);
            propNamesForLevel1 = mhc.GetNeededPropsForLevel(1);

            //write laser type, model and commercial name
            lbLaserTypeWrite.Text = laser.GetPortName();
            // The model label set here is overwritten later by any GetLaserModel response in
            // UpdateGui.
            lbModelNumberWrite.Text = laser.Model;
            // An unknown driver shows an empty commercial name rather than the laser's value.
            if (laser.Driver == LaserPlatform.Unknown) { lbLaserCommercialName.Text = ""; }
            else { lbLaserCommercialName.Text = laser.CommercialName; }
            // This reflects the connection state at construction only. Connecting later does not
            // re-enable these controls here.
            if (laser.IsConnected()) // ignores skipping setup connect
            {
                btnDisconnect.Text = "Disconnect";
                tbMessage.Enabled = true;
                btnCommands.Enabled = true;
                // Hours are shown with an " h" suffix, so 1234 becomes "1234 h". GetOperatingHours
                // responses refresh it later.
                tbOperatingHours.Text = laser.OperatingHours + " h";
            }
            else  // skip setup connect we can not enable buttons and textbox
            {
                btnDisconnect.Text = "Connect";
                tbMessage.Enabled = false;
                btnCommands.Enabled = false;
            }

            // The terminal window is created up front. CreateComLogGUI then only needs to show it
            // until it is closed.
            LayouComLogGui(); // initialize comLogGUI object at instantiation

            // Subscriptions come last, so the first update or login event finds every control
            // already filled.
            _session.LoggedIn += HandleLoginEvent;
            _session.LoggedOut += HandleLogoutEvent;
            // Dispose removes this handler through unsubscribeToEvents.
            _laser.LaserUpdatedEvent += UpdateGui;  // ties in to ReadPoller events serial read to here
            Disposed += new EventHandler(Level1TecPlateControl_Disposed);
        }

        /// <summary>
        /// The finalizer removes the session login handlers, which the Dispose path does not
        /// remove.
        /// </summary>
        ~Level1TecPlateControl()
        {
            if (this.DesignMode)
            {
                return; // close initializer
            }
            if (_session != null)
            {
                _session.LoggedIn -= HandleLoginEvent;
                _session.LoggedOut -= HandleLogoutEvent;
            }
        }

        private void toolStrip_gen_klick(object sender, EventArgs e)
        {
            changeGrouperFonts();
        }

        /// <summary>
        /// Cleanup runs before the session handlers are removed. The laser handler is removed
        /// separately in Dispose.
        /// </summary>
        private void Level1TecPlateControl_Disposed(object sender, EventArgs e)
        {
            Cleanup();
            _session.LoggedIn -= HandleLoginEvent;
            _session.LoggedOut -= HandleLogoutEvent;
        }

        private void LoginState_Changed(Session session)
        {
            UpdateGuiAccordingToLoginState();
        }

        private void UpdateGuiAccordingToLoginState()
        {
            var _isSessionLoggedIn = _session?.IsLoggedIn == true;

        }

        // Clear Fault Button Manager
        protected virtual void ManageClearFaultButton()
        {
            // Fault bits are the laser's fault code ORed with every TEC's fault code. Any nonzero
            // bit shows the Clear Fault button and arms the keep-alive timer.
            int fBits = _laser.LaserFault;
            // For example, a laser fault of 0 and TEC fault codes 0 and 4 give fBits 4, which
            // shows the button.
            foreach (Tec tec in _laser.GetTecs())
            {
                fBits = fBits | tec.Fault.Code;
            }
            if (fBits != 0)
            {
                btnClearFault.Visible = true;
                // The timer is only switched on here, never off. Its tick handler disables it
                // after one run.
                timKeepTecAlive.Enabled = true;
            }
            else
            {
                btnClearFault.Visible = false;
            }
        }

        //LED Logic
        protected virtual void ParseLedBits(int bits)
        {
            // LED 1
            switch (bits & 3)
            {
                case 0:
                    _led1Blinks = false;
                    powerOnLed.Image = _led1Off;
                    break;
                case 1:
                    _led1Blinks = false;
                    powerOnLed.Image = _led1;
                    break;
                // A field value of 3 matches no case, so LED 1 keeps its previous image and blink
                // flag.
                case 2: _led1Blinks = true; break;
            }
            // Each shift drops one LED's 2-bit field. After three shifts the fourth LED's field
            // sits in the low bits. For example, bits 0b01_00_00_10 mean LED 1 blinks and LED 4 is
            // on.
            bits >>= 2;
            bits >>= 2;
            bits >>= 2;
            //LED 4
            switch (bits & 3)
            {
                case 0:
                    _led4Blinks = false;
                    // The off state uses _ledGray directly, the same image the constructor gives
                    // _led4Off.
                    errorLed.Image = _ledGray;
                    break;
                case 1:
                    _led4Blinks = false;
                    errorLed.Image = _led4;
                    break;
                // As with LED 1, a value of 3 leaves LED 4 unchanged.
                case 2: _led4Blinks = true; break;
            }
            bits >>= 2;
        }


        /// <summary>
        /// The text box is cleared and rebuilt from a fresh snapshot of the needed properties on
        /// every ReadAll. Lines follow the level-1 order sorted by priority.
        /// </summary>
        protected virtual void messageUpdate()
        {
            // Clearing first makes the box show only messages that are still valid. Otherwise
            // lines would pile up on each update.
            tbMessage.Clear();
            // Values come back in the order of propNamesForLevel1, which GetValidMessages receives
            // together with them to test each message.
            List<object> mem = _laser.GetCopyOfProps(propNamesForLevel1); //MEMORY
            List<Messages> messages = mhc.GetValidMessages(sortedLevel1Messages, propNamesForLevel1, mem); //parse message

            // An empty result leaves the box blank.
            foreach (var message in messages)
                tbMessage.AppendLine(message.Message);
        }


        //GUI

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // Laser updates arrive from the polling thread. BeginInvoke queues the same handler
            // onto the UI thread without waiting for it.
            if (this.InvokeRequired)
            {
                // The delegate wraps this same method, so the queued call re-enters here on the UI
                // thread and takes the else branch.
                var dUpdateHandler = new UpdateSerialData(UpdateGui);
                BeginInvoke(dUpdateHandler, new[] { sender, e });
            }
            else
            {
                // Every response first resets the power LED to its on image. On ReadAll,
                // ParseLedBits and the blink phase may then replace it.
                powerOnLed.Image = _led1;
                CommandId commandId = e.CommandResponse.CommandId;
                switch (commandId)
                {
                    case CommandId.ReadAll:
                        ParseLedBits(_laser.LedBits);
                        // The phase is bit 1 of a counter that advances on every ReadAll, so
                        // blinking LEDs alternate every two updates. Counts 0 and 1 show the off
                        // image, 2 and 3 the on image, 4 and 5 off again.
                        if ((_blinkTimer++ & 2) == 2)
                        {
                            if (_led1Blinks)
                                powerOnLed.Image = _led1;
                            if (_led4Blinks)
                                errorLed.Image = _led4;
                        }
                        else
                        {
                            if (_led1Blinks)
                                powerOnLed.Image = _led1Off;
                            if (_led4Blinks)
                                errorLed.Image = _led4Off;
                        }
                        // The serial number, fault button and message box are refreshed only on
                        // ReadAll. The other command IDs update just one field each.
                        lbSerialNumberWrite.Text = _laser.SerialNumber;
                        ManageClearFaultButton();
                        messageUpdate();
                        break;
                    case CommandId.GetOperatingHours:
                        tbOperatingHours.Text = _laser.OperatingHours + " h";
                        break;
                    case CommandId.GetLaserModel:
                        lbModelNumberWrite.Text = _laser.Model;
                        break;
                    // Any other response changes nothing beyond the power LED reset above.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Dispose calls this first, so no later laser update reaches controls that are being
        /// disposed.
        /// </summary>
        protected void unsubscribeToEvents()
        {
            _laser.LaserUpdatedEvent -= UpdateGui; //updated setup unscribe
        }

        /// <summary>
        /// This marshals to the UI thread the same way UpdateGui does, because the terminal form
        /// must be shown from that thread.
        /// </summary>
        private void HandleLevel2ShowComLogEvent(object sender, GUI.Level2ShowComLogEvent e)
        {
            if (this.InvokeRequired)
            {
                var dUpdateHandler = new Level2ShowComLog(HandleLevel2ShowComLogEvent);
                BeginInvoke(dUpdateHandler, new[] { sender, e });
            }
            else
            {
                CreateComLogGUI();
            }
        }

        /// <summary>
        /// An existing terminal is restored if minimized and brought to front. Otherwise a new one
        /// is built, and any failure is logged rather than thrown.
        /// </summary>
        private void CreateComLogGUI()
        {
            // The reference is non-null from construction until the terminal is closed, because
            // ComTerminalClosedHandler sets it to null.
            if (comLogGUI != null)
            {
                if (comLogGUI.WindowState == FormWindowState.Minimized)
                {
                    comLogGUI.WindowState = FormWindowState.Normal;
                }
                comLogGUI.Show();
                comLogGUI.BringToFront();
            }
            else
            {
                try
                {
                    // LayouComLogGui replaces the reference and hooks the closed handler. An
                    // exception from building or showing the terminal is caught and logged as an
                    // unsupported laser type.
                    LayouComLogGui();

                    comLogGUI.Show();
                }
                catch
                {
                    CustomPrints.OutputLogging("Not supported laser type", _laser);
                }
            }
        }

        /// <summary>
        /// Cleanup runs before the disconnect event is raised to the parent.
        /// </summary>
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            Cleanup();
            OnDisconnected(new GUI.Base.DisconnectEvent());
        }

        private void LayouComLogGui()
        {
            // Each new terminal gets its own FormClosed subscription, which later clears this
            // reference.
            comLogGUI = new ComTerminal(_laser, _session);
            comLogGUI.FormClosed += ComTerminalClosedHandler;
        }

        /// <summary>
        /// Clearing the reference after close makes the next CreateComLogGUI build a new terminal
        /// instead of showing a disposed form.
        /// </summary>
        private void ComTerminalClosedHandler(object sender, FormClosedEventArgs e)
        {
            comLogGUI = null;
        }

        /// <summary>
        /// After logout, the messages and the keep-alive option are hidden. With the box unchecked,
        /// the keep-alive timer only disables itself.
        /// </summary>
        protected override void HandleLogoutEvent(Session session)
        {
            // The authorized state is refreshed first, then the login-only controls are hidden.
            Level1SetAuthorizedState();
            lbMessage.Visible = false;
            tbMessage.Visible = false;
            cbKeepAlive.Visible = false;
        }

        /// <summary>
        /// After login, the messages and the keep-alive checkbox are shown again.
        /// </summary>
        protected override void HandleLoginEvent(Session session)
        {
            Level1SetAuthorizedState();
            lbMessage.Visible = true;
            tbMessage.Visible = true;
            cbKeepAlive.Visible = true;
        }



        /// <summary>
        /// The flag changes only on the first call. Later calls do nothing.
        /// </summary>
        private void changeGrouperFonts()
        {
            if (!grouperScalesChanged)
            {
                grouperScalesChanged = true;
            }
        }

        private void Level1TecPlateControl_Load(object sender, EventArgs e)
        {

        }

        private void btnClearFault_ClickButtonArea(object Sender, MouseEventArgs e)
        {
            // The same clear command is sent by the keep-alive tick before it restarts the TEC.
            _laser.ClearFault();
        }

        private void btnDisconnect_Click_1(object sender, EventArgs e)
        {

        }

        private void btnCommands_ClickButtonArea(object Sender, MouseEventArgs e)
        {
            // This either brings the existing terminal forward or builds a new one.
            CreateComLogGUI();
        }

        private void powerOnLbl_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This runs once per arming. For example, a faulted TEC at 25 degrees with the box checked
        /// is cleared and restarted, while 60 degrees shows the message.
        /// </summary>
        private void timKeepTecAlive_Tick(object sender, EventArgs e)
        {
            if (cbKeepAlive.Checked == true)
            {
                // Index 3 is the same TEC index that the constructor passes to the settings
                // control.
                var tOB = _laser.GetTecs()[3];
                // Without a fault on that TEC, nothing is sent and the timer just disables itself.
                if (tOB.Fault.IsFault)
                {
                    var temp = tOB.Temp;
                    // Both bounds are exclusive, so a temperature of exactly 10 or 60 shows the
                    // message instead of restarting.
                    if ((temp < 60) && (temp > 10))
                    {
                        _laser.ClearFault();
                        // This gives the clear command 50 ms before the TEC is run again. The
                        // pause runs on the UI thread, so the panel stops responding for that
                        // time.
                        System.Threading.Thread.Sleep(50);
                        _laser.RunTec4();
                    }
                    else { MessageBox.Show(@"Temperatures are out of allowed keep alive range (10-€" + (char)186 + "C)"); }
                }
            }
            // Each arming allows one attempt only. The timer is armed again by
            // ManageClearFaultButton on the next ReadAll that still reports a fault.
            timKeepTecAlive.Enabled = false;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        #region Component Designer Region
        /// <summary>
        /// The order matters: the laser subscription is removed before the components container and
        /// the base control are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The laser subscription is removed before the components are disposed, so later
            // updates no longer reach these controls.
            unsubscribeToEvents();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every child control and wires their events. The constructor must
        /// call it before touching any of them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker designerRectTracker5 = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Level1TecPlateControl));
            CButtonLib.DesignerRectTracker designerRectTracker6 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker7 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker8 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
            this.contextMode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lbOperatingHours = new System.Windows.Forms.Label();
            this.tbOperatingHours = new belvoRix.GUIUtils.CustomTextBox();
            this.lbLaserNr = new System.Windows.Forms.Label();
            this.lbLaserTypeWrite = new System.Windows.Forms.Label();
            this.lbModelNumberWrite = new System.Windows.Forms.Label();
            this.lbSerialNumberWrite = new System.Windows.Forms.Label();
            this.lbLaserCommercialName = new System.Windows.Forms.Label();
            this.btnDisconnect = new CButtonLib.CButton();
            this.btnCommands = new CButtonLib.CButton();
            this.btnClearFault = new CButtonLib.CButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tecSettingsControl1 = new belvoRix.GUI.TecSettingsControl();
            this.tbMessage = new belvoRix.GUIUtils.CustomTextBox();
            this.lbMessage = new System.Windows.Forms.Label();
            this.errorLed = new System.Windows.Forms.PictureBox();
            this.errorLbl = new System.Windows.Forms.Label();
            this.powerOnLed = new System.Windows.Forms.PictureBox();
            this.powerOnLbl = new System.Windows.Forms.Label();
            this.timKeepTecAlive = new System.Windows.Forms.Timer(this.components);
            this.cbKeepAlive = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerOnLed)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMode
            // 
            this.contextMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMode.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMode.Name = "contextMode";
            this.contextMode.Size = new System.Drawing.Size(61, 4);
            // 
            // lbOperatingHours
            // 
            this.lbOperatingHours.AutoSize = true;
            this.lbOperatingHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbOperatingHours.Location = new System.Drawing.Point(496, 6);
            this.lbOperatingHours.Name = "lbOperatingHours";
            this.lbOperatingHours.Size = new System.Drawing.Size(56, 13);
            this.lbOperatingHours.TabIndex = 34;
            this.lbOperatingHours.Text = "Operation:";
            // 
            // tbOperatingHours
            // 
            this.tbOperatingHours.BackColor = System.Drawing.SystemColors.Control;
            this.tbOperatingHours.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbOperatingHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOperatingHours.ForeColor = System.Drawing.Color.Black;
            this.tbOperatingHours.Location = new System.Drawing.Point(550, 6);
            this.tbOperatingHours.Name = "tbOperatingHours";
            this.tbOperatingHours.ReadOnly = true;
            this.tbOperatingHours.Size = new System.Drawing.Size(58, 13);
            this.tbOperatingHours.TabIndex = 35;
            // 
            // lbLaserNr
            // 
            this.lbLaserNr.AutoSize = true;
            this.lbLaserNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLaserNr.Location = new System.Drawing.Point(87, 6);
            this.lbLaserNr.Name = "lbLaserNr";
            this.lbLaserNr.Size = new System.Drawing.Size(0, 13);
            this.lbLaserNr.TabIndex = 36;
            // 
            // lbLaserTypeWrite
            // 
            this.lbLaserTypeWrite.AutoSize = true;
            this.lbLaserTypeWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lbLaserTypeWrite.Location = new System.Drawing.Point(64, 6);
            this.lbLaserTypeWrite.Name = "lbLaserTypeWrite";
            this.lbLaserTypeWrite.Size = new System.Drawing.Size(19, 13);
            this.lbLaserTypeWrite.TabIndex = 37;
            this.lbLaserTypeWrite.Text = "    ";
            // 
            // lbModelNumberWrite
            // 
            this.lbModelNumberWrite.AutoSize = true;
            this.lbModelNumberWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbModelNumberWrite.Location = new System.Drawing.Point(233, 6);
            this.lbModelNumberWrite.Name = "lbModelNumberWrite";
            this.lbModelNumberWrite.Size = new System.Drawing.Size(16, 13);
            this.lbModelNumberWrite.TabIndex = 38;
            this.lbModelNumberWrite.Text = "   ";
            // 
            // lbSerialNumberWrite
            // 
            this.lbSerialNumberWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSerialNumberWrite.Location = new System.Drawing.Point(447, 6);
            this.lbSerialNumberWrite.Name = "lbSerialNumberWrite";
            this.lbSerialNumberWrite.Size = new System.Drawing.Size(49, 13);
            this.lbSerialNumberWrite.TabIndex = 39;
            // 
            // lbLaserCommercialName
            // 
            this.lbLaserCommercialName.AutoSize = true;
            this.lbLaserCommercialName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLaserCommercialName.Location = new System.Drawing.Point(120, 6);
            this.lbLaserCommercialName.Name = "lbLaserCommercialName";
            this.lbLaserCommercialName.Size = new System.Drawing.Size(19, 13);
            this.lbLaserCommercialName.TabIndex = 40;
            this.lbLaserCommercialName.Text = "    ";
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.BorderColor = System.Drawing.Color.Black;
            designerRectTracker5.IsActive = false;
            designerRectTracker5.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker5.TrackerRectangle")));
            this.btnDisconnect.CenterPtTracker = designerRectTracker5;
            this.btnDisconnect.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnDisconnect.Corners.All = ((short)(10));
            this.btnDisconnect.Corners.LowerLeft = ((short)(10));
            this.btnDisconnect.Corners.LowerRight = ((short)(10));
            this.btnDisconnect.Corners.UpperLeft = ((short)(10));
            this.btnDisconnect.Corners.UpperRight = ((short)(10));
            this.btnDisconnect.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnDisconnect.FocalPoints.CenterPtX = 0.515625F;
            this.btnDisconnect.FocalPoints.CenterPtY = 1F;
            this.btnDisconnect.FocalPoints.FocusPtX = 0F;
            this.btnDisconnect.FocalPoints.FocusPtY = 0F;
            designerRectTracker6.IsActive = true;
            designerRectTracker6.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker6.TrackerRectangle")));
            this.btnDisconnect.FocusPtTracker = designerRectTracker6;
            this.btnDisconnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDisconnect.ForeColor = System.Drawing.Color.Black;
            this.btnDisconnect.ImageIndex = 0;
            this.btnDisconnect.Location = new System.Drawing.Point(545, 148);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(75, 25);
            this.btnDisconnect.TabIndex = 45;
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.TextShadowShow = false;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnCommands
            // 
            this.btnCommands.BorderColor = System.Drawing.Color.Black;
            designerRectTracker7.IsActive = false;
            designerRectTracker7.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker7.TrackerRectangle")));
            this.btnCommands.CenterPtTracker = designerRectTracker7;
            this.btnCommands.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnCommands.Corners.All = ((short)(10));
            this.btnCommands.Corners.LowerLeft = ((short)(10));
            this.btnCommands.Corners.LowerRight = ((short)(10));
            this.btnCommands.Corners.UpperLeft = ((short)(10));
            this.btnCommands.Corners.UpperRight = ((short)(10));
            this.btnCommands.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnCommands.FocalPoints.CenterPtX = 0.515625F;
            this.btnCommands.FocalPoints.CenterPtY = 1F;
            this.btnCommands.FocalPoints.FocusPtX = 0F;
            this.btnCommands.FocalPoints.FocusPtY = 0F;
            designerRectTracker8.IsActive = false;
            designerRectTracker8.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker8.TrackerRectangle")));
            this.btnCommands.FocusPtTracker = designerRectTracker8;
            this.btnCommands.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCommands.ForeColor = System.Drawing.Color.Black;
            this.btnCommands.ImageIndex = 0;
            this.btnCommands.Location = new System.Drawing.Point(467, 148);
            this.btnCommands.Name = "btnCommands";
            this.btnCommands.Size = new System.Drawing.Size(72, 25);
            this.btnCommands.TabIndex = 47;
            this.btnCommands.Text = "Commands";
            this.btnCommands.TextShadowShow = false;
            this.btnCommands.ClickButtonArea += new CButtonLib.CButton.ClickButtonAreaEventHandler(this.btnCommands_ClickButtonArea);
            // 
            // btnClearFault
            // 
            this.btnClearFault.BorderColor = System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this.btnClearFault.CenterPtTracker = designerRectTracker1;
            this.btnClearFault.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnClearFault.Corners.All = ((short)(10));
            this.btnClearFault.Corners.LowerLeft = ((short)(10));
            this.btnClearFault.Corners.LowerRight = ((short)(10));
            this.btnClearFault.Corners.UpperLeft = ((short)(10));
            this.btnClearFault.Corners.UpperRight = ((short)(10));
            this.btnClearFault.FillType = CButtonLib.CButton.eFillType.Solid;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this.btnClearFault.FocusPtTracker = designerRectTracker2;
            this.btnClearFault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearFault.ForeColor = System.Drawing.Color.Black;
            this.btnClearFault.ImageIndex = 0;
            this.btnClearFault.Location = new System.Drawing.Point(385, 148);
            this.btnClearFault.Name = "btnClearFault";
            this.btnClearFault.Size = new System.Drawing.Size(76, 25);
            this.btnClearFault.TabIndex = 48;
            this.btnClearFault.Text = "Clear Fault";
            this.btnClearFault.TextShadowShow = false;
            this.btnClearFault.ClickButtonArea += new CButtonLib.CButton.ClickButtonAreaEventHandler(this.btnClearFault_ClickButtonArea);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(126, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 52;
            this.label1.Text = "TEC Plate controller";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // tecSettingsControl1
            // 
            this.tecSettingsControl1.BackColor = System.Drawing.Color.Transparent;
            this.tecSettingsControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tecSettingsControl1.Location = new System.Drawing.Point(23, 42);
            this.tecSettingsControl1.Name = "tecSettingsControl1";
            this.tecSettingsControl1.Size = new System.Drawing.Size(477, 91);
            this.tecSettingsControl1.TabIndex = 53;
            // 
            // tbMessage
            // 
            this.tbMessage.BackColor = System.Drawing.SystemColors.Window;
            this.tbMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMessage.ForeColor = System.Drawing.Color.Red;
            this.tbMessage.Location = new System.Drawing.Point(509, 53);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Size = new System.Drawing.Size(99, 79);
            this.tbMessage.TabIndex = 55;
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.Location = new System.Drawing.Point(506, 37);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(53, 13);
            this.lbMessage.TabIndex = 54;
            this.lbMessage.Text = "Message:";
            // 
            // errorLed
            // 
            this.errorLed.Location = new System.Drawing.Point(83, 155);
            this.errorLed.Name = "errorLed";
            this.errorLed.Size = new System.Drawing.Size(8, 8);
            this.errorLed.TabIndex = 64;
            this.errorLed.TabStop = false;
            // 
            // errorLbl
            // 
            this.errorLbl.AutoSize = true;
            this.errorLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorLbl.Location = new System.Drawing.Point(31, 151);
            this.errorLbl.Name = "errorLbl";
            this.errorLbl.Size = new System.Drawing.Size(25, 12);
            this.errorLbl.TabIndex = 68;
            this.errorLbl.Text = "Error";
            // 
            // powerOnLed
            // 
            this.powerOnLed.Location = new System.Drawing.Point(83, 143);
            this.powerOnLed.Name = "powerOnLed";
            this.powerOnLed.Size = new System.Drawing.Size(8, 8);
            this.powerOnLed.TabIndex = 61;
            this.powerOnLed.TabStop = false;
            // 
            // powerOnLbl
            // 
            this.powerOnLbl.AutoSize = true;
            this.powerOnLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.powerOnLbl.Location = new System.Drawing.Point(31, 139);
            this.powerOnLbl.Name = "powerOnLbl";
            this.powerOnLbl.Size = new System.Drawing.Size(46, 12);
            this.powerOnLbl.TabIndex = 66;
            this.powerOnLbl.Text = "Power On";
            this.powerOnLbl.Click += new System.EventHandler(this.powerOnLbl_Click);
            // 
            // timKeepTecAlive
            // 
            this.timKeepTecAlive.Interval = 2;
            this.timKeepTecAlive.Tick += new System.EventHandler(this.timKeepTecAlive_Tick);
            // 
            // cbKeepAlive
            // 
            this.cbKeepAlive.AutoSize = true;
            this.cbKeepAlive.Location = new System.Drawing.Point(302, 151);
            this.cbKeepAlive.Name = "cbKeepAlive";
            this.cbKeepAlive.Size = new System.Drawing.Size(77, 17);
            this.cbKeepAlive.TabIndex = 69;
            this.cbKeepAlive.Text = "Keep Alive";
            this.cbKeepAlive.UseVisualStyleBackColor = true;
            this.cbKeepAlive.Visible = false;
            // 
            // Level1TecPlateControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.cbKeepAlive);
            this.Controls.Add(this.errorLed);
            this.Controls.Add(this.errorLbl);
            this.Controls.Add(this.powerOnLed);
            this.Controls.Add(this.powerOnLbl);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.tecSettingsControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClearFault);
            this.Controls.Add(this.btnCommands);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.lbLaserCommercialName);
            this.Controls.Add(this.lbSerialNumberWrite);
            this.Controls.Add(this.lbModelNumberWrite);
            this.Controls.Add(this.lbLaserTypeWrite);
            this.Controls.Add(this.lbLaserNr);
            this.Controls.Add(this.tbOperatingHours);
            this.Controls.Add(this.lbOperatingHours);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "Level1TecPlateControl";
            this.Size = new System.Drawing.Size(623, 177);
            this.Load += new System.EventHandler(this.Level1TecPlateControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerOnLed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The child controls are created in InitializeComponent. Some of them are public or
        /// protected, so parent or derived code can reach them directly.
        /// </summary>
        protected ContextMenuStrip contextMode;
        private Label lbOperatingHours;
        private GUIUtils.CustomTextBox tbOperatingHours;
        private Label lbLaserNr;
        private Label lbSerialNumberWrite;
        protected CButton btnDisconnect;
        protected CButton btnCommands;
        protected CButton btnClearFault;
        public Label lbModelNumberWrite;
        public Label lbLaserTypeWrite;
        public Label lbLaserCommercialName;
        private IContainer components;
        private Label label1;
        private GUI.TecSettingsControl tecSettingsControl1;
        private Label lbMessage;
        public GUIUtils.CustomTextBox tbMessage;
        protected PictureBox errorLed;
        protected Label errorLbl;
        protected PictureBox powerOnLed;
        protected Label powerOnLbl;
        /// <summary>
        /// The interval is set to 2 ms in InitializeComponent, so a tick follows shortly after
        /// ManageClearFaultButton enables the timer.
        /// </summary>
        private Timer timKeepTecAlive;
        private CheckBox cbKeepAlive;
    }
}
