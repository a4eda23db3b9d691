/*
 * Shows and edits a laser's current set-point, its read-back current and a constant-current mode
 * button. The constructor attaches UpdateGui to the laser's update event and requests the
 * set-point. Responses may arrive on another thread; UpdateGui moves them to the UI thread and
 * routes each by command id to the text box, label or radio button. SetupWith stores the session
 * that LoginState_Changed reads, so it must run before any login change is handled. Dispose
 * detaches the handler from the laser.
 */
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Infrastructure;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    /// <summary>
    /// Summary description for CurrentModeLevel2Control.
    /// </summary>
    public class CurrentModeLevel2Control : UserControl
    {
        private Laser laser;
        private Session _session;
        /// <summary>
        /// Custom numeric format used for every shown current, e.g. "0.00" shows 1.5 as "1.50".
        /// </summary>
        private string ampereFormat;

        #region Designer variables

        private IContainer components;
        private Label lblUnit2;
        private Label lblReadCurrent;
        private Label lblCurrent;
        private Label lblUnit;
        private GUIUtils.CustomNumericTextBox tbSetCurrent;
        private RadioButton rbCurrent;
        private System.Windows.Forms.Timer tmrSetCurrent;
        #endregion Designer variables

        public delegate void EventDelegate(object sender, EventArgs eArgs);

        /// <summary>
        ///		Necessary to be able to invoke from other threads.
        /// </summary>
        public delegate void LaserUpdatedEventDelegate(object sender, LaserUpdatedEvent eArgs);
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="l"></param>
        public CurrentModeLevel2Control(Laser l)
        {
            // Required Windows Form Designer support
            InitializeComponent();

            laser = l;
            if (laser == null)
                return;
            // Removed again in Dispose via unsubscribeToEvents so the laser stops calling into a
            // disposed control.
            laser.LaserUpdatedEvent += UpdateGui;
            // The reply comes back through UpdateGui as GetLaserCurrent and fills the set-point
            // box.
            laser.GetCurrent();
            // In mA an MLD head gets one decimal and other heads none, so 12.34 mA shows as "12.3"
            // or "12".
            if (laser.Head == LaserHead.MLD)
                ampereFormat = laser.IsMilliAmpere ? "0.0" : "0.00";
            else
                ampereFormat = laser.IsMilliAmpere ? "0" : "0.00";
            lblUnit.Text = laser.IsMilliAmpere ? "mA" : "A";
            lblUnit2.Text = laser.IsMilliAmpere ? "mA" : "A";

        }

        public void LoginState_Changed(Session session)
        {
            if (laser == null)
                return;
            // Logged-in users see three decimals in amperes, so 1.2345 A shows "1.235" instead of
            // "1.23"; in mA every head then uses "0.0".
            if (_session.IsLoggedIn)
            {
                ampereFormat = laser.IsMilliAmpere ? "0.0" : "0.000";
            }
            else
            {
                if (laser.Head == LaserHead.MLD)
                    ampereFormat = laser.IsMilliAmpere ? "0.0" : "0.00";
                else
                    ampereFormat = laser.IsMilliAmpere ? "0" : "0.00";
            }
        }

        private void tbCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
                return;
            
            float current;
            // Read before this key is applied, so on Enter the box holds exactly the typed value.
            string sCurrent = tbSetCurrent.Text;
            // Either separator key is replaced with the en-US decimal separator used for parsing.
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                char decimalSeparator = Convert.ToChar(new CultureInfo("en-US").NumberFormat.NumberDecimalSeparator);
                e.KeyChar = decimalSeparator;
            }
            if (e.KeyChar == '\r')
            {
                // Parsed with en-US rules so '.' is always the decimal separator, whatever the
                // machine culture: "1.5" gives 1.5.
                if (Single.TryParse(sCurrent, NumberStyles.Float, new CultureInfo("en-US"), out current))
                {
                    // A false result means the laser rejected the value; the message quotes the
                    // laser's own minimum and maximum with the current unit.
                    if (!laser.SetCurrent(current))
                        MessageBox.Show("'" + sCurrent + "' is not a valid set-point value." + System.Environment.NewLine + "Laser current should be between " + laser.MinLaserCurrent.ToString() + " and " + laser.MaxLaserCurrent.ToString() + lblUnit.Text, "Value out of bounds");
                    
                }
                else
                    MessageBox.Show("'" + sCurrent + "' is not a valid floating point number.", "Bad number format");
                // Runs after every Enter, valid or not, so the GetLaserCurrent reply rewrites the
                // box with the laser's actual set-point.
                laser.GetCurrent();
                // Stops the Enter character from being handled further by the text box.
                e.Handled = true;
            }
        }

        public void SetupWith(Session session)
        {
            session.LoggedIn += LoginState_Changed;
            _session = session;
            // Called once right away so the format matches the login state before any change event
            // fires.
            LoginState_Changed(session);
        }

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (InvokeRequired)
            {
                var eventHandler = new LaserUpdatedEventDelegate(UpdateGui);
                // Posts the same call to the UI thread without waiting; the re-entered call then
                // takes the else branch.
                BeginInvoke(eventHandler, new[] { sender, e });
            }
            else
            {
                // ReadAll refreshes the read-back label and mode button, set-point commands
                // refresh the text box, and any other id is ignored.
                switch (e.CommandResponse.CommandId)
                {
                    case CommandId.SetLaserCurrent:
                    case CommandId.ReadAllSetPoints:
                        tbSetCurrent.Text = laser.LaserCurrentSetPoint.ToString(ampereFormat, new CultureInfo("en-US"));
                        break;
                    case CommandId.ReadAll:
                        lblReadCurrent.Text = laser.LaserCurrent.ToString(ampereFormat, new CultureInfo("en-US"));
                        rbCurrent.Checked = laser.ConstantCurrent;
                        break;
                    case CommandId.GetLaserCurrent:
                        tbSetCurrent.Text = laser.LaserCurrentSetPoint.ToString(ampereFormat, new CultureInfo("en-US"));
                        break;
                    case CommandId.GetOperatingMode:
                        rbCurrent.Checked = laser.ConstantCurrent;
                        break;
                    default:
                            break;
                }
            }
        }

        private void rbCurrent_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
            {
                laser.EnterCcMode();
                // Queries the mode after the switch so the button shows the state the laser
                // reports, not just the click.
                laser.GetOperatingMode();
            }
        }

        protected void unsubscribeToEvents()
        {
            if (laser != null)
                laser.LaserUpdatedEvent -= UpdateGui;
        }

        protected override void Dispose(bool disposing)
        {
            // Done whether or not disposing is true, so the laser's event never keeps a reference
            // to this control.
            unsubscribeToEvents();

            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This function initializes the controls associated with the form
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblUnit2 = new System.Windows.Forms.Label();
            lblReadCurrent = new System.Windows.Forms.Label();
            lblCurrent = new System.Windows.Forms.Label();
            lblUnit = new System.Windows.Forms.Label();
            rbCurrent = new System.Windows.Forms.RadioButton();
            tmrSetCurrent = new System.Windows.Forms.Timer(components);
            tbSetCurrent = new belvoRix.GUIUtils.CustomNumericTextBox();
            SuspendLayout();
            lblUnit2.Location = new System.Drawing.Point(285, 5);
            lblUnit2.Name = "lblUnit2";
            lblUnit2.Size = new System.Drawing.Size(24, 13);
            lblUnit2.TabIndex = 11;
            lblUnit2.Text = "A";
            lblReadCurrent.Location = new System.Drawing.Point(240, 5);
            lblReadCurrent.Name = "lblReadCurrent";
            lblReadCurrent.Size = new System.Drawing.Size(41, 13);
            lblReadCurrent.TabIndex = 10;
            lblReadCurrent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            lblCurrent.AutoSize = true;
            lblCurrent.Location = new System.Drawing.Point(195, 5);
            lblCurrent.Name = "lblCurrent";
            lblCurrent.Size = new System.Drawing.Size(41, 13);
            lblCurrent.TabIndex = 9;
            lblCurrent.Text = "Current";
            lblUnit.Location = new System.Drawing.Point(172, 5);
            lblUnit.Name = "lblUnit";
            lblUnit.Size = new System.Drawing.Size(24, 13);
            lblUnit.TabIndex = 8;
            lblUnit.Text = "A";
            rbCurrent.AutoSize = true;
            rbCurrent.Location = new System.Drawing.Point(3, 3);
            rbCurrent.Name = "rbCurrent";
            rbCurrent.Size = new System.Drawing.Size(104, 17);
            rbCurrent.TabIndex = 6;
            rbCurrent.TabStop = true;
            rbCurrent.Text = "Constant Current";
            rbCurrent.UseVisualStyleBackColor = true;
            rbCurrent.MouseClick += rbCurrent_MouseClick;
            tbSetCurrent.AllowSpace = false;
            tbSetCurrent.Location = new System.Drawing.Point(108, 2);
            tbSetCurrent.Name = "tbSetCurrent";
            tbSetCurrent.Size = new System.Drawing.Size(59, 20);
            tbSetCurrent.TabIndex = 7;
            tbSetCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            tbSetCurrent.KeyPress += tbCurrent_KeyPress;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Controls.Add(lblUnit2);
            Controls.Add(lblReadCurrent);
            Controls.Add(lblCurrent);
            Controls.Add(lblUnit);
            Controls.Add(tbSetCurrent);
            Controls.Add(rbCurrent);
            DoubleBuffered = true;
            Name = "CurrentModeLevel2Control";
            Size = new System.Drawing.Size(312, 25);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
