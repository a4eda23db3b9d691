#region

using System;
using System.Globalization;
using System.Windows.Forms;
using belvoRix.GUIUtils;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

#endregion

namespace belvoRix.GUI
{
    //This UserContorol represents the Constant Power Mode
    public class PowerModeLevel2Control : UserControl
    {
        #region Contstructors

        //Self-explanatory init of the form
        public PowerModeLevel2Control(Laser l)
        {
            InitializeComponent();
            laser = l;

            if (laser != null)
            {
                // Subscribe before requesting the power, so the reply raised through
                // LaserUpdatedEvent reaches UpdateGui.
                laser.LaserUpdatedEvent += UpdateGui;

                laser.GetPower();
            }
        }

        #endregion

        #region Event Handlers

        private void tbPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Without a laser, keys pass through unchanged and nothing is sent.
            if (laser == null)
            {
                return;
            }

            float powerVal;
            // KeyPress fires before the key is applied, so on Enter this holds the full typed
            // value.
            string powerValString = tbSetPower.Text;

            //some workaround for the numeric text box to allow only valid input form . or ,
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                // Convert.ToChar throws unless the culture's separator is exactly one character.
                char decimalChar = Convert.ToChar(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                e.KeyChar = decimalChar;
            }

            if (e.KeyChar == '\r')
            {
                // The value is parsed as en-US whatever the current culture is, so "12.5" gives
                // 12.5 and "1e1" gives 10.
                if (float.TryParse(powerValString.Replace(',', '.'), NumberStyles.Float, new CultureInfo("en-US"), out powerVal))
                {

                    if (!laser.SetPower(powerVal))
                    {
                    MessageBox.Show(
                      "'" + powerValString + "' is not a valid set-point value." + Environment.NewLine +
                      "Laser power should be between " + laser.MinLaserPower.ToString() + " and " + laser.MaxLaserPower.ToString() + " mW",
                       "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + powerValString + "' is not a valid floating point number.",
                                    "Bad number format");
                }

                // Re-read after every Enter, valid or not, so the box shows the laser's set-point
                // again.
                laser.GetPower();

                // Only Enter is marked handled; every other key reaches the text box.
                e.Handled = true;
            }
        }


        //Set the corresponding textfields to the right values
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // Check if calling thread is different. 
            // Typicaly all events which results in function call UpdateGui
            // is called by different thread.
            // If multiply thread try to update GUI at the same time, GUI can be locked.
            if (InvokeRequired)
            {
                // create call back
                UpdateSerialData d = UpdateGui;

                // This function is called from different thread
                // -> call it with function BeginInvoke from main (GUI) thread.
                BeginInvoke(d, new object[] { sender, e });
                // Return so the switch runs only on the GUI thread, when the invoked call arrives.
                return;
            }

            switch (e.CommandResponse.CommandId)
            {
                //Set the constant power value into the textbox and read out
                case CommandId.SetLaserPower:
                    // "0.0" with en-US always uses a dot and one decimal, so 12.34 shows as
                    // "12.3".
                    tbSetPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new CultureInfo("en-US"));

                    break;

                //Update the constant power mode in the radiobox
                case CommandId.GetOperatingMode:
                    rbPower.Checked = laser.ConstantPower;
                    break;

                //Fall through on same action -> set the given values in the textfield
                case CommandId.ReadAllSetPoints:
                case CommandId.GetLaserPower:
                    tbSetPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new CultureInfo("en-US"));
                    break;

                //Show the currently read laser power in the label
                //and the constant power mode in the radiobox
                case CommandId.ReadAll:
                    lblReadPower.Text = laser.LaserPower.ToString("0.0", new CultureInfo("en-US"));
                    rbPower.Checked = laser.ConstantPower;
                    break;
            }
        }


        //Set and read the autostart mode accoringly
        private void rbPower_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
            {
                laser.EnterCpMode();
                // Reading the mode back lets the GetOperatingMode reply set rbPower from the
                // laser's actual state.
                laser.GetOperatingMode();
            }
        }

        #endregion

        #region Fields

        private readonly Laser laser;

        #endregion

        #region Destructors


        protected void unsubscribeToEvents()
        {
            // This runs on every Dispose call, so a late LaserUpdatedEvent cannot reach a disposed
            // control.
            if (laser != null)
            {
                laser.LaserUpdatedEvent -= UpdateGui;
            }
        }

        #region Dispose

        // Standard Dispose method
        protected override void Dispose(bool disposing)
        {
            //unsubsribe FIRST, even before anything is disposed.
            unsubscribeToEvents();

            if (disposing && (components != null))
            {
                //dont unsubscribe here!
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Designer Stuff

        //Setup form visual designer
        private System.ComponentModel.IContainer components = null;
        private RadioButton rbPower;
        private CustomNumericTextBox tbSetPower;
        private Label lblUnit;
        private Label lblPower;
        private Label lblReadPower;
        private Label lblUnit2;

        private void InitializeComponent()
        {
            this.rbPower = new System.Windows.Forms.RadioButton();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblPower = new System.Windows.Forms.Label();
            this.lblReadPower = new System.Windows.Forms.Label();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.tbSetPower = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.SuspendLayout();
            // 
            // rbPower
            // 
            this.rbPower.AutoSize = true;
            this.rbPower.Location = new System.Drawing.Point(3, 3);
            this.rbPower.Name = "rbPower";
            this.rbPower.Size = new System.Drawing.Size(100, 17);
            this.rbPower.TabIndex = 0;
            this.rbPower.TabStop = true;
            this.rbPower.Text = "Constant Power";
            this.rbPower.UseVisualStyleBackColor = true;
            this.rbPower.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbPower_MouseClick);
            // 
            // lblUnit
            // 
            this.lblUnit.Location = new System.Drawing.Point(166, 5);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(26, 13);
            this.lblUnit.TabIndex = 2;
            this.lblUnit.Text = "mW";
            // 
            // lblPower
            // 
            this.lblPower.AutoSize = true;
            this.lblPower.Location = new System.Drawing.Point(195, 5);
            this.lblPower.Name = "lblPower";
            this.lblPower.Size = new System.Drawing.Size(37, 13);
            this.lblPower.TabIndex = 3;
            this.lblPower.Text = "Power";
            // 
            // lblReadPower
            // 
            this.lblReadPower.Location = new System.Drawing.Point(232, 5);
            this.lblReadPower.Name = "lblReadPower";
            this.lblReadPower.Size = new System.Drawing.Size(49, 13);
            this.lblReadPower.TabIndex = 4;
            this.lblReadPower.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUnit2
            // 
            this.lblUnit2.Location = new System.Drawing.Point(285, 5);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(26, 13);
            this.lblUnit2.TabIndex = 5;
            this.lblUnit2.Text = "mW";
            // 
            // tbSetPower
            // 
            this.tbSetPower.AllowSpace = false;
            this.tbSetPower.Location = new System.Drawing.Point(117, 2);
            this.tbSetPower.Name = "tbSetPower";
            this.tbSetPower.Size = new System.Drawing.Size(46, 20);
            this.tbSetPower.TabIndex = 1;
            this.tbSetPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetPower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPower_KeyPress);
            // 
            // PowerModeLevel2Control
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblUnit2);
            this.Controls.Add(this.lblReadPower);
            this.Controls.Add(this.lblPower);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.tbSetPower);
            this.Controls.Add(this.rbPower);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "PowerModeLevel2Control";
            this.Size = new System.Drawing.Size(314, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
