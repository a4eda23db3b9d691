/*
 * Lets the user switch the laser's on/off modulation and set its modulation power in mW. The
 * constructor subscribes to the laser's update event and sends four initial queries. UpdateGui
 * moves each update onto the UI thread, sets the checkbox from the autostart state and refreshes
 * the power text from set-point replies. Clicking the checkbox enters or leaves on/off mode, and
 * pressing Enter in the text box sends a new power value and then reads the power back.
 */
using System;
using System.Windows.Forms;
using belvoRix.GUIUtils;

namespace belvoRix.GUI
{
    public partial class OnOffModulationControl : UserControl
    {
        public delegate void UpdateSerialData(object objSender, Logic.Lasers.Support.LaserUpdatedEvent dataReceivedEventArgs);

        /// <summary>
        /// The laser's numeric AutostartStateId is cast straight to this enum, so member order must
        /// match those ids; __count__ only marks the upper bound for the range check.
        /// </summary>
        public enum CustomAutostartState { off, wait_key, completed, onoff_mod, modulation, fault, aborted, __count__ };

        private Logic.Lasers.Laser laser;

        public OnOffModulationControl(Logic.Lasers.Laser l)
        {
            InitializeComponent();

            laser = l;

            // With a null laser nothing is subscribed, and both input handlers check for null and
            // do nothing.
            if (laser != null)
            {
                // Dispose removes this handler.
                laser.LaserUpdatedEvent += UpdateGui;

                laser.GetNumberOfTicksLaserOn();
                laser.GetNumberOfTicksLaserOff();
                laser.GetHighLaserCurrent();
                laser.GetLowLaserCurrent();
            }
        }

        private void UpdateGui(object sender, Logic.Lasers.Support.LaserUpdatedEvent e)
        {
            // The event may arrive on a non-UI thread; BeginInvoke queues the same call on the UI
            // thread, and the return stops the off-thread pass from touching controls.
            if (InvokeRequired)
            {
                var x = new UpdateSerialData(UpdateGui);
                BeginInvoke(x, new object[] { sender, e });

                return;
            }

            switch (e.CommandResponse.CommandId)
            {
                case Logic.CommandId.ReadAll:
                {
                    CustomAutostartState ass = (CustomAutostartState)laser.AutostartStateId;

                    // Out-of-range ids leave the checkbox unchanged; for example, 3 is onoff_mod
                    // and checks it, while 7 or -1 does nothing.
                    if ((ass >= 0) && (ass < CustomAutostartState.__count__))
                    {
                        if (ass == CustomAutostartState.onoff_mod)
                        {
                            cbOnOffMod.Checked = true;
                        }
                        else
                        {
                            cbOnOffMod.Checked = false;
                        }
                    }
                    break;
                }
                case Logic.CommandId.ReadAllSetPoints:
                    // A fixed en-US "0.0" format turns 12.345 into "12.3" on any system culture,
                    // which matches the parser in tbPower_KeyPress.
                    tbModPower.Text = laser.LaserModPower.ToString("0.0", new System.Globalization.CultureInfo("en-US"));
                    break;

                case Logic.CommandId.GetLaserModPower:
                    tbModPower.Text = laser.LaserModPower.ToString("0.0", new System.Globalization.CultureInfo("en-US"));
                    break;
            }
            
        }

        private void cbOnOffMod_Click(object sender, EventArgs e)
        {
            if (laser != null)
            {
                // CheckBox toggles Checked before raising Click, so this reads the state the user
                // just chose.
                if (cbOnOffMod.Checked)
                {
                    laser.EnterOnOffMode();
                }
                else
                {
                    laser.ExitOnOffMode();
                }
            }
        }

        private void tbPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null) { return; }

            bool success;
            string text = tbModPower.Text;
            float val;

            // A typed ',' or '.' becomes the en-US '.', so keys 1 , 5 give "1.5".
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                char ctmp = Convert.ToChar(new System.Globalization.CultureInfo("en-US").NumberFormat.NumberDecimalSeparator);
                e.KeyChar = ctmp;
            }

            if (e.KeyChar == '\r')
            {
                success = float.TryParse(text, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out val);
                if (success)
                {
                    if (!laser.SetLaserModPower(val))
                    {
                        MessageBox.Show("Laser modulated power should be between " + laser.ModPowerRangeMin.ToString() +
                            " and " + laser.ModPowerRangeMax.ToString() + " mW", "Bad Value");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid floating point number.", "Bad number format");
                }

                // The power is read back whatever the outcome, so a rejected or malformed entry is
                // replaced by the laser's value. Handled stops Enter being processed further.
                laser.GetLaserModPower();
                e.Handled = true;
            }
            
        }

    }
}
