/*
 * A Windows Forms control that shows one laser's status row: LED lamps, operating mode, power or
 * current, model and serial number, a wavelength strip and a message box, plus buttons to switch
 * the laser on or off, change mode, clear faults, open a detail window or a command terminal, and
 * disconnect. The constructor builds a six-entry mode menu and seven mode sub-controls, hides the
 * menu entries that CommandAvailable rejects, then subscribes to session login events, the laser
 * update event and its own disposal. Each laser update is re-posted to the UI thread and
 * dispatched by command id. A ReadAll response refreshes the text fields, switches the mode panel,
 * decodes the LED word, toggles blinking lamps, parses the wavelength once and rebuilds the
 * message box. Menu items are looked up by (int)LaserMode, so the order in which they are added
 * must match the numeric order of LaserModes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using belvoRix.GUI;
using belvoRix.GUI.Base;
using belvoRix.GUIUtils;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.Properties;

namespace belvoRix
{
    /// <summary>
    /// Per-laser status panel. Laser updates arrive through LaserUpdatedEvent and are marshalled
    /// onto the UI thread before any control is touched.
    /// </summary>
    public class Level1BaseControl : Level1BaseInterface
    {
        #region Enums

        /// <summary>
        /// With default numbering, off is 0 and aborted is 6, so __count__ is 7, the number of
        /// states declared before it.
        /// </summary>
        public enum AutostartState
        {
            off,
            wait_tec,
            wait_key,
            warm_up,
            completed,
            fault,
            aborted,
            __count__
        };

        #endregion Enums

        #region Data

        /// <summary>
        /// Blink flags for the four status lamps. ParseLedBits sets or clears them, and the ReadAll
        /// branch of HandleLaserCommandResponse toggles only the lamps whose flag is set.
        /// </summary>
        private bool _led1Blinks        = false;
        private bool _led2Blinks        = false;
        private bool _led3Blinks        = false;
        private bool _led4Blinks        = false;
        /// <summary>
        /// Incremented once per ReadAll. Bit 1 of the value before the increment chooses the on or
        /// off image for blinking lamps.
        /// </summary>
        private int _blinkTimer         = 0;
        /// <summary>
        /// The four colour images are loaded once in the constructor. The per-lamp on and off
        /// fields point at them, so a subclass can change a lamp's colours by reassigning its two
        /// fields.
        /// </summary>
        protected Image _ledGray        = null;
        protected Image _ledGreen       = null;
        protected Image _ledOrange      = null;
        protected Image _ledRed         = null;
        protected Image _led1           = null;
        protected Image _led1Off        = null;
        protected Image _led2           = null;
        protected Image _led2Off        = null;
        protected Image _led3           = null;
        protected Image _led3Off        = null;
        protected Image _led4           = null;
        protected Image _led4Off        = null;

        /// <summary>
        /// A field initializer, so it runs for both constructors, including the designer-only one,
        /// before any constructor body.
        /// </summary>
        private MessageHandlerContainer mhc = MessageHandler.LoadFromDocumentFormat(Resources.Messages);

        /// <summary>
        /// Filled once in the constructor from mhc for level 1 and reused by every messageUpdate
        /// call, so the message rules are not sorted again on each ReadAll.
        /// </summary>
        private List<Messages> sortedLevel1Messages = null;
        /// <summary>
        /// The names of the laser properties the level-1 messages test. They are passed both to
        /// GetCopyOfProps and to GetValidMessages, so the copied values line up with these names.
        /// </summary>
        private List<string> propNamesForLevel1 = null;


        /// <summary>
        /// One sub-control per operating mode. All of them are added to pnlMode in the constructor,
        /// and AddModeControl keeps exactly one visible.
        /// </summary>
        protected CurrentModeControl currentModeControl        = null;
        protected PowerModeControl powerModeControl            = null;
        protected DigitalModulationModeControl modulationModeControl  = null;
        protected ReprateModeControl reprateModeControl        = null;
        protected BurstModeControl burstModeControl            = null;
        protected ModulationModeControlMDPL modulationModeControlMDPL   = null;
        protected ExternalTriggerModeControl externalTriggerModeControl         = null;

        /// <summary>
        /// Starts as Unknown and is set by the menu click handlers and by ReadAll. Its integer
        /// value is used as an index into contextMode.Items.
        /// </summary>
        protected LaserModes LaserMode { get; set; }

        /// <summary>
        /// One-shot flags: once set, btnMode_MouseClick and changeGrouperFonts no longer rebuild
        /// their fonts.
        /// </summary>
        private bool contextScalesChanged;
        private bool grouperScalesChanged;

        /// <summary>
        /// Shown rotated by WaveLengthContainer_Paint. While it is empty, each ReadAll tries to
        /// parse it again from the model string.
        /// </summary>
        private String laserWaveLength = string.Empty;
        
        /// <summary>
        /// The end colour of the wavelength gradient, white until a wavelength has been parsed.
        /// </summary>
        private Color laserWlPnlColor = Color.FromKnownColor( KnownColor.White );

        #endregion Data

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private Label label2;
        protected ContextMenuStrip contextMode;
        protected Label errorLbl;
        protected PictureBox laserOnLed;
        protected PictureBox laserLockLed;
        protected PictureBox errorLed;
        private Label lbSerialNumber;
        private Label lbOperatingHours;
        private CustomTextBox tbOperatingHours;
        private Label lbLaserNr;
        private Label lbSerialNumberWrite;
        /// <summary>
        /// The narrow gradient strip, placed inside WaveLengthContainer. Its own Paint handler
        /// draws the colour, and the container's handler draws the text.
        /// </summary>
        private Panel pnlWaveLength;
        protected CButtonLib.CButton btnDisconnect;
        protected CButtonLib.CButton btnMore;
        protected CButtonLib.CButton btnCommands;
        protected PictureBox powerOnLed;
        protected CButtonLib.CButton btnClearFault;
        protected Panel pnlMode;
        protected Label laserLockLbl;
        protected Label lblLaserPower;
        /// <summary>
        /// The group box around pnlMode. Its caption is set to the active mode's menu text.
        /// </summary>
        protected CustomGroupBox pnlModeWrapper;
        protected Label powerOnLbl;
        protected Label laserOnLbl;
        protected CustomNumericTextBox tbLaserPower;
        /// <summary>
        /// Multiline, red text. messageUpdate rewrites it completely on each ReadAll.
        /// </summary>
        protected CustomTextBox tbMessage;
        public Panel WaveLengthContainer;
        public CustomGroupBox grpLedStatus;
        public CButtonLib.CButton btnLaserOn;
        public CButtonLib.CButton btnLaserOff;
        public CButtonLib.CButton btnMode;
        public Label lbModelNumber;
        public Label lbModelNumberWrite;
        public Label lbLaserTypeWrite;
        public Label lbLaserCommercialName;
        protected Label lbInterlock;
        protected PictureBox ledInterlock;
        /// <summary>
        /// A drop-down list holding "19200" and "115200". It starts hidden and is shown only by
        /// Level1SetAuthorizedState.
        /// </summary>
        private ComboBox cmbBaud;
        protected Label lbBaud;

        #endregion Controls

        //-----------------------------------------------------------------------
        // Public Interface
        //-----------------------------------------------------------------------

        [System.Obsolete("Designer only", true)]
        public Level1BaseControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Builds the runtime control for one laser and session. The steps below run in an order
        /// that later handlers rely on: the LED images, the message lists, the menu items and the
        /// mode controls all exist before any event is subscribed.
        /// </summary>
        public Level1BaseControl(Laser laser, Session session) : base(laser, session)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
            if (DesignMode)
            {
                // don't do anything further when in the designer
                return;
            }

            // DoubleBuffered is protected on Control, so it is set through reflection to cut
            // flicker when these panels repaint.
            typeof(Panel).InvokeMember("DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null, pnlWaveLength, new object[] { true });
            // The same reflection call as for pnlWaveLength, applied to the message box.
            // CustomTextBox must expose a non-public instance DoubleBuffered property, or
            // InvokeMember throws.
            typeof(CustomTextBox).InvokeMember("DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null, tbMessage, new object[] { true });

            // Runs before the connection-dependent setup, so the baud selector's visibility
            // already matches the login state when the first update arrives.
            Level1SetAuthorizedState();            

            // For these heads the laser lock lamp is hidden, and the error lamp and label move
            // into its slot so the column has no gap.
            if (laser.Head == LaserHead.None || laser.Head == LaserHead.MDPL || laser.Head == LaserHead.DPL_08 || laser.Head == LaserHead.NLD_MM_785)
            {
                laserLockLed.Visible = false;
                laserLockLbl.Visible = false;

                // The locations are copied from the hidden lock controls, so the error lamp and
                // label take their designer positions.
                errorLbl.Location = laserLockLbl.Location;
                errorLed.Location = laserLockLed.Location;
            }
            // Because the start value is Unknown, the first ReadAll that reports any mode flag
            // differs from it and switches the panel.
            LaserMode = LaserModes.Unknown;

            // LED1 is green, LED2 and LED3 are orange and LED4 is red when on. All four use the
            // gray image when off, and ledInterlock uses the red and green images directly.
            _ledGray = Resources.LedGray;
            _led1 = _ledGreen = Resources.LedGreen;
            _led2 = _led3 = _ledOrange = Resources.LedOrange;
            _led4 = _ledRed = Resources.LedRed;
            _led1Off = _ledGray;
            _led2Off = _ledGray;
            _led3Off = _ledGray;
            _led4Off = _ledGray;
            // All four lamps start gray until the first laser response arrives, which turns
            // powerOnLed on at once.
            powerOnLed.Image = _led1Off;
            laserOnLed.Image = _led2Off;
            laserLockLed.Image = _led3Off;
            errorLed.Image = _led4Off;

            // create, sort and validate so that we don't keep
            // doing this later
            sortedLevel1Messages = mhc.GetMessagesSortedLevelAndPrio(1);
            // Computed here so that messageUpdate only has to copy values and filter.
            propNamesForLevel1 = mhc.GetNeededPropsForLevel(1);

            // Laser type
            lbLaserTypeWrite.Text = laser.GetPortName();

            // The commercial name is written once here. The model and serial number are filled in
            // later from laser responses.
            lbLaserCommercialName.Text = laser.CommercialName;

            // When not connected, the button reads Connect and the status and command controls are
            // disabled. The operating hours are only filled in while connected.
            if (laser.IsConnected())
            {
                // Connected: the status and command controls are enabled. btnLaserOn and
                // btnLaserOff keep their designer state until UpdateOnOffButtons runs on a
                // ReadAll.
                btnDisconnect.Text = "Disconnect";

                grpLedStatus.Enabled = true;
                btnMode.Enabled = true;
                pnlMode.Enabled = true;
                tbMessage.Enabled = true;
                btnCommands.Enabled = true;
                btnMore.Enabled = true;

                // OperatingHours is concatenated as is with " h". GetOperatingHours responses
                // rewrite the same box later.
                tbOperatingHours.Text = laser.OperatingHours + " h";
            }
            else
            {
                // Disconnected: btnDisconnect itself stays enabled so it can be clicked, and its
                // click runs the same handler whichever label it shows.
                btnDisconnect.Text = "Connect";

                grpLedStatus.Enabled = false;
                btnLaserOn.Enabled = false;
                btnLaserOff.Enabled = false;
                btnMode.Enabled = false;
                pnlMode.Enabled = false;
                tbMessage.Enabled = false;
                btnCommands.Enabled = false;
                btnMore.Enabled = false;

            }

            // visa aktuell mode
            ToolStripMenuItem item = new ToolStripMenuItem();
            // Menu items are added in a fixed order that the index-based lookups below and
            // (int)LaserMode rely on. Each item also fires toolStrip_gen_klick after its mode
            // handler.
            item.Name = "Current mode";
            // Name is an internal key. Text is the menu label and is also copied into the
            // pnlModeWrapper caption. This is index 0.
            item.Text = "Constant Current Mode";
            // The mode handler is attached before toolStrip_gen_klick, so the mode switch runs
            // first and the font rebuild second on every click.
            item.Click += new EventHandler(current_mode_click);
            item.Click += new EventHandler(toolStrip_gen_klick);
            contextMode.Items.Add(item);
            // visa power mode
            item = new ToolStripMenuItem();
            // Index 1. The same two handlers are attached in the same order for every item.
            item.Name = "Power mode";
            item.Text = "Constant Power Mode";
            item.Click += new EventHandler(power_mode_click);
            item.Click += new EventHandler(toolStrip_gen_klick);
            contextMode.Items.Add(item);
            // visa modulation mode
            item = new ToolStripMenuItem();
            // Index 2. This single entry serves both modulation controls; modulation_mode_click
            // picks the MDPL one by laser head.
            item.Name = "Modulation mode";
            item.Text = "Modulation Mode";
            item.Click += new EventHandler(modulation_mode_click);
            item.Click += new EventHandler(toolStrip_gen_klick);
            contextMode.Items.Add(item);
            // visa reprate mode
            item = new ToolStripMenuItem();
            // Index 3.
            item.Name = "Reprate mode";
            item.Text = "Reprate Mode";
            item.Click += new EventHandler(reprate_click);
            item.Click += new EventHandler(toolStrip_gen_klick);
            contextMode.Items.Add(item);
            // visa burst mode
            item = new ToolStripMenuItem();
            // Index 4.
            item.Name = "Burst mode";
            item.Text = "Burst Mode";
            item.Click += new EventHandler(burst_mode_click);
            item.Click += new EventHandler(toolStrip_gen_klick);
            contextMode.Items.Add(item);

            // visa external trigger mode
            item = new ToolStripMenuItem();
            // Index 5, the last item added, so LaserModes.ExternalTrigger must have the value 5
            // for the caption lookups to find this text.
            item.Name = "External trigger mode";
            item.Text = "External Trigger Mode";
            item.Click += new EventHandler(external_trigger_mode_click);
            item.Click += new EventHandler(toolStrip_gen_klick);
            contextMode.Items.Add(item);

            // skapa modeControls
            currentModeControl = new CurrentModeControl(_laser);
            // Each mode control receives the same laser. The last three also receive the session's
            // login state as it is at this call.
            powerModeControl = new PowerModeControl(_laser);
            modulationModeControl = new DigitalModulationModeControl(_laser);
            reprateModeControl = new ReprateModeControl(_laser);
            burstModeControl = new BurstModeControl(_laser, _session.IsLoggedIn);
            modulationModeControlMDPL = new ModulationModeControlMDPL(_laser, _session.IsLoggedIn);
            externalTriggerModeControl = new ExternalTriggerModeControl(_laser, _session.IsLoggedIn);

            // lägg till controls i vår panel
            pnlMode.Controls.Add(currentModeControl);
            // Every mode control must be a child of pnlMode, because AddModeControl hides only the
            // children of pnlMode.
            pnlMode.Controls.Add(powerModeControl);
            pnlMode.Controls.Add(modulationModeControl);
            pnlMode.Controls.Add(reprateModeControl);
            pnlMode.Controls.Add(burstModeControl);
            pnlMode.Controls.Add(modulationModeControlMDPL);
            pnlMode.Controls.Add(externalTriggerModeControl);

            // visa inte 'current' mode om den inte stöds av lasern
            if (!_laser.CommandAvailable(CommandId.EnterCcMode, _session.IsLoggedIn))
                contextMode.Items[0].Visible = false;

            // visa inte 'power' mode om den inte stöds av lasern
            if (!_laser.CommandAvailable(CommandId.EnterCpMode, _session.IsLoggedIn))
            {
                // Hiding a menu item does not remove it, so the index positions used with
                // (int)LaserMode stay unchanged.
                contextMode.Items[1].Visible = false;
                // Without constant-power support, the power/current readout is hidden as well.
                tbLaserPower.Visible = false;
                // The label is hidden together with the value box, so neither is left alone on the
                // panel.
                lblLaserPower.Visible = false;
            }

            // visa inte 'modulation' mode om den inte stöds av lasern
            if (!_laser.CommandAvailable(CommandId.EnterModMode, _session.IsLoggedIn))
                contextMode.Items[2].Visible = false;

            // visa inte 'reprate' mode om den inte stöds av lasern
            if (!_laser.CommandAvailable(CommandId.EnterConstantRepetitionRate, _session.IsLoggedIn))
                contextMode.Items[3].Visible = false;

            // visa inte 'burst' mode om den inte stöds av lasern
            if (!_laser.CommandAvailable(CommandId.EnterBurstMode, _session.IsLoggedIn))
                contextMode.Items[4].Visible = false;
            
            // visa inte 'external trigger' mode om den inte stöds av lasern
            if (!_laser.CommandAvailable(CommandId.EnterExternalTriggerMode, _session.IsLoggedIn))
                contextMode.Items[5].Visible = false;

            // Index 0 is 19200. Any other rate selects the second entry, 115200.
            cmbBaud.SelectedIndex = laser.BaudRate == 19200 ? 0 : 1;
            
            // Nyttja LoggedIn eventet från Session.
            _session.LoggedIn += HandleLoginEvent;
            // Subscriptions are made after all controls are built, and the baud handler is
            // attached last of all, after SelectedIndex was set above. Setting the index therefore
            // raises SelectedIndexChanged with no handler attached, and no setBaud is sent for the
            // initial value.
            _session.LoggedOut += HandleLogoutEvent;

            // Nyttja LaserUpdatedEvent eventet från Laser.
            _laser.LaserUpdatedEvent += OnLaserCommandResponse;

            // Setup disposal
            Disposed += Level1BaseControl_Disposed;

            // Handle Cmbbox baud changes
            cmbBaud.SelectedIndexChanged += cmbBaud_SelectedIndexChanged;
        }

        /// <summary>
        /// Finalizer: if the control was never disposed, it detaches from session and laser events.
        /// </summary>
        ~Level1BaseControl()
        {
            // Undoes the subscriptions made at the end of the constructor, checking each source
            // for null first.
            if (DesignMode)
            {
                // don't do anything further when in the designer
                return;
            }
            
            if (_session != null)
            {
                _session.LoggedIn -= HandleLoginEvent;
                _session.LoggedOut -= HandleLogoutEvent;
            }
            if (_laser != null)
            {
                _laser.LaserUpdatedEvent -= OnLaserCommandResponse;
            }

            // Removes this control's own Disposed handler, the last subscription the constructor
            // made.
            Disposed -= Level1BaseControl_Disposed;
        }

        /// <summary>
        /// Runs the base authorization logic first, then sets the baud selector's visibility from
        /// the current session and laser.
        /// </summary>
        protected override void Level1SetAuthorizedState()
        {
            base.Level1SetAuthorizedState();

            // Show or hide the baud rate selector
            if (_session.IsLoggedIn)
            {
                // The baud selector is shown only for a logged-in user on a non-USB connection.
                // Logging out always hides it.
                if (_laser != null && _laser.IsUSB == false)
                {
                    // For a USB laser, a logged-in session leaves both controls as they were. They
                    // start hidden in the designer.
                    this.cmbBaud.Visible = true;
                    this.lbBaud.Visible = true;
                }
            } 
            else
            {
                this.cmbBaud.Visible = false;
                this.lbBaud.Visible = false;
            }
        }

        /// <summary>
        /// Attached to every mode menu item after its mode handler. Only the first call changes any
        /// font.
        /// </summary>
        private void toolStrip_gen_klick(object sender, EventArgs e)
        {
            changeGrouperFonts();
        }
        /// <summary>
        /// Cleanup is also called by both disconnect paths, so it can run again later when the
        /// control is disposed.
        /// </summary>
        private void Level1BaseControl_Disposed( object sender, EventArgs e )
        {
            Cleanup();
        }
       
        /// <summary>
        /// Passing true writes "Laser Power:" and false writes "Laser Current:". ReadAll passes
        /// false while the laser is in constant-power mode, because the box then shows the current.
        /// </summary>
        private void setPowerCurrentLabel(bool isCurrent)
        {
            if (isCurrent == true)
                lblLaserPower.Text = "Laser Power:";
            else
                lblLaserPower.Text = "Laser Current:";
        }

        //-----------------------------------------------------------------------
        // Private Methods
        //-----------------------------------------------------------------------
        private void current_mode_click(object sender, EventArgs e)
        {
            // Order: record the mode, show its control, send the command to the laser, then set
            // the caption. A later ReadAll reporting a different mode flag switches the panel
            // again.
            if (_laser != null)
            {
                // Gå till ConstantCurrent mode.       
                LaserMode = LaserModes.ConstantCurrent;
                AddModeControl(currentModeControl);

                // The command is sent after the panel has already switched, so the panel changes
                // even if the laser does not accept the mode.
                _laser.EnterCcMode();
                // Items are indexed by (int)LaserMode, so the menu item order built in the
                // constructor must match the numeric order of LaserModes.
                pnlModeWrapper.Text = contextMode.Items[(int)LaserMode].Text;
            }
        }

        /// <summary>
        /// Same steps as current_mode_click, for constant power at menu index 1.
        /// </summary>
        private void power_mode_click(object sender, EventArgs e)
        {
            if (_laser != null)
            {
                // Gå till ConstantPower mode.
                LaserMode = LaserModes.ConstantPower;
                AddModeControl(powerModeControl);

                _laser.EnterCpMode();
                pnlModeWrapper.Text = contextMode.Items[(int)LaserMode].Text;
            }
        }

        /// <summary>
        /// Same steps as current_mode_click, except that the control is chosen by laser head and
        /// the caption is set before EnterModMode is sent.
        /// </summary>
        private void modulation_mode_click(object sender, EventArgs e)
        {
            if (_laser != null)
            {
                // Gå till Modulation mode.
                LaserMode = LaserModes.Modulation;

                // An MDPL head uses its own modulation control, the same choice ReadAll makes when
                // it reports modulation.
                if(_laser.Head == LaserHead.MDPL)
                {
                    AddModeControl(modulationModeControlMDPL);
                }
                else
                {
                    AddModeControl(modulationModeControl);
                }

                pnlModeWrapper.Text = contextMode.Items[(int)LaserMode].Text;
                _laser.EnterModMode();
            }
        }

        /// <summary>
        /// Same steps as current_mode_click, for the constant repetition rate at menu index 3.
        /// </summary>
        private void reprate_click(object sender, EventArgs e)
        {
            if (_laser != null)
            {
                // Gå till Reprate mode.
                LaserMode = LaserModes.Reprate;
                AddModeControl(reprateModeControl);

                _laser.EnterConstantRepetitionRate();
                pnlModeWrapper.Text = contextMode.Items[(int)LaserMode].Text;
            }
        }

        /// <summary>
        /// Same steps as current_mode_click, for burst mode at menu index 4.
        /// </summary>
        private void burst_mode_click(object sender, EventArgs e)
        {
            if (_laser != null)
            {
                // Gå till Burst mode.
                LaserMode = LaserModes.Burst;
                AddModeControl(burstModeControl);

                _laser.EnterBurstMode();
                pnlModeWrapper.Text = contextMode.Items[(int)LaserMode].Text;
            }
        }

        /// <summary>
        /// Same steps as current_mode_click, for external trigger mode at menu index 5.
        /// </summary>
        private void external_trigger_mode_click(object sender, EventArgs e)
        {
            if(_laser != null)
            {
                // Gå till External Trigger mode.
                LaserMode = LaserModes.ExternalTrigger;
                AddModeControl(externalTriggerModeControl);

                _laser.EnterExternalTriggerMode();
                pnlModeWrapper.Text = contextMode.Items[(int)LaserMode].Text;
            }
        }

        /// <summary>
        /// Hides every control in pnlMode except c, then shows c. c must already be a child of
        /// pnlMode or it will be shown outside the panel.
        /// </summary>
        protected void AddModeControl(Control c)
        {
            // Changing Visible does not change the Controls collection, so it is safe to set
            // inside this loop.
            foreach (Control control in pnlMode.Controls)
            {
                if (c != control)
                {
                    control.Visible = false;
                }
            }
            // Shown last, so c is visible even if it was hidden by an earlier call.
            c.Visible = true;
        }

        private void btnMode_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button opens the menu. Its position is the click point, taken relative
            // to btnMode.
            if (e.Button == MouseButtons.Left)
            {
                contextMode.Show(btnMode, e.Location);
                // The menu font is rebuilt from its own family and size only once per control,
                // tracked by contextScalesChanged.
                if(!contextScalesChanged)
                {
                    contextScalesChanged = true;
                    // Font(string, float) creates a regular-style, point-unit font. With the
                    // designer's 8.25 pt regular menu font, family and size are unchanged.
                    contextMode.Font = new Font(contextMode.Font.FontFamily.Name, contextMode.Font.Size);
                }    
            }
        }

        /// <summary>
        /// Opens the detail window, or brings the existing one forward, for this laser.
        /// </summary>
        private void btnMore_Click( object sender, EventArgs e )
        {
            // Only one detail window exists per control. Level2ClosedHandler resets the field to
            // null so that the next click creates a new one.
            if ( level2GUI == null )
            {
                // Bring up a new screen showing more information about this laser.
                level2GUI = Registry.Instance.MvcFactory.CreateLaserDetailControllerObject(_laser, _session);

                // The three handlers attached here are the same three that Level2ClosedHandler
                // removes.
                level2GUI.FormClosed += new FormClosedEventHandler( Level2ClosedHandler );
                level2GUI.Level2DisconnectEvent += new EventHandler<Level2DisconnectEvent>( HandleLevel2DisconnectEvent );
                level2GUI.Level2ShowComLogEvent += new EventHandler<Level2ShowComLogEvent>( HandleLevel2ShowComLogEvent );

                // Determine where this window should open. When this control sits in the left half
                // of the screen, the window is placed next to the most recently opened form, but
                // never further right than the middle of the screen.
                Screen screen = Screen.FromControl(this);
                // Manual placement applies only when the centre of this control lies in the left
                // half of the screen. Example: on a 1920 px wide screen the limit is 970. A
                // last-opened form at X=100 with width 640 gives 750, and Math.Min picks 750.
                if (this.Location.X + this.Size.Width / 2 < screen.Bounds.Width / 2)
                {
                    // Manual placement is needed, or the Location set below would be ignored by
                    // the form's default start position.
                    level2GUI.StartPosition = FormStartPosition.Manual;

                    // x-pos limit for the level 2 window.
                    int level2WindowRightSideLimitXPos = (screen.Bounds.Width / 2) + 10;

                    // the most recently opened application window.
                    Form mainForm = Application.OpenForms[Application.OpenForms.Count -1];
                    // Set this new value for the x-position
                    int newLevel2Xpos = mainForm.Location.X + mainForm.Size.Width + 10;
                    // Decide on what value to use, or limit here.
                    int level2Xpos = Math.Min(level2WindowRightSideLimitXPos, newLevel2Xpos);

                    // as for the y position.
                    int level2Ypos = mainForm.Location.Y;

                    // set the location to the new x, y pos.
                    level2GUI.Location = new Point(level2Xpos, level2Ypos);
                }
                // Shown without an owner, so it can be moved independently of the main window.
                level2GUI.Show();
            }
            else
            {
                // A minimized window is restored before Activate, so the activated window is
                // actually visible.
                if ( level2GUI.WindowState == FormWindowState.Minimized )
                    level2GUI.WindowState = FormWindowState.Normal;

                level2GUI.Activate();
            }
        }

        /// <summary>
        /// Runs when the detail window closes, so the next More click opens a fresh window.
        /// </summary>
        private void Level2ClosedHandler( object sender, FormClosedEventArgs e )
        {
            // The handlers are detached before the reference is dropped so the closed form no
            // longer calls back into this control; a form kept open by Cleanup is no longer level2GUI.
            var form = (Level2BaseForm)sender;
            // The sender is cast to Level2BaseForm, so only that form type may raise this event.
            form.FormClosed -= Level2ClosedHandler;
            form.Level2DisconnectEvent -= HandleLevel2DisconnectEvent;
            form.Level2ShowComLogEvent -= HandleLevel2ShowComLogEvent;
            level2GUI = null;
        }

        /// <summary>
        /// Raised by the detail window to disconnect. It runs the same cleanup-then-notify steps as
        /// btnDisconnect_Click.
        /// </summary>
        private void HandleLevel2DisconnectEvent( object sender, Level2DisconnectEvent e )
        {
            // The event can come from another thread. The handler re-posts itself with BeginInvoke
            // so Cleanup and OnDisconnected always run on the UI thread.
            if ( this.InvokeRequired )
            {
                // The delegate type must match this handler's signature, because BeginInvoke
                // passes the same sender and event back in.
                DisconnectLevel2 handler = new DisconnectLevel2( HandleLevel2DisconnectEvent );
                this.BeginInvoke( handler, new object[] { sender, e } );
            }
            else
            {
                // Do the actual work.
                Cleanup();
                OnDisconnected( new DisconnectEvent() );
            }
        }


        //-----------------------------------------------------------------------
        // Private Methods
        //-----------------------------------------------------------------------
        private void OnLaserCommandResponse( object sender, LaserUpdatedEvent e )
        {
            // Laser updates may arrive on a worker thread, so they are re-posted asynchronously to
            // the UI thread before any control is touched.
            if ( this.InvokeRequired )
            {
                // BeginInvoke does not wait, so the laser's thread continues while the update is
                // queued for the UI thread.
                UpdateSerialData handler = new UpdateSerialData( OnLaserCommandResponse );
                this.BeginInvoke( handler, new object[] { sender, e} );
            }
            else
            {
                // Do the actual work.
                HandleLaserCommandResponse( e.CommandResponse.CommandId );
            }
        }




        /// <summary>
        /// Runs on the UI thread only, via OnLaserCommandResponse. Subclasses override it to handle
        /// more command ids.
        /// </summary>
        protected virtual void HandleLaserCommandResponse( CommandId commandId )
        {
            // Any response proves the laser answered, so the power LED is lit first. ParseLedBits
            // may change it again during ReadAll.
            powerOnLed.Image = _led1; // Laser answered; So we have power at least.

            // Command ids without a case here only light the power lamp.
            switch ( commandId )
            {
                case CommandId.ReadAll:
                    // In constant power the box shows the current. Example: LaserCurrent 1.25 with
                    // IsMilliAmpere false gives "1.3A". "0.0" rounds to one decimal, and the en-US
                    // culture fixes the decimal point.
                    if (_laser.ConstantPower == true)
                    {
                        // Constant power.
                        tbLaserPower.Text = _laser.LaserCurrent.ToString("0.0", new CultureInfo("en-US")) + (_laser.IsMilliAmpere ? "mA" : "A");
                        setPowerCurrentLabel(false);
                    }
                    else
                    {
                        // Constant current.
                        tbLaserPower.Text = _laser.LaserPower.ToString("0.0", new CultureInfo("en-US")) + " mW";
                        setPowerCurrentLabel(true);
                    }
                    // Model and serial number are refreshed on every ReadAll, and the model is
                    // also refreshed by GetLaserModel responses.
                    lbModelNumberWrite.Text = _laser.Model;
                    lbSerialNumberWrite.Text = _laser.SerialNumber;

                    // Only the first flag that is set and differs from the shown mode switches the
                    // panel. Comparing against LaserMode stops the mode control from being
                    // re-shown on every ReadAll.
                    if ((_laser.ConstantCurrent == true ) && (LaserMode != LaserModes.ConstantCurrent))
                    {
                        // Gå till ConstantCurrent mode
                        LaserMode = LaserModes.ConstantCurrent;
                        // UpdateModesControlGrouper is called on each switch so the caption
                        // follows the mode. The menu click handlers set the caption themselves.
                        AddModeControl(currentModeControl);
                        UpdateModesControlGrouper();
                    }
                    else if ((_laser.ConstantPower == true) 
                        && (LaserMode != LaserModes.ConstantPower))
                    {
                        // Gå till ConstantPower mode.
                        LaserMode = LaserModes.ConstantPower;
                        AddModeControl(powerModeControl);
                        UpdateModesControlGrouper();
                    }
                    else if ((_laser.Modulation == true) && (LaserMode != LaserModes.Modulation))
                    {
                        // Gå till Modulation mode.
                        LaserMode = LaserModes.Modulation;
                        // The same head test as modulation_mode_click, so a mode reported by the
                        // laser and a mode chosen in the menu show the same control.
                        if(_laser.Head == LaserHead.MDPL)
                        {
                            AddModeControl(modulationModeControlMDPL);
                            UpdateModesControlGrouper();
                        }
                        else
                        {
                            AddModeControl(modulationModeControl);
                            UpdateModesControlGrouper();
                        }
                        
                    }
                    else if ((_laser.ConstantRepetitionRate == true) && (LaserMode != LaserModes.Reprate))
                    {
                        // Gå till ConstantRepetitionRate mode.
                        LaserMode = LaserModes.Reprate;
                        // UpdateModesControlGrouper indexes the menu with (int)LaserMode, so
                        // Reprate must equal 3 to match the reprate menu item.
                        AddModeControl(reprateModeControl);
                        UpdateModesControlGrouper();
                    }
                    else if ((_laser.BurstMode == true) && (LaserMode != LaserModes.Burst))
                    {
                        // Gå till Burst mode.
                        LaserMode = LaserModes.Burst;
                        AddModeControl(burstModeControl);
                        UpdateModesControlGrouper();
                    }
                    else if((_laser.ExternalTriggerMode == true) && (LaserMode != LaserModes.ExternalTrigger))
                    {
                        // gå till External Trigger mode
                        LaserMode = LaserModes.ExternalTrigger;
                        AddModeControl(externalTriggerModeControl);
                        UpdateModesControlGrouper();
                    }

                    //
                    // Update LED-bits
                    //
                    ParseLedBits( _laser.LedBits );
                    // Post-increment makes blinking LEDs change image every second ReadAll, not
                    // every one. Counter values 0 and 1 give the off image, 2 and 3 the on image,
                    // 4 and 5 off again. Only LEDs flagged as blinking by ParseLedBits are touched
                    // here.
                    if ( (_blinkTimer++ & 2) == 2 )
                    {
                        if ( _led1Blinks )
                            powerOnLed.Image = _led1;
                        if ( _led2Blinks )
                            laserOnLed.Image = _led2;
                        if ( _led3Blinks )
                            laserLockLed.Image = _led3;
                        if ( _led4Blinks )
                            errorLed.Image = _led4;
                    }
                    else
                    {
                        if ( _led1Blinks )
                            powerOnLed.Image = _led1Off;
                        if ( _led2Blinks )
                            laserOnLed.Image = _led2Off;
                        if ( _led3Blinks )
                            laserLockLed.Image = _led3Off;
                        if ( _led4Blinks )
                            errorLed.Image = _led4Off;
                    }

                    // Refreshed after the lamps on each ReadAll, so the On button follows the
                    // armed state reported in this response.
                    UpdateOnOffButtons();

                    // The wavelength is parsed only while laserWaveLength is still empty. A
                    // successful parse is therefore done once, but a failed parse resets the text
                    // to empty and is retried on the next ReadAll.
                    if (_laser.Model != null && (laserWaveLength == string.Empty))
                    {
                        // The leading dash-separated part of the model is taken as the wavelength
                        // in nm. For example, a model starting "785-" shows "785 nm" and colours
                        // the strip from 785.
                        String[] modelNumbersParts = _laser.Model.Split('-');
                        if (modelNumbersParts.Length > 0)
                        {
                            // Example: a model "0785-X" parses to 785 and shows "785 nm". A model
                            // whose first part is not an integer, such as "ABC-1", leaves the text
                            // empty, so it is tried again on the next ReadAll.
                            Int32 end = 0;
                            if (Int32.TryParse(modelNumbersParts[0], out end))
                            {
                                laserWaveLength = end.ToString() + " nm";
                                // The colour is chosen from the parsed number only. The text and
                                // the colour are always set together.
                                laserWlPnlColor = WaveLength2Color.getColor(end);

                                // Both panels are invalidated because the colour strip and the
                                // rotated text are painted by separate Paint handlers. Update
                                // forces the strip to repaint at once.
                                pnlWaveLength.Invalidate();
                                WaveLengthContainer.Invalidate();
                                pnlWaveLength.Update();

                            }
                            else
                            {
                                laserWaveLength = "";
                            }
                        }
                        else
                        {
                            laserWaveLength = "";
                            lbModelNumber.Visible = false;
                            lbModelNumberWrite.Visible = false;
                        }
                        
                    }

                    // Evaluated on every ReadAll, so Clear Fault appears and disappears as the
                    // fault codes change.
                    ManageClearFaultButton();

                    // Rebuilt last, after the laser values above were read from this response.
                    messageUpdate();
                    
                    break;

                // Only ReadAll changes the power/current label. This case always writes the power
                // value in mW.
                case CommandId.GetLaserPower:

                    // Constant current.
                    tbLaserPower.Text = _laser.LaserPower.ToString( "0.0" , new CultureInfo("en-US")) + " mW";
                    break;

                // Only the hours box changes. No other field is touched for this command.
                case CommandId.GetOperatingHours:
                    tbOperatingHours.Text = _laser.OperatingHours + " h";
                    break;

                // The wavelength is not re-parsed here. That happens only in the ReadAll branch,
                // while the text is still empty.
                case CommandId.GetLaserModel:
                    lbModelNumberWrite.Text = _laser.Model;
                    break;
            }
        }

        /// <summary>
        /// Example: a laser fault of 0 and TEC codes 0 and 4 give 4, so Clear Fault is shown. All
        /// codes 0 hides it.
        /// </summary>
        protected virtual void ManageClearFaultButton()
        {
            // The laser fault and every TEC fault code are OR-ed together, so any single nonzero
            // code shows Clear Fault. With no TECs, only the laser fault decides.
            int faultCode = _laser.LaserFault;
            foreach (Tec tec in _laser.GetTecs())
            {
                faultCode |= tec.Fault.Code;
            }

            // A nonzero result shows the button and zero hides it. OR can only add bits, so no
            // single code can cancel another.
            if (faultCode != 0)
            {
                btnClearFault.Visible = true;
            }
            else
            {
                btnClearFault.Visible = false;
            }
        }

        /// <summary>
        /// Virtual, so a subclass can add its own on/off rules.
        /// </summary>
        protected virtual void UpdateOnOffButtons()
        {
            // On is enabled only while the laser is not armed. Off stays enabled whatever the
            // state.
            btnLaserOn.Enabled = !_laser.Armed;
        }

        /// <summary>
        /// The LED word packs two bits per LED from the lowest bits up, then one bit for interlock.
        /// Per LED, 0 means off, 1 means on and 2 means blink. The value 3 matches no case, so that
        /// LED keeps its previous image and blink flag. Example: 0x26 gives LED1 blinking, LED2 on,
        /// LED3 blinking, LED4 off and interlock red.
        /// </summary>
        protected virtual void ParseLedBits( int bits )
        {
            // Lowest two bits for LED1.
            switch ( bits & 3 )
            {
                // 0 and 1 both clear the blink flag and set a fixed image. 2 sets only the flag
                // and leaves the image to the ReadAll toggle.
                case 0:
                    _led1Blinks = false;
                    powerOnLed.Image = _led1Off;
                    break;
                case 1:
                    _led1Blinks = false;
                    powerOnLed.Image = _led1;
                    break;
                // The image is not changed here. The ReadAll toggle sets the on or off image on
                // this and later responses.
                case 2:
                    _led1Blinks = true;
                    break;
            }

            // Next two bits for LED2.
            bits >>= 2;
            // After one shift, bits 2 and 3 of the original word are tested.
            switch ( bits & 3 )
            {
                case 0:
                    _led2Blinks = false;
                    laserOnLed.Image = _led2Off;
                    break;
                case 1:
                    _led2Blinks = false;
                    laserOnLed.Image = _led2;
                    break;
                case 2:
                    _led2Blinks = true;
                    break;
            }

            // Next two bits for LED3.
            bits >>= 2;
            // After two shifts, bits 4 and 5 of the original word are tested.
            switch ( bits & 3 )
            {
                case 0:
                    _led3Blinks = false;
                    laserLockLed.Image = _led3Off;
                    break;
                case 1:
                    _led3Blinks = false;
                    laserLockLed.Image = _led3;
                    break;
                case 2:
                    _led3Blinks = true;
                    break;
            }

            // Next two bits for LED4.
            bits >>= 2;
            // After three shifts, bits 6 and 7 of the original word are tested.
            switch ( bits & 3 )
            {
                case 0:
                    _led4Blinks = false;
                    errorLed.Image = _led4Off;
                    break;
                case 1:
                    _led4Blinks = false;
                    errorLed.Image = _led4;
                    break;
                case 2:
                    _led4Blinks = true;
                    break;
            }

            // Next bit for interlock LED8
            bits >>= 2;
            // Only one bit is masked here, so the result is always 0 or 1 and the default branch
            // is never reached.
            switch (bits & 1)
            {
                // A clear bit 8 shows red and a set bit 8 shows green. Example: a word of 0x100
                // gives green, with all four other lamps off.
                case 0:
                    ledInterlock.Image = _ledRed;
                    break;
                case 1:
                    ledInterlock.Image = _ledGreen;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Cleanup runs before the disconnect event is raised, the same order as the detail-window
        /// disconnect path.
        /// </summary>
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            // Cleanup runs first, then OnDisconnected notifies listeners.
            Cleanup();
            OnDisconnected( new DisconnectEvent() );
        }

        /// <summary>
        /// Virtual, so subclasses can change what On does.
        /// </summary>
        protected virtual void btnLaserOn_Click(object sender, EventArgs e)
        {
            // With AutoStart set, On restarts the laser instead of sending a plain laser-on.
            if (_laser.AutoStart)
            {
                // Restart is used instead of SetLaserOn while AutoStart is true.
                _laser.Restart();
            }
            else
            {
                _laser.SetLaserOn();
            }
        }

        /// <summary>
        /// Sends laser-off. UpdateOnOffButtons never disables this button.
        /// </summary>
        protected virtual void btnLaserOff_Click(object sender, EventArgs e)
        {
            _laser.SetLaserOff();
        }

        /// <summary>
        /// The same path as the detail window's ShowComLog event: one terminal per control, reused
        /// while it stays open.
        /// </summary>
        private void btnCommands_Click(object sender, EventArgs e)
        {
            CreateComLogGUI();
        }

        /// <summary>
        /// Wired to this control's own DoubleClick, so it fires on the control's background, not on
        /// its child controls.
        /// </summary>
        protected void Level1Control_DoubleClick(object sender, EventArgs e)
        {
            // Only a logged-in user can copy the generated labels to the clipboard.
            if (_session.IsLoggedIn)
                Clipboard.SetText(GenerateJiraIssueLabelsForLaser(_laser));
        }

        //-----------------------------------------------------------------------
        // Public Methods
        //-----------------------------------------------------------------------
        private void HandleLevel2ShowComLogEvent( object sender, Level2ShowComLogEvent e )
        {
            // Same marshalling pattern as the other event handlers: re-post with BeginInvoke when
            // called off the UI thread.
            if ( this.InvokeRequired )
            {
                // The delegate type must match this handler's signature, because BeginInvoke
                // passes the same arguments back in.
                Level2ShowComLog handler = new Level2ShowComLog( HandleLevel2ShowComLogEvent );
                this.BeginInvoke( handler, new object[] { sender, e } );
            }
            else
            {
                // Do the actual work.
                CreateComLogGUI();
            }
        }
        private void CreateComLogGUI()
        {
            // On first use the terminal is created and shown. Any exception during creation or
            // Show is logged as an unsupported laser type, and comLogGUI may then remain set.
            if (comLogGUI == null)
            {
                try
                {
                    // Creates the terminal and attaches its close handler. It is shown only on the
                    // next line.
                    LayouComLogGui();
                    comLogGUI.Show();
                }
                catch
                {
                    belvoRix.Logic.CustomPrints.OutputLogging("Not supported laser type", _laser);
                }

            }
            else
            {
                // An existing terminal is restored if minimized, shown and raised, not created
                // again.
                if (comLogGUI.WindowState == FormWindowState.Minimized)
                    comLogGUI.WindowState = FormWindowState.Normal;

                comLogGUI.Show();
                comLogGUI.BringToFront();
            }
        }

        private void LayouComLogGui()
        {
            // comLogGUI is assigned before its handler is attached, so ComTerminalClosedHandler
            // always finds the field set while this terminal is open.
            comLogGUI = new ComTerminal(_laser, _session);
            comLogGUI.FormClosed += new FormClosedEventHandler(ComTerminalClosedHandler);
        }

        private void UpdateModesControlGrouper()
        {
            // Uses the same index rule as the click handlers: menu item position must equal
            // (int)LaserMode.
            pnlModeWrapper.Text = contextMode.Items[(int)LaserMode].Text;
            // The caption is set first, then the font rebuild runs, and that rebuild happens only
            // on the first call.
            changeGrouperFonts();
        }

        private void ComTerminalClosedHandler( object sender, FormClosedEventArgs e )
        {
            // Dropping the reference lets the next Commands click create a new terminal.
            comLogGUI.FormClosed -= ComTerminalClosedHandler;
            // Cleared after the handler is removed, so a later terminal gets its own subscription.
            comLogGUI = null;
        }

        protected virtual void messageUpdate()
        {
            // Runs only on the UI thread. A call from another thread returns without changing the
            // message box rather than marshalling.
            if (InvokeRequired)
                return;
            // Cleared first, so the box reflects only this evaluation. When no message applies it
            // stays empty.
            tbMessage.Clear();
            // A copy of only the properties that level-1 messages need is evaluated against the
            // pre-sorted message list. Both the list and the property names were computed once in
            // the constructor.
            List<object> propValues = _laser.GetCopyOfProps(propNamesForLevel1);
            // Property names and values are passed together, index by index, to GetValidMessages.
            List<Messages> validMessages = mhc.GetValidMessages(sortedLevel1Messages, propNamesForLevel1, propValues);
            // Each message is added on its own line, in the order GetValidMessages returns them.
            foreach (Messages validMessage in validMessages)
                tbMessage.AppendLine(validMessage.Message);

            // Fault text is appended only for these two laser classes, after the rule-based
            // messages.
            if (_laser is Gen5bLaser || _laser is Compact05Laser)
            {
                if (_laser.Fault.IsFault)
                    tbMessage.AppendLine("Fault - " + _laser.Fault.ShortName);
            }
        }

        private void changeGrouperFonts()
        {
            // The group box fonts are rebuilt once per control. Later calls do nothing.
            if(!grouperScalesChanged)
            {
                grouperScalesChanged = true;
                // A new Font from the same family and size, regular style, is assigned to both
                // group boxes.
                pnlModeWrapper.Font = new Font(pnlModeWrapper.Font.FontFamily.Name, pnlModeWrapper.Font.Size);
                grpLedStatus.Font = new Font(grpLedStatus.Font.FontFamily.Name, grpLedStatus.Font.Size);
            }
        }
        /// <summary>
        /// Wired to CButton's ClickButtonArea event, not Click, in InitializeComponent.
        /// </summary>
        protected virtual void btnClearFault_ClickButtonArea(object Sender, MouseEventArgs e)
        {
            // Only sends the clear command. The button hides again when a later ReadAll finds all
            // fault codes zero.
            _laser.ClearFault();
        }

        private void WaveLengthContainer_Paint( object sender, PaintEventArgs e )
        {
                StringFormat drawFormat = new StringFormat();
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Near;
            
                // A fixed 10-point font is used, independent of the control's own font.
                FontFamily fontFamily = new FontFamily("Microsoft Sans Serif");
                float size = 10;
                Font font = new Font(fontFamily, size, FontStyle.Regular, GraphicsUnit.Point);

                // Example: for the 32×171 container, the origin moves down 171 and the 270-degree
                // rotation makes a 171-long, 32-high layout box, so the text is centred along the
                // strip's height.
                SizeF visibleSize = e.Graphics.VisibleClipBounds.Size;
                // Shifting down by the height and rotating 270 degrees draws the text
                // bottom-to-top. Width and height are swapped in the layout rectangle to match.
                e.Graphics.TranslateTransform(0, visibleSize.Height);
                e.Graphics.RotateTransform(270F);
                e.Graphics.DrawString(laserWaveLength, font, Brushes.Black, new RectangleF(0, 0, visibleSize.Height, visibleSize.Width), drawFormat);
                // The transform is reset so nothing else drawn with this Graphics object inherits
                // the rotation.
                e.Graphics.ResetTransform();
            
        }
      
        /// <summary>
        /// Repainted after the constructor and whenever the wavelength changes, through Invalidate
        /// and Update in ReadAll.
        /// </summary>
        private void pnlWaveLength_Paint( object sender, PaintEventArgs e )
        {
            // The gradient runs vertically at 90 degrees, from the control background colour to
            // the wavelength colour, which stays white until a wavelength is parsed.
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                                                                    pnlWaveLength.ClientRectangle, 
                                                                    this.BackColor,
                                                                    laserWlPnlColor,
                                                                    90F);
            e.Graphics.FillRectangle(brush, this.ClientRectangle);
        }

        private void Level1BaseControl_Load(object sender, EventArgs e)
        {

        }

        private void lbOperatingHours_Click(object sender, EventArgs e)
        {

        }

        private void tbOperatingHours_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection that fails to parse, or a setBaud call that throws, is ignored, and the
            // combo box keeps the new selection.
            try
            {
                // The selected item is one of the two designer strings, so Parse receives "19200"
                // or "115200".
                Laser.setBaud(Int32.Parse(cmbBaud.SelectedItem.ToString()));
            }
            catch { }   
        }

        #region Component Designer generated code

        /// <summary>
        /// contextMode was created with components as its container, so disposing components also
        /// disposes the menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose raises the Disposed event, which calls Level1BaseControl_Disposed and
            // so Cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The constructor relies on values set here: laserLockLbl and
        /// laserLockLed positions for relocating the error lamp, cmbBaud's two items in index
        /// order, baud and interlock controls starting hidden, Clear Fault wired through
        /// ClickButtonArea, and this control's DoubleClick wired to the clipboard handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Level1BaseControl));
            CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker3 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker4 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker5 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker6 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker7 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker8 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker9 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker10 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker11 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker12 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker13 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker14 = new CButtonLib.DesignerRectTracker();
            this.pnlMode = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.contextMode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tbLaserPower = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.lblLaserPower = new System.Windows.Forms.Label();
            this.lbModelNumber = new System.Windows.Forms.Label();
            this.lbSerialNumber = new System.Windows.Forms.Label();
            this.lbOperatingHours = new System.Windows.Forms.Label();
            this.tbOperatingHours = new belvoRix.GUIUtils.CustomTextBox();
            this.lbLaserNr = new System.Windows.Forms.Label();
            this.lbLaserTypeWrite = new System.Windows.Forms.Label();
            this.lbModelNumberWrite = new System.Windows.Forms.Label();
            this.lbSerialNumberWrite = new System.Windows.Forms.Label();
            this.lbLaserCommercialName = new System.Windows.Forms.Label();
            this.grpLedStatus = new CustomGroupBox();
            this.lbInterlock = new System.Windows.Forms.Label();
            this.ledInterlock = new System.Windows.Forms.PictureBox();
            this.powerOnLbl = new System.Windows.Forms.Label();
            this.powerOnLed = new System.Windows.Forms.PictureBox();
            this.errorLbl = new System.Windows.Forms.Label();
            this.laserOnLed = new System.Windows.Forms.PictureBox();
            this.laserLockLbl = new System.Windows.Forms.Label();
            this.laserLockLed = new System.Windows.Forms.PictureBox();
            this.laserOnLbl = new System.Windows.Forms.Label();
            this.errorLed = new System.Windows.Forms.PictureBox();
            this.tbMessage = new belvoRix.GUIUtils.CustomTextBox();
            this.pnlWaveLength = new System.Windows.Forms.Panel();
            this.btnLaserOn = new CButtonLib.CButton();
            this.btnLaserOff = new CButtonLib.CButton();
            this.btnMode = new CButtonLib.CButton();
            this.btnDisconnect = new CButtonLib.CButton();
            this.btnMore = new CButtonLib.CButton();
            this.btnCommands = new CButtonLib.CButton();
            this.btnClearFault = new CButtonLib.CButton();
            this.pnlModeWrapper = new CustomGroupBox();
            this.WaveLengthContainer = new System.Windows.Forms.Panel();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.lbBaud = new System.Windows.Forms.Label();
            this.grpLedStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledInterlock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerOnLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserOnLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserLockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorLed)).BeginInit();
            this.pnlModeWrapper.SuspendLayout();
            this.WaveLengthContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMode
            // 
            this.pnlMode.Location = new System.Drawing.Point(6, 13);
            this.pnlMode.Name = "pnlMode";
            this.pnlMode.Size = new System.Drawing.Size(221, 101);
            this.pnlMode.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(472, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Message:";
            // 
            // contextMode
            // 
            this.contextMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMode.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMode.Name = "contextMode";
            this.contextMode.Size = new System.Drawing.Size(61, 4);
            // 
            // tbLaserPower
            // 
            this.tbLaserPower.AllowSpace = false;
            this.tbLaserPower.BackColor = System.Drawing.SystemColors.Control;
            this.tbLaserPower.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbLaserPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLaserPower.ForeColor = System.Drawing.Color.Black;
            this.tbLaserPower.Location = new System.Drawing.Point(135, 150);
            this.tbLaserPower.Name = "tbLaserPower";
            this.tbLaserPower.ReadOnly = true;
            this.tbLaserPower.Size = new System.Drawing.Size(119, 13);
            this.tbLaserPower.TabIndex = 25;
            // 
            // lblLaserPower
            // 
            this.lblLaserPower.AutoSize = true;
            this.lblLaserPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLaserPower.Location = new System.Drawing.Point(54, 150);
            this.lblLaserPower.Name = "lblLaserPower";
            this.lblLaserPower.Size = new System.Drawing.Size(72, 13);
            this.lblLaserPower.TabIndex = 26;
            this.lblLaserPower.Text = "Laser Power: ";
            // 
            // lbModelNumber
            // 
            this.lbModelNumber.AutoSize = true;
            this.lbModelNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lbModelNumber.Location = new System.Drawing.Point(200, 6);
            this.lbModelNumber.Name = "lbModelNumber";
            this.lbModelNumber.Size = new System.Drawing.Size(32, 13);
            this.lbModelNumber.TabIndex = 30;
            this.lbModelNumber.Text = "M/N:";
            // 
            // lbSerialNumber
            // 
            this.lbSerialNumber.AutoSize = true;
            this.lbSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lbSerialNumber.Location = new System.Drawing.Point(417, 6);
            this.lbSerialNumber.Name = "lbSerialNumber";
            this.lbSerialNumber.Size = new System.Drawing.Size(30, 13);
            this.lbSerialNumber.TabIndex = 32;
            this.lbSerialNumber.Text = "S/N:";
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
            this.lbOperatingHours.Click += new System.EventHandler(this.lbOperatingHours_Click);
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
            this.tbOperatingHours.TextChanged += new System.EventHandler(this.tbOperatingHours_TextChanged);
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
            // grpLedStatus
            // 
            this.grpLedStatus.BackColor = System.Drawing.SystemColors.Control;
            this.grpLedStatus.Controls.Add(this.lbInterlock);
            this.grpLedStatus.Controls.Add(this.ledInterlock);
            this.grpLedStatus.Controls.Add(this.powerOnLbl);
            this.grpLedStatus.Controls.Add(this.powerOnLed);
            this.grpLedStatus.Controls.Add(this.errorLbl);
            this.grpLedStatus.Controls.Add(this.laserOnLed);
            this.grpLedStatus.Controls.Add(this.laserLockLbl);
            this.grpLedStatus.Controls.Add(this.laserLockLed);
            this.grpLedStatus.Controls.Add(this.laserOnLbl);
            this.grpLedStatus.Controls.Add(this.errorLed);
            this.grpLedStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpLedStatus.Location = new System.Drawing.Point(57, 22);
            this.grpLedStatus.Name = "grpLedStatus";
            this.grpLedStatus.Size = new System.Drawing.Size(88, 120);
            this.grpLedStatus.TabIndex = 24;
            this.grpLedStatus.TabStop = false;
            this.grpLedStatus.Text = "LED Status";
            // 
            // lbInterlock
            // 
            this.lbInterlock.AutoSize = true;
            this.lbInterlock.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInterlock.Location = new System.Drawing.Point(6, 95);
            this.lbInterlock.Name = "lbInterlock";
            this.lbInterlock.Size = new System.Drawing.Size(41, 12);
            this.lbInterlock.TabIndex = 82;
            this.lbInterlock.Text = "Interlock";
            this.lbInterlock.Visible = false;
            // 
            // ledInterlock
            // 
            this.ledInterlock.Location = new System.Drawing.Point(68, 99);
            this.ledInterlock.Name = "ledInterlock";
            this.ledInterlock.Size = new System.Drawing.Size(8, 8);
            this.ledInterlock.TabIndex = 81;
            this.ledInterlock.TabStop = false;
            this.ledInterlock.Visible = false;
            // 
            // powerOnLbl
            // 
            this.powerOnLbl.AutoSize = true;
            this.powerOnLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.powerOnLbl.Location = new System.Drawing.Point(6, 31);
            this.powerOnLbl.Name = "powerOnLbl";
            this.powerOnLbl.Size = new System.Drawing.Size(46, 12);
            this.powerOnLbl.TabIndex = 65;
            this.powerOnLbl.Text = "Power On";
            // 
            // powerOnLed
            // 
            this.powerOnLed.Location = new System.Drawing.Point(63, 35);
            this.powerOnLed.Name = "powerOnLed";
            this.powerOnLed.Size = new System.Drawing.Size(8, 8);
            this.powerOnLed.TabIndex = 61;
            this.powerOnLed.TabStop = false;
            // 
            // errorLbl
            // 
            this.errorLbl.AutoSize = true;
            this.errorLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorLbl.Location = new System.Drawing.Point(6, 73);
            this.errorLbl.Name = "errorLbl";
            this.errorLbl.Size = new System.Drawing.Size(25, 12);
            this.errorLbl.TabIndex = 68;
            this.errorLbl.Text = "Error";
            // 
            // laserOnLed
            // 
            this.laserOnLed.Location = new System.Drawing.Point(63, 49);
            this.laserOnLed.Name = "laserOnLed";
            this.laserOnLed.Size = new System.Drawing.Size(8, 8);
            this.laserOnLed.TabIndex = 62;
            this.laserOnLed.TabStop = false;
            // 
            // laserLockLbl
            // 
            this.laserLockLbl.AutoSize = true;
            this.laserLockLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laserLockLbl.Location = new System.Drawing.Point(6, 59);
            this.laserLockLbl.Name = "laserLockLbl";
            this.laserLockLbl.Size = new System.Drawing.Size(50, 12);
            this.laserLockLbl.TabIndex = 67;
            this.laserLockLbl.Text = "Laser Lock";
            // 
            // laserLockLed
            // 
            this.laserLockLed.Location = new System.Drawing.Point(63, 63);
            this.laserLockLed.Name = "laserLockLed";
            this.laserLockLed.Size = new System.Drawing.Size(8, 8);
            this.laserLockLed.TabIndex = 63;
            this.laserLockLed.TabStop = false;
            // 
            // laserOnLbl
            // 
            this.laserOnLbl.AutoSize = true;
            this.laserOnLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laserOnLbl.Location = new System.Drawing.Point(6, 45);
            this.laserOnLbl.Name = "laserOnLbl";
            this.laserOnLbl.Size = new System.Drawing.Size(42, 12);
            this.laserOnLbl.TabIndex = 66;
            this.laserOnLbl.Text = "Laser On";
            // 
            // errorLed
            // 
            this.errorLed.Location = new System.Drawing.Point(63, 77);
            this.errorLed.Name = "errorLed";
            this.errorLed.Size = new System.Drawing.Size(8, 8);
            this.errorLed.TabIndex = 64;
            this.errorLed.TabStop = false;
            // 
            // tbMessage
            // 
            this.tbMessage.BackColor = System.Drawing.SystemColors.Window;
            this.tbMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMessage.ForeColor = System.Drawing.Color.Red;
            this.tbMessage.Location = new System.Drawing.Point(472, 51);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Size = new System.Drawing.Size(145, 91);
            this.tbMessage.TabIndex = 23;
            // 
            // pnlWaveLength
            // 
            this.pnlWaveLength.BackColor = System.Drawing.Color.Transparent;
            this.pnlWaveLength.Location = new System.Drawing.Point(22, 0);
            this.pnlWaveLength.Name = "pnlWaveLength";
            this.pnlWaveLength.Size = new System.Drawing.Size(10, 171);
            this.pnlWaveLength.TabIndex = 41;
            this.pnlWaveLength.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlWaveLength_Paint);
            // 
            // btnLaserOn
            // 
            this.btnLaserOn.BorderColor = System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this.btnLaserOn.CenterPtTracker = designerRectTracker1;
            this.btnLaserOn.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnLaserOn.Corners.All = ((short)(10));
            this.btnLaserOn.Corners.LowerLeft = ((short)(10));
            this.btnLaserOn.Corners.LowerRight = ((short)(10));
            this.btnLaserOn.Corners.UpperLeft = ((short)(10));
            this.btnLaserOn.Corners.UpperRight = ((short)(10));
            this.btnLaserOn.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnLaserOn.FocalPoints.CenterPtX = 1F;
            this.btnLaserOn.FocalPoints.CenterPtY = 0.6521739F;
            this.btnLaserOn.FocalPoints.FocusPtX = 0F;
            this.btnLaserOn.FocalPoints.FocusPtY = 0F;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this.btnLaserOn.FocusPtTracker = designerRectTracker2;
            this.btnLaserOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLaserOn.ForeColor = System.Drawing.Color.Black;
            this.btnLaserOn.ImageIndex = 0;
            this.btnLaserOn.Location = new System.Drawing.Point(151, 88);
            this.btnLaserOn.Name = "btnLaserOn";
            this.btnLaserOn.Size = new System.Drawing.Size(74, 25);
            this.btnLaserOn.TabIndex = 42;
            this.btnLaserOn.Text = "Laser On";
            this.btnLaserOn.TextShadowShow = false;
            this.btnLaserOn.Click += new System.EventHandler(this.btnLaserOn_Click);
            // 
            // btnLaserOff
            // 
            this.btnLaserOff.BorderColor = System.Drawing.Color.Black;
            designerRectTracker3.IsActive = false;
            designerRectTracker3.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
            this.btnLaserOff.CenterPtTracker = designerRectTracker3;
            this.btnLaserOff.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnLaserOff.Corners.All = ((short)(10));
            this.btnLaserOff.Corners.LowerLeft = ((short)(10));
            this.btnLaserOff.Corners.LowerRight = ((short)(10));
            this.btnLaserOff.Corners.UpperLeft = ((short)(10));
            this.btnLaserOff.Corners.UpperRight = ((short)(10));
            this.btnLaserOff.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnLaserOff.FocalPoints.CenterPtX = 0.4189189F;
            this.btnLaserOff.FocalPoints.CenterPtY = 0.88F;
            this.btnLaserOff.FocalPoints.FocusPtX = 0F;
            this.btnLaserOff.FocalPoints.FocusPtY = 0F;
            designerRectTracker4.IsActive = false;
            designerRectTracker4.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
            this.btnLaserOff.FocusPtTracker = designerRectTracker4;
            this.btnLaserOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLaserOff.ForeColor = System.Drawing.Color.Black;
            this.btnLaserOff.ImageIndex = 0;
            this.btnLaserOff.Location = new System.Drawing.Point(151, 117);
            this.btnLaserOff.Name = "btnLaserOff";
            this.btnLaserOff.Size = new System.Drawing.Size(74, 25);
            this.btnLaserOff.TabIndex = 43;
            this.btnLaserOff.Text = "Laser OFF";
            this.btnLaserOff.TextShadowShow = false;
            this.btnLaserOff.Click += new System.EventHandler(this.btnLaserOff_Click);
            // 
            // btnMode
            // 
            this.btnMode.BorderColor = System.Drawing.Color.Black;
            designerRectTracker5.IsActive = false;
            designerRectTracker5.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker5.TrackerRectangle")));
            this.btnMode.CenterPtTracker = designerRectTracker5;
            this.btnMode.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnMode.Corners.All = ((short)(10));
            this.btnMode.Corners.LowerLeft = ((short)(10));
            this.btnMode.Corners.LowerRight = ((short)(10));
            this.btnMode.Corners.UpperLeft = ((short)(10));
            this.btnMode.Corners.UpperRight = ((short)(10));
            this.btnMode.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnMode.FocalPoints.CenterPtX = 0.515625F;
            this.btnMode.FocalPoints.CenterPtY = 1F;
            this.btnMode.FocalPoints.FocusPtX = 0F;
            this.btnMode.FocalPoints.FocusPtY = 0F;
            designerRectTracker6.IsActive = false;
            designerRectTracker6.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker6.TrackerRectangle")));
            this.btnMode.FocusPtTracker = designerRectTracker6;
            this.btnMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMode.ForeColor = System.Drawing.Color.Black;
            this.btnMode.ImageIndex = 0;
            this.btnMode.Location = new System.Drawing.Point(151, 32);
            this.btnMode.Name = "btnMode";
            this.btnMode.Size = new System.Drawing.Size(74, 25);
            this.btnMode.TabIndex = 44;
            this.btnMode.Text = "Mode";
            this.btnMode.TextShadowShow = false;
            this.btnMode.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnMode_MouseClick);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.BorderColor = System.Drawing.Color.Black;
            designerRectTracker7.IsActive = false;
            designerRectTracker7.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker7.TrackerRectangle")));
            this.btnDisconnect.CenterPtTracker = designerRectTracker7;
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
            designerRectTracker8.IsActive = true;
            designerRectTracker8.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker8.TrackerRectangle")));
            this.btnDisconnect.FocusPtTracker = designerRectTracker8;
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
            // btnMore
            // 
            this.btnMore.BorderColor = System.Drawing.Color.Black;
            designerRectTracker9.IsActive = false;
            designerRectTracker9.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker9.TrackerRectangle")));
            this.btnMore.CenterPtTracker = designerRectTracker9;
            this.btnMore.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnMore.Corners.All = ((short)(10));
            this.btnMore.Corners.LowerLeft = ((short)(10));
            this.btnMore.Corners.LowerRight = ((short)(10));
            this.btnMore.Corners.UpperLeft = ((short)(10));
            this.btnMore.Corners.UpperRight = ((short)(10));
            this.btnMore.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnMore.FocalPoints.CenterPtX = 0.515625F;
            this.btnMore.FocalPoints.CenterPtY = 1F;
            this.btnMore.FocalPoints.FocusPtX = 0F;
            this.btnMore.FocalPoints.FocusPtY = 0F;
            designerRectTracker10.IsActive = false;
            designerRectTracker10.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker10.TrackerRectangle")));
            this.btnMore.FocusPtTracker = designerRectTracker10;
            this.btnMore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMore.ForeColor = System.Drawing.Color.Black;
            this.btnMore.ImageIndex = 0;
            this.btnMore.Location = new System.Drawing.Point(475, 148);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(64, 25);
            this.btnMore.TabIndex = 46;
            this.btnMore.Text = "More";
            this.btnMore.TextShadowShow = false;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // btnCommands
            // 
            this.btnCommands.BorderColor = System.Drawing.Color.Black;
            designerRectTracker11.IsActive = false;
            designerRectTracker11.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker11.TrackerRectangle")));
            this.btnCommands.CenterPtTracker = designerRectTracker11;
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
            designerRectTracker12.IsActive = false;
            designerRectTracker12.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker12.TrackerRectangle")));
            this.btnCommands.FocusPtTracker = designerRectTracker12;
            this.btnCommands.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCommands.ForeColor = System.Drawing.Color.Black;
            this.btnCommands.ImageIndex = 0;
            this.btnCommands.Location = new System.Drawing.Point(316, 148);
            this.btnCommands.Name = "btnCommands";
            this.btnCommands.Size = new System.Drawing.Size(72, 25);
            this.btnCommands.TabIndex = 47;
            this.btnCommands.Text = "Commands";
            this.btnCommands.TextShadowShow = false;
            this.btnCommands.Click += new System.EventHandler(this.btnCommands_Click);
            // 
            // btnClearFault
            // 
            this.btnClearFault.BorderColor = System.Drawing.Color.Black;
            designerRectTracker13.IsActive = false;
            designerRectTracker13.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker13.TrackerRectangle")));
            this.btnClearFault.CenterPtTracker = designerRectTracker13;
            this.btnClearFault.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnClearFault.Corners.All = ((short)(10));
            this.btnClearFault.Corners.LowerLeft = ((short)(10));
            this.btnClearFault.Corners.LowerRight = ((short)(10));
            this.btnClearFault.Corners.UpperLeft = ((short)(10));
            this.btnClearFault.Corners.UpperRight = ((short)(10));
            this.btnClearFault.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnClearFault.FocalPoints.CenterPtX = 0.515625F;
            this.btnClearFault.FocalPoints.CenterPtY = 1F;
            this.btnClearFault.FocalPoints.FocusPtX = 0F;
            this.btnClearFault.FocalPoints.FocusPtY = 0F;
            designerRectTracker14.IsActive = false;
            designerRectTracker14.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker14.TrackerRectangle")));
            this.btnClearFault.FocusPtTracker = designerRectTracker14;
            this.btnClearFault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearFault.ForeColor = System.Drawing.Color.Black;
            this.btnClearFault.ImageIndex = 0;
            this.btnClearFault.Location = new System.Drawing.Point(393, 148);
            this.btnClearFault.Name = "btnClearFault";
            this.btnClearFault.Size = new System.Drawing.Size(76, 25);
            this.btnClearFault.TabIndex = 48;
            this.btnClearFault.Text = "Clear Fault";
            this.btnClearFault.TextShadowShow = false;
            this.btnClearFault.ClickButtonArea += new CButtonLib.CButton.ClickButtonAreaEventHandler(this.btnClearFault_ClickButtonArea);
            // 
            // pnlModeWrapper
            // 
            this.pnlModeWrapper.Controls.Add(this.pnlMode);
            this.pnlModeWrapper.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pnlModeWrapper.Location = new System.Drawing.Point(233, 22);
            this.pnlModeWrapper.Name = "pnlModeWrapper";
            this.pnlModeWrapper.Size = new System.Drawing.Size(233, 120);
            this.pnlModeWrapper.TabIndex = 49;
            this.pnlModeWrapper.TabStop = false;
            this.pnlModeWrapper.Text = "Mode";
            // 
            // WaveLengthContainer
            // 
            this.WaveLengthContainer.BackColor = System.Drawing.SystemColors.Control;
            this.WaveLengthContainer.Controls.Add(this.pnlWaveLength);
            this.WaveLengthContainer.Location = new System.Drawing.Point(13, 3);
            this.WaveLengthContainer.Name = "WaveLengthContainer";
            this.WaveLengthContainer.Size = new System.Drawing.Size(32, 171);
            this.WaveLengthContainer.TabIndex = 50;
            this.WaveLengthContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.WaveLengthContainer_Paint);
            // 
            // cmbBaud
            // 
            this.cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            "19200",
            "115200"});
            this.cmbBaud.Location = new System.Drawing.Point(216, 150);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new System.Drawing.Size(82, 21);
            this.cmbBaud.TabIndex = 51;
            this.cmbBaud.Visible = false;
            // 
            // lbBaud
            // 
            this.lbBaud.AutoSize = true;
            this.lbBaud.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBaud.Location = new System.Drawing.Point(175, 153);
            this.lbBaud.Name = "lbBaud";
            this.lbBaud.Size = new System.Drawing.Size(35, 13);
            this.lbBaud.TabIndex = 52;
            this.lbBaud.Text = "Baud:";
            this.lbBaud.Visible = false;
            // 
            // Level1BaseControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lbBaud);
            this.Controls.Add(this.cmbBaud);
            this.Controls.Add(this.WaveLengthContainer);
            this.Controls.Add(this.pnlModeWrapper);
            this.Controls.Add(this.btnClearFault);
            this.Controls.Add(this.btnCommands);
            this.Controls.Add(this.btnMore);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.btnMode);
            this.Controls.Add(this.btnLaserOff);
            this.Controls.Add(this.btnLaserOn);
            this.Controls.Add(this.lbLaserCommercialName);
            this.Controls.Add(this.lbSerialNumberWrite);
            this.Controls.Add(this.lbModelNumberWrite);
            this.Controls.Add(this.lbLaserTypeWrite);
            this.Controls.Add(this.lbLaserNr);
            this.Controls.Add(this.tbOperatingHours);
            this.Controls.Add(this.lbOperatingHours);
            this.Controls.Add(this.lbSerialNumber);
            this.Controls.Add(this.lbModelNumber);
            this.Controls.Add(this.lblLaserPower);
            this.Controls.Add(this.tbLaserPower);
            this.Controls.Add(this.grpLedStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbMessage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "Level1BaseControl";
            this.Size = new System.Drawing.Size(623, 177);
            this.Load += new System.EventHandler(this.Level1BaseControl_Load);
            this.DoubleClick += new System.EventHandler(this.Level1Control_DoubleClick);
            this.grpLedStatus.ResumeLayout(false);
            this.grpLedStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledInterlock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerOnLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserOnLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserLockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorLed)).EndInit();
            this.pnlModeWrapper.ResumeLayout(false);
            this.WaveLengthContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
