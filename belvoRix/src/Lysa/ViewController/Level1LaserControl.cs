/*
 * Shows one connected laser as a WinForms panel and forwards operator clicks to it. The
 * constructor builds one control and one menu item for each runmode of a known type, fills the
 * identity labels and sets the LEDs gray. After that, the laser's GetCommandCompletedEventHandler
 * drives every refresh through OnLaserGetCommandResponse, which moves the work to the UI thread
 * and picks an update by CommandPath: status responses redraw the LEDs, the buttons, the state
 * label and the progress bar, and settings responses rename the mode group. Click handlers call
 * methods on the laser and refresh only their own buttons, leaving the rest to later responses.
 * The More and CLI windows are kept in fields so at most one of each is open per panel, and
 * Cleanup closes them before DisconnectEvent tells listeners.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using belvoRix.GUI;
using belvoRix.GUI.TorXe;
using belvoRix.GUIUtils;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Lysa.GuiExtensions;
using belvoRix.Lysa.Model;
using Laser = belvoRix.Lysa.Model.Laser;
using Runmode = belvoRix.Lysa.Model.Runmode;
using PulsedRunmode = belvoRix.Logic.Lasers.PulsedRunmode;
using belvoRix.Properties;
using CButtonLib;
using belvoRix.Logic.Lasers;

namespace belvoRix.Lysa.ViewController
{
    /// <summary>
    /// Panel for one connected laser. It reflects status and settings responses and forwards
    /// operator actions to the laser.
    /// </summary>
    public class Level1LaserControl : SynotiaContainer
    {
        #region Fields

        /// <summary>
        /// Raised with a new, empty DisconnectEvent after Cleanup has run, either from the
        /// Disconnect button or from a disconnect request sent by the More window.
        /// </summary>
        public event EventHandler<DisconnectEvent> DisconnectEvent;

        /// <summary>
        /// Passed to every runmode control and child window. Its IsLoggedIn flag decides whether
        /// Cleanup may leave the More window open and whether double-clicking the panel copies
        /// labels.
        /// </summary>
        protected Session _session;
        private Laser _laser;
        /// <summary>
        /// Null while no More window is open. OnMoreButtonClick sets it, and OnLevel2WindowClosed
        /// or Cleanup clears it again, so a non-null value means an existing window to reuse.
        /// </summary>
        protected MoreWindow _moreWindow = null;
        /// <summary>
        /// Follows the same rule for the CLI window: OpenCliWindow creates it once and reuses it,
        /// and OnCliWindowClosed sets it back to null.
        /// </summary>
        protected CliWindow comLogGUI = null;
        /// <summary>
        /// Created only when the laser head is TorXe. It is added to the runmodes panel ahead of
        /// the per-runmode controls.
        /// </summary>
        private PulsedModeLevel1Control _pulsedModeControl = null;

        /// <summary>
        /// Loaded once in the constructor and shared by all four LEDs, so each update only swaps an
        /// image reference.
        /// </summary>
        private Image _ledGrayImage = null,
                      _ledGreenImage = null,
                      _ledOrangeImage = null,
                      _ledRedImage = null;

        #endregion

        protected CustomGroupBox pnlModeWrapper;

        protected Panel _runmodesPanel;

        protected CButtonLib.CButton _clearFaultButton;

        protected CButtonLib.CButton _commandsButton;

        protected CButtonLib.CButton _moreButton;

        protected CButtonLib.CButton _disconnectButton;

        public CButtonLib.CButton _modeButton;

        public CButtonLib.CButton _laserOffButton;

        public CButtonLib.CButton _laserOnButton;

        protected Label lbInterlock;

        protected PictureBox _interlockLed;

        protected Label powerOnLbl;

        protected PictureBox _powerOnLed;

        protected ContextMenuStrip _runmodeContextMenuStrip;

        protected Label laserOnLbl;

        protected PictureBox _faultLed;

        public Label _productNameLabel;

        protected Label errorLbl;

        protected PictureBox _laserOnLed;

        private Label _serialNumberLabel;

        public Label _modelNumberLabel;

        public Label _comPortLabel;

        private Label _operatingHoursLabel;
        private Label _operatingHoursTitleLabel;
        private Label _serialNumberTitleLabel;
        public Label _modelNumberTitleLabel;

        public CustomGroupBox grpLedStatus;
        private Label lbLaserNr;
        private Label _laserStateLabel;
        private GroupBox _laserStateGroupBox;
        protected CButton _unpauseEmissionButton;
        private PictureBox _loadingIndicator;
        protected CButton _pauseEmissionButton;
        private MetroSet_UI.Controls.MetroSetProgressBar _progressBar;
        private Panel _waveLengthIndicatorPanel;
        private Panel _wavelengthTextPanel;
        private ReadingControl _currentReadingControl;
        private ReadingControl _readingControl1;

        /// <summary>
        /// Designer only
        /// </summary>
        [Obsolete("Designer only", true)]
        public Level1LaserControl()
        {
            // Builds only the layout. _laser and _session stay null, so this instance has no laser
            // to show.
            InitializeComponent();
        }

        public Level1LaserControl(Laser laser, Session session)           //Construktorn: Skapar och initierar panelobjekt mfl.
        {                                       //     Argument: Laser som styrs
            // Must run first, because every line below writes to controls that InitializeComponent
            // creates.
            InitializeComponent();

            // Replaces the progress bar background colour that the designer set.
            _progressBar.BackgroundColor = Color.FromArgb(220,220,220);

            _session = session;
            _laser = laser;

            if (DesignMode)
                return;

            // The Disposed handler removes the laser subscription and closes child windows, so a
            // removed panel stops reacting to responses.
            Disposed += LysaLevel1Control_Disposed;

            // From here on, every completed get command on the laser calls
            // OnLaserGetCommandResponse with its CommandPath, possibly from a worker thread.
            _laser.GetCommandCompletedEventHandler += OnLaserGetCommandResponse;

            // Left blank until settings name the selected runmode.
            pnlModeWrapper.Text = "";
            // The pause pair stays hidden until UpdatePauseButtons sees the laser_on state in a
            // status response.
            _pauseEmissionButton.Visible = false;
            _unpauseEmissionButton.Visible = false;

            // The indicator is shown only between a runmode pick in the menu and the next settings
            // response.
            _loadingIndicator.Visible = false;
            // UpdateClearFaultButton shows this button once any response finds the laser in a
            // fault state.
            _clearFaultButton.Visible = false;

            // A wavelength of zero or less hides the colour strip.
            if (laser.WaveLength > 0)
            {
                _waveLengthIndicatorPanel.Visible = true;
            }
            else
            {
                _waveLengthIndicatorPanel.Visible = false;
            }

            if (_laser.Head == LaserHead.TorXe)
            {
                // Only for TorXe: the first runmode must exist and be a PulsedRunmode, or the cast
                // throws.
                _pulsedModeControl = new PulsedModeLevel1Control((PulsedRunmode)(object)laser.Runmodes[0], session);

                _runmodesPanel.Controls.Add(_pulsedModeControl);
            }

            foreach (Runmode runmode in _laser.Runmodes)
            {
                Control control;

                // Checks run in order and the first match wins, so a derived runmode type must be
                // tested before its base type. Runmodes of any other type get neither a control
                // nor a menu item.
                if (runmode is ConstantCurrentRunmode)
                    control = new Level1ConstantCurrentRunmodeControl((ConstantCurrentRunmode)runmode, _session, _laser.CurrentUnit);
                else if (runmode is ConstantPowerRunmode)
                    control = new Level1ConstantPowerRunmodeControl((ConstantPowerRunmode)runmode, _session, _laser.PowerUnit);
                else if (runmode is ConstantReprateRunmode)
                    control = new Level1ConstantReprateRunmodeControl((ConstantReprateRunmode)runmode, _session, _laser.FrequencyUnit);
                else if (runmode is CurrentModulationRunmode)
                    control = new Level1CurrentModulationRunmodeControl((CurrentModulationRunmode)runmode, _session, _laser.CurrentUnit);
                else if (runmode is PowerModulationRunmode)
                    control = new Level1PowerModulationRunmodeControl((PowerModulationRunmode)runmode, _session, _laser.PowerUnit);
                else if (runmode is BurstRunmodeTorXT)
                    control = new Level1BurstRunmodeTorXTControl((BurstRunmodeTorXT)runmode, _session, _laser.CurrentUnit);
                else if (runmode is BurstRunmode)
                    control = new Level1BurstRunmodeControl((BurstRunmode)runmode, _session, _laser.CurrentUnit, _laser.FrequencyUnit);
                else
                    continue;

                // Controls and menu items are added in the order of Runmodes. Runmodes skipped by
                // the type checks therefore appear in neither the panel nor the menu.
                _runmodesPanel.Controls.Add(control);
                var mi = new ToolStripMenuItem();
                mi.Name = runmode.Name;
                mi.Text = runmode.PrettyName;
                // Every item shares one click handler, which tells the items apart by the sender's
                // Name.
                mi.Click += _runmodeContextMenuStrip_Click;
                // The item font comes from the shared registry, not from the menu strip's designer
                // font.
                mi.Font = Registry.Instance.DefaultLabelFont;

                _runmodeContextMenuStrip.Items.Add(mi);

                // Only the selected runmode's control starts visible.
                control.Visible = runmode.Selected;


                // The reading controls are set up inside the runmode loop. They are set up again
                // for each runmode that got a control, and stay hidden if none did.
                if (_laser.HasDeviceProperty(CommandPath.laser1__current__reading))
                {
                    // The delegate reads the device property each time it is called, so the
                    // control shows live values in the laser's current unit.
                    _currentReadingControl.SetupWith(laser, new GuiExtensions.ValueDelegate(() =>
                    {
                        // Converts the cached property to the laser's current unit, formats it in
                        // that unit, and appends the unit name after a space.
                        return _laser.GetDeviceProperty(CommandPath.laser1__current__reading).ToCurrent(_laser.CurrentUnit).ToString(_laser.CurrentUnit) + " " + _laser.CurrentUnit.ToString();
                    }));
                    _currentReadingControl.Visible = true;
                }

                // Power and rep rate share one reading control. Power wins when the laser reports
                // both.
                if (_laser.HasDeviceProperty(CommandPath.laser1__power__reading))
                {
                    _readingControl1.SetupWith(laser, new GuiExtensions.ValueDelegate(() =>
                    {
                        // Built the same way as the current reading, using the power unit.
                        return _laser.GetDeviceProperty(CommandPath.laser1__power__reading).ToPower(_laser.PowerUnit).ToString(_laser.PowerUnit) + " " + _laser.PowerUnit.ToString();
                    }));
                    _readingControl1.Description = "Laser Power:";
                    _readingControl1.Visible = true;
                }
                else if (_laser.HasDeviceProperty(CommandPath.laser1__reprate__reading))
                {
                    _readingControl1.SetupWith(laser, new GuiExtensions.ValueDelegate(() =>
                    {
                        // Built the same way, using the frequency unit.
                        return _laser.GetDeviceProperty(CommandPath.laser1__reprate__reading).ToFrequency(_laser.FrequencyUnit).ToString(_laser.FrequencyUnit) + " " + _laser.FrequencyUnit.ToString();
                    }));
                    _readingControl1.Description = "Rep. Rate:";
                    _readingControl1.Visible = true;
                }

            }

            // The port and model number are written only here. Responses later refresh only the
            // serial number, the operating hours and the product name.
            _comPortLabel.Text = _laser.GetPortName();

            _productNameLabel.Text = _laser.ShortName;

            _ledGrayImage = Resources.LedGray;
            _ledGreenImage = Resources.LedGreen;
            _ledOrangeImage = Resources.LedOrange;
            _ledRedImage = Resources.LedRed;

            // Set the leds to their initial image
            _powerOnLed.Image = _ledGrayImage;
            _laserOnLed.Image = _ledGrayImage;
            _faultLed.Image = _ledGrayImage;
            _interlockLed.Image = _ledGrayImage;

            // Read from the laser's cached device properties while the panel is being built.
            _modelNumberLabel.Text = _laser.GetDeviceProperty(CommandPath.system__model__number);

            _serialNumberLabel.Text = _laser.SerialNumber;

            // Shows the raw property text followed by " h", the same format used when a
            // laser1__hours response arrives.
            _operatingHoursLabel.Text = (_laser.GetDeviceProperty(CommandPath.laser1__hours)) + " h";

            _modeButton.Visible = true;

            // Fills the mode title now. LEDs stay gray and the state stays empty until the first
            // status response.
            UpdateSettingsInGui();
        }

        ~Level1LaserControl()             //Finalize/Destruktor: Kopplar från UpdateGuiDelegate-dispatch
        {
            // Removes the same handler as LysaLevel1Control_Disposed, for an instance that is
            // finalized instead.
            _laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse;
        }

        /// <summary>
        /// Read-only; the laser is fixed for the panel's lifetime by the constructor.
        /// </summary>
        public Laser Laser
        {
            get { return _laser; }
        }



        /*--------------------------------------------------------------------*/

        private void OnLaserGetCommandResponse(CommandPath commandContext)
        {
            // Responses can arrive off the UI thread, or before the handle exists. Without a
            // handle BeginInvoke cannot marshal, so that response is dropped. The update is then
            // expected to come from a later response.
            if (InvokeRequired || !IsHandleCreated)
            {

                // Due to some really fast PC's may reach here before the form handle is created
                if (IsHandleCreated)
                {
                    // The queued call re-enters this method on the UI thread, where InvokeRequired
                    // is false, so the switch below runs there.
                    Action action = () => OnLaserGetCommandResponse(commandContext);
                    // BeginInvoke can throw while the control is being torn down after a
                    // disconnect, so the exception is swallowed and that update is lost.
                    try
                    {
                        // Needs some valid handle otherwise won't delegate
                        BeginInvoke(action);

                        // Just when disconnect is pressed and before the GUI is disposed. Should not cause any harm.
                    }
                    catch
                    {
                    }
                }
                // Returns on both branches, so code below runs only on the UI thread with a
                // handle.
                return;
            }

            // Checked on every response, whatever its path, but written only when the text
            // changed, which avoids a needless relayout.
            if (_serialNumberLabel.Text != _laser.SerialNumber)
            {
                _serialNumberLabel.Text = _laser.SerialNumber;
            }

            // Pairs with ResumeLayout at the end. WinForms counts nested SuspendLayout calls, so
            // the update methods' own suspend and resume pairs lead to a single layout pass here.
            SuspendLayout();

            // Paths not listed, and status__names, change nothing in the switch. The Clear Fault
            // button is still refreshed after it for every response.
            switch (commandContext)
            {
                case CommandPath.status__values:
                    UpdateStatusInGui();
                    break;

                case CommandPath.settings__values:
                    UpdateSettingsInGui();
                    break;

                case CommandPath.laser1__hours:
                    // Uses the same " h" format as the constructor.
                    _operatingHoursLabel.Text = (_laser.GetDeviceProperty(CommandPath.laser1__hours)) + " h";
                    break;

                case CommandPath.system__model__name:
                case CommandPath.system__custom__name:
                    // A model-name or a custom-name response both refresh the label from
                    // ShortName.
                    _productNameLabel.Text = _laser.ShortName;
                    break;

                case CommandPath.status__names:
                    break;
            }

            //Clear fault button
            UpdateClearFaultButton();

            ResumeLayout();
        }

        /// <summary>
        /// Runs for each status__values response. Each step reads the laser's current flags, so the
        /// panel shows the latest status as a whole.
        /// </summary>
        private void UpdateStatusInGui()
        {
            SuspendLayout();
            UpdateLeds();
            UpdateOnOffButtons();
            UpdatePauseButtons();
            UpdateStateLabel();
            ResumeLayout();
        }

        /// <summary>
        /// Settings responses only rename the mode group and hide the loading indicator. The
        /// visibility of runmode controls is not changed here.
        /// </summary>
        private void UpdateSettingsInGui()
        {
            UpdateRunmodesPanel();
        }

        /// <summary>
        /// Virtual, so a derived panel can replace the LED mapping. The interlock LED has no gray
        /// state once a status response arrives: it is green when closed and red otherwise.
        /// </summary>
        protected virtual void UpdateLeds()
        {
            SuspendLayout();

            // Any status response means the laser answered, so power shows green from then on.
            _powerOnLed.Image = _ledGreenImage;

            // Led logic
            _laserOnLed.Image = _laser.EmissionReady ? _ledOrangeImage : _ledGrayImage;
            _faultLed.Image = _laser.HasFault() ? _ledRedImage : _ledGrayImage;
            _interlockLed.Image = _laser.InterlockClosed ? _ledGreenImage : _ledRedImage;

            ResumeLayout();
        }

        protected virtual void UpdateStateLabel()
        {
            // Read once so the empty check and the text conversion below see the same value.
            String stateName = _laser.StateName;

            SuspendLayout();

            // Do nothing until laser status in known
            if (stateName.Length == 0)
            {
                // An empty state name leaves the progress bar as it was and shows only "Unknown".
                _laserStateLabel.Text = "Unknown";
                ResumeLayout();
                return;
            }

            // Drops "Autostart" and puts a space before each capital that is not at a word start,
            // so "AutostartWarmingUp" becomes "Warming Up".
            string newState = System.Text.RegularExpressions.Regex.Replace(stateName.Replace("Autostart", ""), "(\\B[A-Z])", " $1");

            _laserStateLabel.Text = newState;

            // Progress steps add 10 for each stage that applies: key switch and remote count only
            // when enabled, TEC wait always, warm-up only when WarmUpTime is above zero, then
            // laser on. With key switch on, remote off and a warm-up time, the steps are 10, 10,
            // 20, 30, 40, so warming_up shows 30/40 = 75 %. The smallest maximum is 20, so the
            // division below never divides by zero.
            int keyOnState = _laser.KeySwitchEnabled ? 10 : 0;
            int remoteOnState = (_laser.RemoteEnabled ? 10 : 0) + keyOnState;
            int tecMaxState = 10 + remoteOnState;
            int warmingUpState = ((_laser.WarmUpTime > 0) ? 10 : 0) + tecMaxState;
            int laserOnState = 10 + warmingUpState;

            // With key switch and remote both off and no warm-up time, the maximum is 20. Both
            // waiting_for_tecs and warming_up then give 10/20, which is 50 %, and laser_on gives
            // 100 %.
            int progressBarMax = laserOnState;
            int progressBarVal = 0;

            // waiting_for_remote shows the key-on step, the last stage already passed. States not
            // listed leave the bar at 0.
            switch (_laser.StateStereotype)
            {
                case StateStereotype.waiting_for_key_on:
                    progressBarVal = keyOnState;
                    break;
                case StateStereotype.waiting_for_remote:
                    progressBarVal = keyOnState;
                    break;
                case StateStereotype.waiting_for_tecs:
                    progressBarVal = tecMaxState;
                    break;
                case StateStereotype.warming_up:
                    progressBarVal = warmingUpState;
                    break;
                case StateStereotype.laser_on:
                    progressBarVal = laserOnState;
                    break;
                default:
                    break;
            }

            // A fault overrides the state: the bar is filled red. Green is used only when the
            // value reaches the maximum, which is the laser_on state.
            if (!_laser.HasFault())
            {
                // The cast truncates. With key switch on, remote off and no warm-up, the maximum
                // is 30, so waiting_for_key_on gives 10/30 × 100 = 33.3, shown as 33.
                _progressBar.Value = (int)(((float)progressBarVal / (float)progressBarMax) * 100.0f);

                // Equal values happen only in laser_on, because every other stage value is at
                // least 10 below the maximum.
                if (progressBarVal == progressBarMax)
                    _progressBar.ProgressColor = Color.FromArgb(108, 183, 31);
                else
                    _progressBar.ProgressColor = Color.DarkKhaki;
            }
            else
            {
                _progressBar.Value = 100;
                _progressBar.ProgressColor = Color.Red;
            }

            ResumeLayout();
        }

        protected virtual void UpdateRunmodesPanel()
        {
            SuspendLayout();

            // Hides the indicator shown by the runmode menu once new settings arrive.
            _loadingIndicator.Visible = false;

            // If several runmodes report Selected, the last one names the group. If none do, the
            // title keeps its previous text.
            for (int n = 0; n < _laser.Runmodes.Count; n++)
            {
                if (_laser.Runmodes[n].Selected)
                {
                    // PrettyName is the same display text used for the runmode's menu item.
                    pnlModeWrapper.Text = _laser.Runmodes[n].PrettyName;

                }
            }

            ResumeLayout();
        }

        private void UpdateOnOffButtons()
        {
            // Laser On is enabled only while emission is neither imminent nor ready. Laser Off is
            // never disabled here.
            _laserOnButton.Enabled = (!_laser.EmissionImminent && !_laser.EmissionReady);
        }

        private void UpdatePauseButtons()
        {
            SuspendLayout();

            // The pause pair is shown only in laser_on, and exactly one of the two is enabled at a
            // time.
            _pauseEmissionButton.Visible = (_laser.StateStereotype == StateStereotype.laser_on);
            _unpauseEmissionButton.Visible = _pauseEmissionButton.Visible;

            // Enabled follows Paused even while the pair is hidden, so the correct button is
            // active as soon as laser_on reveals them.
            _pauseEmissionButton.Enabled = !_laser.Paused;
            _unpauseEmissionButton.Enabled = !_pauseEmissionButton.Enabled;

            ResumeLayout();
        }

        private void UpdateClearFaultButton()
        {
            // Visibility follows HasFault on each response, so the button hides again once a later
            // response reports no fault.
            if (_laser.HasFault())
            {
                _clearFaultButton.Visible = true;
            }
            else
            {
                _clearFaultButton.Visible = false;
            }
        }



        void _runmodeContextMenuStrip_Click(object sender, EventArgs e)
        {
            // Only the menu items built in the constructor are wired to this handler, so sender is
            // one of those items.
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;

            // The loading indicator is itself a child of _runmodesPanel, so it is hidden here with
            // the runmode controls and must be shown again after this loop, not before.
            foreach (Control ctrl in _runmodesPanel.Controls)
            {
                ctrl.Visible = false;
            }

            SuspendLayout();

            _loadingIndicator.Visible = true;

            // The menu item Name was set to the runmode Name when the menu was built, and that is
            // how the runmode is found again here.
            _laser.Runmode(mi.Name).Select();
            // The title stays empty until a settings response names the newly selected runmode
            // through UpdateRunmodesPanel.
            pnlModeWrapper.Text = "";

            ResumeLayout();

        }





        private void OnModeButtonClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Opens the runmode menu at the click point, relative to the Mode button; any
                // other mouse button is ignored.
                _runmodeContextMenuStrip.Show(_modeButton, e.Location);
            }
        }

        private void OnLaserOnButtonClick(object sender, MouseEventArgs e)
        {
            // With autostart enabled the laser is restarted, not switched on.
            if (_laser.AutostartEnabled)
            {
                // Otherwise the plain on command is sent.
                _laser.Restart();
            }
            else
            {
                _laser.SetLaserOn();
            }

            // Refreshes from the laser's current flags; later status responses correct the button
            // state.
            UpdateOnOffButtons();
        }

        private void OnLaserOffButtonClick(object sender, MouseEventArgs e)
        {
            // Sends the off command, then refreshes the buttons from the laser's current flags.
            _laser.SetLaserOff();

            UpdateOnOffButtons();
        }

        private void _unpauseEmissionButton_Click(object sender, MouseEventArgs e)
        {
            // Setting Paused first lets UpdatePauseButtons swap which button of the pair is
            // enabled at once.
            _laser.Paused = false;
            UpdatePauseButtons();
        }

        private void _pauseEmissionButton_Click(object sender, MouseEventArgs e)
        {
            // Same sequence as unpause, in the other direction.
            _laser.Paused = true;
            UpdatePauseButtons();
        }

        private void OnCommandsButtonClick(object sender, MouseEventArgs e)
        {
            OpenCliWindow();
        }

        private void OnClearFaultButtonClick(object Sender, MouseEventArgs e)
        {
            // The button stays visible until a later response no longer reports a fault.
            _laser.ClearFault();
        }

        private void OnMoreButtonClick(object sender, MouseEventArgs e)
        {
            // Keeps one More window per control: an existing one is restored and activated, not
            // recreated.
            if (_moreWindow != null)
            {
                // A minimized window is restored before Activate, so it actually comes into view.
                if (_moreWindow.WindowState == FormWindowState.Minimized)
                {
                    _moreWindow.WindowState = FormWindowState.Normal;
                }

                _moreWindow.Activate();
                return;
            }

            // These three subscriptions are undone in OnLevel2WindowClosed when the window closes.
            _moreWindow = Registry.Instance.MvcFactory.CreateMoreWindow(_laser, _session);
            _moreWindow.FormClosed += OnLevel2WindowClosed;
            _moreWindow.Level2DisconnectEvent += OnDisconnectRequest;
            _moreWindow.Level2ShowComLogEvent += OnCliWindowOpenRequest;

            // The screen that holds most of this control; only its width is used below.
            Screen screen = Screen.FromControl(this);

            //If this laser on more window should be positioned on the right half of the screen, put it right next to the previously opened laser window instead
            if ((Location.X + Size.Width / 2) < (screen.Bounds.Width / 2))
            {
                _moreWindow.StartPosition = FormStartPosition.Manual;
                // Example: on a screen 1920 wide, w is 970. A previous form at X 100 and width 700
                // gives newLeft 810, so the window opens at X 810, at the previous form's Y.
                int w = screen.Bounds.Width / 2 + 10;
                // Read before Show, so the new window is not yet among the open forms.
                Form prevForm = Application.OpenForms[Application.OpenForms.Count - 1];
                int newLeft = prevForm.Location.X + prevForm.Size.Width + 10;
                int newX = Math.Min(w, newLeft);
                int newY = prevForm.Location.Y;
                _moreWindow.Location = new Point(newX, newY);
            }


            // Shown non-modal, so the panel stays usable while the window is open.
            _moreWindow.Show();
        }



        private void Cleanup()
        {
            // When logged in and an ancestor Level0Form keeps level-2 windows open, the reference
            // is dropped without closing, so the window outlives this control.
            bool closeMoreWindow = true;    // Dont close if connection is forwarded to the level0form sidebar.
            if (_session.IsLoggedIn)
            {
                Control c;
                c = Parent;
                // Walks up the parent chain and stops at the first Level0Form whose
                // KeepLevel2FormOpen returns true.
                while (c != null)
                {
                    if (c is Level0Form && ((Level0Form)c).KeepLevel2FormOpen())
                    {
                        closeMoreWindow = false;
                        if (_moreWindow != null)
                            _moreWindow.FormClosed -= OnLevel2WindowClosed;
                        _moreWindow = null;
                        break;
                    }
                    c = c.Parent;
                }
            }

            // Closing raises FormClosed, whose handler OnLevel2WindowClosed clears _moreWindow.
            if (closeMoreWindow && _moreWindow != null)
            {
                _moreWindow.Close();
            }

            if (comLogGUI != null)
            {
                // Closing raises FormClosed, whose handler OnCliWindowClosed clears comLogGUI.
                comLogGUI.Close();
            }
        }

        private void OnDisconnected(DisconnectEvent e)
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot cause
            // a null call.
            var handler = DisconnectEvent;

            // Listeners receive this panel as the sender.
            if (handler != null)
                handler(this, e);
        }

        private void OnDisconnectButtonClick(object sender, MouseEventArgs e)
        {
            // Child windows are closed before listeners are told, since they may remove and
            // dispose this control.
            Cleanup();
            // A new event object is created for each disconnect.
            OnDisconnected(new DisconnectEvent());
        }
        #region Level 0

        private void OnLevel2WindowClosed(object sender, FormClosedEventArgs e)
        {
            // Unhooks and clears the reference so the next More click creates a fresh window.
            _moreWindow.FormClosed -= OnLevel2WindowClosed;
            _moreWindow.Level2DisconnectEvent -= OnDisconnectRequest;
            _moreWindow.Level2ShowComLogEvent -= OnCliWindowOpenRequest;
            _moreWindow = null;
        }

        #endregion

        #region Event handling

        public delegate void DisconnectLevel2(object objSender, MoreWindowDisconnectEvent dataReceivedEventArgs);
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        public delegate void Level2ShowComLog(object objSender, MoreWindowShowCliWindowEvent showComLogEventArgs);
        public delegate void UpdateGuiDelegate(CommandPath commandContext);

        private void OnDisconnectRequest(object sender, MoreWindowDisconnectEvent e)
        {
            // From another thread, the call is re-posted to the UI thread with the same sender and
            // event, and the second pass does the work.
            if (InvokeRequired)
            {
                var d = new DisconnectLevel2(OnDisconnectRequest);
                BeginInvoke(d, new object[] { sender, e });
                return;
            }

            // Same order as the Disconnect button: child windows are closed, then listeners are
            // told.
            Cleanup();
            OnDisconnected(new DisconnectEvent());
        }
        #endregion

        private void OnCliWindowOpenRequest(object sender, MoreWindowShowCliWindowEvent e)
        {
            if (InvokeRequired)
            {
                // Same re-posting to the UI thread as OnDisconnectRequest.
                var d = new Level2ShowComLog(OnCliWindowOpenRequest);
                BeginInvoke(d, new object[] { sender, e });
                return;
            }

            // Shares the single-window handling of the Commands button.
            OpenCliWindow();
        }

        private void OnCliWindowClosed(object sender, FormClosedEventArgs e)
        {
            // Unhooks the handler and clears the field, so the next request builds a new CLI
            // window.
            comLogGUI.FormClosed -= OnCliWindowClosed;
            comLogGUI = null;
        }

        private void Level1Control_DoubleClick(object sender, EventArgs e)
        {
            // Only logged-in sessions can copy the labels.
            if (_session.IsLoggedIn)
                Clipboard.SetText(GenerateJiraIssueLabelsForLaser(_laser));
        }

        private void LysaLevel1Control_Disposed(object sender, EventArgs e)
        {
            // Stops response handling first, so no update reaches controls that are being
            // disposed, then closes child windows.
            _laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse;
            Cleanup();
        }






        private void OpenCliWindow()
        {
            // If this is the second time OpenComLog has been clicked, all there needs to be done is to make the
            // existing form comlogGUI appear; re-using comlogGUI...
            if (comLogGUI != null)
            {
                // A minimized window is restored before it is brought to the front.
                if (comLogGUI.WindowState == FormWindowState.Minimized)
                {
                    comLogGUI.WindowState = FormWindowState.Normal;
                }

                comLogGUI.Show();
                comLogGUI.BringToFront();
            }
            else          // First guest: Must create a form...
            {
                //Create a new Command Dialog for the selected laser.
                try
                {
                    // Any exception while creating, placing or showing the window is logged and
                    // leaves the panel unchanged.
                    comLogGUI = new CliWindow(_laser, _session);
                    comLogGUI.FormClosed += OnCliWindowClosed;

                    // Centres the window over the parent form. A parent at (100,100) sized 800x600
                    // and a window of 400x300 give (300,250).
                    comLogGUI.Location = new Point(ParentForm.Location.X + (ParentForm.Size.Width - comLogGUI.Size.Width) / 2,
                        ParentForm.Location.Y + ((ParentForm.Size.Height - comLogGUI.Size.Height) / 2));
                    comLogGUI.Show();
                }
                catch
                {
                    CustomPrints.OutputLogging("Laser type not supported", _laser);
                }
            }
        }

        /// <summary>
        /// Builds one label per line from the platform, the head and each prefix of the firmware
        /// version. A null laser gives "Unknown".
        /// </summary>
        public static String GenerateJiraIssueLabelsForLaser(Laser laser)
        {
            if (laser == null)
                return "Unknown";

            String result = "";

            // Spaces are removed from the platform and head names so each fits on one line as a
            // single token.
            result += laser.Type.PlatformName().Replace(" ", "") + "\r\n";
            result += laser.Type.HeadName().ToString().Replace(" ", "") + "\r\n";

            // The part before the first '/' is the project; the part after it is a dotted version.
            // Any further '/' parts are ignored.
            String[] firmwareParts = laser.FirmwareVersion.Split('/');

            String project = firmwareParts[0] + "/";
            result += firmwareParts[0] + "/*" + "\r\n";

            String[] vParts = firmwareParts[1].Split('.');

            // For "ABC/1.2.3" this adds "ABC/1.*", "ABC/1.2.*" and then "ABC/1.2.3": every prefix
            // except the last ends in ".*" and a line break.
            for (int j = 0; j < vParts.Length; j++)
            {
                bool lastV = ((j + 1) >= vParts.Length); //true if we've got to the last version identifier

                //build an identifier by back-stepping from the last up to the last but one
                String vId = project;
                for (int i = 0; i <= j; i++)
                {
                    bool lv = ((i + 1) >= vParts.Length); //true if we've got to the last version identifier when iterating up

                    vId += vParts[i] + (lv == true ? "" : ".");
                }

                result += vId + (lastV == true ? "" : "*" + "\r\n");
            }

            // The last version line has no line break after it.
            return result;
        }


        private void _wavelengthTextPanel_Paint(object sender, PaintEventArgs e)
        {

            // Centres the text along the strip's length once the graphics are rotated.
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Near;

            FontFamily fontFamily = new FontFamily("Segoe UI");
            float fontSize = 10.0f;


            Font font =
              new Font(fontFamily, fontSize, FontStyle.Regular, GraphicsUnit.Point);
            Brush drawBrush = new SolidBrush(Color.FromArgb(100, 100, 100));

            // The visible clip size of the text panel; the transforms below use it to place the
            // rotated text.
            SizeF size = e.Graphics.VisibleClipBounds.Size;

            // Moving the origin to the bottom and rotating by 270 degrees makes the text read from
            // bottom to top. Width and height are swapped in the layout rectangle for the same
            // reason.
            e.Graphics.TranslateTransform(0, size.Height);
            e.Graphics.RotateTransform(270);
            e.Graphics.DrawString(_laser.WaveLength.ToString() + " nm", font, drawBrush,
                                  new RectangleF(0, 0, size.Height, size.Width), sf);

            // Restores the default transform on this Graphics once the text is drawn.
            e.Graphics.ResetTransform();
        }

        private void _waveLengthColorPanel_Paint(object sender, PaintEventArgs e)
        {
            var color = WaveLength2Color.getColor(_laser.WaveLength);

            // Vertical gradient from this control's background to the colour for the laser's
            // wavelength.
            System.Drawing.Drawing2D.LinearGradientBrush backGroundBrush =
                new System.Drawing.Drawing2D.LinearGradientBrush(
                    _waveLengthIndicatorPanel.ClientRectangle, this.BackColor,
                    color, 90);

            // The gradient is laid out over the panel's rectangle at 90 degrees, so it runs from
            // this control's back colour at the top to the wavelength colour at the bottom. The
            // fill is clipped to the panel being painted.
            e.Graphics.FillRectangle(backGroundBrush, this.ClientRectangle);
        }

        private void _modelNumberLabel_DoubleClick(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on an empty string.
            if (!String.IsNullOrEmpty(_modelNumberLabel.Text))
                Clipboard.SetText(_modelNumberLabel.Text, TextDataFormat.Text);
        }

        private void _serialNumberLabel_DoubleClick(object sender, EventArgs e)
        {
            // Same empty-text guard as the model number copy.
            if (!String.IsNullOrEmpty(_serialNumberLabel.Text))
                Clipboard.SetText(_serialNumberLabel.Text, TextDataFormat.Text);
        }


        #region Windows.Form Designer Support

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components also owns the runmode context menu, because that menu was created with
            // it, so the menu is disposed here too.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class disposes the child controls.
            base.Dispose(disposing);
        }

        #region Designer code

        /// <summary>
        /// Creates and places every child and wires each button's ClickButtonArea event to the
        /// handlers above. Starting values such as the "Mode Settings" title and a progress value
        /// of 57 are replaced by the constructor or by the first responses.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Level1LaserControl));
            DesignerRectTracker designerRectTracker1 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker2 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker3 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker4 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker5 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker6 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker7 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker8 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker9 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker10 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker11 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker12 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker13 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker14 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker15 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker16 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker17 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker18 = new DesignerRectTracker();
            pnlModeWrapper = new CustomGroupBox();
            _runmodesPanel = new Panel();
            _loadingIndicator = new PictureBox();
            _clearFaultButton = new CButtonLib.CButton();
            _commandsButton = new CButtonLib.CButton();
            _moreButton = new CButtonLib.CButton();
            _disconnectButton = new CButtonLib.CButton();
            _modeButton = new CButtonLib.CButton();
            _laserOffButton = new CButtonLib.CButton();
            _laserOnButton = new CButtonLib.CButton();
            lbInterlock = new Label();
            _interlockLed = new PictureBox();
            powerOnLbl = new Label();
            _powerOnLed = new PictureBox();
            _runmodeContextMenuStrip = new ContextMenuStrip(components);
            laserOnLbl = new Label();
            _faultLed = new PictureBox();
            _productNameLabel = new Label();
            errorLbl = new Label();
            _laserOnLed = new PictureBox();
            _serialNumberLabel = new Label();
            _modelNumberLabel = new Label();
            _comPortLabel = new Label();
            _operatingHoursLabel = new Label();
            _operatingHoursTitleLabel = new Label();
            _serialNumberTitleLabel = new Label();
            _modelNumberTitleLabel = new Label();
            grpLedStatus = new CustomGroupBox();
            lbLaserNr = new Label();
            _laserStateLabel = new Label();
            _laserStateGroupBox = new GroupBox();
            _progressBar = new MetroSet_UI.Controls.MetroSetProgressBar();
            _unpauseEmissionButton = new CButton();
            _pauseEmissionButton = new CButton();
            _waveLengthIndicatorPanel = new Panel();
            _wavelengthTextPanel = new Panel();
            _currentReadingControl = new ReadingControl();
            _readingControl1 = new ReadingControl();
            pnlModeWrapper.SuspendLayout();
            _runmodesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._loadingIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._interlockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._powerOnLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._faultLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._laserOnLed)).BeginInit();
            grpLedStatus.SuspendLayout();
            _laserStateGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // pnlModeWrapper
            // 
            pnlModeWrapper.Controls.Add(_runmodesPanel);
            pnlModeWrapper.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            pnlModeWrapper.Location = new Point(229, 25);
            pnlModeWrapper.Name = "pnlModeWrapper";
            pnlModeWrapper.Size = new Size(222, 115);
            pnlModeWrapper.TabIndex = 74;
            pnlModeWrapper.TabStop = false;
            pnlModeWrapper.Text = "Mode Settings";
            // 
            // _runmodesPanel
            // 
            _runmodesPanel.Controls.Add(_loadingIndicator);
            _runmodesPanel.Font = new Font("Microsoft Sans Serif", 8.25f);
            _runmodesPanel.Location = new Point(6, 13);
            _runmodesPanel.Name = "_runmodesPanel";
            _runmodesPanel.Size = new Size(210, 96);
            _runmodesPanel.TabIndex = 4;
            // 
            // _loadingIndicator
            // 
            _loadingIndicator.BackgroundImageLayout = ImageLayout.Stretch;
            _loadingIndicator.Image = Resources.small_loading;
            _loadingIndicator.InitialImage = null;
            _loadingIndicator.Location = new Point(95, 36);
            _loadingIndicator.Name = "_loadingIndicator";
            _loadingIndicator.Size = new Size(25, 25);
            _loadingIndicator.SizeMode = PictureBoxSizeMode.StretchImage;
            _loadingIndicator.TabIndex = 0;
            _loadingIndicator.TabStop = false;
            // 
            // _clearFaultButton
            // 
            _clearFaultButton.BorderColor = Color.FromArgb(63, 164, 196);
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            _clearFaultButton.CenterPtTracker = designerRectTracker1;
            _clearFaultButton.ColorFillSolid = Color.FromArgb(73, 194, 246);
            _clearFaultButton.Corners.All = ((short)(0));
            _clearFaultButton.Corners.LowerLeft = ((short)(0));
            _clearFaultButton.Corners.LowerRight = ((short)(0));
            _clearFaultButton.Corners.UpperLeft = ((short)(0));
            _clearFaultButton.Corners.UpperRight = ((short)(0));
            _clearFaultButton.FillType = CButton.eFillType.Solid;
            _clearFaultButton.FocalPoints.CenterPtX = 0.515625F;
            _clearFaultButton.FocalPoints.CenterPtY = 1F;
            _clearFaultButton.FocalPoints.FocusPtX = 0F;
            _clearFaultButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            _clearFaultButton.FocusPtTracker = designerRectTracker2;
            _clearFaultButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _clearFaultButton.ForeColor = Color.FromArgb(3, 54, 66);
            _clearFaultButton.ImageIndex = 0;
            _clearFaultButton.Location = new Point(443, 145);
            _clearFaultButton.Name = "_clearFaultButton";
            _clearFaultButton.Size = new Size(76, 25);
            _clearFaultButton.TabIndex = 73;
            _clearFaultButton.Text = "Clear Fault";
            _clearFaultButton.TextShadowShow = false;
            _clearFaultButton.Visible = false;
            _clearFaultButton.ClickButtonArea += OnClearFaultButtonClick;
            // 
            // _commandsButton
            // 
            _commandsButton.BorderColor = Color.FromArgb(63, 164, 196);
            designerRectTracker3.IsActive = false;
            designerRectTracker3.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
            _commandsButton.CenterPtTracker = designerRectTracker3;
            _commandsButton.ColorFillSolid = Color.FromArgb(73, 194, 246);
            _commandsButton.Corners.All = ((short)(0));
            _commandsButton.Corners.LowerLeft = ((short)(0));
            _commandsButton.Corners.LowerRight = ((short)(0));
            _commandsButton.Corners.UpperLeft = ((short)(0));
            _commandsButton.Corners.UpperRight = ((short)(0));
            _commandsButton.FillType = CButton.eFillType.Solid;
            _commandsButton.FocalPoints.CenterPtX = 0.515625F;
            _commandsButton.FocalPoints.CenterPtY = 1F;
            _commandsButton.FocalPoints.FocusPtX = 0F;
            _commandsButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker4.IsActive = false;
            designerRectTracker4.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
            _commandsButton.FocusPtTracker = designerRectTracker4;
            _commandsButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _commandsButton.ForeColor = Color.FromArgb(3, 54, 66);
            _commandsButton.ImageIndex = 0;
            _commandsButton.Location = new Point(366, 145);
            _commandsButton.Name = "_commandsButton";
            _commandsButton.Size = new Size(72, 25);
            _commandsButton.TabIndex = 72;
            _commandsButton.Text = "Commands";
            _commandsButton.TextShadowShow = false;
            _commandsButton.ClickButtonArea += OnCommandsButtonClick;
            // 
            // _moreButton
            // 
            _moreButton.BorderColor = Color.FromArgb(63, 164, 196);
            designerRectTracker5.IsActive = false;
            designerRectTracker5.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker5.TrackerRectangle")));
            _moreButton.CenterPtTracker = designerRectTracker5;
            _moreButton.ColorFillSolid = Color.FromArgb(73, 194, 246);
            _moreButton.Corners.All = ((short)(0));
            _moreButton.Corners.LowerLeft = ((short)(0));
            _moreButton.Corners.LowerRight = ((short)(0));
            _moreButton.Corners.UpperLeft = ((short)(0));
            _moreButton.Corners.UpperRight = ((short)(0));
            _moreButton.FillType = CButton.eFillType.Solid;
            _moreButton.FocalPoints.CenterPtX = 0.515625F;
            _moreButton.FocalPoints.CenterPtY = 1F;
            _moreButton.FocalPoints.FocusPtX = 0F;
            _moreButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker6.IsActive = false;
            designerRectTracker6.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker6.TrackerRectangle")));
            _moreButton.FocusPtTracker = designerRectTracker6;
            _moreButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _moreButton.ForeColor = Color.FromArgb(3, 54, 66);
            _moreButton.ImageIndex = 0;
            _moreButton.Location = new Point(525, 145);
            _moreButton.Name = "_moreButton";
            _moreButton.Size = new Size(64, 25);
            _moreButton.TabIndex = 71;
            _moreButton.Text = "More";
            _moreButton.TextShadowShow = false;
            _moreButton.ClickButtonArea += OnMoreButtonClick;
            // 
            // _disconnectButton
            // 
            _disconnectButton.BorderColor = Color.FromArgb(63, 164, 196);
            designerRectTracker7.IsActive = false;
            designerRectTracker7.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker7.TrackerRectangle")));
            _disconnectButton.CenterPtTracker = designerRectTracker7;
            _disconnectButton.ColorFillSolid = Color.FromArgb(73, 194, 246);
            _disconnectButton.Corners.All = ((short)(0));
            _disconnectButton.Corners.LowerLeft = ((short)(0));
            _disconnectButton.Corners.LowerRight = ((short)(0));
            _disconnectButton.Corners.UpperLeft = ((short)(0));
            _disconnectButton.Corners.UpperRight = ((short)(0));
            _disconnectButton.FillType = CButton.eFillType.Solid;
            _disconnectButton.FocalPoints.CenterPtX = 0.515625F;
            _disconnectButton.FocalPoints.CenterPtY = 1F;
            _disconnectButton.FocalPoints.FocusPtX = 0F;
            _disconnectButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker8.IsActive = false;
            designerRectTracker8.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker8.TrackerRectangle")));
            _disconnectButton.FocusPtTracker = designerRectTracker8;
            _disconnectButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _disconnectButton.ForeColor = Color.FromArgb(3, 54, 66);
            _disconnectButton.ImageIndex = 0;
            _disconnectButton.Location = new Point(595, 145);
            _disconnectButton.Name = "_disconnectButton";
            _disconnectButton.Size = new Size(75, 25);
            _disconnectButton.TabIndex = 70;
            _disconnectButton.Text = "Disconnect";
            _disconnectButton.TextShadowShow = false;
            _disconnectButton.ClickButtonArea += OnDisconnectButtonClick;
            // 
            // _modeButton
            // 
            _modeButton.BorderColor = Color.FromArgb(63, 164, 196);
            designerRectTracker9.IsActive = false;
            designerRectTracker9.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker9.TrackerRectangle")));
            _modeButton.CenterPtTracker = designerRectTracker9;
            _modeButton.ColorFillSolid = Color.FromArgb(73, 194, 246);
            _modeButton.Corners.All = ((short)(0));
            _modeButton.Corners.LowerLeft = ((short)(0));
            _modeButton.Corners.LowerRight = ((short)(0));
            _modeButton.Corners.UpperLeft = ((short)(0));
            _modeButton.Corners.UpperRight = ((short)(0));
            _modeButton.FillType = CButton.eFillType.Solid;
            _modeButton.FocalPoints.CenterPtX = 0.515625F;
            _modeButton.FocalPoints.CenterPtY = 1F;
            _modeButton.FocalPoints.FocusPtX = 0F;
            _modeButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker10.IsActive = false;
            designerRectTracker10.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker10.TrackerRectangle")));
            _modeButton.FocusPtTracker = designerRectTracker10;
            _modeButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _modeButton.ForeColor = Color.FromArgb(3, 54, 66);
            _modeButton.ImageIndex = 0;
            _modeButton.Location = new Point(147, 31);
            _modeButton.Name = "_modeButton";
            _modeButton.Size = new Size(74, 25);
            _modeButton.TabIndex = 69;
            _modeButton.Text = "Mode";
            _modeButton.TextShadowShow = false;
            _modeButton.ClickButtonArea += OnModeButtonClick;
            // 
            // _laserOffButton
            // 
            _laserOffButton.BorderColor = Color.FromArgb(63, 164, 196);
            designerRectTracker11.IsActive = false;
            designerRectTracker11.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker11.TrackerRectangle")));
            _laserOffButton.CenterPtTracker = designerRectTracker11;
            _laserOffButton.ColorFillSolid = Color.FromArgb(73, 194, 246);
            _laserOffButton.Corners.All = ((short)(0));
            _laserOffButton.Corners.LowerLeft = ((short)(0));
            _laserOffButton.Corners.LowerRight = ((short)(0));
            _laserOffButton.Corners.UpperLeft = ((short)(0));
            _laserOffButton.Corners.UpperRight = ((short)(0));
            _laserOffButton.FillType = CButton.eFillType.Solid;
            _laserOffButton.FocalPoints.CenterPtX = 0.4054054F;
            _laserOffButton.FocalPoints.CenterPtY = 0.76F;
            _laserOffButton.FocalPoints.FocusPtX = 0F;
            _laserOffButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker12.IsActive = false;
            designerRectTracker12.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker12.TrackerRectangle")));
            _laserOffButton.FocusPtTracker = designerRectTracker12;
            _laserOffButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _laserOffButton.ForeColor = Color.FromArgb(3, 54, 66);
            _laserOffButton.ImageIndex = 0;
            _laserOffButton.Location = new Point(147, 87);
            _laserOffButton.Name = "_laserOffButton";
            _laserOffButton.Size = new Size(74, 25);
            _laserOffButton.TabIndex = 68;
            _laserOffButton.Text = "Laser OFF";
            _laserOffButton.TextShadowShow = false;
            _laserOffButton.ClickButtonArea += OnLaserOffButtonClick;
            // 
            // _laserOnButton
            // 
            _laserOnButton.BorderColor = Color.FromArgb(63, 164, 196);
            designerRectTracker13.IsActive = true;
            designerRectTracker13.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker13.TrackerRectangle")));
            _laserOnButton.CenterPtTracker = designerRectTracker13;
            _laserOnButton.ColorFillSolid = Color.FromArgb(73, 194, 246);
            _laserOnButton.Corners.All = ((short)(0));
            _laserOnButton.Corners.LowerLeft = ((short)(0));
            _laserOnButton.Corners.LowerRight = ((short)(0));
            _laserOnButton.Corners.UpperLeft = ((short)(0));
            _laserOnButton.Corners.UpperRight = ((short)(0));
            _laserOnButton.FillType = CButton.eFillType.Solid;
            _laserOnButton.FocalPoints.CenterPtX = 1F;
            _laserOnButton.FocalPoints.CenterPtY = 0.6521739F;
            _laserOnButton.FocalPoints.FocusPtX = 0F;
            _laserOnButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker14.IsActive = false;
            designerRectTracker14.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker14.TrackerRectangle")));
            _laserOnButton.FocusPtTracker = designerRectTracker14;
            _laserOnButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _laserOnButton.ForeColor = Color.FromArgb(3, 54, 66);
            _laserOnButton.ImageIndex = 0;
            _laserOnButton.Location = new Point(147, 59);
            _laserOnButton.Name = "_laserOnButton";
            _laserOnButton.Size = new Size(74, 25);
            _laserOnButton.TabIndex = 67;
            _laserOnButton.Text = "Laser On";
            _laserOnButton.TextShadowShow = false;
            _laserOnButton.ClickButtonArea += OnLaserOnButtonClick;
            // 
            // lbInterlock
            // 
            lbInterlock.AutoSize = true;
            lbInterlock.Font = new Font("Segoe UI", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lbInterlock.Location = new Point(6, 95);
            lbInterlock.Name = "lbInterlock";
            lbInterlock.Size = new Size(38, 12);
            lbInterlock.TabIndex = 82;
            lbInterlock.Text = "Interlock";
            // 
            // _interlockLed
            // 
            _interlockLed.Location = new Point(63, 99);
            _interlockLed.Name = "_interlockLed";
            _interlockLed.Size = new Size(8, 8);
            _interlockLed.TabIndex = 81;
            _interlockLed.TabStop = false;
            // 
            // powerOnLbl
            // 
            powerOnLbl.AutoSize = true;
            powerOnLbl.Font = new Font("Segoe UI", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            powerOnLbl.Location = new Point(6, 31);
            powerOnLbl.Name = "powerOnLbl";
            powerOnLbl.Size = new Size(44, 12);
            powerOnLbl.TabIndex = 65;
            powerOnLbl.Text = "Power On";
            // 
            // _powerOnLed
            // 
            _powerOnLed.Location = new Point(63, 35);
            _powerOnLed.Name = "_powerOnLed";
            _powerOnLed.Size = new Size(8, 8);
            _powerOnLed.TabIndex = 61;
            _powerOnLed.TabStop = false;
            // 
            // _runmodeContextMenuStrip
            // 
            _runmodeContextMenuStrip.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _runmodeContextMenuStrip.ImageScalingSize = new Size(20, 20);
            _runmodeContextMenuStrip.Name = "contextMode";
            _runmodeContextMenuStrip.Size = new Size(61, 4);
            // 
            // laserOnLbl
            // 
            laserOnLbl.AutoSize = true;
            laserOnLbl.Font = new Font("Segoe UI", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            laserOnLbl.Location = new Point(6, 45);
            laserOnLbl.Name = "laserOnLbl";
            laserOnLbl.Size = new Size(40, 12);
            laserOnLbl.TabIndex = 66;
            laserOnLbl.Text = "Laser On";
            // 
            // _faultLed
            // 
            _faultLed.Location = new Point(63, 63);
            _faultLed.Name = "_faultLed";
            _faultLed.Size = new Size(8, 8);
            _faultLed.TabIndex = 64;
            _faultLed.TabStop = false;
            // 
            // _productNameLabel
            // 
            _productNameLabel.AutoSize = true;
            _productNameLabel.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _productNameLabel.Location = new Point(45, 5);
            _productNameLabel.Name = "_commercialNameLabel";
            _productNameLabel.Size = new Size(19, 15);
            _productNameLabel.TabIndex = 66;
            _productNameLabel.Text = "    ";
            // 
            // errorLbl
            // 
            errorLbl.AutoSize = true;
            errorLbl.Font = new Font("Segoe UI", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            errorLbl.Location = new Point(6, 59);
            errorLbl.Name = "errorLbl";
            errorLbl.Size = new Size(24, 12);
            errorLbl.TabIndex = 68;
            errorLbl.Text = "Error";
            // 
            // _laserOnLed
            // 
            _laserOnLed.Location = new Point(63, 49);
            _laserOnLed.Name = "_laserOnLed";
            _laserOnLed.Size = new Size(8, 8);
            _laserOnLed.TabIndex = 62;
            _laserOnLed.TabStop = false;
            // 
            // _serialNumberLabel
            // 
            _serialNumberLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _serialNumberLabel.ForeColor = Color.FromArgb(80, 80, 80);
            _serialNumberLabel.Location = new Point(440, 5);
            _serialNumberLabel.Name = "_serialNumberLabel";
            _serialNumberLabel.Size = new Size(55, 13);
            _serialNumberLabel.TabIndex = 65;
            _serialNumberLabel.DoubleClick += _serialNumberLabel_DoubleClick;
            // 
            // _modelNumberLabel
            // 
            _modelNumberLabel.AutoSize = true;
            _modelNumberLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _modelNumberLabel.ForeColor = Color.FromArgb(80, 80, 80);
            _modelNumberLabel.Location = new Point(245, 5);
            _modelNumberLabel.Name = "_modelNumberLabel";
            _modelNumberLabel.Size = new Size(16, 15);
            _modelNumberLabel.TabIndex = 64;
            _modelNumberLabel.Text = "   ";
            _modelNumberLabel.DoubleClick += _modelNumberLabel_DoubleClick;
            // 
            // _comPortLabel
            // 
            _comPortLabel.AutoSize = true;
            _comPortLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _comPortLabel.ForeColor = Color.FromArgb(80, 80, 80);
            _comPortLabel.Location = new Point(145, 5);
            _comPortLabel.Name = "_comPortLabel";
            _comPortLabel.Size = new Size(19, 15);
            _comPortLabel.TabIndex = 63;
            _comPortLabel.Text = "    ";
            // 
            // _operatingHoursLabel
            // 
            _operatingHoursLabel.BackColor = Color.FromArgb(240, 240, 240);
            _operatingHoursLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _operatingHoursLabel.ForeColor = Color.FromArgb(80, 80, 80);
            _operatingHoursLabel.Location = new Point(608, 5);
            _operatingHoursLabel.Name = "_operatingHoursLabel";
            _operatingHoursLabel.Size = new Size(60, 16);
            _operatingHoursLabel.TabIndex = 61;
            // 
            // _operatingHoursTitleLabel
            // 
            _operatingHoursTitleLabel.AutoSize = true;
            _operatingHoursTitleLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _operatingHoursTitleLabel.ForeColor = Color.FromArgb(80, 80, 80);
            _operatingHoursTitleLabel.Location = new Point(546, 5);
            _operatingHoursTitleLabel.Name = "_operatingHoursTitleLabel";
            _operatingHoursTitleLabel.Size = new Size(63, 15);
            _operatingHoursTitleLabel.TabIndex = 60;
            _operatingHoursTitleLabel.Text = "Operation:";
            // 
            // _serialNumberTitleLabel
            // 
            _serialNumberTitleLabel.AutoSize = true;
            _serialNumberTitleLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _serialNumberTitleLabel.ForeColor = Color.FromArgb(80, 80, 80);
            _serialNumberTitleLabel.Location = new Point(413, 5);
            _serialNumberTitleLabel.Name = "_serialNumberTitleLabel";
            _serialNumberTitleLabel.Size = new Size(30, 15);
            _serialNumberTitleLabel.TabIndex = 59;
            _serialNumberTitleLabel.Text = "S/N:";
            // 
            // _modelNumberTitleLabel
            // 
            _modelNumberTitleLabel.AutoSize = true;
            _modelNumberTitleLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _modelNumberTitleLabel.ForeColor = Color.FromArgb(80, 80, 80);
            _modelNumberTitleLabel.Location = new Point(213, 5);
            _modelNumberTitleLabel.Name = "_modelNumberTitleLabel";
            _modelNumberTitleLabel.Size = new Size(35, 15);
            _modelNumberTitleLabel.TabIndex = 58;
            _modelNumberTitleLabel.Text = "M/N:";
            // 
            // grpLedStatus
            // 
            grpLedStatus.BackColor = SystemColors.Control;
            grpLedStatus.Controls.Add(lbInterlock);
            grpLedStatus.Controls.Add(_interlockLed);
            grpLedStatus.Controls.Add(powerOnLbl);
            grpLedStatus.Controls.Add(_powerOnLed);
            grpLedStatus.Controls.Add(errorLbl);
            grpLedStatus.Controls.Add(_laserOnLed);
            grpLedStatus.Controls.Add(laserOnLbl);
            grpLedStatus.Controls.Add(_faultLed);
            grpLedStatus.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            grpLedStatus.Location = new Point(49, 25);
            grpLedStatus.Name = "grpLedStatus";
            grpLedStatus.Size = new Size(88, 115);
            grpLedStatus.TabIndex = 55;
            grpLedStatus.TabStop = false;
            grpLedStatus.Text = "LED Status";
            // 
            // lbLaserNr
            // 
            lbLaserNr.AutoSize = true;
            lbLaserNr.Font = new Font("Microsoft Sans Serif", 8F);
            lbLaserNr.Location = new Point(83, 5);
            lbLaserNr.Name = "lbLaserNr";
            lbLaserNr.Size = new Size(0, 13);
            lbLaserNr.TabIndex = 62;
            // 
            // _laserStateLabel
            // 
            _laserStateLabel.BackColor = Color.White;
            _laserStateLabel.Font = new Font("Consolas", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _laserStateLabel.Location = new Point(6, 16);
            _laserStateLabel.Name = "_laserStateLabel";
            _laserStateLabel.Size = new Size(195, 22);
            _laserStateLabel.TabIndex = 83;
            _laserStateLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // _laserStateGroupBox
            // 
            _laserStateGroupBox.Controls.Add(_progressBar);
            _laserStateGroupBox.Controls.Add(_laserStateLabel);
            _laserStateGroupBox.Font = new Font("Segoe UI", 8.25f);
            _laserStateGroupBox.Location = new Point(456, 25);
            _laserStateGroupBox.Name = "_laserStateGroupBox";
            _laserStateGroupBox.Size = new Size(207, 115);
            _laserStateGroupBox.TabIndex = 84;
            _laserStateGroupBox.TabStop = false;
            _laserStateGroupBox.Text = "Laser State";
            // 
            // _progressBar
            // 
            _progressBar.BackgroundColor = Color.FromArgb(238, 238, 238);
            _progressBar.BorderColor = Color.FromArgb(238, 238, 238);
            _progressBar.DisabledBackColor = Color.FromArgb(238, 238, 238);
            _progressBar.DisabledBorderColor = Color.FromArgb(238, 238, 238);
            _progressBar.DisabledProgressColor = Color.FromArgb(120, 65, 177, 225);
            _progressBar.IsDerivedStyle = true;
            _progressBar.Location = new Point(5, 40);
            _progressBar.Margin = new Padding(0,3,0,3);
            _progressBar.Maximum = 100;
            _progressBar.Minimum = 0;
            _progressBar.Name = "_progressBar";
            _progressBar.Orientation = MetroSet_UI.Enums.ProgressOrientation.Horizontal;
            _progressBar.ProgressColor = Color.FromArgb(65, 177, 225);
            _progressBar.Size = new Size(198, 10);
            _progressBar.Style = MetroSet_UI.Enums.Style.Light;
            _progressBar.StyleManager = null;
            _progressBar.TabIndex = 85;
            _progressBar.Text = "metroSetProgressBar1";
            _progressBar.ThemeAuthor = "Narwin";
            _progressBar.ThemeName = "MetroLite";
            _progressBar.Value = 57;
            // 
            // _unpauseEmissionButton
            // 
            _unpauseEmissionButton.BackColor = Color.Transparent;
            _unpauseEmissionButton.BorderColor = Color.FromArgb(178, 147, 45);
            designerRectTracker15.IsActive = false;
            designerRectTracker15.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker15.TrackerRectangle")));
            _unpauseEmissionButton.CenterPtTracker = designerRectTracker15;
            _unpauseEmissionButton.ColorFillSolid = Color.FromArgb(245, 150, 30);
            _unpauseEmissionButton.Corners.All = ((short)(3));
            _unpauseEmissionButton.Corners.LowerLeft = ((short)(3));
            _unpauseEmissionButton.Corners.LowerRight = ((short)(3));
            _unpauseEmissionButton.Corners.UpperLeft = ((short)(3));
            _unpauseEmissionButton.Corners.UpperRight = ((short)(3));
            _unpauseEmissionButton.FillType = CButton.eFillType.Solid;
            _unpauseEmissionButton.FocalPoints.CenterPtX = 0.1428571F;
            _unpauseEmissionButton.FocalPoints.CenterPtY = 0.68F;
            _unpauseEmissionButton.FocalPoints.FocusPtX = 0F;
            _unpauseEmissionButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker16.IsActive = false;
            designerRectTracker16.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker16.TrackerRectangle")));
            _unpauseEmissionButton.FocusPtTracker = designerRectTracker16;
            _unpauseEmissionButton.Font = new Font("Arial Narrow", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _unpauseEmissionButton.ForeColor = Color.FromArgb(108, 77, 15);
            _unpauseEmissionButton.ImageIndex = 0;
            _unpauseEmissionButton.Location = new Point(186, 115);
            _unpauseEmissionButton.Margin = new Padding(0);
            _unpauseEmissionButton.Name = "_unpauseEmissionButton";
            _unpauseEmissionButton.Size = new Size(35, 25);
            _unpauseEmissionButton.TabIndex = 3;
            _unpauseEmissionButton.Text = "▶";
            _unpauseEmissionButton.TextMargin = new Padding(2, 7, 2, 2);
            _unpauseEmissionButton.TextShadowShow = false;
            _unpauseEmissionButton.ClickButtonArea += _unpauseEmissionButton_Click;
            // 
            // _pauseEmissionButton
            // 
            _pauseEmissionButton.BackColor = Color.Transparent;
            _pauseEmissionButton.BorderColor = Color.FromArgb(178, 147, 45);
            designerRectTracker17.IsActive = false;
            designerRectTracker17.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker17.TrackerRectangle")));
            _pauseEmissionButton.CenterPtTracker = designerRectTracker17;
            _pauseEmissionButton.ColorFillSolid = Color.FromArgb(245, 150, 30);
            _pauseEmissionButton.Corners.All = ((short)(3));
            _pauseEmissionButton.Corners.LowerLeft = ((short)(3));
            _pauseEmissionButton.Corners.LowerRight = ((short)(3));
            _pauseEmissionButton.Corners.UpperLeft = ((short)(3));
            _pauseEmissionButton.Corners.UpperRight = ((short)(3));
            _pauseEmissionButton.FillType = CButton.eFillType.Solid;
            _pauseEmissionButton.FocalPoints.CenterPtX = 0F;
            _pauseEmissionButton.FocalPoints.CenterPtY = 0.6086956F;
            _pauseEmissionButton.FocalPoints.FocusPtX = 0F;
            _pauseEmissionButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker18.IsActive = false;
            designerRectTracker18.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker18.TrackerRectangle")));
            _pauseEmissionButton.FocusPtTracker = designerRectTracker18;
            _pauseEmissionButton.Font = new Font("Arial Narrow", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _pauseEmissionButton.ForeColor = Color.FromArgb(108, 77, 15);
            _pauseEmissionButton.ImageIndex = 0;
            _pauseEmissionButton.Location = new Point(147, 115);
            _pauseEmissionButton.Margin = new Padding(0);
            _pauseEmissionButton.Name = "_pauseEmissionButton";
            _pauseEmissionButton.Size = new Size(35, 25);
            _pauseEmissionButton.TabIndex = 85;
            _pauseEmissionButton.Text = "⏸";
            _pauseEmissionButton.TextMargin = new Padding(2, 3, 2, 2);
            _pauseEmissionButton.TextShadowShow = false;
            _pauseEmissionButton.ClickButtonArea += _pauseEmissionButton_Click;
            // 
            // _waveLengthIndicatorPanel
            // 
            _waveLengthIndicatorPanel.BackColor = Color.Transparent;
            _waveLengthIndicatorPanel.Location = new Point(26, 0);
            _waveLengthIndicatorPanel.Name = "_waveLengthIndicatorPanel";
            _waveLengthIndicatorPanel.Size = new Size(9, 174);
            _waveLengthIndicatorPanel.TabIndex = 41;
            _waveLengthIndicatorPanel.Paint += _waveLengthColorPanel_Paint;
            // 
            // _wavelengthTextPanel
            // 
            _wavelengthTextPanel.BackColor = Color.Transparent;
            _wavelengthTextPanel.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _wavelengthTextPanel.Location = new Point(4, 0);
            _wavelengthTextPanel.Name = "_wavelengthTextPanel";
            _wavelengthTextPanel.Size = new Size(20, 175);
            _wavelengthTextPanel.TabIndex = 42;
            _wavelengthTextPanel.Paint += _wavelengthTextPanel_Paint;
            // 
            // _currentReadingControl
            // 
            _currentReadingControl.Description = "Diode Current:";
            _currentReadingControl.DescriptionWidth = 90;
            _currentReadingControl.Location = new Point(45, 145);
            _currentReadingControl.MaximumSize = new Size(0, 23);
            _currentReadingControl.Name = "_currentReadingControl";
            _currentReadingControl.Size = new Size(150, 23);
            _currentReadingControl.TabIndex = 90;
            _currentReadingControl.ValueWidth = 60;
            _currentReadingControl.Visible = false;
            // 
            // _readingControl1
            // 
            _readingControl1.Description = "Pow/RepRate:";
            _readingControl1.DescriptionWidth = 80;
            _readingControl1.Location = new Point(202,145);
            _readingControl1.MaximumSize = new Size(0, 23);
            _readingControl1.Name = "_readingControl1";
            _readingControl1.Size = new Size(140, 23);
            _readingControl1.TabIndex = 91;
            _readingControl1.ValueWidth = 60;
            _readingControl1.Visible = false;
            // 
            // Level1LaserControl
            // 
            BackColor = Color.Transparent;
            Controls.Add(_readingControl1);
            Controls.Add(_currentReadingControl);
            Controls.Add(_wavelengthTextPanel);
            Controls.Add(_waveLengthIndicatorPanel);
            Controls.Add(_pauseEmissionButton);
            Controls.Add(_unpauseEmissionButton);
            Controls.Add(_laserStateGroupBox);
            Controls.Add(pnlModeWrapper);
            Controls.Add(_clearFaultButton);
            Controls.Add(_commandsButton);
            Controls.Add(_moreButton);
            Controls.Add(_disconnectButton);
            Controls.Add(_modeButton);
            Controls.Add(_laserOffButton);
            Controls.Add(_laserOnButton);
            Controls.Add(_productNameLabel);
            Controls.Add(_serialNumberLabel);
            Controls.Add(_modelNumberLabel);
            Controls.Add(_comPortLabel);
            Controls.Add(_operatingHoursLabel);
            Controls.Add(_operatingHoursTitleLabel);
            Controls.Add(_serialNumberTitleLabel);
            Controls.Add(_modelNumberTitleLabel);
            Controls.Add(grpLedStatus);
            Controls.Add(lbLaserNr);
            Name = "Level1LaserControl";
            Size = new Size(675, 175);
            DoubleClick += Level1Control_DoubleClick;
            pnlModeWrapper.ResumeLayout(false);
            _runmodesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._loadingIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._interlockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._powerOnLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._faultLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._laserOnLed)).EndInit();
            grpLedStatus.ResumeLayout(false);
            grpLedStatus.PerformLayout();
            _laserStateGroupBox.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #endregion






    }
}
