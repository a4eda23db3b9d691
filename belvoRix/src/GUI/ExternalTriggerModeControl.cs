/*
 * Lets the user set the laser's external-trigger current and, when logged in, its PWM value, and
 * shows the laser's present current beside that set-point. The constructor subscribes to the
 * laser's update and login events and asks the laser for its current, trigger current and trigger
 * PWM. The laser answers later through LaserUpdatedEvent, and UpdateGui copies the matching value
 * into a text box. Pressing Enter in either box parses the text with en-US rules, sends it to the
 * laser, then requests the value back, so the box shows what the laser holds rather than what was
 * typed. The Designer file's Dispose removes both subscriptions.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    public partial class ExternalTriggerModeControl : UserControl
    {
        /// <summary>
        /// Matches UpdateGui's signature so the handler can re-post itself to the UI thread through
        /// BeginInvoke.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        Laser laser;
        /// <summary>
        /// Format for every current shown here, fixed once in the constructor: "0" rounds
        /// milliamperes to whole numbers, and "0.000" keeps three decimals for amperes, so 1.23456
        /// A shows as "1.235".
        /// </summary>
        private string ampereFormat;

        public ExternalTriggerModeControl(Laser l, bool loggedIn)
        {
            InitializeComponent();

            laser = l;

            // The PWM row starts visible only for a logged-in user; HandleLogin shows or hides it
            // afterwards.
            lblPwm.Visible = loggedIn;
            label2.Visible = loggedIn;
            tbPwm.Visible = loggedIn;
            
            // The subscriptions and the three read requests happen only when the laser offers
            // external trigger mode at this login level; otherwise UpdateGui never fills the
            // boxes.
            if (laser.CommandAvailable(CommandId.EnterExternalTriggerMode, loggedIn))
            {
                if (laser != null)
                {
                    laser.LaserUpdatedEvent += UpdateGui;
                    laser.LaserLogInOutEvent += HandleLogin;
                }

                // The requests go out after subscribing, so their replies reach UpdateGui through
                // LaserUpdatedEvent.
                laser.GetCurrent();
                laser.GetExternalTriggerCurr();
                laser.GetExternalTriggerPwm();
            }

            // Select the number of decimals and the unit to use based on the output of isMilliAmpere
            ampereFormat = laser.IsMilliAmpere ? "0" : "0.000";
            lblUnit.Text = laser.IsMilliAmpere ? "mA" : "A";
            label1.Text = laser.IsMilliAmpere ? "mA" : "A";
        }

        private void tbCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
            {
                return;
            }

            float setCurrentValue;
            var str = tbCurrent.Text;

            // Both ',' and '.' are mapped to the en-US separator, matching the culture used to
            // parse the value on Enter.
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                var decimalSeparator = Convert.ToChar(new CultureInfo("en-US").NumberFormat.NumberDecimalSeparator);
                e.KeyChar = decimalSeparator;
            }

            // Only Enter commits a value; other keys pass through so the box edits normally.
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(str, NumberStyles.Float, new CultureInfo("en-US"), out setCurrentValue))
                {
                    // The set call returns false when the laser rejects the value; the message
                    // then quotes MinLaserCurrent and MaxLaserCurrent with the unit shown in
                    // lblUnit.
                    if (!laser.SetExternalTriggerCurr(setCurrentValue))
                    {
                        MessageBox.Show(
                            "'" + str + "' is not a valid set-point value." + Environment.NewLine +
                            "Laser current should be between " + laser.MinLaserCurrent + " and " +
                            laser.MaxLaserCurrent + lblUnit.Text, "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + str + "' is not a valid floating point number.", "Bad number format");
                }

                // Reads the value back whether or not the set succeeded, so a rejected entry is
                // replaced by the laser's value once the reply arrives; marking the key handled
                // keeps the Enter character out of the text box.
                laser.GetExternalTriggerCurr();
                e.Handled = true;
            }
        }


        private void tbPwm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
            {
                return;
            }

            int setPwmValue;
            var str = tbPwm.Text;

            // Same commit-on-Enter flow as tbCurrent_KeyPress, but the text is parsed as an
            // integer and no separator mapping is done.
            if (e.KeyChar == '\r')
            {
                if (int.TryParse(str, NumberStyles.Float, new CultureInfo("en-US"), out setPwmValue))
                {
                    if (!laser.SetExternalTriggerPwm(setPwmValue))
                    {
                        MessageBox.Show(
                            "'" + str + "' is not a valid set-point value." + Environment.NewLine +
                            "PWM should be between 0 and 65535", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + str + "' is not a valid integer.", "Bad number format");
                }

                laser.GetExternalTriggerPwm();
                e.Handled = true;
            }
        }


        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // Laser events may arrive on another thread, so the handler re-posts itself
            // asynchronously to the control's thread before it touches any control.
            if (InvokeRequired)
            {
                var d = new UpdateSerialData(UpdateGui);
                BeginInvoke(d, new object[] { sender, e });
            }
            else
            {
                // ReadAllSetPoints and GetExternalTriggerCurr both refresh the current box; any
                // reply, whatever its command, also refreshes the read-only actual-current display
                // after the switch.
                switch (e.CommandResponse.CommandId)
                {
                    case CommandId.ReadAllSetPoints:
                        tbCurrent.Text = laser.LaserExternalTriggerCurrent.ToString(ampereFormat, new CultureInfo("en-US"));
                        break;
                    case CommandId.GetExternalTriggerCurr:
                        tbCurrent.Text = laser.LaserExternalTriggerCurrent.ToString(ampereFormat, new CultureInfo("en-US"));
                        break;
                    case CommandId.GetExternalTriggerPwm:
                        tbPwm.Text = laser.LaserExternalTriggerPwm.ToString("0", new CultureInfo("en-US"));
                        break;
                    default:
                        break;
                }

                laserCurrent.Text = laser.LaserCurrent.ToString(ampereFormat, new CultureInfo("en-US"));
            }
        }

        /// <summary>
        /// Shows or hides the three PWM controls together so they follow the laser's login state.
        /// </summary>
        private void HandleLogin(object sender, LaserLogInOutEvent e)
        {
            lblPwm.Visible = e.LoggedInState;
            label2.Visible = e.LoggedInState;
            tbPwm.Visible = e.LoggedInState;
        }
    }
}
