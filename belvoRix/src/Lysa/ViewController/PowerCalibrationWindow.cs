/*
 * Dialog for entering high, middle and low power calibration values in mW and sending each one to
 * the laser. The constructor enables each box only for calibration points the laser supports, then
 * subscribes to the laser's command-completed event. Typing in a box highlights it, and Enter
 * validates the text with CheckValidPowerValue before sending a Do command for that box's
 * calibration path. When the laser reports completion, the matching box is unhighlighted on the UI
 * thread. The subscription is removed again in Dispose and in the finalizer.
 */
namespace belvoRix.Lysa.ViewController
{
  using belvoRix.Infrastructure;
  using belvoRix.Lysa.GuiExtensions;
  using belvoRix.Lysa.Model;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Globalization;
  using System.Windows.Forms;

  public class PowerCalibrationWindow : CustomForm
  {
    private belvoRix.GUIUtils.CustomNumericTextBox _highPowerTextBox;
    private Label lblWatt;
    private Label _highPowerLabel;
    private belvoRix.GUIUtils.CustomNumericTextBox _lowPowerTextBox;
    private Label lblWattLow;
    private Label _lowPowerLabel;
    private IContainer components = null;
    /// <summary>
    /// Assigned only outside design mode, so it stays null in the designer; Dispose checks for null
    /// before detaching for that reason.
    /// </summary>
    private Laser _laser;
    private CButtonLib.CButton btnClose;
    private belvoRix.GUIUtils.CustomNumericTextBox _middlePowerTextBox;
    private Label label1;
    private Label _midPowerLabel;

    public PowerCalibrationWindow(Laser laser)
    {
      this.InitializeComponent();
      // In the designer there is no laser, so setup and event wiring are skipped.
      if (this.DesignMode)
        return;
      // The window icon is shown only in branded mode.
      if (!belvoRix.Infrastructure.Registry.Instance.Branded)
        this.ShowIcon = false;
      // The laser is used straight away by SupportsCommand, so a null laser outside design mode
      // fails here.
      this._laser = laser;
      // Each field is enabled only when the connected laser supports that calibration point.
      this._highPowerTextBox.Enabled = this._laser.SupportsCommand(CommandPath.laser1__power__reading__calibrate__high);
      this._middlePowerTextBox.Enabled = this._laser.SupportsCommand(CommandPath.laser1__power__reading__calibrate__middle);
      this._lowPowerTextBox.Enabled = this._laser.SupportsCommand(CommandPath.laser1__power__reading__calibrate__low);
      this._laser.GetCommandCompletedEventHandler += new Laser.GetCommandCompletedDelegate(this.OnGetCommandCompletedEvent);
    }

    ~PowerCalibrationWindow()
    {
      // Detaches the handler added in the constructor.
      this._laser.GetCommandCompletedEventHandler -= new Laser.GetCommandCompletedDelegate(this.OnGetCommandCompletedEvent);
    }

    private void OnGetCommandCompletedEvent(CommandPath commandPath)
    {
      // The laser raises completion events off the UI thread; the call is re-posted with
      // BeginInvoke so the text boxes are touched only on the thread that owns them.
      if (this.InvokeRequired)
      {
        // The private delegate declared at the end of the class has this method's signature.
        // BeginInvoke queues a second call on the UI thread, where InvokeRequired is false and the
        // switch runs.
        PowerCalibrationWindow.OnGetCommandCompletedEventDelegate completedEventDelegate = new PowerCalibrationWindow.OnGetCommandCompletedEventDelegate(this.OnGetCommandCompletedEvent);
        this.BeginInvoke((Delegate) completedEventDelegate, new object[1]
        {
          (object) commandPath
        });
      }
      else
      {
        // Completions for any other command path are ignored.
        switch (commandPath)
        {
          // The command path names which box to clear, so several boxes can be pending at once and
          // each clears independently.
          case CommandPath.laser1__power__reading__calibrate__high:
            this._highPowerTextBox.Unhighlight();
            break;
          case CommandPath.laser1__power__reading__calibrate__middle:
            this._middlePowerTextBox.Unhighlight();
            break;
          case CommandPath.laser1__power__reading__calibrate__low:
            this._lowPowerTextBox.Unhighlight();
            break;
        }
      }
    }

    private void _highPowerTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      this._highPowerTextBox.Highlight();
      // Every key, Enter included, highlights the box first; only Enter (code 13) goes on to
      // validate and send. The highlight stays until the laser reports the command completed or
      // the value is rejected.
      if ((int) e.KeyChar != 13)
        return;
      if (this.CheckValidPowerValue(this._highPowerTextBox.Text))
        this._laser.SendCommand(CommandAction.Do, CommandPath.laser1__power__reading__calibrate__high, this._highPowerTextBox.Text, (object) null);
      else
        this._highPowerTextBox.Unhighlight();
      // Marks Enter as handled so the box does not act on it further.
      e.Handled = true;
    }

    /// <summary>
    /// Same flow as the high-power handler, bound to the middle calibration path.
    /// </summary>
    private void _middlePowerTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      this._middlePowerTextBox.Highlight();
      if ((int) e.KeyChar != 13)
        return;
      if (this.CheckValidPowerValue(this._middlePowerTextBox.Text))
        this._laser.SendCommand(CommandAction.Do, CommandPath.laser1__power__reading__calibrate__middle, this._middlePowerTextBox.Text, (object) null);
      else
        this._middlePowerTextBox.Unhighlight();
      e.Handled = true;
    }

    /// <summary>
    /// Same flow as the high-power handler, bound to the low calibration path.
    /// </summary>
    private void _lowPowerTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      this._lowPowerTextBox.Highlight();
      if ((int) e.KeyChar != 13)
        return;
      if (this.CheckValidPowerValue(this._lowPowerTextBox.Text))
        this._laser.SendCommand(CommandAction.Do, CommandPath.laser1__power__reading__calibrate__low, this._lowPowerTextBox.Text, (object) null);
      else
        this._lowPowerTextBox.Unhighlight();
      e.Handled = true;
    }

    /// <summary>
    /// Parses with the en-US culture so '.' is always the decimal separator, whatever the user's
    /// locale; "1,5" fails here. Only the format is checked: no range or sign limit, and the
    /// original text, not the parsed float, is what gets sent.
    /// </summary>
    private bool CheckValidPowerValue(string s)
    {
      float result;
      if (!float.TryParse(s, NumberStyles.Float, (IFormatProvider) new CultureInfo("en-US"), out result))
      {
        // The raw text is quoted back to the user, for example "'1,5' is not a valid floating
        // point number."
        MessageBox.Show("'" + s + "' is not a valid floating point number.", "Bad number format");
        return false;
      }
      return true;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      // For a form shown with Show, Close also disposes it, which runs Dispose below and detaches
      // the laser handler.
      this.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      // The null check covers a window built in design mode, where the constructor returned before
      // the laser was stored.
      if (disposing && this._laser != null)
        this._laser.GetCommandCompletedEventHandler -= new Laser.GetCommandCompletedDelegate(this.OnGetCommandCompletedEvent);
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out three rows at y 18, 44 and 70 (high, middle, low), each with a caption, a numeric
    /// box and an mW unit label. Tab order runs high, middle, low, then Close. Close also carries
    /// DialogResult.Cancel, so in a modal dialog it ends the dialog even before its Click handler
    /// runs.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (PowerCalibrationWindow));
      CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
      this.btnClose = new CButtonLib.CButton();
      this._lowPowerTextBox = new belvoRix.GUIUtils.CustomNumericTextBox();
      this.lblWattLow = new Label();
      this._lowPowerLabel = new Label();
      this._highPowerTextBox = new belvoRix.GUIUtils.CustomNumericTextBox();
      this.lblWatt = new Label();
      this._highPowerLabel = new Label();
      this._middlePowerTextBox = new belvoRix.GUIUtils.CustomNumericTextBox();
      this.label1 = new Label();
      this._midPowerLabel = new Label();
      this.SuspendLayout();
      this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnClose.BackColor = Color.Transparent;
      this.btnClose.BorderColor = Color.Black;
      designerRectTracker1.IsActive = false;
      designerRectTracker1.TrackerRectangle = (RectangleF) componentResourceManager.GetObject("designerRectTracker3.TrackerRectangle");
      this.btnClose.CenterPtTracker = designerRectTracker1;
      this.btnClose.ColorFillSolid = Color.FromArgb(0, 166, 235);
      this.btnClose.Corners.All = (short) 10;
      this.btnClose.Corners.LowerLeft = (short) 10;
      this.btnClose.Corners.LowerRight = (short) 10;
      this.btnClose.Corners.UpperLeft = (short) 10;
      this.btnClose.Corners.UpperRight = (short) 10;
      this.btnClose.DialogResult = DialogResult.Cancel;
      this.btnClose.FillType = CButtonLib.CButton.eFillType.Solid;
      this.btnClose.FocalPoints.CenterPtX = 0.52f;
      this.btnClose.FocalPoints.CenterPtY = 0.3913043f;
      this.btnClose.FocalPoints.FocusPtX = 0.0f;
      this.btnClose.FocalPoints.FocusPtY = 0.0f;
      designerRectTracker2.IsActive = true;
      designerRectTracker2.TrackerRectangle = (RectangleF) componentResourceManager.GetObject("designerRectTracker4.TrackerRectangle");
      this.btnClose.FocusPtTracker = designerRectTracker2;
      this.btnClose.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.btnClose.ForeColor = Color.Black;
      this.btnClose.ImageIndex = 0;
      this.btnClose.Location = new Point(183, 122);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new Size(75, 23);
      this.btnClose.TabIndex = 4;
      this.btnClose.Text = "Close";
      this.btnClose.TextShadowShow = false;
      this.btnClose.Click += new EventHandler(this.btnClose_Click);
      this._lowPowerTextBox.AllowSpace = false;
      this._lowPowerTextBox.BackColor = SystemColors.Control;
      this._lowPowerTextBox.Location = new Point(94, 70);
      this._lowPowerTextBox.Name = "_lowPowerTextBox";
      this._lowPowerTextBox.Size = new Size(42, 20);
      this._lowPowerTextBox.TabIndex = 3;
      this._lowPowerTextBox.KeyPress += new KeyPressEventHandler(this._lowPowerTextBox_KeyPress);
      this.lblWattLow.AutoSize = true;
      this.lblWattLow.BackColor = Color.Transparent;
      this.lblWattLow.Location = new Point(137, 73);
      this.lblWattLow.Name = "lblWattLow";
      this.lblWattLow.Size = new Size(26, 13);
      this.lblWattLow.TabIndex = 21;
      this.lblWattLow.Text = "mW";
      this._lowPowerLabel.AutoSize = true;
      this._lowPowerLabel.BackColor = Color.Transparent;
      this._lowPowerLabel.Location = new Point(20, 73);
      this._lowPowerLabel.Name = "_lowPowerLabel";
      this._lowPowerLabel.Size = new Size(63, 13);
      this._lowPowerLabel.TabIndex = 20;
      this._lowPowerLabel.Text = "Low Power:";
      this._highPowerTextBox.AllowSpace = false;
      this._highPowerTextBox.BackColor = SystemColors.Control;
      this._highPowerTextBox.Location = new Point(94, 18);
      this._highPowerTextBox.Name = "_highPowerTextBox";
      this._highPowerTextBox.Size = new Size(42, 20);
      this._highPowerTextBox.TabIndex = 1;
      this._highPowerTextBox.KeyPress += new KeyPressEventHandler(this._highPowerTextBox_KeyPress);
      this.lblWatt.AutoSize = true;
      this.lblWatt.BackColor = Color.Transparent;
      this.lblWatt.Location = new Point(137, 21);
      this.lblWatt.Name = "lblWatt";
      this.lblWatt.Size = new Size(26, 13);
      this.lblWatt.TabIndex = 18;
      this.lblWatt.Text = "mW";
      this._highPowerLabel.AutoSize = true;
      this._highPowerLabel.BackColor = Color.Transparent;
      this._highPowerLabel.Location = new Point(20, 21);
      this._highPowerLabel.Name = "_highPowerLabel";
      this._highPowerLabel.Size = new Size(65, 13);
      this._highPowerLabel.TabIndex = 17;
      this._highPowerLabel.Text = "High Power:";
      this._middlePowerTextBox.AllowSpace = false;
      this._middlePowerTextBox.BackColor = SystemColors.Control;
      this._middlePowerTextBox.Location = new Point(94, 44);
      this._middlePowerTextBox.Name = "_middlePowerTextBox";
      this._middlePowerTextBox.Size = new Size(42, 20);
      this._middlePowerTextBox.TabIndex = 2;
      this._middlePowerTextBox.KeyPress += new KeyPressEventHandler(this._middlePowerTextBox_KeyPress);
      this.label1.AutoSize = true;
      this.label1.BackColor = Color.Transparent;
      this.label1.Location = new Point(137, 47);
      this.label1.Name = "label1";
      this.label1.Size = new Size(26, 13);
      this.label1.TabIndex = 25;
      this.label1.Text = "mW";
      this._midPowerLabel.AutoSize = true;
      this._midPowerLabel.BackColor = Color.Transparent;
      this._midPowerLabel.Location = new Point(20, 47);
      this._midPowerLabel.Name = "_midPowerLabel";
      this._midPowerLabel.Size = new Size(60, 13);
      this._midPowerLabel.TabIndex = 24;
      this._midPowerLabel.Text = "Mid Power:";
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.ClientSize = new Size(266, 153);
      this.Controls.Add((Control) this._middlePowerTextBox);
      this.Controls.Add((Control) this.label1);
      this.Controls.Add((Control) this._midPowerLabel);
      this.Controls.Add((Control) this.btnClose);
      this.Controls.Add((Control) this._lowPowerTextBox);
      this.Controls.Add((Control) this.lblWattLow);
      this.Controls.Add((Control) this._lowPowerLabel);
      this.Controls.Add((Control) this._highPowerTextBox);
      this.Controls.Add((Control) this.lblWatt);
      this.Controls.Add((Control) this._highPowerLabel);
      this.Font = new Font("Microsoft Sans Serif", 8.25f);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
      this.Location = new Point(0, 0);
      this.MaximizeBox = false;
      this.Name = nameof (PowerCalibrationWindow);
      this.Text = "Power Calibration";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Used only to re-post OnGetCommandCompletedEvent through BeginInvoke, so its signature must
    /// stay identical to that method's.
    /// </summary>
    private delegate void OnGetCommandCompletedEventDelegate(CommandPath commandContext);
  }
}
