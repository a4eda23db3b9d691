/*
 * A user control that shows and edits a laser's external-trigger current and PWM values and
 * switches the laser into external trigger mode. When the laser offers that mode for the current
 * login state, the constructor subscribes to the laser's update and login events and asks for both
 * values. UpdateGui then fills the boxes from the laser's properties as replies arrive. Pressing
 * Enter in a box sends a set command followed by a get, so the box ends up showing the value the
 * laser reports back. Dispose removes both event handlers.
 */
using System.Windows.Forms;
using belvoRix.Logic.Lasers;
using belvoRix.Logic;
using belvoRix.Properties;
using belvoRix.Logic.Lasers.Support;
using System.Globalization;

namespace belvoRix
{
    public partial class ExternalTriggerModeLevel2Control : UserControl
    {
        private Laser laser;
        /// <summary>
        /// Chosen from the laser's unit: "0" for milliampere and "0.000" for ampere, so 250 mA
        /// shows as "250" and 0.5 A shows as "0.500".
        /// </summary>
        private string ampereFormat;


        public ExternalTriggerModeLevel2Control(Laser l, bool loggedIn)
        {
            InitializeComponent();
            laser = l;
            lblPwmDac.Visible = loggedIn;
            lblPwm.Visible = loggedIn;
            numPwm.Visible = loggedIn;

            // Without this command the control neither subscribes nor reads, so the boxes stay
            // empty and no updates reach them.
            if (laser.CommandAvailable(CommandId.EnterExternalTriggerMode, loggedIn))
            {
                if (laser != null)
                {
                    laser.LaserUpdatedEvent += UpdateGui;
                    laser.LaserLogInOutEvent += HandleLogin;
                }

                laser.GetExternalTriggerCurr();
                laser.GetExternalTriggerPwm();
            }

            ampereFormat = laser.IsMilliAmpere ? "0" : "0.000";
            triggCurrLbl.Text = laser.IsMilliAmpere ? "mA" : "A";
        }

        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // Laser events may be raised off the UI thread; BeginInvoke queues this same method on
            // the UI thread without blocking the sender.
            if (InvokeRequired)
            {
                UpdateSerialData dr = UpdateGui;
                BeginInvoke(dr, new object[] { sender, e });
            }
            else
            {
                switch (e.CommandResponse.CommandId)
                {
                    // Both boxes are written with en-US formatting, so the decimal separator is
                    // always a dot, which is what triggCurrent_keyPressed parses.
                    case CommandId.ReadAllSetPoints:
                        numPwm.Text = laser.LaserExternalTriggerPwm.ToString("0", new CultureInfo("en-US"));
                        numCurrent.Text = laser.LaserExternalTriggerCurrent.ToString(ampereFormat, new CultureInfo("en-US"));
                        break;
                    // Only this reply changes the radio button, so its checked state always
                    // follows the laser's mode, not the click.
                    case CommandId.ReadAll:
                        rbExternalTrigger.Checked = laser.ExternalTriggerMode;
                        break;
                    case CommandId.GetExternalTriggerPwm:

               			numPwm.Text = laser.LaserExternalTriggerPwm.ToString("0", new CultureInfo("en-US"));
                        break;
                    case CommandId.GetExternalTriggerCurr:

               			numCurrent.Text = laser.LaserExternalTriggerCurrent.ToString(ampereFormat, new CultureInfo("en-US"));
                    break;
                }
            }
        }
        private void HandleLogin(object sender, LaserLogInOutEvent e)
        {
            lblPwmDac.Visible = e.LoggedInState;
            lblPwm.Visible = e.LoggedInState;
            numPwm.Visible = e.LoggedInState;
        }

        /// <summary>
        /// The click only sends commands, enter the mode and then query the operating mode.
        /// </summary>
        private void rbExternalTrigger_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
            {
                laser.EnterExternalTriggerMode();
                laser.GetOperatingMode();
            }
        }

        private void pwm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
                return;

            string pwmStr = numPwm.Text;
            int pwm = 0;

            //code is return
            if (e.KeyChar == '\r')
            {
                // Empty, non-numeric or negative text is dropped without sending anything.
                if (int.TryParse(pwmStr, out pwm) && pwm >= 0)
                {
                    laser.SetExternalTriggerPwm(pwm);
                    // Reading back makes UpdateGui overwrite the typed text with the laser's
                    // value.
                    laser.GetExternalTriggerPwm();
                }
                // Enter is consumed even when parsing fails; other keys pass through to the box
                // unchanged.
                e.Handled = true;
            }
        }

        private void triggCurrent_keyPressed(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
                return;

            string triggCurrentStr = numCurrent.Text;
            float current = 0.0f;

            //code is return
            if (e.KeyChar == '\r')
            {
                // Parsed with en-US, the same culture used to fill the box, so "0.500" reads as
                // 0.5 on any system.
                if (float.TryParse(triggCurrentStr, NumberStyles.Float, new CultureInfo("en-US"), out current) && current >= 0)
                {
                    // For example, "0.500" in ampere mode sends 0.5, and "250" in milliampere mode
                    // sends 250.
                    laser.SetExternalTriggerCurr(current);
                    laser.GetExternalTriggerCurr();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Removing a handler that was never added does nothing, so this is harmless when the
        /// constructor skipped subscribing.
        /// </summary>
        protected void unsubscribeToEvents()
        {
            laser.LaserUpdatedEvent -= UpdateGui;
            laser.LaserLogInOutEvent -= HandleLogin;
        }
        protected override void Dispose(bool disposing)
        {
            // Both the update handler and the login handler are removed from the laser here.
            unsubscribeToEvents();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);

        }
    }
}
