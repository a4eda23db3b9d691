/*
 * Shows and sets a laser's wavelength. SetupWith reads the laser's wavelength vector to size the
 * slider and min/max labels, and hides the control if no nonzero value is found. Otherwise it
 * subscribes UpdateGui to the laser's update event and requests the current wavelength. Replies
 * are marshalled onto the UI thread before they update the text box and slider. Enter in the text
 * box sends the typed value and then asks for the wavelength again, so the display follows the
 * laser's reply.
 */
using System;
using System.Windows.Forms;
using MediaSlider;
using System.Globalization;
using belvoRix.Logic;
using belvoRix.GUIUtils;
using belvoRix.Logic.Lasers;
using System.Threading;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    public partial class WavelenghtControl : UserControl
    {
        /// <summary>
        /// Signature matches UpdateGui so it can be passed to BeginInvoke, which runs it on the UI
        /// thread.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        private Laser laser;

        /// <summary>
        /// Last wavelength accepted, either typed with Enter or reported by the laser within the
        /// slider range; the scroll handler puts the slider back to this value.
        /// </summary>
        private float wavelength;

        public WavelenghtControl()
        {
            this.InitializeComponent();
        }

        public void SetupWith(Laser l)
        {
            this.laser = l;
            if (l != null)
            {
                // Periodic refresh is paused while the vector is read, and restarted on both the
                // failure path and the success path.
                this.laser.StopPeriodicRefresh();
                if (!this.GetWaveLengthMinMax())
                {
                    this.Enabled = false;
                    this.Visible = false;
                    this.laser.StartPeriodicRefresh();
                    return;
                }
                this.laser.StartPeriodicRefresh();
                // Subscribed only once the slider range is set, so UpdateGui can range-check
                // replies; the answer to GetWavelength arrives through this event.
                this.laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(this.UpdateGui);
                this.laser.GetWavelength();
            }
        }

        private bool GetWaveLengthMinMax()
        {
            float minWaveLength = 0f;
            float maxWaveLength = 0f;
            float val = 0f;
            int i = 0;

            // The loop will get the vector of wavelengths different than 0.
            // it will find the minimum and maximum values between one and the 
            // other. A wavelength of 0 ends the loop.
            do
            {
                // An entry must split into three or four space-separated fields, and only the
                // first is used; any other count ends the scan. A first field that fails to parse
                // leaves val unchanged, so the scan goes on unless val is still 0.
                string[] listOfWaveLengths = this.laser.GetWavelengthVector(i, true).Split(' ');
                if (listOfWaveLengths.Length != 3 && listOfWaveLengths.Length != 4)
                {
                    break;
                }

                if (float.TryParse(listOfWaveLengths[0], NumberStyles.Float, new CultureInfo("en-US"), out val))
                {
                    if (val == 0f)
                    {
                        break;
                    }

                    if (val > maxWaveLength)
                        maxWaveLength = val;
                    
                    if (minWaveLength == 0)
                    {
                        minWaveLength = val;
                    }
                    else
                    {
                        if (val < minWaveLength)
                            minWaveLength = val;
                    }
                }
                ++i;

            } while (val != 0f);

            // Example: entries 1530.2 and 1550.9 give slider Maximum 1551, Value 1550.9 and
            // Minimum 1530 (truncated), with labels "1530" and "1551". If no nonzero entry is
            // found, false is returned.
            if (minWaveLength == 0f || maxWaveLength == 0f)
                return false;

            // Maximum is set before Minimum so the slider range widens upward first; the
            // maximum is rounded up, so 1550.9 gives a maximum of 1551.
            waveLengthColorSlider.Maximum = (int)Math.Ceiling(maxWaveLength);
            waveLengthColorSlider.Value = maxWaveLength;
            waveLengthColorSlider.Minimum = (int)minWaveLength;

            this.lblMinWaveLength.Text = minWaveLength.ToString("0", new CultureInfo("en-US"));
            this.lblMaxWaveLength.Text = maxWaveLength.ToString("0", new CultureInfo("en-US"));
            return true;
        }

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (InvokeRequired) //While painting GUI from other Thread (surely caused by Serial port receiving thread)
            {
                UpdateSerialData d = UpdateGui;
                BeginInvoke(d, new object[] { sender, e }); //Use this for asynchronous. If using Invoke here, the program will freeze - because SerialPort thread is also listening
                return;
            }

            float wlVal;
            if (e.CommandResponse.CommandId == CommandId.GetWavelength)
            {
                if (float.TryParse(e.CommandResponse.Resp, NumberStyles.Float, new CultureInfo("en-US"), out wlVal))
                {
                    // The bounds are the slider's integer limits. With 1530..1551, a reply of
                    // 1550.9 is shown as "1550.900"; a reply outside them leaves the stored
                    // wavelength unchanged.
                    if (wlVal >= waveLengthColorSlider.Minimum && wlVal <= waveLengthColorSlider.Maximum)
                    {
                        this.wavelength = wlVal;
                        this.tbWaveLength.Text = this.wavelength.ToString("0.000", new CultureInfo("en-US"));
                        this.waveLengthColorSlider.Value = this.wavelength;
                    }
                    else
                    {
                        MessageBox.Show("Wavelenght (" + wavelength.ToString() + ") doesn't conform with internal wavelength (" + wlVal.ToString() + ").");
                    }
                }
            }
        }

        private void tbWaveLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            float newValue;
            String inputString = this.tbWaveLength.Text;

            // Only Enter acts; other keys pass through to the text box unchanged.
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(inputString, NumberStyles.Float, new CultureInfo("en-US"), out newValue))
                {
                    this.wavelength = newValue;
                    this.laser.SetWavelength(newValue);
                }
                else
                {
                    MessageBox.Show("'" + inputString + "' is not a valid floating point number.", "Bad number format");
                }
                // Queried even after a bad entry, so the laser's reported value overwrites the
                // text box; Handled keeps the Enter key from reaching the control.
                this.laser.GetWavelength();
                e.Handled = true;
            }
        }

        private void waveLengthColorSlider_Scroll(object sender, ScrollEventArgs e)
        {
            this.waveLengthColorSlider.Value = this.wavelength;
        }

        protected void unsubscribeToEvents()
        {
            if (this.laser != null)
                this.laser.LaserUpdatedEvent -= this.UpdateGui;
        }

        protected override void Dispose(bool disposing)
        {
            this.unsubscribeToEvents();
            if (disposing && components != null) components.Dispose();

            base.Dispose(disposing);
        }
    }
}
