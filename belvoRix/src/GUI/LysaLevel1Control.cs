/*
 * Shows one connected laser as a compact panel: identity labels, four status LEDs, a state
 * message, and buttons for on, off, clear fault, details and commands. The runtime constructor
 * fills the fixed labels once and subscribes to the laser's update event. OnLaserCommandResponse
 * moves each response to the UI thread, refreshes the operating hours or, on ReadAll, the LEDs,
 * on/off buttons and state text, and then sets the clear fault button. Button clicks either call
 * the laser directly or open one detail window and one command terminal; each window is kept in a
 * field that is cleared when it closes. Disconnecting, from the button or from the detail window,
 * unhooks the update handler, calls Cleanup and raises Disconnected; disposal runs the same
 * cleanup and also drops the session login handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.GUI.TorXe;

namespace belvoRix.GUI
{
    public class LysaLevel1Control : Base.Level1BaseInterface
    {
        /// <summary>
        /// Parsed from the embedded Messages resource for every instance; as a field initializer it
        /// runs before the base constructor.
        /// </summary>
        MessageHandlerContainer mhc = MessageHandler.LoadFromDocumentFormat(Properties.Resources.Messages);

        #region fields
        /// <summary>
        /// Built only by the runtime constructor from the laser's first runmode and placed in
        /// _modesPanel; the designer constructor leaves it null.
        /// </summary>
        private TorXe.PulsedModeLevel1Control _pulsedModeControl;

        /// <summary> the images of the gray led </summary>
        private Image _ledGrayImage;
        /// <summary> the images the green led </summary>
        private Image _ledGreenImage;
        /// <summary> the images the orange led </summary>
        private Image _ledOrangeImage;
        /// <summary> the images the red led </summary>
        private Image _ledRedImage;

        /// <summary> led blink timer</summary>
        int _ledBlinkTimer = 0;

        /// <summary> a list with the level 1 messages, sorted by priority </summary>
        private List<Messages> _sortedLevel1Messages;

        /// <summary> Property names to take from the xml file for the different cases </summary>
        private List<string> _propNamesForLevel1;

        #endregion

        #region construction

        /// <summary>
        /// Passing true makes any call outside the designer a compile error; the runtime
        /// constructor needs a laser and a session.
        /// </summary>
        [Obsolete("Designer only", true)]
        public LysaLevel1Control()
        {
            // Builds the child controls only; no laser or session is attached, so no handler in
            // this class is ever hooked.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor setting the laser info labels and leds in the GUI
        /// </summary>
        /// <param name="laser"></param>
        /// <param name="session"></param>
        public LysaLevel1Control(Laser laser, Session session)
            : base(laser, session)
        {
            // Controls must exist before the DesignMode check, because the designer path also
            // returns a fully laid-out control.
            InitializeComponent();

            // Returning here skips every subscription and label assignment, so the designer shows
            // the placeholder texts set in InitializeComponent.
            if (DesignMode)
                return;

            // Cleanup runs on dispose as well as on disconnect.
            Disposed += LysaLevel1Control_Disposed;

            // This subscription is removed on dispose, on disconnect and in the finalizer.
            _laser.LaserUpdatedEvent += OnLaserCommandResponse;
            // Both session handlers come from the base class and are removed again only in
            // LysaLevel1Control_Disposed.
            _session.LoggedIn += HandleLoginEvent;
            _session.LoggedOut += HandleLogoutEvent;

            // Needs at least one runmode, and the first one must be a PulsedRunmode, or this cast
            // throws and the control is never built.
            _pulsedModeControl = new PulsedModeLevel1Control((PulsedRunmode)laser.Runmodes[0], session);
            // As a child of _modesPanel, the pulsed mode control is disposed together with this
            // control.
            _modesPanel.Controls.Add(_pulsedModeControl);

            // Port name and commercial name are read once here; no laser response handled in this
            // class rewrites these labels.
            _comPortLabel.Text = _laser.GetPortName();
            _commercialNameLabel.Text = _laser.CommercialName;

            // Cached in fields so UpdateLeds can swap between the same four Image objects on every
            // ReadAll.
            _ledGrayImage = Properties.Resources.LedGray;
            _ledGreenImage = Properties.Resources.LedGreen;
            _ledOrangeImage = Properties.Resources.LedOrange;
            _ledRedImage = Properties.Resources.LedRed;

            // All LEDs start gray until the first ReadAll response arrives.
            _powerOnLed.Image = _ledGrayImage;
            _laserOnLed.Image = _ledGrayImage;
            _faultLed.Image = _ledGrayImage;
            _interlockLed.Image = _ledGrayImage;

            // Model and serial number are also read only once, at construction.
            _modelNumberLabel.Text = _laser.Model;
            _serialNumberLabel.Text = _laser.SerialNumber;
            // Shows the raw value with no " h" suffix until the first GetOperatingHours response
            // rewrites it.
            _operatingHoursLabel.Text = _laser.OperatingHours;

            
            // Hidden from the start, so OnModeButtonClick can run only if other code makes the
            // public _modeButton visible.
            _modeButton.Visible = false;

        }

        /// <summary>
        /// Runs on the finalizer thread and removes only the laser update handler, not the session
        /// handlers.
        /// </summary>
        ~LysaLevel1Control()
        {
            _laser.LaserUpdatedEvent -= OnLaserCommandResponse;
        }
        #endregion

        #region callback

        /// <summary>
        /// GUI thread safe processing of laser command responses
        /// </summary>
        /// <param name="objSender"></param>
        /// <param name="dataReceivedEventArgs"></param>
        public delegate void UpdateGuiDelegate(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        /// <summary>
        /// Laser updates can arrive off the UI thread. BeginInvoke re-posts the same call to the UI
        /// thread without blocking the sender, and the re-entered call passes the InvokeRequired
        /// check.
        /// </summary>
        private void OnLaserCommandResponse(object sender, LaserUpdatedEvent e)
        {
            if (InvokeRequired)
            {
                var updateGuiDelegate = new UpdateGuiDelegate(OnLaserCommandResponse);
                // The object array supplies sender and e in the order UpdateGuiDelegate declares
                // them; the call returns at once without waiting for the UI thread.
                BeginInvoke(updateGuiDelegate, new[] { sender, e });
                return;
            }

            // Only GetOperatingHours and ReadAll responses refresh the display. Every other
            // response only reaches the clear fault button below.
            switch (e.CommandResponse.CommandId)
            {
                // The hours come from the laser object, not from the response arguments, and gain
                // the " h" suffix, so "1234" shows as "1234 h".
                case CommandId.GetOperatingHours:
                    _operatingHoursLabel.Text = _laser.OperatingHours + " h";
                    break;
                
                // If UpdateStateLabel throws on an empty or null state name, the LEDs and buttons
                // are already updated, because it runs last, but UpdateClearFaultButton is skipped
                // for that response.
                case CommandId.ReadAll:
                    UpdateLeds();
                    UpdateOnOffButtons();
                    UpdateStateLabel();
                    break;
                default:
                    break;
            }

            // Runs for every response, so the button follows the fault flag even for ignored
            // command ids.
            UpdateClearFaultButton();
        }

        /// <summary>
        /// Update the leds
        /// </summary>
        protected virtual void UpdateLeds()
        {
            _powerOnLed.Image = _ledGreenImage; //Always green when we have connected to the laser....
            // Orange while armed and gray otherwise; this LED has no green or red state.
            _laserOnLed.Image = _laser.Armed ? _ledOrangeImage : _ledGrayImage;

                 
            // Red while the laser reports a fault, gray otherwise.
            _faultLed.Image = _laser.Fault.IsFault ? _ledRedImage : _ledGrayImage;
   
            // Green means the interlock is closed and red means it is open; this LED never shows
            // gray after an update.
            _interlockLed.Image = _laser.InterlockClosed ? _ledGreenImage : _ledRedImage;
        }

        /// <summary>
        /// Replaces the whole content of tbMessage with two lines, "Laser state:" and the formatted
        /// name. Being virtual, a subclass can show something else on each ReadAll.
        /// </summary>
        protected virtual void UpdateStateLabel()
        {
            // A null name throws as well as an empty one, since s[0] is read before any check.
            String s = _laser.AutostartStateName;
            // Requires a non-empty state name, since s[0] throws on an empty string. The first
            // letter is upper-cased and underscores become spaces, so "wait_tec" shows as "Wait
            // tec".
            string text = String.Concat(Char.ToUpperInvariant(s[0]), s.Substring(1)).Replace('_', ' ');
            // The "\r\n" pair works because tbMessage is set to Multiline in InitializeComponent.
            tbMessage.Text = "Laser state:\r\n" + text;
        }

        /// <summary>
        /// Update the on off buttons
        /// </summary>
        private void UpdateOnOffButtons()
        {
            // Off and aborted enable only On; both branches leave On enabled. Running states
            // (wait_tec to completed) enable only Off. Fault disables both. Any other state
            // enables On only when AutoStart is off.
            AutostartStateStereotype ass = _laser.AutostartStateStereotype; 

            // Example: with AutoStart on and the state completed, Off is enabled and On is
            // disabled; in the fault state neither is enabled, whatever AutoStart is.
            switch (ass)
            {
                case AutostartStateStereotype.off:
                case AutostartStateStereotype.aborted:
                    if (_laser.AutoStart)
                    {
                        _laserOffButton.Enabled = false;
                        _laserOnButton.Enabled = true;
                    }
                    else
                    {
                        _laserOffButton.Enabled = false;
                        _laserOnButton.Enabled = !_laser.AutoStart;
                    }
                    break;
                case AutostartStateStereotype.wait_tec:
                case AutostartStateStereotype.wait_key:
                case AutostartStateStereotype.warmup:
                case AutostartStateStereotype.completed:
                    _laserOffButton.Enabled = true;
                    _laserOnButton.Enabled = false;
                    break;
                case AutostartStateStereotype.fault:
                    _laserOffButton.Enabled = false;
                    _laserOnButton.Enabled = false;
                    break;
                default:
                    _laserOffButton.Enabled = false;
                    _laserOnButton.Enabled = !_laser.AutoStart;
                    break;
            }
        }

        /// <summary>
        /// Update and show/hide the clear fault button
        /// </summary>
        private void UpdateClearFaultButton()
        {
            // Called after every response, so the button hides again as soon as a response arrives
            // with the fault flag cleared.
            if (_laser.Fault.IsFault)
                _clearFaultButton.Visible = true;
            else
                _clearFaultButton.Visible = false;
        }
        #endregion
        #region private methods

        private void OnModeButtonClick(object sender, MouseEventArgs e)
        {
            // Other mouse buttons do nothing; the menu opens at the click point relative to
            // _modeButton.
            if (e.Button == MouseButtons.Left)
                contextMode.Show(_modeButton, e.Location);
        }

        private void OnLaserOnButtonClick(object sender, MouseEventArgs e)
        {
            // With AutoStart set, the On button calls Restart instead of SetLaserOn.
            if (_laser.AutoStart)
                _laser.Restart();
            else
                _laser.SetLaserOn();
        }

        /// <summary>
        /// Sent whatever the state is; keeping the button disabled when it does not apply is left
        /// to UpdateOnOffButtons.
        /// </summary>
        private void OnLaserOffButtonClick(object sender, MouseEventArgs e)
        {
             _laser.SetLaserOff();
        }


        private void OnBaudRateChanged(object sender, EventArgs e)
        {
            try
            {
                // The list holds "19200" and "115200". Any exception, such as a null selection, is
                // swallowed and no rate is set.
                Laser.setBaud(int.Parse(_baudRateDropDown.SelectedItem.ToString()));            
            }
            catch
            {
            }
        }


        /// <summary>
        /// Opens the com log window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCommandsButtonClick(object sender, MouseEventArgs e)
        {
            // Takes the same path as a terminal request raised from the detail window.
            OpenCliWindow();
        }

        /// <summary>
        /// Send a Clear Fault command to the laser
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void OnClearFaultButtonClick(object Sender, MouseEventArgs e)
        {
            // Reachable only while the button is visible, that is, while the last response
            // reported a fault.
            _laser.ClearFault();
        }

        /// <summary>
        /// Opens the level 2 window (more details)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMoreButtonClick(object sender, MouseEventArgs e)
        {
            // Only one detail window exists per control. A second click restores and activates it
            // instead of creating another.
            if (level2GUI != null)
            {
                // The window is restored first so that Activate brings up a visible window and not
                // a taskbar entry.
                if (level2GUI.WindowState == FormWindowState.Minimized)
                    level2GUI.WindowState = FormWindowState.Normal;
                level2GUI.Activate();
            }
            else
            {
                // The three handlers hooked here are removed again in OnLevel2WindowClosed.
                level2GUI = Registry.Instance.MvcFactory.CreateLaserDetailControllerObject(_laser, _session);
                level2GUI.FormClosed += OnLevel2WindowClosed;
                level2GUI.Level2DisconnectEvent += OnDisconnectRequest;
                level2GUI.Level2ShowComLogEvent += OnCliWindowOpenRequest;

                //Set the window location so that we place to the right of this window
                Screen screen = Screen.FromControl(this);
                // Places the detail window manually only when this control's centre is in the left
                // half of the screen; otherwise the form's own start position applies. Example:
                // screen width 1920, X 100, width 623 gives a centre of 411, which is below 960,
                // so placement is manual.
                if ((this.Location.X + this.Size.Width / 2) < (screen.Bounds.Width / 2))
                {
                    // Without Manual, the Location assigned below would be ignored when the form
                    // is shown.
                    level2GUI.StartPosition = FormStartPosition.Manual;

                    // Caps the left edge just past mid-screen: a 1920 screen gives 970.
                    int l1r = screen.Bounds.Width / 2 + 10; //Max left corner dec at half screen
                    // The most recently opened form; the new window takes its top edge.
                    Form lastOpenedFrom = Application.OpenForms[Application.OpenForms.Count - 1];
                    //Left corner = last opened from width + last opened form left corner + an aditional 10 pixel dec
                    int l2r = Math.Min(l1r, lastOpenedFrom.Location.X + lastOpenedFrom.Size.Width + 10);
                    // Example: the last form at X 100 with width 623 gives 733, which is below
                    // 970, so the window opens at X 733 with the same top edge as that form; a
                    // form ending past 960 is capped at 970.
                    level2GUI.Location = new Point(l2r, lastOpenedFrom.Location.Y);
                }
            }

            // Also runs for an existing window, so a hidden one is shown again.
            level2GUI.Show();
        }

        /// <summary>
        /// Disconnects the laser level 1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDisconnectButtonClick(object sender, MouseEventArgs e)
        {
            // Cleanup runs before Disconnected is raised.
            _laser.LaserUpdatedEvent -= OnLaserCommandResponse;
            // The update handler is removed first so that no response reaches this control while
            // Cleanup tears it down.
            Cleanup();
            // Raised through the base class, after Cleanup has finished.
            OnDisconnected(new Base.DisconnectEvent());
        }


        /// <summary>
        /// Unhooks all three handlers and clears the reference, so the next More click builds a
        /// fresh window (a window kept open by Cleanup is no longer level2GUI).
        /// </summary>
        private void OnLevel2WindowClosed(object sender, FormClosedEventArgs e)
        {
            // The cast requires the sender to be a Level2BaseForm; any other sender throws here
            // before anything is unhooked.
            var form = (Level2BaseForm)sender;
            form.FormClosed -= OnLevel2WindowClosed;
            form.Level2DisconnectEvent -= OnDisconnectRequest;
            form.Level2ShowComLogEvent -= OnCliWindowOpenRequest;
            level2GUI = null;
        }

        /// <summary>
        /// The detail window may raise this off the UI thread. The call is re-posted so Cleanup and
        /// the Disconnected event run on the UI thread.
        /// </summary>
        private void OnDisconnectRequest(object sender, Level2DisconnectEvent e)
        {
            if (InvokeRequired)
            {
                // The delegate type comes from the base class and matches this method's signature,
                // so the re-posted call re-enters here on the UI thread.
                Base.Level1BaseInterface.DisconnectLevel2 dl2 = OnDisconnectRequest;
                BeginInvoke(dl2, new[] { sender, e });
            }
            else
            {
                // Same sequence as the disconnect button: unhook, clean up, then raise
                // Disconnected.
                _laser.LaserUpdatedEvent -= OnLaserCommandResponse;
                Cleanup();
                OnDisconnected(new Base.DisconnectEvent());
            }
        }

        #region callback for open / close com console

        private void OnCliWindowOpenRequest(object sender, Level2ShowComLogEvent e)
        {
            if (InvokeRequired)
            {
                // Re-posted like the disconnect request, because the terminal window must be
                // created on the UI thread.
                Base.Level1BaseInterface.Level2ShowComLog sc = OnCliWindowOpenRequest;
                BeginInvoke(sc, new[] { sender, e });
            }
            else
            {
                OpenCliWindow();
            }
        }


        /// <summary>
        /// Callback for the CommLog window closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCliWindowClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the reference makes the next request create a new ComTerminal.
            comLogGUI.FormClosed -= new FormClosedEventHandler(OnCliWindowClosed);
            comLogGUI = null;
        }



        #endregion

        /// <summary>
        /// Create jira label data in clipboard on double click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Level1Control_DoubleClick(object sender, EventArgs e)
        {
            // Only a logged-in session copies the issue label text to the clipboard.
            if (_session.IsLoggedIn)
            {
                // Runs on the UI thread because DoubleClick is raised there, as the clipboard
                // requires.
                Clipboard.SetText(GenerateJiraIssueLabelsForLaser(_laser));
            }
        }

        /// <summary>
        /// Clean up for the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LysaLevel1Control_Disposed(object sender, EventArgs e)
        {
            // Removing a handler that was already removed on disconnect does nothing, so this
            // works after either disconnect path.
            _laser.LaserUpdatedEvent -= OnLaserCommandResponse;
            _session.LoggedIn -= HandleLoginEvent;
            _session.LoggedOut -= HandleLogoutEvent;
            // Cleanup runs here too, so after a disconnect it runs a second time when the control
            // is disposed.
            Cleanup();
        }


        #region helpers

        /// <summary>
        /// Opens the com connection window (if not already open)
        /// </summary>
        private void OpenCliWindow()
        {
            // Reuses the open terminal, restoring it if minimized, instead of creating a second
            // one.
            if (comLogGUI != null)
            {
                // Restored before Show and BringToFront so that a minimized terminal comes up in
                // front.
                if (comLogGUI.WindowState == FormWindowState.Minimized)
                    comLogGUI.WindowState = FormWindowState.Normal;
                comLogGUI.Show();
                comLogGUI.BringToFront();
            }
            else
            {
                // If the ComTerminal constructor throws, comLogGUI stays null, the failure is
                // logged as an unsupported laser type, and no window opens.
                try
                {
                    // The handler is attached before Show, so closing the window always clears
                    // comLogGUI.
                    comLogGUI = new ComTerminal(_laser, _session);
                    comLogGUI.FormClosed += new FormClosedEventHandler(OnCliWindowClosed);
                    comLogGUI.Show();
                }
                catch
                {
                    // The exception itself is discarded; only this fixed message and the laser are
                    // logged.
                    CustomPrints.OutputLogging("Laser type not supported", _laser);
                    return;
                }
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Values run from mode_off = 0 to mode_modulation = 7; mode_count is 8, the number of
        /// members before it.
        /// </summary>
        public enum AutostartState
        {
            /// <summary>
            /// Numbering starts explicitly at 0, and each later member is one higher than the
            /// previous.
            /// </summary>
            mode_off = 0,
            mode_wait_tec,
            mode_wait_key,
            mode_warm_up,
            mode_completed,
            mode_fault,
            mode_aborted,
            mode_modulation,
            mode_count
        };

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns contextMode, which was created with this container, so the menu is
            // disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls, including the pulsed mode control in
            // _modesPanel.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker _clearFaultButton_CenterPtTracker = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LysaLevel1Control));
            CButtonLib.DesignerRectTracker _clearFaultButton_FocusPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _commandsButton_CenterPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _commandsButton_FocusPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _moreButton_CenterPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _moreButton_FocusPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _disconnectButton_CenterPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _disconnectButton_FocusPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _modeButton_CenterPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _modeButton_FocusPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _laserOffButton_CenterPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _laserOffButton_FocusPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _laserOnButton_CenterPtTracker = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker _laserOnButton_FocusPtTracker = new CButtonLib.DesignerRectTracker();
            this.lbBaud = new System.Windows.Forms.Label();
            this.WaveLengthContainer = new System.Windows.Forms.Panel();
            this.pnlWaveLength = new System.Windows.Forms.Panel();
            this.pnlModeWrapper = new CustomGroupBox();
            this._modesPanel = new System.Windows.Forms.Panel();
            this._clearFaultButton = new CButtonLib.CButton();
            this._commandsButton = new CButtonLib.CButton();
            this._moreButton = new CButtonLib.CButton();
            this._disconnectButton = new CButtonLib.CButton();
            this._modeButton = new CButtonLib.CButton();
            this._laserOffButton = new CButtonLib.CButton();
            this._laserOnButton = new CButtonLib.CButton();
            this._baudRateDropDown = new System.Windows.Forms.ComboBox();
            this.lbInterlock = new System.Windows.Forms.Label();
            this._interlockLed = new System.Windows.Forms.PictureBox();
            this.powerOnLbl = new System.Windows.Forms.Label();
            this._powerOnLed = new System.Windows.Forms.PictureBox();
            this.contextMode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.laserOnLbl = new System.Windows.Forms.Label();
            this._faultLed = new System.Windows.Forms.PictureBox();
            this._commercialNameLabel = new System.Windows.Forms.Label();
            this.errorLbl = new System.Windows.Forms.Label();
            this._laserOnLed = new System.Windows.Forms.PictureBox();
            this._serialNumberLabel = new System.Windows.Forms.Label();
            this._modelNumberLabel = new System.Windows.Forms.Label();
            this._comPortLabel = new System.Windows.Forms.Label();
            this._operatingHoursLabel = new belvoRix.GUIUtils.CustomTextBox();
            this.lbOperatingHours = new System.Windows.Forms.Label();
            this.lbSerialNumber = new System.Windows.Forms.Label();
            this.lbModelNumber = new System.Windows.Forms.Label();
            this.grpLedStatus = new CustomGroupBox();
            this.lbLaserNr = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbMessage = new belvoRix.GUIUtils.CustomTextBox();
            this.WaveLengthContainer.SuspendLayout();
            this.pnlModeWrapper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._interlockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._powerOnLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._faultLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._laserOnLed)).BeginInit();
            this.grpLedStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbBaud
            // 
            this.lbBaud.AutoSize = true;
            this.lbBaud.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lbBaud.Location = new System.Drawing.Point(171, 152);
            this.lbBaud.Name = "lbBaud";
            this.lbBaud.Size = new System.Drawing.Size(35, 13);
            this.lbBaud.TabIndex = 77;
            this.lbBaud.Text = "Baud:";
            this.lbBaud.Visible = false;
            // 
            // WaveLengthContainer
            // 
            this.WaveLengthContainer.BackColor = System.Drawing.SystemColors.Control;
            this.WaveLengthContainer.Controls.Add(this.pnlWaveLength);
            this.WaveLengthContainer.Location = new System.Drawing.Point(9, 2);
            this.WaveLengthContainer.Name = "WaveLengthContainer";
            this.WaveLengthContainer.Size = new System.Drawing.Size(32, 171);
            this.WaveLengthContainer.TabIndex = 75;
            // 
            // pnlWaveLength
            // 
            this.pnlWaveLength.BackColor = System.Drawing.Color.Transparent;
            this.pnlWaveLength.Location = new System.Drawing.Point(22, 0);
            this.pnlWaveLength.Name = "pnlWaveLength";
            this.pnlWaveLength.Size = new System.Drawing.Size(10, 171);
            this.pnlWaveLength.TabIndex = 41;
            // 
            // pnlModeWrapper
            // 
            this.pnlModeWrapper.Controls.Add(this._modesPanel);
            this.pnlModeWrapper.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pnlModeWrapper.Location = new System.Drawing.Point(229, 21);
            this.pnlModeWrapper.Name = "pnlModeWrapper";
            this.pnlModeWrapper.Size = new System.Drawing.Size(236, 120);
            this.pnlModeWrapper.TabIndex = 74;
            this.pnlModeWrapper.TabStop = false;
            this.pnlModeWrapper.Text = "Mode Settings";
            // 
            // _modesPanel
            // 
            this._modesPanel.Location = new System.Drawing.Point(6, 13);
            this._modesPanel.Name = "_modesPanel";
            this._modesPanel.Size = new System.Drawing.Size(224, 101);
            this._modesPanel.TabIndex = 4;
            // 
            // _clearFaultButton
            // 
            this._clearFaultButton.BorderColor = System.Drawing.Color.Black;
            _clearFaultButton_CenterPtTracker.IsActive = false;
            _clearFaultButton_CenterPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this._clearFaultButton.CenterPtTracker = _clearFaultButton_CenterPtTracker;
            this._clearFaultButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this._clearFaultButton.Corners.All = ((short)(10));
            this._clearFaultButton.Corners.LowerLeft = ((short)(10));
            this._clearFaultButton.Corners.LowerRight = ((short)(10));
            this._clearFaultButton.Corners.UpperLeft = ((short)(10));
            this._clearFaultButton.Corners.UpperRight = ((short)(10));
            this._clearFaultButton.FillType = CButtonLib.CButton.eFillType.Solid;
            this._clearFaultButton.FocalPoints.CenterPtX = 0.515625F;
            this._clearFaultButton.FocalPoints.CenterPtY = 1F;
            this._clearFaultButton.FocalPoints.FocusPtX = 0F;
            this._clearFaultButton.FocalPoints.FocusPtY = 0F;
            _clearFaultButton_FocusPtTracker.IsActive = false;
            _clearFaultButton_FocusPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this._clearFaultButton.FocusPtTracker = _clearFaultButton_FocusPtTracker;
            this._clearFaultButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._clearFaultButton.ForeColor = System.Drawing.Color.Black;
            this._clearFaultButton.ImageIndex = 0;
            this._clearFaultButton.Location = new System.Drawing.Point(389, 147);
            this._clearFaultButton.Name = "_clearFaultButton";
            this._clearFaultButton.Size = new System.Drawing.Size(76, 25);
            this._clearFaultButton.TabIndex = 73;
            this._clearFaultButton.Text = "Clear Fault";
            this._clearFaultButton.TextShadowShow = false;
            this._clearFaultButton.ClickButtonArea += new CButtonLib.CButton.ClickButtonAreaEventHandler(this.OnClearFaultButtonClick);
            // 
            // _commandsButton
            // 
            this._commandsButton.BorderColor = System.Drawing.Color.Black;
            _commandsButton_CenterPtTracker.IsActive = false;
            _commandsButton_CenterPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
            this._commandsButton.CenterPtTracker = _commandsButton_CenterPtTracker;
            this._commandsButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this._commandsButton.Corners.All = ((short)(10));
            this._commandsButton.Corners.LowerLeft = ((short)(10));
            this._commandsButton.Corners.LowerRight = ((short)(10));
            this._commandsButton.Corners.UpperLeft = ((short)(10));
            this._commandsButton.Corners.UpperRight = ((short)(10));
            this._commandsButton.FillType = CButtonLib.CButton.eFillType.Solid;
            this._commandsButton.FocalPoints.CenterPtX = 0.515625F;
            this._commandsButton.FocalPoints.CenterPtY = 1F;
            this._commandsButton.FocalPoints.FocusPtX = 0F;
            this._commandsButton.FocalPoints.FocusPtY = 0F;
            _commandsButton_FocusPtTracker.IsActive = false;
            _commandsButton_FocusPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
            this._commandsButton.FocusPtTracker = _commandsButton_FocusPtTracker;
            this._commandsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._commandsButton.ForeColor = System.Drawing.Color.Black;
            this._commandsButton.ImageIndex = 0;
            this._commandsButton.Location = new System.Drawing.Point(312, 147);
            this._commandsButton.Name = "_commandsButton";
            this._commandsButton.Size = new System.Drawing.Size(72, 25);
            this._commandsButton.TabIndex = 72;
            this._commandsButton.Text = "Commands";
            this._commandsButton.TextShadowShow = false;
            this._commandsButton.ClickButtonArea += new CButtonLib.CButton.ClickButtonAreaEventHandler(this.OnCommandsButtonClick);
            // 
            // _moreButton
            // 
            this._moreButton.BorderColor = System.Drawing.Color.Black;
            _moreButton_CenterPtTracker.IsActive = false;
            _moreButton_CenterPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker5.TrackerRectangle")));
            this._moreButton.CenterPtTracker = _moreButton_CenterPtTracker;
            this._moreButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this._moreButton.Corners.All = ((short)(10));
            this._moreButton.Corners.LowerLeft = ((short)(10));
            this._moreButton.Corners.LowerRight = ((short)(10));
            this._moreButton.Corners.UpperLeft = ((short)(10));
            this._moreButton.Corners.UpperRight = ((short)(10));
            this._moreButton.FillType = CButtonLib.CButton.eFillType.Solid;
            this._moreButton.FocalPoints.CenterPtX = 0.515625F;
            this._moreButton.FocalPoints.CenterPtY = 1F;
            this._moreButton.FocalPoints.FocusPtX = 0F;
            this._moreButton.FocalPoints.FocusPtY = 0F;
            _moreButton_FocusPtTracker.IsActive = false;
            _moreButton_FocusPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker6.TrackerRectangle")));
            this._moreButton.FocusPtTracker = _moreButton_FocusPtTracker;
            this._moreButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._moreButton.ForeColor = System.Drawing.Color.Black;
            this._moreButton.ImageIndex = 0;
            this._moreButton.Location = new System.Drawing.Point(471, 147);
            this._moreButton.Name = "_moreButton";
            this._moreButton.Size = new System.Drawing.Size(64, 25);
            this._moreButton.TabIndex = 71;
            this._moreButton.Text = "More";
            this._moreButton.TextShadowShow = false;
            this._moreButton.ClickButtonArea += new CButtonLib.CButton.ClickButtonAreaEventHandler(this.OnMoreButtonClick);
            // 
            // _disconnectButton
            // 
            this._disconnectButton.BorderColor = System.Drawing.Color.Black;
            _disconnectButton_CenterPtTracker.IsActive = false;
            _disconnectButton_CenterPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker7.TrackerRectangle")));
            this._disconnectButton.CenterPtTracker = _disconnectButton_CenterPtTracker;
            this._disconnectButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this._disconnectButton.Corners.All = ((short)(10));
            this._disconnectButton.Corners.LowerLeft = ((short)(10));
            this._disconnectButton.Corners.LowerRight = ((short)(10));
            this._disconnectButton.Corners.UpperLeft = ((short)(10));
            this._disconnectButton.Corners.UpperRight = ((short)(10));
            this._disconnectButton.FillType = CButtonLib.CButton.eFillType.Solid;
            this._disconnectButton.FocalPoints.CenterPtX = 0.515625F;
            this._disconnectButton.FocalPoints.CenterPtY = 1F;
            this._disconnectButton.FocalPoints.FocusPtX = 0F;
            this._disconnectButton.FocalPoints.FocusPtY = 0F;
            _disconnectButton_FocusPtTracker.IsActive = false;
            _disconnectButton_FocusPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker8.TrackerRectangle")));
            this._disconnectButton.FocusPtTracker = _disconnectButton_FocusPtTracker;
            this._disconnectButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._disconnectButton.ForeColor = System.Drawing.Color.Black;
            this._disconnectButton.ImageIndex = 0;
            this._disconnectButton.Location = new System.Drawing.Point(541, 147);
            this._disconnectButton.Name = "_disconnectButton";
            this._disconnectButton.Size = new System.Drawing.Size(75, 25);
            this._disconnectButton.TabIndex = 70;
            this._disconnectButton.Text = "Disconnect";
            this._disconnectButton.TextShadowShow = false;
            this._disconnectButton.ClickButtonArea += new CButtonLib.CButton.ClickButtonAreaEventHandler(this.OnDisconnectButtonClick);
            // 
            // _modeButton
            // 
            this._modeButton.BorderColor = System.Drawing.Color.Black;
            _modeButton_CenterPtTracker.IsActive = false;
            _modeButton_CenterPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker9.TrackerRectangle")));
            this._modeButton.CenterPtTracker = _modeButton_CenterPtTracker;
            this._modeButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this._modeButton.Corners.All = ((short)(10));
            this._modeButton.Corners.LowerLeft = ((short)(10));
            this._modeButton.Corners.LowerRight = ((short)(10));
            this._modeButton.Corners.UpperLeft = ((short)(10));
            this._modeButton.Corners.UpperRight = ((short)(10));
            this._modeButton.FillType = CButtonLib.CButton.eFillType.Solid;
            this._modeButton.FocalPoints.CenterPtX = 0.515625F;
            this._modeButton.FocalPoints.CenterPtY = 1F;
            this._modeButton.FocalPoints.FocusPtX = 0F;
            this._modeButton.FocalPoints.FocusPtY = 0F;
            _modeButton_FocusPtTracker.IsActive = false;
            _modeButton_FocusPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker10.TrackerRectangle")));
            this._modeButton.FocusPtTracker = _modeButton_FocusPtTracker;
            this._modeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._modeButton.ForeColor = System.Drawing.Color.Black;
            this._modeButton.ImageIndex = 0;
            this._modeButton.Location = new System.Drawing.Point(147, 31);
            this._modeButton.Name = "_modeButton";
            this._modeButton.Size = new System.Drawing.Size(74, 25);
            this._modeButton.TabIndex = 69;
            this._modeButton.Text = "Mode";
            this._modeButton.TextShadowShow = false;
            this._modeButton.ClickButtonArea += new CButtonLib.CButton.ClickButtonAreaEventHandler(this.OnModeButtonClick);
            // 
            // _laserOffButton
            // 
            this._laserOffButton.BorderColor = System.Drawing.Color.Black;
            _laserOffButton_CenterPtTracker.IsActive = false;
            _laserOffButton_CenterPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker11.TrackerRectangle")));
            this._laserOffButton.CenterPtTracker = _laserOffButton_CenterPtTracker;
            this._laserOffButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this._laserOffButton.Corners.All = ((short)(10));
            this._laserOffButton.Corners.LowerLeft = ((short)(10));
            this._laserOffButton.Corners.LowerRight = ((short)(10));
            this._laserOffButton.Corners.UpperLeft = ((short)(10));
            this._laserOffButton.Corners.UpperRight = ((short)(10));
            this._laserOffButton.FillType = CButtonLib.CButton.eFillType.Solid;
            this._laserOffButton.FocalPoints.CenterPtX = 0.4054054F;
            this._laserOffButton.FocalPoints.CenterPtY = 0.76F;
            this._laserOffButton.FocalPoints.FocusPtX = 0F;
            this._laserOffButton.FocalPoints.FocusPtY = 0F;
            _laserOffButton_FocusPtTracker.IsActive = false;
            _laserOffButton_FocusPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker12.TrackerRectangle")));
            this._laserOffButton.FocusPtTracker = _laserOffButton_FocusPtTracker;
            this._laserOffButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._laserOffButton.ForeColor = System.Drawing.Color.Black;
            this._laserOffButton.ImageIndex = 0;
            this._laserOffButton.Location = new System.Drawing.Point(147, 116);
            this._laserOffButton.Name = "_laserOffButton";
            this._laserOffButton.Size = new System.Drawing.Size(74, 25);
            this._laserOffButton.TabIndex = 68;
            this._laserOffButton.Text = "Laser OFF";
            this._laserOffButton.TextShadowShow = false;
            this._laserOffButton.ClickButtonArea += new CButtonLib.CButton.ClickButtonAreaEventHandler(this.OnLaserOffButtonClick);
            // 
            // _laserOnButton
            // 
            this._laserOnButton.BorderColor = System.Drawing.Color.Black;
            _laserOnButton_CenterPtTracker.IsActive = false;
            _laserOnButton_CenterPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker13.TrackerRectangle")));
            this._laserOnButton.CenterPtTracker = _laserOnButton_CenterPtTracker;
            this._laserOnButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this._laserOnButton.Corners.All = ((short)(10));
            this._laserOnButton.Corners.LowerLeft = ((short)(10));
            this._laserOnButton.Corners.LowerRight = ((short)(10));
            this._laserOnButton.Corners.UpperLeft = ((short)(10));
            this._laserOnButton.Corners.UpperRight = ((short)(10));
            this._laserOnButton.FillType = CButtonLib.CButton.eFillType.Solid;
            this._laserOnButton.FocalPoints.CenterPtX = 1F;
            this._laserOnButton.FocalPoints.CenterPtY = 0.6521739F;
            this._laserOnButton.FocalPoints.FocusPtX = 0F;
            this._laserOnButton.FocalPoints.FocusPtY = 0F;
            _laserOnButton_FocusPtTracker.IsActive = false;
            _laserOnButton_FocusPtTracker.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker14.TrackerRectangle")));
            this._laserOnButton.FocusPtTracker = _laserOnButton_FocusPtTracker;
            this._laserOnButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._laserOnButton.ForeColor = System.Drawing.Color.Black;
            this._laserOnButton.ImageIndex = 0;
            this._laserOnButton.Location = new System.Drawing.Point(147, 87);
            this._laserOnButton.Name = "_laserOnButton";
            this._laserOnButton.Size = new System.Drawing.Size(74, 25);
            this._laserOnButton.TabIndex = 67;
            this._laserOnButton.Text = "Laser On";
            this._laserOnButton.TextShadowShow = false;
            this._laserOnButton.ClickButtonArea += new CButtonLib.CButton.ClickButtonAreaEventHandler(this.OnLaserOnButtonClick);
            // 
            // _baudRateDropDown
            // 
            this._baudRateDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._baudRateDropDown.FormattingEnabled = true;
            this._baudRateDropDown.Items.AddRange(new object[] {
            "19200",
            "115200"});
            this._baudRateDropDown.Location = new System.Drawing.Point(212, 149);
            this._baudRateDropDown.Name = "_baudRateDropDown";
            this._baudRateDropDown.Size = new System.Drawing.Size(82, 21);
            this._baudRateDropDown.TabIndex = 76;
            this._baudRateDropDown.Visible = false;
            this._baudRateDropDown.SelectedIndexChanged += new System.EventHandler(this.OnBaudRateChanged);
            // 
            // lbInterlock
            // 
            this.lbInterlock.AutoSize = true;
            this.lbInterlock.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F);
            this.lbInterlock.Location = new System.Drawing.Point(6, 95);
            this.lbInterlock.Name = "lbInterlock";
            this.lbInterlock.Size = new System.Drawing.Size(41, 12);
            this.lbInterlock.TabIndex = 82;
            this.lbInterlock.Text = "Interlock";
            // 
            // _interlockLed
            // 
            this._interlockLed.Location = new System.Drawing.Point(63, 99);
            this._interlockLed.Name = "_interlockLed";
            this._interlockLed.Size = new System.Drawing.Size(8, 8);
            this._interlockLed.TabIndex = 81;
            this._interlockLed.TabStop = false;
            // 
            // powerOnLbl
            // 
            this.powerOnLbl.AutoSize = true;
            this.powerOnLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F);
            this.powerOnLbl.Location = new System.Drawing.Point(6, 31);
            this.powerOnLbl.Name = "powerOnLbl";
            this.powerOnLbl.Size = new System.Drawing.Size(46, 12);
            this.powerOnLbl.TabIndex = 65;
            this.powerOnLbl.Text = "Power On";
            // 
            // _powerOnLed
            // 
            this._powerOnLed.Location = new System.Drawing.Point(63, 35);
            this._powerOnLed.Name = "_powerOnLed";
            this._powerOnLed.Size = new System.Drawing.Size(8, 8);
            this._powerOnLed.TabIndex = 61;
            this._powerOnLed.TabStop = false;
            // 
            // contextMode
            // 
            this.contextMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.contextMode.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMode.Name = "contextMode";
            this.contextMode.Size = new System.Drawing.Size(61, 4);
            // 
            // laserOnLbl
            // 
            this.laserOnLbl.AutoSize = true;
            this.laserOnLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F);
            this.laserOnLbl.Location = new System.Drawing.Point(6, 45);
            this.laserOnLbl.Name = "laserOnLbl";
            this.laserOnLbl.Size = new System.Drawing.Size(42, 12);
            this.laserOnLbl.TabIndex = 66;
            this.laserOnLbl.Text = "Laser On";
            // 
            // _faultLed
            // 
            this._faultLed.Location = new System.Drawing.Point(63, 63);
            this._faultLed.Name = "_faultLed";
            this._faultLed.Size = new System.Drawing.Size(8, 8);
            this._faultLed.TabIndex = 64;
            this._faultLed.TabStop = false;
            // 
            // _commercialNameLabel
            // 
            this._commercialNameLabel.AutoSize = true;
            this._commercialNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this._commercialNameLabel.Location = new System.Drawing.Point(116, 5);
            this._commercialNameLabel.Name = "_commercialNameLabel";
            this._commercialNameLabel.Size = new System.Drawing.Size(19, 13);
            this._commercialNameLabel.TabIndex = 66;
            this._commercialNameLabel.Text = "    ";
            // 
            // errorLbl
            // 
            this.errorLbl.AutoSize = true;
            this.errorLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F);
            this.errorLbl.Location = new System.Drawing.Point(6, 59);
            this.errorLbl.Name = "errorLbl";
            this.errorLbl.Size = new System.Drawing.Size(25, 12);
            this.errorLbl.TabIndex = 68;
            this.errorLbl.Text = "Error";
            // 
            // _laserOnLed
            // 
            this._laserOnLed.Location = new System.Drawing.Point(63, 49);
            this._laserOnLed.Name = "_laserOnLed";
            this._laserOnLed.Size = new System.Drawing.Size(8, 8);
            this._laserOnLed.TabIndex = 62;
            this._laserOnLed.TabStop = false;
            // 
            // _serialNumberLabel
            // 
            this._serialNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this._serialNumberLabel.Location = new System.Drawing.Point(443, 5);
            this._serialNumberLabel.Name = "_serialNumberLabel";
            this._serialNumberLabel.Size = new System.Drawing.Size(49, 13);
            this._serialNumberLabel.TabIndex = 65;
            // 
            // _modelNumberLabel
            // 
            this._modelNumberLabel.AutoSize = true;
            this._modelNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this._modelNumberLabel.Location = new System.Drawing.Point(229, 5);
            this._modelNumberLabel.Name = "_modelNumberLabel";
            this._modelNumberLabel.Size = new System.Drawing.Size(16, 13);
            this._modelNumberLabel.TabIndex = 64;
            this._modelNumberLabel.Text = "   ";
            // 
            // _comPortLabel
            // 
            this._comPortLabel.AutoSize = true;
            this._comPortLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this._comPortLabel.Location = new System.Drawing.Point(60, 5);
            this._comPortLabel.Name = "_comPortLabel";
            this._comPortLabel.Size = new System.Drawing.Size(19, 13);
            this._comPortLabel.TabIndex = 63;
            this._comPortLabel.Text = "    ";
            // 
            // _operatingHoursLabel
            // 
            this._operatingHoursLabel.BackColor = System.Drawing.SystemColors.Control;
            this._operatingHoursLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._operatingHoursLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this._operatingHoursLabel.ForeColor = System.Drawing.Color.Black;
            this._operatingHoursLabel.Location = new System.Drawing.Point(546, 5);
            this._operatingHoursLabel.Name = "_operatingHoursLabel";
            this._operatingHoursLabel.ReadOnly = true;
            this._operatingHoursLabel.Size = new System.Drawing.Size(58, 13);
            this._operatingHoursLabel.TabIndex = 61;
            // 
            // lbOperatingHours
            // 
            this.lbOperatingHours.AutoSize = true;
            this.lbOperatingHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lbOperatingHours.Location = new System.Drawing.Point(492, 5);
            this.lbOperatingHours.Name = "lbOperatingHours";
            this.lbOperatingHours.Size = new System.Drawing.Size(56, 13);
            this.lbOperatingHours.TabIndex = 60;
            this.lbOperatingHours.Text = "Operation:";
            // 
            // lbSerialNumber
            // 
            this.lbSerialNumber.AutoSize = true;
            this.lbSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lbSerialNumber.Location = new System.Drawing.Point(413, 5);
            this.lbSerialNumber.Name = "lbSerialNumber";
            this.lbSerialNumber.Size = new System.Drawing.Size(30, 13);
            this.lbSerialNumber.TabIndex = 59;
            this.lbSerialNumber.Text = "S/N:";
            // 
            // lbModelNumber
            // 
            this.lbModelNumber.AutoSize = true;
            this.lbModelNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lbModelNumber.Location = new System.Drawing.Point(196, 5);
            this.lbModelNumber.Name = "lbModelNumber";
            this.lbModelNumber.Size = new System.Drawing.Size(32, 13);
            this.lbModelNumber.TabIndex = 58;
            this.lbModelNumber.Text = "M/N:";
            // 
            // grpLedStatus
            // 
            this.grpLedStatus.BackColor = System.Drawing.SystemColors.Control;
            this.grpLedStatus.Controls.Add(this.lbInterlock);
            this.grpLedStatus.Controls.Add(this._interlockLed);
            this.grpLedStatus.Controls.Add(this.powerOnLbl);
            this.grpLedStatus.Controls.Add(this._powerOnLed);
            this.grpLedStatus.Controls.Add(this.errorLbl);
            this.grpLedStatus.Controls.Add(this._laserOnLed);
            this.grpLedStatus.Controls.Add(this.laserOnLbl);
            this.grpLedStatus.Controls.Add(this._faultLed);
            this.grpLedStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpLedStatus.Location = new System.Drawing.Point(53, 21);
            this.grpLedStatus.Name = "grpLedStatus";
            this.grpLedStatus.Size = new System.Drawing.Size(88, 120);
            this.grpLedStatus.TabIndex = 55;
            this.grpLedStatus.TabStop = false;
            this.grpLedStatus.Text = "LED Status";
            // 
            // lbLaserNr
            // 
            this.lbLaserNr.AutoSize = true;
            this.lbLaserNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lbLaserNr.Location = new System.Drawing.Point(83, 5);
            this.lbLaserNr.Name = "lbLaserNr";
            this.lbLaserNr.Size = new System.Drawing.Size(0, 13);
            this.lbLaserNr.TabIndex = 62;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(471, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 78;
            this.label2.Text = "Message:";
            // 
            // tbMessage
            // 
            this.tbMessage.BackColor = System.Drawing.SystemColors.Window;
            this.tbMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMessage.ForeColor = System.Drawing.Color.Red;
            this.tbMessage.Location = new System.Drawing.Point(471, 50);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Size = new System.Drawing.Size(145, 91);
            this.tbMessage.TabIndex = 79;
            // 
            // LysaLevel1Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.lbBaud);
            this.Controls.Add(this.WaveLengthContainer);
            this.Controls.Add(this.pnlModeWrapper);
            this.Controls.Add(this._clearFaultButton);
            this.Controls.Add(this._commandsButton);
            this.Controls.Add(this._moreButton);
            this.Controls.Add(this._disconnectButton);
            this.Controls.Add(this._modeButton);
            this.Controls.Add(this._laserOffButton);
            this.Controls.Add(this._laserOnButton);
            this.Controls.Add(this._baudRateDropDown);
            this.Controls.Add(this._commercialNameLabel);
            this.Controls.Add(this._serialNumberLabel);
            this.Controls.Add(this._modelNumberLabel);
            this.Controls.Add(this._comPortLabel);
            this.Controls.Add(this._operatingHoursLabel);
            this.Controls.Add(this.lbOperatingHours);
            this.Controls.Add(this.lbSerialNumber);
            this.Controls.Add(this.lbModelNumber);
            this.Controls.Add(this.grpLedStatus);
            this.Controls.Add(this.lbLaserNr);
            this.Name = "LysaLevel1Control";
            this.Size = new System.Drawing.Size(623, 175);
            this.DoubleClick += new System.EventHandler(this.Level1Control_DoubleClick);
            this.WaveLengthContainer.ResumeLayout(false);
            this.pnlModeWrapper.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._interlockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._powerOnLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._faultLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._laserOnLed)).EndInit();
            this.grpLedStatus.ResumeLayout(false);
            this.grpLedStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Created first in InitializeComponent so that contextMode can be registered with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected Label lbBaud;
        public Panel WaveLengthContainer;
        private Panel pnlWaveLength;
        protected CustomGroupBox pnlModeWrapper;
        protected Panel _modesPanel;
        protected CButtonLib.CButton _clearFaultButton;
        protected CButtonLib.CButton _commandsButton;
        protected CButtonLib.CButton _moreButton;
        protected CButtonLib.CButton _disconnectButton;
        /// <summary>
        /// The mode, on and off buttons are public, so outside code can change their state; the
        /// next ReadAll resets Enabled on the on and off buttons.
        /// </summary>
        public CButtonLib.CButton _modeButton;
        public CButtonLib.CButton _laserOffButton;
        public CButtonLib.CButton _laserOnButton;
        /// <summary>
        /// Hidden from the start and private, so only a change to its selection inside this control
        /// triggers OnBaudRateChanged.
        /// </summary>
        private ComboBox _baudRateDropDown;
        protected Label lbInterlock;
        protected PictureBox _interlockLed;
        protected Label powerOnLbl;
        protected PictureBox _powerOnLed;
        protected ContextMenuStrip contextMode;
        protected Label laserOnLbl;
        protected PictureBox _faultLed;
        public Label _commercialNameLabel;
        protected Label errorLbl;
        protected PictureBox _laserOnLed;
        private Label _serialNumberLabel;
        public Label _modelNumberLabel;
        public Label _comPortLabel;
        /// <summary>
        /// A read-only, borderless text box rather than a Label; it is updated on each
        /// GetOperatingHours response.
        /// </summary>
        private belvoRix.GUIUtils.CustomTextBox _operatingHoursLabel;
        private Label lbOperatingHours;
        private Label lbSerialNumber;
        public Label lbModelNumber;
        /// <summary>
        /// Holds the four LED picture boxes and their caption labels.
        /// </summary>
        public CustomGroupBox grpLedStatus;
        private Label lbLaserNr;
        private Label label2;
        /// <summary>
        /// Multiline with red text; not read-only, so any text the user types is lost on the next
        /// ReadAll.
        /// </summary>
        protected GUIUtils.CustomTextBox tbMessage;
    }
}
