/*
 * A user control for entering a laser power set-point in mW and showing the power the laser
 * reports. The constructor subscribes UpdateGui to the laser's update event and requests the
 * power. When Enter is pressed in the set-point box, the text is parsed as an en-US float and sent
 * with SetPower, and the power is requested again. UpdateGui runs on the UI thread. It rewrites
 * the set-point box for power and set-point responses, and it always refreshes the read-only power
 * display. The designer's Dispose removes the subscription.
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
    public partial class PowerModeControl : UserControl
    {
        /// <summary>
        /// This stays null when the control is built without a laser; key presses are then ignored
        /// and nothing is subscribed.
        /// </summary>
        private belvoRix.Logic.Lasers.Laser laser = null;
        public PowerModeControl(belvoRix.Logic.Lasers.Laser l)
        {
            InitializeComponent();

            if (l != null)
            {
                laser = l;
                laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(UpdateGui);

                // Only asked when a laser was given.
                laser.GetPower();
            }
        }

        private void tbPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
                return;

            string setPoint = tbPower.Text;
            float setPointVal;

            // Either separator key is turned into the en-US one before the box handles
            // it.
            if ((e.KeyChar == ',') || (e.KeyChar == '.'))
            {
                // The en-US separator is '.', so a typed ',' becomes '.' and matches the en-US
                // parse below.
                char decimalSep = Convert.ToChar(new CultureInfo("en-US").NumberFormat.NumberDecimalSeparator);
                e.KeyChar = decimalSep;
            }

            if (e.KeyChar == '\r')
            {
                // The parse always uses en-US, whatever the machine's culture is, so "12.5" reads
                // as 12.5 everywhere.
                if (float.TryParse(setPoint, NumberStyles.Float, new CultureInfo("en-US"), out setPointVal))
                {
                    // A false return from SetPower is reported as out of bounds, with the laser's
                    // minimum and maximum power.
                    if (!laser.SetPower(setPointVal))
                    {
                        MessageBox.Show("'" + setPoint + "' is not a valid set-point value." + Environment.NewLine + "Laser power should be between " + laser.MinLaserPower + " and " + laser.MaxLaserPower + " mW", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + setPoint + "' is not a valid floating point number.", "Bad number format");
                }

                // The power is requested again whether the set succeeded or not, so the laser's
                // reply can overwrite the typed text.
                laser.GetPower();

                e.Handled = true;
            }
        }

        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // Updates can arrive off the UI thread. BeginInvoke queues the same call on the UI
            // thread and returns without waiting.
            if (this.InvokeRequired)
            {
                UpdateSerialData requestUpdateGui = new UpdateSerialData(UpdateGui);
                this.BeginInvoke(requestUpdateGui, new object[] { sender, e });
                return;
            }

            switch (e.CommandResponse.CommandId)
            {
                case CommandId.GetLaserPower:
                    // The "0.0" format rounds to one decimal, so 12.46 is shown as "12.5".
                    tbPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new CultureInfo("en-US"));
                    break;

                case CommandId.ReadAllSetPoints:
                    tbPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new CultureInfo("en-US"));
                    break;

                default:
                    break;
            }

            // update laserPower unconditionally
            laserPower.Text = laser.LaserPower.ToString("0.0", new CultureInfo("en-US"));
        }
    }
}
