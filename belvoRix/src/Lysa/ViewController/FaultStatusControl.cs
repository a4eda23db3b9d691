/*
 * Shows a laser's current fault in red, or "No fault" in green, and lets the user clear the fault.
 * SetupWith stores the laser and subscribes to its command-completed event. Fault and status
 * responses are moved onto the UI thread and redraw the label from the laser's state. The clear
 * button clears the fault and redraws at once. Dispose and the finalizer both unsubscribe from the
 * laser.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using belvoRix.Lysa.Model;
using belvoRix.Logic;
namespace belvoRix.Lysa.ViewController
{
  /// <summary>
  /// Shows the fault status of a laser and lets the user clear the fault.
  /// </summary>
  public class FaultStatusControl : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.Label lblFaultStatus;
    private Grouper grpBoxFaultStatus;
    private CButtonLib.CButton btnClearFault;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Matches OnLaserGetCommandResponse's signature so BeginInvoke can call that method again on
    /// the UI thread.
    /// </summary>
    public delegate void UpdateSerialData(CommandPath commandContext);
    private System.Windows.Forms.Label _faultStatusLabel;
    /// <summary>
    /// Runs once per instance and builds the message container from the embedded Messages resource.
    /// </summary>
    private Logic.MessageHandlerContainer mhc = Logic.MessageHandler.LoadFromDocumentFormat(Properties.Resources.Messages);
    private List<Messages> sortedLevel2Messages = null;
    private List<String> propNamesForLevel2 = null;
    /// <summary>
    /// Stays null until SetupWith runs, and messageUpdate and btnClearFault_Click both dereference
    /// it.
    /// </summary>
    private Laser _laser = null;

    public FaultStatusControl()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      if (!DesignMode)
      {
        // Replaces the designer placeholder "<laser status>" until the first update.
        _faultStatusLabel.Text = "";
      }

    }

    /// <summary>
    /// Removes the handler on finalization too, so a control that is never disposed still detaches
    /// from the laser.
    /// </summary>
    ~FaultStatusControl()
    {
      if (_laser != null)
      {
        _laser.GetCommandCompletedEventHandler -= this.OnLaserGetCommandResponse;
      }
    }

    /// <summary>
    /// Must run before any response or click arrives. The level-2 lists are rebuilt on each call.
    /// </summary>
    public void SetupWith(Lysa.Model.Laser laser)
    {
      _laser = laser;
      if (_laser != null)
      {
        _laser.GetCommandCompletedEventHandler += this.OnLaserGetCommandResponse;
      }

      sortedLevel2Messages = mhc.GetMessagesSortedLevelAndPrio(2);
      propNamesForLevel2 = mhc.GetNeededPropsForLevel(2);
    }

    #region Events
    /// <summary>
    /// Needs SetupWith to have set a non-null laser.
    /// </summary>
    private void messageUpdate()
    {
      if (_laser.HasFault())
      {
        _faultStatusLabel.ForeColor = System.Drawing.Color.Red;
        // Underscores become spaces before the first letter is capitalized.
        string faultFullName = _laser.Fault.FullName.Replace('_', ' ');
        // The length check keeps the indexing from throwing on an empty name. Example: "over_temp"
        // becomes "Over temp".
        if (faultFullName.Length > 0)
          faultFullName = faultFullName[0].ToString().ToUpper() + faultFullName.Substring(1);

        _faultStatusLabel.Text = faultFullName;
      }
      else
      {
        _faultStatusLabel.ForeColor = System.Drawing.Color.Green;
        _faultStatusLabel.Text = "No fault";
      }
    }
    #endregion

    #region Serial Port Communication

    private void OnLaserGetCommandResponse(CommandPath commandContext)
    {
      // Device responses can arrive off the UI thread, so the call is re-posted to the UI thread
      // with BeginInvoke, which does not block the caller.
      if (this.InvokeRequired)
      {
        UpdateSerialData d = new UpdateSerialData(OnLaserGetCommandResponse);
        this.BeginInvoke(d, new object[] { commandContext });
      }
      else
      {
        // A control with no parent skips the update.
        if (this.Parent == null) return;
        // Only fault and status responses change the display; all others are ignored.
        if (commandContext == CommandPath.fault || commandContext == CommandPath.status__values)
        {
          // Redraws from _laser's current fault state, not from the contents of the response.
          messageUpdate();
        }
      }
    }


    /// <summary>
    /// Throws if SetupWith never set a laser.
    /// </summary>
    private void btnClearFault_Click(object sender, EventArgs e)
    {
      _laser.ClearFault();
      // Redraws from the laser's current state right away instead of waiting for the next fault or
      // status response.
      messageUpdate();
    }

    #endregion

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only explicit disposal unhooks the event here and frees designer components. The finalizer
      // handles the unhook when Dispose is never called.
      if (disposing)
      {
        if (_laser != null)
        {
          _laser.GetCommandCompletedEventHandler -= this.OnLaserGetCommandResponse;
        }
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaultStatusControl));
      CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
      this.lblFaultStatus = new System.Windows.Forms.Label();
      this.grpBoxFaultStatus = new Grouper();
      this._faultStatusLabel = new System.Windows.Forms.Label();
      this.btnClearFault = new CButtonLib.CButton();
      this.grpBoxFaultStatus.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblFaultStatus
      // 
      this.lblFaultStatus.AutoSize = true;
      this.lblFaultStatus.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblFaultStatus.Location = new System.Drawing.Point(0, 0);
      this.lblFaultStatus.Name = "lblFaultStatus";
      this.lblFaultStatus.Size = new System.Drawing.Size(68, 13);
      this.lblFaultStatus.TabIndex = 59;
      this.lblFaultStatus.Text = "Fault Status";
      // 
      // grpBoxFaultStatus
      // 
      this.grpBoxFaultStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grpBoxFaultStatus.BackgroundColor = System.Drawing.SystemColors.Control;
      this.grpBoxFaultStatus.BackgroundGradientColor = System.Drawing.Color.White;
      this.grpBoxFaultStatus.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
      this.grpBoxFaultStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(177)))), ((int)(((byte)(177)))));
      this.grpBoxFaultStatus.BorderThickness = 1F;
      this.grpBoxFaultStatus.Controls.Add(this._faultStatusLabel);
      this.grpBoxFaultStatus.Controls.Add(this.btnClearFault);
      this.grpBoxFaultStatus.CustomGroupBoxColor = System.Drawing.Color.White;
      this.grpBoxFaultStatus.GroupImage = null;
      this.grpBoxFaultStatus.GroupTitle = "";
      this.grpBoxFaultStatus.Location = new System.Drawing.Point(0, 8);
      this.grpBoxFaultStatus.Margin = new System.Windows.Forms.Padding(0);
      this.grpBoxFaultStatus.Name = "grpBoxFaultStatus";
      this.grpBoxFaultStatus.Padding = new System.Windows.Forms.Padding(1);
      this.grpBoxFaultStatus.PaintGroupBox = false;
      this.grpBoxFaultStatus.RoundCorners = 5;
      this.grpBoxFaultStatus.ShadowColor = System.Drawing.Color.DarkGray;
      this.grpBoxFaultStatus.ShadowControl = false;
      this.grpBoxFaultStatus.ShadowThickness = 3;
      this.grpBoxFaultStatus.Size = new System.Drawing.Size(413, 48);
      this.grpBoxFaultStatus.TabIndex = 60;
      // 
      // _faultStatusLabel
      // 
      this._faultStatusLabel.AutoSize = true;
      this._faultStatusLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._faultStatusLabel.Location = new System.Drawing.Point(10, 22);
      this._faultStatusLabel.Name = "_faultStatusLabel";
      this._faultStatusLabel.Size = new System.Drawing.Size(81, 15);
      this._faultStatusLabel.TabIndex = 2;
      this._faultStatusLabel.Text = "<laser status>";
      // 
      // btnClearFault
      // 
      this.btnClearFault.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.btnClearFault.BackColor = System.Drawing.Color.Transparent;
      this.btnClearFault.BorderColor = System.Drawing.Color.Black;
      designerRectTracker1.IsActive = false;
      designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
      this.btnClearFault.CenterPtTracker = designerRectTracker1;
      this.btnClearFault.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
      this.btnClearFault.Corners.All = ((short)(0));
      this.btnClearFault.Corners.LowerLeft = ((short)(0));
      this.btnClearFault.Corners.LowerRight = ((short)(0));
      this.btnClearFault.Corners.UpperLeft = ((short)(0));
      this.btnClearFault.Corners.UpperRight = ((short)(0));
      this.btnClearFault.FillType = CButtonLib.CButton.eFillType.Solid;
      this.btnClearFault.FocalPoints.CenterPtX = 0.1333333F;
      this.btnClearFault.FocalPoints.CenterPtY = 0.4782609F;
      this.btnClearFault.FocalPoints.FocusPtX = 0F;
      this.btnClearFault.FocalPoints.FocusPtY = 0F;
      designerRectTracker2.IsActive = false;
      designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
      this.btnClearFault.FocusPtTracker = designerRectTracker2;
      this.btnClearFault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnClearFault.ForeColor = System.Drawing.Color.Black;
      this.btnClearFault.ImageIndex = 0;
      this.btnClearFault.Location = new System.Drawing.Point(330, 18);
      this.btnClearFault.Name = "btnClearFault";
      this.btnClearFault.Size = new System.Drawing.Size(75, 23);
      this.btnClearFault.TabIndex = 1;
      this.btnClearFault.Text = "Clear Fault";
      this.btnClearFault.TextShadowShow = false;
      this.btnClearFault.Click += new System.EventHandler(this.btnClearFault_Click);
      // 
      // FaultStatusControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.lblFaultStatus);
      this.Controls.Add(this.grpBoxFaultStatus);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.Name = "FaultStatusControl";
      this.Size = new System.Drawing.Size(413, 56);
      this.grpBoxFaultStatus.ResumeLayout(false);
      this.grpBoxFaultStatus.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
