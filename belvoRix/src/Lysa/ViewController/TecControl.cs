/*
 * Shows one TEC of a laser as a single row: enabled and running checkboxes, drive and temperature
 * readings, a temperature setpoint editor and a fault label. The constructor binds the row to the
 * TEC at the given index and subscribes to the laser's GetCommandCompleted event. Each response is
 * marshalled to the GUI thread. There, status__values refreshes the readings and the running box,
 * and settings__values refreshes the enabled box and the setpoint. Clicking a checkbox sends a Set
 * command for that TEC's number and leaves the display to later responses. LoggedIn, together with
 * the laser's autostart setting, decides which inputs can be edited, and Dispose unsubscribes from
 * the laser.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using belvoRix.Lysa.Model;
using Tec = belvoRix.Lysa.Model.Tec;
using belvoRix.Lysa.Util;
using System.Globalization;
using belvoRix.Logic;

namespace belvoRix.Lysa.ViewController
{
#pragma warning disable IDE1006 // Naming Styles

    public class TecControl : System.Windows.Forms.UserControl
    {
        public delegate void OnLaserGetCommandResponseDelegate(CommandPath commandContext);

        private belvoRix.Lysa.Model.Laser _laser;
        private Tec _tec;
        private Infrastructure.Session _session;
        private bool _loggedIn; 
        /// <summary>
        /// Measured just after InitializeComponent, and restored when Collapsed is set back to
        /// false.
        /// </summary>
        private int _initialHeight; 
        private bool _collapsed;
        private System.Windows.Forms.Label _faultLabel;
        private System.Windows.Forms.CheckBox _runningCheckBox;
        private System.Windows.Forms.Label _tecNumberLabel;
        private System.Windows.Forms.CheckBox _enabledCheckBox;
        private System.Windows.Forms.Label _driveReadingLabel;
        private System.Windows.Forms.Label _temperatureReadingLabel;
        private GuiExtensions.SetpointControl _temperatureSetpointControl;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public Tec Tec
        {
            get
            {
                return this._tec;
            }
        }

        public bool LoggedIn
        {
            get
            {
                return this._loggedIn;
            }
            set
            {
                this._loggedIn = value;
                this.UpdateGuiAccordingToLoginState();
            }
        }

        public bool Collapsed
        {
            get
            {
                return this._collapsed;
            }
            // Collapsing sets Height to 0 instead of hiding the control; expanding goes back to
            // the height captured in the constructor.
            set
            {
                this._collapsed = value;
                if (this._collapsed)
                {
                    this.Height = 0;
                    return;
                }
                this.Height = this._initialHeight;
            }
        }
        
        /// <summary>
        /// Chooses between the fault's ShortName and FullName; it is read on every status update.
        /// </summary>
        public bool ShowShortFaultName { get; set; } = true;

        public TecControl(Laser laser, bool loggedIn, int tecIndex)
        {
            
            this.InitializeComponent();
            // In the designer there is no laser, so setup stops once the child controls are built.
            if (DesignMode)
                return;

            this._initialHeight = this.Height;
            this._laser = laser;
            // tecIndex is zero-based into GetTecs(), while the label shows it plus one, so index 0
            // displays "1".
            this._tec = (Tec)_laser.GetTecs()[tecIndex];

            this._temperatureSetpointControl.Bind(_tec, "TemperatureSetpoint", "C");

            // This subscription must be undone in Dispose; otherwise the laser keeps a delegate
            // pointing at this control.
            this._laser.GetCommandCompletedEventHandler += new Laser.GetCommandCompletedDelegate(this.OnLaserGetCommandResponse);
            _tecNumberLabel.Text = (tecIndex + 1).ToString();
            // Layout is suspended across the whole tree while the initial values are pushed in, so
            // the row lays out once on resume.
            this.SuspendLayoutRecursive();
            this.UpdateEnabledCheckbox();
            this.UpdateRunningCheckbox();
            // Setting the property rather than the field also refreshes which checkboxes and
            // editor are enabled.
            this.LoggedIn = loggedIn;
            this.ResumeLayoutRecursive();

        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // _laser is null for a designer-mode instance, because the constructor returns before
            // assigning it.
            if (_laser != null)
            {
                // A new delegate with the same target and method compares equal, so this removes
                // the handler added in the constructor.
                _laser.GetCommandCompletedEventHandler -= new Laser.GetCommandCompletedDelegate(this.OnLaserGetCommandResponse);
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);

        }


        /// <summary>
        /// Get response  from Laser.
        /// </summary>
        /// 
        /// <remarks>
        /// User  interface elements may only  be replaced through  messages  delegated to GUI thread.
        /// Schedule  changes  for next time GUI handles a message.
        /// </remarks>
        /// 
        /// <param name="commandContext">Last command the way the laser sees it.</param>

        private void OnLaserGetCommandResponse(CommandPath commandContext)
        {
            // Laser responses can arrive on another thread. Before the window handle exists, there
            // is nothing to post to, and the response is dropped.
            if (InvokeRequired || !IsHandleCreated)
            {
                if (IsHandleCreated)
                {
                    Action action = () => this.OnLaserGetCommandResponse(commandContext);

                    // BeginInvoke queues the call without waiting, so the laser's thread is not
                    // blocked by UI work; on the GUI thread InvokeRequired is false and the switch
                    // runs.
                    this.BeginInvoke(action);   // Schedule method call for GUI thread.
                }

                return;            // We're done here. Continuation of this function is on the GUI thread.
            }

            // Command paths other than these two are ignored.
            switch (commandContext)
            {
                
                case CommandPath.status__values: 
                    this.UpdateRunningCheckbox(); 
                    this.UpdateDriveReadingLabel(); 
                    this.UpdateTemperatureReading();  
                    this.UpdateFaultTextbox(); 
                    break;

                case CommandPath.settings__values: 
                    this.UpdateEnabledCheckbox();
                    this._temperatureSetpointControl.Update();
                    break;
            }

        } 
        
        
        /// <summary>
        /// Update Enabled checkbox according to laser state.
        /// </summary>

        private void UpdateEnabledCheckbox()
        {   _enabledCheckBox.Checked = _tec.Enabled;
            // The box always shows the TEC's value, but it is editable only when logged in and
            // autostart is off.
            _enabledCheckBox.Enabled = LoggedIn && !_laser.AutostartEnabled;
        }
        
        
        /// <summary>
        /// Update Running checkbox according to laser state.
        /// </summary>

        private void UpdateRunningCheckbox()
        {   _runningCheckBox.Checked = _tec.State;
            _runningCheckBox.Enabled = LoggedIn && !_laser.AutostartEnabled;
            
        }
        
        
        /// <summary>
        /// Update  displayed TEC drive signal.
        /// </summary>

        private void UpdateDriveReadingLabel()
        { 
            // Format "0" rounds to a whole number, and en-US keeps the output independent of the
            // user's locale, so 12.6 shows "13" in red. The colour follows the sign: blue below
            // zero, red above zero, black at zero.
            _driveReadingLabel.Text = _tec.Drive.ToString("0", new CultureInfo("en-US")); 
            
            if (_tec.Drive < 0.0f)
                _driveReadingLabel.ForeColor = Color.Blue;
            else if (_tec.Drive > 0.0f)
                _driveReadingLabel.ForeColor = Color.Red;
            else
                _driveReadingLabel.ForeColor = Color.Black;
        }
        
        
        /// <summary>
        /// Update displayed TEC temperature signal.
        /// </summary>

        private void UpdateTemperatureReading()
        {   _temperatureReadingLabel.Text = _tec.TemperatureReading.ToString("0.00", new CultureInfo("en-US")); 
             // Two decimals with a '.' separator; green when the TEC reports locked, hot pink
             // otherwise.
             _temperatureReadingLabel.ForeColor = _tec.Locked ? Color.Green : Color.HotPink; 
        }


        /// <summary>
        /// Update displayed info regarding fault state.
        /// </summary>

        private void UpdateFaultTextbox()
        {   _faultLabel.Text = ShowShortFaultName ? _tec.Fault.ShortName : _tec.Fault.FullName; 
            // Red when HasFault is true, green otherwise, whichever name is shown.
            _faultLabel.ForeColor = _tec.HasFault() ? Color.Red : Color.Green; 
        }
        
        
        /// <summary>
        /// Update Gui based on logged in status.
        /// </summary>

        private void UpdateGuiAccordingToLoginState()
        {    UpdateEnabledCheckbox();
             UpdateRunningCheckbox();
            // The setpoint editor depends only on login, unlike the checkboxes, which also depend
            // on autostart.
            _temperatureSetpointControl.Enabled = LoggedIn;
        }

        /// <summary>
        /// Click runs after the box has toggled, so Checked is the requested state; it stays until
        /// the next settings__values response rewrites it from the TEC. Only TEC numbers 1 to 5
        /// have a command path, and any other number sends nothing.
        /// </summary>
        private void _enabledCheckBox_Click (object sender, EventArgs e)
        {    if (_enabledCheckBox.Checked)
            {   switch (_tec.Number)
                {   case 1 : _laser.SendCommand (CommandAction.Set, CommandPath.tec1__enabled, "1"); break;
                    case 2 : _laser.SendCommand (CommandAction.Set, CommandPath.tec2__enabled, "1"); break;
                    case 3 : _laser.SendCommand (CommandAction.Set, CommandPath.tec3__enabled, "1"); break;
                    case 4 : _laser.SendCommand (CommandAction.Set, CommandPath.tec4__enabled, "1"); break;
                    case 5 : _laser.SendCommand (CommandAction.Set, CommandPath.tec5__enabled, "1"); break;
                }
            }
            else
            {    switch (_tec.Number)
                {   case 1 : _laser.SendCommand (CommandAction.Set, CommandPath.tec1__enabled, "0"); break;
                    case 2 : _laser.SendCommand (CommandAction.Set, CommandPath.tec2__enabled, "0"); break;
                    case 3 : _laser.SendCommand (CommandAction.Set, CommandPath.tec3__enabled, "0"); break;
                    case 4 : _laser.SendCommand (CommandAction.Set, CommandPath.tec4__enabled, "0"); break;
                    case 5 : _laser.SendCommand (CommandAction.Set, CommandPath.tec5__enabled, "0"); break;
                }
            }
        }

        /// <summary>
        /// Same pattern as the enabled box, using the running paths; the box is rewritten on the
        /// next status__values response.
        /// </summary>
        private void _runningCheckBox_Click(object sender, EventArgs e)
        {
            if (_runningCheckBox.Checked)
            {   switch (_tec.Number)
                {   case 1 : _laser.SendCommand (CommandAction.Set, CommandPath.tec1__running, "1"); break;
                    case 2 : _laser.SendCommand (CommandAction.Set, CommandPath.tec2__running, "1"); break;
                    case 3 : _laser.SendCommand (CommandAction.Set, CommandPath.tec3__running, "1"); break;
                    case 4 : _laser.SendCommand (CommandAction.Set, CommandPath.tec4__running, "1"); break;
                    case 5 : _laser.SendCommand (CommandAction.Set, CommandPath.tec5__running, "1"); break;
                }
            }
            else
            {    switch (_tec.Number)
                {   case 1 : _laser.SendCommand (CommandAction.Set, CommandPath.tec1__running, "0"); break;
                    case 2 : _laser.SendCommand (CommandAction.Set, CommandPath.tec2__running, "0"); break;
                    case 3 : _laser.SendCommand (CommandAction.Set, CommandPath.tec3__running, "0"); break;
                    case 4 : _laser.SendCommand (CommandAction.Set, CommandPath.tec4__running, "0"); break;
                    case 5 : _laser.SendCommand (CommandAction.Set, CommandPath.tec5__running, "0"); break;
                }
            }
        }

        private void _tecNumberLabel_MouseEnter (object sender, EventArgs e)
        {   _laser.GetTecs();

            // Falls back to "TEC Element N." when the TEC's description text is empty.
            if (string.IsNullOrEmpty(this._tec.toolTipDescription.ToString()))
            {   ToolTip tec = new System.Windows.Forms.ToolTip();
                tec.SetToolTip(this._tecNumberLabel, "TEC Element " + this._tec.Number + ".");
            }
            else
            {   ToolTip tec = new System.Windows.Forms.ToolTip();
                tec.SetToolTip(this._tecNumberLabel, this._tec.toolTipDescription.ToString());
            }
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {   _faultLabel = new System.Windows.Forms.Label();
            _runningCheckBox = new System.Windows.Forms.CheckBox();
            _tecNumberLabel = new System.Windows.Forms.Label();
            _enabledCheckBox = new System.Windows.Forms.CheckBox();
            this._driveReadingLabel = new System.Windows.Forms.Label();
            this._temperatureReadingLabel = new System.Windows.Forms.Label();
            this._temperatureSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this.SuspendLayout();
            // 
            // _driveReadingLabel
            // 
            this._driveReadingLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._driveReadingLabel.Location = new System.Drawing.Point(189, 6);
            this._driveReadingLabel.Name = "_driveReadingLabel";
            this._driveReadingLabel.Size = new System.Drawing.Size(47, 17);
            this._driveReadingLabel.TabIndex = 46;
            this._driveReadingLabel.Text = "1";
            // 
            // _temperatureReadingLabel
            // 
            this._temperatureReadingLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._temperatureReadingLabel.Location = new System.Drawing.Point(333, 6);
            this._temperatureReadingLabel.Name = "_temperatureReadingLabel";
            this._temperatureReadingLabel.Size = new System.Drawing.Size(54, 14);
            this._temperatureReadingLabel.TabIndex = 48;
            this._temperatureReadingLabel.Text = "25.00";
            // 
            // _temperatureSetpointControl
            // 
            this._temperatureSetpointControl.Description = "";
            this._temperatureSetpointControl.DescriptionEnabled = false;
            this._temperatureSetpointControl.DescriptionWidth = 30;
            this._temperatureSetpointControl.Location = new System.Drawing.Point(255, 0);
            this._temperatureSetpointControl.MaximumSize = new System.Drawing.Size(62, 23);
            this._temperatureSetpointControl.MinimumSize = new System.Drawing.Size(62, 23);
            this._temperatureSetpointControl.Name = "_temperatureSetpointControl";
            this._temperatureSetpointControl.NudEnabled = true;
            this._temperatureSetpointControl.NudStep = 0.05D;
            this._temperatureSetpointControl.ShowUnitLabel = false;
            this._temperatureSetpointControl.Size = new System.Drawing.Size(62, 23);
            this._temperatureSetpointControl.TabIndex = 49;
            this._temperatureSetpointControl.Unitless = false;
            this._temperatureSetpointControl.UnitWidth = 13;
            this._temperatureSetpointControl.ValueWidth = 48;
            // 
            // _faultLabel
            // 
            this._faultLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._faultLabel.ForeColor = System.Drawing.Color.Green;
            this._faultLabel.Location = new System.Drawing.Point(393, 6);
            this._faultLabel.Name = "_faultLabel";
            this._faultLabel.Size = new System.Drawing.Size(122, 18);
            this._faultLabel.TabIndex = 44;
            // 
            // _runningCheckBox
            // 
            this._runningCheckBox.Location = new System.Drawing.Point (127,  6);
            this._runningCheckBox.Name = "_runningCheckBox";
            this._runningCheckBox.Size = new System.Drawing.Size(15, 14);
            this._runningCheckBox.TabIndex = 41;
            this._runningCheckBox.UseVisualStyleBackColor = true;
            this._runningCheckBox.Click += new System.EventHandler(this._runningCheckBox_Click);
            // 
            // _tecNumberLabel
            // 
            this._tecNumberLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tecNumberLabel.Location = new System.Drawing.Point(13, 6);
            this._tecNumberLabel.Name = "tecNumberLabel";
            this._tecNumberLabel.Size = new System.Drawing.Size(36, 14);
            this._tecNumberLabel.TabIndex = 43;
            this._tecNumberLabel.Text = "1";
            this._tecNumberLabel.MouseEnter += new System.EventHandler(this._tecNumberLabel_MouseEnter);
            // 
            // _enabledCheckBox
            // 
            this._enabledCheckBox.Location = new System.Drawing.Point (66,  6);
            this._enabledCheckBox.Name = "_enabledCheckBox";
            this._enabledCheckBox.Size = new System.Drawing.Size(15, 14);
            this._enabledCheckBox.TabIndex = 39;
            this._enabledCheckBox.UseVisualStyleBackColor = true;
            this._enabledCheckBox.Click += new System.EventHandler(this._enabledCheckBox_Click);
            // 
            // TecControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._temperatureSetpointControl);
            this.Controls.Add(this._temperatureReadingLabel);
            this.Controls.Add(this._driveReadingLabel);
            this.Controls.Add(this._faultLabel);
            this.Controls.Add(_runningCheckBox);
            this.Controls.Add(this._tecNumberLabel);
            this.Controls.Add(_enabledCheckBox);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.Name = "TecControl";
            this.Size = new System.Drawing.Size(530, 23);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
