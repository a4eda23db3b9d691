/*
 * A WinForms control that lists a laser's pulsed run modes and offers on/off buttons, keeping the
 * on button's enabled state in step with the laser's armed state. It is wired by two SetupWith
 * calls: the session one first, then the laser one, which subscribes to laser updates and builds
 * one panel per PulsedRunmode above the button row. Laser updates and the session's login and
 * logout events all lead to UpdateGui. Laser updates are first re-posted to the UI thread if
 * needed. Clicks call straight into the laser, and Dispose and the finalizer remove the event
 * handlers.
 */
namespace belvoRix.GUI
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using belvoRix.Infrastructure;
  using belvoRix.Logic.Lasers;
  using belvoRix.Logic.Lasers.Support;
  
  public class LysaOperationModesControl : System.Windows.Forms.UserControl, ISessionAware
  {
    protected CButtonLib.CButton _laserOnButton;
    protected CButtonLib.CButton _laserOffButton;
    
    public LysaOperationModesControl()
    {
      this.InitializeComponent();
      if (DesignMode)
        return;
    }

    ~LysaOperationModesControl()
    {
      if (DesignMode)
        return;
      
      if (_laser != null)
        this._laser.LaserUpdatedEvent -= OnLaserCommandResponse;
      
      if (_session != null)
      {
        this._session.LoggedIn -= OnLoginStateChanged;
        this._session.LoggedOut -= OnLoginStateChanged;
      }
    }
    
  #region Private fields
    
    private LysaLaser _laser;
    private Session _session;
    private System.ComponentModel.IContainer components;
    protected CustomFlowLayoutPanel customFlowLayoutPanel1;
    private Panel ButtonPanel;
    private Grouper grpBoxLaserModes;
    private Label lblLaserModes;
    
    #endregion
    
    #region Public methods
    
    public void SetupWith(Session session)
    {
      // Allowed once only, so the login handlers are never subscribed twice.
      if (this._session != null)
        throw new System.Exception("Already is session aware.");

      this._session = session;
      this._session.LoggedIn += this.OnLoginStateChanged;
      this._session.LoggedOut += this.OnLoginStateChanged;
    }

    /// <summary>
    /// Throws on a second call, so the laser handler and the mode panels are added only once; run
    /// modes that are not PulsedRunmode get no panel.
    /// </summary>
    public void SetupWith(LysaLaser laser)
    {
      if (this._laser != null)
        throw new System.Exception("Already setup with a laser.");

      this._laser = laser;
      
      _laser.LaserUpdatedEvent += OnLaserCommandResponse;
      foreach(Runmode rm in _laser.Runmodes)
      {
        if(rm is PulsedRunmode)
        {
          // Mode controls get _session as it is now, so SetupWith(Session) must run before this
          // method or they receive null.
          customFlowLayoutPanel1.Controls.Add(new PulsedModeLevel2Control(((PulsedRunmode)rm), _session));
        }
      }
      // Added after the mode controls so that, in the top-down flow, the buttons follow the mode
      // panels.
      customFlowLayoutPanel1.Controls.Add(ButtonPanel);
    }

    /// <summary>
    /// Handles both LoggedIn and LoggedOut; the refresh reads only the laser's state, not the
    /// session passed in.
    /// </summary>
    public void OnLoginStateChanged(Session session)
    {
      this.UpdateGui();
    }

    #endregion
    
    #region Private methods

    private void OnLaserCommandResponse(object sender, LaserUpdatedEvent e)
    {
      // The laser may raise updates off the UI thread; BeginInvoke re-posts this handler to the UI
      // thread without blocking the caller.
      if (this.InvokeRequired)
      {
        UpdateGuiDelegate callback = new UpdateGuiDelegate(OnLaserCommandResponse);
        this.BeginInvoke(callback, new object[] { sender, e });
        return;
      }
      this.UpdateGui();
    }
    
    
    /// <summary>
    /// ButtonPanel is first put into the flow panel here, before any mode panels exist;
    /// SetupWith(LysaLaser) adds it again once they do.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LysaOperationModesControl));
      CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
      CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
      CButtonLib.DesignerRectTracker designerRectTracker3 = new CButtonLib.DesignerRectTracker();
      CButtonLib.DesignerRectTracker designerRectTracker4 = new CButtonLib.DesignerRectTracker();
      this.lblLaserModes = new System.Windows.Forms.Label();
      this.grpBoxLaserModes = new Grouper();
      this.customFlowLayoutPanel1 = new CustomFlowLayoutPanel();
      this.ButtonPanel = new System.Windows.Forms.Panel();
      this._laserOffButton = new CButtonLib.CButton();
      this._laserOnButton = new CButtonLib.CButton();
      this.grpBoxLaserModes.SuspendLayout();
      this.customFlowLayoutPanel1.SuspendLayout();
      this.ButtonPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblLaserModes
      // 
      this.lblLaserModes.AutoSize = true;
      this.lblLaserModes.Location = new System.Drawing.Point(0, 0);
      this.lblLaserModes.Name = "lblLaserModes";
      this.lblLaserModes.Size = new System.Drawing.Size(179, 13);
      this.lblLaserModes.TabIndex = 55;
      this.lblLaserModes.Text = "Laser Operation Modes and Settings";
      // 
      // grpBoxLaserModes
      // 
      this.grpBoxLaserModes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grpBoxLaserModes.AutoSize = true;
      this.grpBoxLaserModes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.grpBoxLaserModes.BackgroundColor = System.Drawing.SystemColors.Control;
      this.grpBoxLaserModes.BackgroundGradientColor = System.Drawing.Color.White;
      this.grpBoxLaserModes.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
      this.grpBoxLaserModes.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
      this.grpBoxLaserModes.BorderThickness = 2F;
      this.grpBoxLaserModes.Controls.Add(this.customFlowLayoutPanel1);
      this.grpBoxLaserModes.CustomGroupBoxColor = System.Drawing.Color.White;
      this.grpBoxLaserModes.GroupImage = null;
      this.grpBoxLaserModes.GroupTitle = "";
      this.grpBoxLaserModes.Location = new System.Drawing.Point(0, 8);
      this.grpBoxLaserModes.MinimumSize = new System.Drawing.Size(416, 48);
      this.grpBoxLaserModes.Name = "grpBoxLaserModes";
      this.grpBoxLaserModes.Padding = new System.Windows.Forms.Padding(1);
      this.grpBoxLaserModes.PaintGroupBox = false;
      this.grpBoxLaserModes.RoundCorners = 10;
      this.grpBoxLaserModes.ShadowColor = System.Drawing.Color.DarkGray;
      this.grpBoxLaserModes.ShadowControl = false;
      this.grpBoxLaserModes.ShadowThickness = 3;
      this.grpBoxLaserModes.Size = new System.Drawing.Size(416, 48);
      this.grpBoxLaserModes.TabIndex = 56;
      // 
      // customFlowLayoutPanel1
      // 
      this.customFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
      this.customFlowLayoutPanel1.AutoSize = true;
      this.customFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.customFlowLayoutPanel1.Controls.Add(ButtonPanel);
      this.customFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.customFlowLayoutPanel1.Location = new System.Drawing.Point(8, 17);
      this.customFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
      this.customFlowLayoutPanel1.MinimumSize = new System.Drawing.Size(400, 22);
      this.customFlowLayoutPanel1.Name = "customFlowLayoutPanel1";
      this.customFlowLayoutPanel1.Size = new System.Drawing.Size(400, 23);
      this.customFlowLayoutPanel1.TabIndex = 2;
      this.customFlowLayoutPanel1.WrapContents = false;
      // 
      // ButtonPanel
      // 
      this.ButtonPanel.Controls.Add(this._laserOffButton);
      this.ButtonPanel.Controls.Add(this._laserOnButton);
      this.ButtonPanel.Location = new System.Drawing.Point(0, 0);
      this.ButtonPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
      this.ButtonPanel.Name = "ButtonPanel";
      this.ButtonPanel.Size = new System.Drawing.Size(400, 23);
      this.ButtonPanel.TabIndex = 2;
      // 
      // _laserOffButton
      // 
      this._laserOffButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._laserOffButton.BackColor = System.Drawing.Color.Transparent;
      this._laserOffButton.BorderColor = System.Drawing.Color.Black;
      designerRectTracker1.IsActive = false;
      designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
      this._laserOffButton.CenterPtTracker = designerRectTracker1;
      this._laserOffButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
      this._laserOffButton.Corners.All = ((short)(10));
      this._laserOffButton.Corners.LowerLeft = ((short)(10));
      this._laserOffButton.Corners.LowerRight = ((short)(10));
      this._laserOffButton.Corners.UpperLeft = ((short)(10));
      this._laserOffButton.Corners.UpperRight = ((short)(10));
      this._laserOffButton.FillType = CButtonLib.CButton.eFillType.Solid;
      this._laserOffButton.FocalPoints.CenterPtX = 0F;
      this._laserOffButton.FocalPoints.CenterPtY = 0.6086956F;
      this._laserOffButton.FocalPoints.FocusPtX = 0F;
      this._laserOffButton.FocalPoints.FocusPtY = 0F;
      designerRectTracker2.IsActive = false;
      designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
      this._laserOffButton.FocusPtTracker = designerRectTracker2;
      this._laserOffButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._laserOffButton.ForeColor = System.Drawing.Color.Black;
      this._laserOffButton.ImageIndex = 0;
      this._laserOffButton.Location = new System.Drawing.Point(244, 0);
      this._laserOffButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
      this._laserOffButton.Name = "_laserOffButton";
      this._laserOffButton.Size = new System.Drawing.Size(75, 23);
      this._laserOffButton.TabIndex = 1;
      this._laserOffButton.Text = "Laser OFF";
      this._laserOffButton.TextShadowShow = false;
      this._laserOffButton.Click += new System.EventHandler(this.LaserOffButton_Click);
      // 
      // _laserOnButton
      // 
      this._laserOnButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._laserOnButton.BackColor = System.Drawing.Color.Transparent;
      this._laserOnButton.BorderColor = System.Drawing.Color.Black;
      designerRectTracker3.IsActive = false;
      designerRectTracker3.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
      this._laserOnButton.CenterPtTracker = designerRectTracker3;
      this._laserOnButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
      this._laserOnButton.Corners.All = ((short)(10));
      this._laserOnButton.Corners.LowerLeft = ((short)(10));
      this._laserOnButton.Corners.LowerRight = ((short)(10));
      this._laserOnButton.Corners.UpperLeft = ((short)(10));
      this._laserOnButton.Corners.UpperRight = ((short)(10));
      this._laserOnButton.FillType = CButtonLib.CButton.eFillType.Solid;
      this._laserOnButton.FocalPoints.CenterPtX = 0.5066667F;
      this._laserOnButton.FocalPoints.CenterPtY = 0.3478261F;
      this._laserOnButton.FocalPoints.FocusPtX = 0F;
      this._laserOnButton.FocalPoints.FocusPtY = 0F;
      designerRectTracker4.IsActive = false;
      designerRectTracker4.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
      this._laserOnButton.FocusPtTracker = designerRectTracker4;
      this._laserOnButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._laserOnButton.ForeColor = System.Drawing.Color.Black;
      this._laserOnButton.ImageIndex = 0;
      this._laserOnButton.Location = new System.Drawing.Point(325, 0);
      this._laserOnButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
      this._laserOnButton.Name = "_laserOnButton";
      this._laserOnButton.Size = new System.Drawing.Size(75, 23);
      this._laserOnButton.TabIndex = 0;
      this._laserOnButton.Text = "Laser ON";
      this._laserOnButton.TextShadowShow = false;
      this._laserOnButton.Click += new System.EventHandler(this.LaserOnButton_Click);
      // 
      // LysaOperationModesControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.lblLaserModes);
      this.Controls.Add(this.grpBoxLaserModes);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.Name = "LysaOperationModesControl";
      this.Size = new System.Drawing.Size(416, 59);
      this.grpBoxLaserModes.ResumeLayout(false);
      this.grpBoxLaserModes.PerformLayout();
      this.customFlowLayoutPanel1.ResumeLayout(false);
      this.ButtonPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    
    /// <summary>
    /// Its signature matches OnLaserCommandResponse, so that handler can wrap itself for
    /// BeginInvoke and run again on the UI thread.
    /// </summary>
    public delegate void UpdateGuiDelegate(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
    
    /// <summary>
    /// Reads _laser, so it needs SetupWith(LysaLaser) to have run before any laser or login event
    /// arrives.
    /// </summary>
    private void UpdateGui()
    {
      // Only the on button follows the armed state; the off button stays enabled.
      this._laserOnButton.Enabled = !this._laser.Armed;
    }
    
    private void LaserOnButton_Click(object sender, System.EventArgs e)
    {
      // With AutoStart the buttons restart and abort instead of switching the laser on and off.
      if(_laser.AutoStart)
        _laser.Restart();
      else
        _laser.SetLaserOn();
    }
    
    private void LaserOffButton_Click(object sender, System.EventArgs e)
    {
      if(_laser.AutoStart)
        _laser.Abort();
      else
        _laser.SetLaserOff();
    }
    #endregion

  #region Control Overrides

    /// <summary>
    /// On the disposing path it unhooks from the session and laser, so their event lists no longer
    /// reference this control, then disposes the designer components before the base cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (_laser != null)
          this._laser.LaserUpdatedEvent -= OnLaserCommandResponse;

        if (_session != null)
        {
          this._session.LoggedIn -= OnLoginStateChanged;
          this._session.LoggedOut -= OnLoginStateChanged;
        }
      }
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion
  }
}
