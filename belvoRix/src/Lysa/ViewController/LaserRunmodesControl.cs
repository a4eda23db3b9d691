/*
 * Builds a Windows Forms panel that shows one settings control per run mode of an attached laser,
 * followed by a row of emission buttons. SetupWith(Session) stores the session and subscribes to
 * login and logout; SetupWith(Laser) then subscribes to laser command completions, creates the run
 * mode controls with that session, and sets the first button state. Login changes and laser
 * command responses both lead to UpdateGui, which derives button visibility and enabled state from
 * laser properties; laser responses are first moved onto the UI thread. Button clicks send laser
 * commands, and Dispose and the finalizer remove the event subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CButtonLib;
using belvoRix.Infrastructure;
using belvoRix.Lysa.GuiExtensions;
using belvoRix.Lysa.Model;
using Runmode = belvoRix.Lysa.Model.Runmode;
using PulsedRunmode = belvoRix.Logic.Lasers.PulsedRunmode;
using belvoRix.Logic.Lasers;

namespace belvoRix.Lysa.ViewController
{
    /// <summary>
    /// Panel with one control per laser run mode, plus the emission buttons. Call
    /// SetupWith(Session) before SetupWith(Laser), because the run mode controls are built with
    /// whatever _session holds at that point.
    /// </summary>
    public class LaserRunmodesControl : UserControl, ISessionAware
    {
        /// <summary>
        /// Set once by SetupWith(Laser). UpdateGui and every click handler use it without a null
        /// check.
        /// </summary>
        private Model.Laser _laser;
        /// <summary>
        /// Handed to each run mode control when it is constructed, so its value at the time of
        /// SetupWith(Laser) is the one those controls keep.
        /// </summary>
        private Session _session;
        /// <summary>
        /// Matches OnLaserGetCommandResponse so the handler can be re-posted to the UI thread.
        /// </summary>
        public delegate void UpdateGuiDelegate(CommandPath commandContext);

        private IContainer components;
        private Label lblLaserModes;
        private Grouper grpBoxLaserModes;
        protected CButtonLib.CButton _laserOffButton;
        protected CButtonLib.CButton _laserOnButton;
        /// <summary>
        /// Top-down flow with wrapping off, so the order of its child controls is their display
        /// order from top to bottom.
        /// </summary>
        protected CustomFlowLayoutPanel _runmodesPanel;
        /// <summary>
        /// Holds the four emission buttons. InitializeComponent already places it inside
        /// _runmodesPanel, before any run mode control exists.
        /// </summary>
        private Panel ButtonPanel;
        protected CButton _pauseEmissionButton;
        protected CButton _unpauseEmissionButton;

        public LaserRunmodesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Detaches from the laser and session events. Instances created by the designer skip this.
        /// </summary>
        ~LaserRunmodesControl()
        {
            if (!DesignMode)
            {

                if (_laser != null)
                {
                    _laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse;
                }
                if (_session != null)
                {
                    _session.LoggedIn -= OnLoginStateChanged;
                    _session.LoggedOut -= OnLoginStateChanged;
                }
            }
        }

        public void SetupWith(Session session)
        {
            // A session can be attached only once; a second call throws.
            if (_session != null) throw new Exception("Already is session aware.");
            _session = session;
            _session.LoggedIn += OnLoginStateChanged;
            _session.LoggedOut += OnLoginStateChanged;
        }

        public void SetupWith(Model.Laser laser)
        {
            // A laser can be attached only once; a second call throws.
            if (_laser != null) throw new Exception("Already setup with a laser.");
            _laser = laser;
            _laser.GetCommandCompletedEventHandler += OnLaserGetCommandResponse;
            // Set by either modulation mode, so the shared analog settings control is added only
            // once.
            bool bAnalogModGotAdded = false;

            // Branches are tried from top to bottom and only the first match adds controls, so a
            // type that matches several branches gets the earlier one. A run mode that matches
            // none adds nothing.
            foreach (Runmode runmode in _laser.Runmodes)
            {
                if (runmode is PulsedRunmode)
                {
                    // runmode is typed as the Model Runmode while PulsedRunmode comes from
                    // Logic.Lasers; going through object lets the as-conversion compile whatever
                    // the relation between the two types is.
                    PulsedModeLevel2Control pulseRunmodeControl = new PulsedModeLevel2Control((object)runmode as PulsedRunmode, _session);
                    _runmodesPanel.Controls.Add(pulseRunmodeControl);
                }
                else if (runmode is ConstantCurrentRunmode)
                {
                    // Each control receives the laser unit that fits its quantity: current, power
                    // or frequency.
                    Level2ConstantCurrentRunmodeControl constantCurrentRunmodeControl = new Level2ConstantCurrentRunmodeControl(runmode as ConstantCurrentRunmode, _session, _laser.CurrentUnit);
                    _runmodesPanel.Controls.Add(constantCurrentRunmodeControl);
                }
                else if (runmode is ConstantPowerRunmode)
                {
                    Level2ConstantPowerRunmodeControl constantPowerRunmodeControl = new Level2ConstantPowerRunmodeControl(runmode as ConstantPowerRunmode, _session, _laser.PowerUnit);
                    _runmodesPanel.Controls.Add(constantPowerRunmodeControl);
                }
                else if (runmode is ConstantReprateRunmode)
                {
                    Level2ConstantReprateRunmodeControl constantFrequencyRunmodeControl = new Level2ConstantReprateRunmodeControl(runmode as ConstantReprateRunmode, _session, _laser.FrequencyUnit);
                    _runmodesPanel.Controls.Add(constantFrequencyRunmodeControl);
                }
                else if (runmode is CurrentModulationRunmode)
                {
                    Level2CurrentModulationRunmodeControl currentModulationRunmodeControlrunmodeControl = new Level2CurrentModulationRunmodeControl(runmode as CurrentModulationRunmode, _session, _laser.CurrentUnit);
                    _runmodesPanel.Controls.Add(currentModulationRunmodeControlrunmodeControl);
                    bAnalogModGotAdded = true;
                }
                else if (runmode is PowerModulationRunmode)
                {
                    // Power modulation receives both the power and the current unit, unlike the
                    // other modulation mode.
                    Level2PowerModulationRunmodeControl powerModulationRunmodeControlrunmodeControl = new Level2PowerModulationRunmodeControl(runmode as PowerModulationRunmode, _session, _laser.PowerUnit, _laser.CurrentUnit);
                    _runmodesPanel.Controls.Add(powerModulationRunmodeControlrunmodeControl);
                    bAnalogModGotAdded = true;
                }
                else if (runmode is BurstRunmodeTorXT)
                {
                    // Each burst variant adds its own settings control directly after its run mode
                    // control, so two burst run modes would bring two settings controls.
                    Level2BurstRunmodeTorXTControl BarstRunmodeControl = new Level2BurstRunmodeTorXTControl((BurstRunmodeTorXT)runmode, _session, _laser);
                    _runmodesPanel.Controls.Add(BarstRunmodeControl);

                    TorXTLoggedInSettingsControl settingsControl = new TorXTLoggedInSettingsControl(_session, _laser);
                    _runmodesPanel.Controls.Add(settingsControl);
                }
                else if (runmode is BurstRunmode)
                {
                    Level2BurstRunmodeControl BarstRunmodeControl = new Level2BurstRunmodeControl(runmode as BurstRunmode, _session, _laser);
                    _runmodesPanel.Controls.Add(BarstRunmodeControl);
                    PulseModeSettingsControl settingsControl = new PulseModeSettingsControl(_session, _laser);
                    _runmodesPanel.Controls.Add(settingsControl);
                }
            }
            // Added after all run mode controls, and at most once even when both modulation modes
            // exist.
            if (bAnalogModGotAdded)
            {
                AnalogModulationSettingsControl settingsControl = new AnalogModulationSettingsControl(_session, _laser);
                _runmodesPanel.Controls.Add(settingsControl);
            }
            // add this last, to always show last lines
            _runmodesPanel.Controls.Add(ButtonPanel);
            // A high tab index, so Tab reaches the buttons after controls that have smaller
            // indexes.
            ButtonPanel.TabIndex = 1000;

            // Sets the first button state, since no login change or laser response may have
            // arrived yet.
            UpdateGui();
        }


        /// <summary>
        /// Shared by login and logout, so both refresh the buttons.
        /// </summary>
        public void OnLoginStateChanged(Session session)
        {
            UpdateGui();
        }

        /// <summary>
        /// Subscribed to the laser in SetupWith(Laser); it carries the command path but uses it
        /// only to re-post itself.
        /// </summary>
        void OnLaserGetCommandResponse(CommandPath commandContext)
        {
            // Laser responses can arrive off the UI thread. BeginInvoke re-posts this handler
            // without blocking the caller.
            if (InvokeRequired)
            {
                UpdateGuiDelegate d = OnLaserGetCommandResponse;
                BeginInvoke(d, new object[] { commandContext });
                return;
            }

            UpdateGui();
        }

        /// <summary>
        /// Needs _laser set. Laser ON is enabled only while emission is neither imminent nor ready.
        /// Pause and resume are shown only in the laser_on state, and exactly one of them is
        /// enabled, chosen by Paused.
        /// </summary>
        void UpdateGui()
        {
            SuspendLayout();
            // Example: EmissionReady true disables Laser ON; with both flags false it is enabled.
            _laserOnButton.Enabled = !_laser.EmissionImminent && !_laser.EmissionReady;
            _pauseEmissionButton.Visible = _laser.StateStereotype == StateStereotype.laser_on;
            _unpauseEmissionButton.Visible = _pauseEmissionButton.Visible;
            // Example: Paused true disables pause and enables resume; Paused false does the
            // reverse. The two are only visible in the laser_on state.
            _pauseEmissionButton.Enabled = !_laser.Paused;
            _unpauseEmissionButton.Enabled = !_pauseEmissionButton.Enabled;

            ResumeLayout();
        }

        /// <summary>
        /// Wired to CButton.ClickButtonArea in InitializeComponent, hence the MouseEventArgs
        /// parameter.
        /// </summary>
        private void _unpauseEmissionButton_Click(object sender, MouseEventArgs e)
        {
            // Refreshes right away rather than waiting for a laser response.
            _laser.Paused = false;
            UpdateGui();
        }

        private void _pauseEmissionButton_Click(object sender, MouseEventArgs e)
        {
            // Refreshes right away rather than waiting for a laser response.
            _laser.Paused = true;
            UpdateGui();
        }

        private void LaserOnButton_Click(object sender, EventArgs e)
        {
            // With autostart enabled, a restart is requested instead of a plain laser on.
            if (_laser.AutostartEnabled) _laser.Restart();
            else _laser.SetLaserOn();
        }

        /// <summary>
        /// Unlike the pause handlers, this does not call UpdateGui; the buttons change on the next
        /// login change or laser command response.
        /// </summary>
        private void LaserOffButton_Click(object sender, EventArgs e)
        {
            _laser.SetLaserOff();
        }

        private void PauseButton_Click(object sender, EventArgs e)
        {
            _laser.SetLaserOff();
        }

        private void ButtonPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Subscriptions are removed only when disposing, and each one is null-guarded because
        /// either SetupWith call may never have run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _laser != null)
            {
                _laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse;
            }
            if (disposing && _session != null)
            {
                _session.LoggedIn -= OnLoginStateChanged;
                _session.LoggedOut -= OnLoginStateChanged;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The eight DesignerRectTracker rectangles are read from this type's resources, so those
        /// resource keys must exist. The pause and resume buttons listen to ClickButtonArea while
        /// Laser ON and Laser OFF use Click. Layout is suspended on every container first and
        /// resumed last, so positions are computed once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DesignerRectTracker designerRectTracker1 = new DesignerRectTracker();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LaserRunmodesControl));
            DesignerRectTracker designerRectTracker2 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker3 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker4 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker5 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker6 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker7 = new DesignerRectTracker();
            DesignerRectTracker designerRectTracker8 = new DesignerRectTracker();
            this.lblLaserModes = new Label();
            this.grpBoxLaserModes = new Grouper();
            this._runmodesPanel = new CustomFlowLayoutPanel();
            this.ButtonPanel = new Panel();
            this._pauseEmissionButton = new CButton();
            this._unpauseEmissionButton = new CButton();
            this._laserOffButton = new CButtonLib.CButton();
            this._laserOnButton = new CButtonLib.CButton();
            this.grpBoxLaserModes.SuspendLayout();
            this._runmodesPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();

            this.lblLaserModes.AutoSize = true;
            this.lblLaserModes.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLaserModes.Location = new Point(0, 0);
            this.lblLaserModes.Name = "lblLaserModes";
            this.lblLaserModes.Size = new Size(163, 13);
            this.lblLaserModes.TabIndex = 55;
            this.lblLaserModes.Text = "Laser Run Modes and Settings";

            this.grpBoxLaserModes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grpBoxLaserModes.AutoSize = true;
            this.grpBoxLaserModes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.grpBoxLaserModes.BackgroundColor = SystemColors.Control;
            this.grpBoxLaserModes.BackgroundGradientColor = Color.White;
            this.grpBoxLaserModes.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpBoxLaserModes.BorderColor = Color.FromArgb(177, 177, 177);
            this.grpBoxLaserModes.BorderThickness = 1F;
            this.grpBoxLaserModes.Controls.Add(this._runmodesPanel);
            this.grpBoxLaserModes.CustomGroupBoxColor = Color.White;
            this.grpBoxLaserModes.GroupImage = null;
            this.grpBoxLaserModes.GroupTitle = "";
            this.grpBoxLaserModes.Location = new Point(0, 8);
            this.grpBoxLaserModes.MinimumSize = new Size(425, 48);
            this.grpBoxLaserModes.Name = "grpBoxLaserModes";
            this.grpBoxLaserModes.Padding = new Padding(1);
            this.grpBoxLaserModes.PaintGroupBox = false;
            this.grpBoxLaserModes.RoundCorners = 5;
            this.grpBoxLaserModes.ShadowColor = Color.DarkGray;
            this.grpBoxLaserModes.ShadowControl = false;
            this.grpBoxLaserModes.ShadowThickness = 3;
            this.grpBoxLaserModes.Size = new Size(425, 48);
            this.grpBoxLaserModes.TabIndex = 1;

            this._runmodesPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this._runmodesPanel.AutoSize = true;
            this._runmodesPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._runmodesPanel.Controls.Add(this.ButtonPanel);
            this._runmodesPanel.FlowDirection = FlowDirection.TopDown;
            this._runmodesPanel.Location = new Point(12, 17);
            this._runmodesPanel.Margin = new Padding(5);
            this._runmodesPanel.MinimumSize = new Size(400, 22);
            this._runmodesPanel.Name = "_runmodesPanel";
            this._runmodesPanel.Size = new Size(400, 23);
            this._runmodesPanel.TabIndex = 2;
            this._runmodesPanel.WrapContents = false;

            this.ButtonPanel.Controls.Add(this._pauseEmissionButton);
            this.ButtonPanel.Controls.Add(this._unpauseEmissionButton);
            this.ButtonPanel.Controls.Add(this._laserOffButton);
            this.ButtonPanel.Controls.Add(this._laserOnButton);
            this.ButtonPanel.Location = new Point(0, 0);
            this.ButtonPanel.Margin = new Padding(0);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new Size(400, 23);
            this.ButtonPanel.TabIndex = 1000;
            this.ButtonPanel.Paint += new PaintEventHandler(this.ButtonPanel_Paint);

            this._pauseEmissionButton.BackColor = Color.Transparent;
            this._pauseEmissionButton.BorderColor = Color.FromArgb(178, 147, 45);
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this._pauseEmissionButton.CenterPtTracker = designerRectTracker1;
            this._pauseEmissionButton.ColorFillSolid = Color.FromArgb(245, 150, 30);
            this._pauseEmissionButton.Corners.All = ((short)(3));
            this._pauseEmissionButton.Corners.LowerLeft = ((short)(3));
            this._pauseEmissionButton.Corners.LowerRight = ((short)(3));
            this._pauseEmissionButton.Corners.UpperLeft = ((short)(3));
            this._pauseEmissionButton.Corners.UpperRight = ((short)(3));
            this._pauseEmissionButton.FillType = CButton.eFillType.Solid;
            this._pauseEmissionButton.FocalPoints.CenterPtX = 0F;
            this._pauseEmissionButton.FocalPoints.CenterPtY = 0.6086956F;
            this._pauseEmissionButton.FocalPoints.FocusPtX = 0F;
            this._pauseEmissionButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this._pauseEmissionButton.FocusPtTracker = designerRectTracker2;
            this._pauseEmissionButton.Font = new Font("Arial Narrow", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._pauseEmissionButton.ForeColor = Color.FromArgb(108, 77, 15);
            this._pauseEmissionButton.ImageIndex = 0;
            this._pauseEmissionButton.Location = new Point(0, 0);
            this._pauseEmissionButton.Margin = new Padding(0);
            this._pauseEmissionButton.Name = "_pauseEmissionButton";
            this._pauseEmissionButton.Size = new Size(35, 23);
            this._pauseEmissionButton.TabIndex = 1;
            this._pauseEmissionButton.Text = "⏸";
            this._pauseEmissionButton.TextMargin = new Padding(2, 3, 2, 2);
            this._pauseEmissionButton.TextShadowShow = false;
            this._pauseEmissionButton.ClickButtonArea += new CButton.ClickButtonAreaEventHandler(this._pauseEmissionButton_Click);

            this._unpauseEmissionButton.BackColor = Color.Transparent;
            this._unpauseEmissionButton.BorderColor = Color.FromArgb(178, 147, 45);
            designerRectTracker3.IsActive = false;
            designerRectTracker3.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
            this._unpauseEmissionButton.CenterPtTracker = designerRectTracker3;
            this._unpauseEmissionButton.ColorFillSolid = Color.FromArgb(245, 150, 30);
            this._unpauseEmissionButton.Corners.All = ((short)(3));
            this._unpauseEmissionButton.Corners.LowerLeft = ((short)(3));
            this._unpauseEmissionButton.Corners.LowerRight = ((short)(3));
            this._unpauseEmissionButton.Corners.UpperLeft = ((short)(3));
            this._unpauseEmissionButton.Corners.UpperRight = ((short)(3));
            this._unpauseEmissionButton.FillType = CButton.eFillType.Solid;
            this._unpauseEmissionButton.FocalPoints.CenterPtX = 0F;
            this._unpauseEmissionButton.FocalPoints.CenterPtY = 0.6086956F;
            this._unpauseEmissionButton.FocalPoints.FocusPtX = 0F;
            this._unpauseEmissionButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker4.IsActive = false;
            designerRectTracker4.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
            this._unpauseEmissionButton.FocusPtTracker = designerRectTracker4;
            this._unpauseEmissionButton.Font = new Font("Arial Narrow", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._unpauseEmissionButton.ForeColor = Color.FromArgb(108, 77, 15);
            this._unpauseEmissionButton.ImageIndex = 0;
            this._unpauseEmissionButton.Location = new Point(39, 0);
            this._unpauseEmissionButton.Margin = new Padding(0);
            this._unpauseEmissionButton.Name = "_unpauseEmissionButton";
            this._unpauseEmissionButton.Size = new Size(35, 23);
            this._unpauseEmissionButton.TabIndex = 2;
            this._unpauseEmissionButton.Text = "▶";
            this._unpauseEmissionButton.TextMargin = new Padding(2, 7, 2, 2);
            this._unpauseEmissionButton.TextShadowShow = false;
            this._unpauseEmissionButton.ClickButtonArea += new CButton.ClickButtonAreaEventHandler(this._unpauseEmissionButton_Click);

            this._laserOffButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._laserOffButton.BackColor = Color.Transparent;
            this._laserOffButton.BorderColor = Color.Black;
            designerRectTracker5.IsActive = false;
            designerRectTracker5.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker5.TrackerRectangle")));
            this._laserOffButton.CenterPtTracker = designerRectTracker5;
            this._laserOffButton.ColorFillSolid = Color.FromArgb(0, 166, 235);
            this._laserOffButton.Corners.All = ((short)(0));
            this._laserOffButton.Corners.LowerLeft = ((short)(0));
            this._laserOffButton.Corners.LowerRight = ((short)(0));
            this._laserOffButton.Corners.UpperLeft = ((short)(0));
            this._laserOffButton.Corners.UpperRight = ((short)(0));
            this._laserOffButton.FillType = CButton.eFillType.Solid;
            this._laserOffButton.FocalPoints.CenterPtX = 0F;
            this._laserOffButton.FocalPoints.CenterPtY = 0.6086956F;
            this._laserOffButton.FocalPoints.FocusPtX = 0F;
            this._laserOffButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker6.IsActive = false;
            designerRectTracker6.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker6.TrackerRectangle")));
            this._laserOffButton.FocusPtTracker = designerRectTracker6;
            this._laserOffButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._laserOffButton.ForeColor = Color.Black;
            this._laserOffButton.ImageIndex = 0;
            this._laserOffButton.Location = new Point(244, 0);
            this._laserOffButton.Margin = new Padding(0);
            this._laserOffButton.Name = "_laserOffButton";
            this._laserOffButton.Size = new Size(75, 23);
            this._laserOffButton.TabIndex = 3;
            this._laserOffButton.Text = "Laser OFF";
            this._laserOffButton.TextShadowShow = false;
            this._laserOffButton.Click += new EventHandler(this.LaserOffButton_Click);

            this._laserOnButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._laserOnButton.BackColor = Color.Transparent;
            this._laserOnButton.BorderColor = Color.Black;
            designerRectTracker7.IsActive = false;
            designerRectTracker7.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker7.TrackerRectangle")));
            this._laserOnButton.CenterPtTracker = designerRectTracker7;
            this._laserOnButton.ColorFillSolid = Color.FromArgb(0, 166, 235);
            this._laserOnButton.Corners.All = ((short)(0));
            this._laserOnButton.Corners.LowerLeft = ((short)(0));
            this._laserOnButton.Corners.LowerRight = ((short)(0));
            this._laserOnButton.Corners.UpperLeft = ((short)(0));
            this._laserOnButton.Corners.UpperRight = ((short)(0));
            this._laserOnButton.FillType = CButton.eFillType.Solid;
            this._laserOnButton.FocalPoints.CenterPtX = 0.5466667F;
            this._laserOnButton.FocalPoints.CenterPtY = 0.4347826F;
            this._laserOnButton.FocalPoints.FocusPtX = 0F;
            this._laserOnButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker8.IsActive = false;
            designerRectTracker8.TrackerRectangle = ((RectangleF)(resources.GetObject("designerRectTracker8.TrackerRectangle")));
            this._laserOnButton.FocusPtTracker = designerRectTracker8;
            this._laserOnButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._laserOnButton.ForeColor = Color.Black;
            this._laserOnButton.ImageIndex = 0;
            this._laserOnButton.Location = new Point(325, 0);
            this._laserOnButton.Margin = new Padding(0);
            this._laserOnButton.Name = "_laserOnButton";
            this._laserOnButton.Size = new Size(75, 23);
            this._laserOnButton.TabIndex = 4;
            this._laserOnButton.Text = "Laser ON";
            this._laserOnButton.TextShadowShow = false;
            this._laserOnButton.Click += new EventHandler(this.LaserOnButton_Click);

            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblLaserModes);
            this.Controls.Add(this.grpBoxLaserModes);
            this.DoubleBuffered = true;
            this.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.Name = "LaserRunmodesControl";
            this.Size = new Size(416, 59);
            this.grpBoxLaserModes.ResumeLayout(false);
            this.grpBoxLaserModes.PerformLayout();
            this._runmodesPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
