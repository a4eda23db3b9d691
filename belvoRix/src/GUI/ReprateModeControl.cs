/*
 * A user control for entering a repetition-rate set-point in kHz and showing the measured rate,
 * both with two decimals. The constructor subscribes UpdateGui to the laser's update event and
 * fills both boxes at once from the laser's current values, without sending a request. UpdateGui
 * runs on the UI thread and picks which box to refresh by response type. ReadAll and
 * ReadLaserRepetitionRate refresh the measured rate, GetLaserRepetitionRate refreshes the
 * set-point, and ReadAllSetPoints refreshes both. When Enter is pressed, the parsed value goes to
 * SetLaserRepetitionRate and the set-point is read back. The designer's Dispose removes the
 * subscription.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    public partial class ReprateModeControl : UserControl
    {
        /// <summary>
        /// This is null when no laser is given; the constructor then leaves both boxes empty and
        /// subscribes nothing.
        /// </summary>
        private belvoRix.Logic.Lasers.Laser laser = null;
        public ReprateModeControl(belvoRix.Logic.Lasers.Laser l)
        {
            InitializeComponent();

            if (l != null)
            {
                laser = l;
                laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(UpdateGui);

                // The "0.00" format shows 5 as "5.00" and 12.345 as "12.35".
                tbRepRate.Text = laser.LaserRepetitionRate.ToString("0.00", new CultureInfo("en-US"));
                tbSetRepRate.Text = laser.LaserRepetitionRateSetPoint.ToString("0.00", new CultureInfo("en-US"));
            }
        }

        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // When called off the UI thread, the same call is queued with BeginInvoke and this
            // invocation returns.
            if (this.InvokeRequired)
            {
                UpdateSerialData requestUpdateGui = new UpdateSerialData(UpdateGui);
                this.BeginInvoke(requestUpdateGui, new object[] { sender, e });
                return;
            }

            // Any other response type leaves both boxes unchanged.
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.ReadAll:
                    tbRepRate.Text = laser.LaserRepetitionRate.ToString("0.00", new CultureInfo("en-US"));
                    break;
                case CommandId.ReadAllSetPoints:
                    tbSetRepRate.Text = laser.LaserRepetitionRateSetPoint.ToString("0.00", new CultureInfo("en-US"));
                    tbRepRate.Text = laser.LaserRepetitionRate.ToString("0.00", new CultureInfo("en-US")); ;
                    break;
                case CommandId.ReadLaserRepetitionRate:
                    tbRepRate.Text = laser.LaserRepetitionRate.ToString("0.00", new CultureInfo("en-US"));
                    break;
                case CommandId.GetLaserRepetitionRate:
                    tbSetRepRate.Text = laser.LaserRepetitionRateSetPoint.ToString("0.00", new CultureInfo("en-US"));
                    break;
                default:
                    break;
            }
        }

        private void tbSetRepRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            string setPoint = tbSetRepRate.Text;
            float setPointVal;

            if (e.KeyChar == '\r')
            {
                // Parsing is fixed to en-US, so '.' is the only decimal separator it accepts.
                if (float.TryParse(setPoint, NumberStyles.Float, new CultureInfo("en-US"), out setPointVal))
                {
                    // A false return is reported with the laser's LaserRepetitionRateMin and
                    // LaserRepetitionRateMax.
                    if (!laser.SetLaserRepetitionRate(setPointVal))
                    {
                        MessageBox.Show("'" + setPoint + "' is not a valid set-point value." + Environment.NewLine + "Repetition rate should be between " + laser.LaserRepetitionRateMin + " and " + laser.LaserRepetitionRateMax + " kHz", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + setPoint + "' is not a valid repetition rate.", "Bad number format");
                }

                // The set-point is requested after either outcome, so the box can be reset to the
                // laser's own value.
                laser.GetLaserRepetitionRate();

                // Marks Enter as consumed so the text box does not process it any further.
                e.Handled = true;
            }
        }
    }
}
