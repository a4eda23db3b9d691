/*
 * Shows the laser diode's present current in a single label with its unit. The constructor
 * subscribes to LaserUpdatedEvent and requests the current. UpdateGui moves to the UI thread and
 * fills the label when a GetLaserCurrent or ReadAll reply arrives. The Designer file's Dispose
 * removes the subscription.
 */
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    public partial class LDCurrentControl : UserControl
    {
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        private Laser _laser;

        public LDCurrentControl(Laser laser)
        {
            InitializeComponent();
            _laser = laser;

            if (_laser != null)
            {
                _laser.LaserUpdatedEvent += UpdateGui;
            }

            // Placeholder until the first reply arrives; UpdateGui then switches the unit to "A"
            // if the laser reports amperes.
            ldCurrentLabel.Text = "0.0";
            ldCurrentUnitLabel.Text = "mA";

            _laser.GetCurrent();
        }

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (this.InvokeRequired)
            {
                var d = new UpdateSerialData(UpdateGui);
                this.BeginInvoke(d, new object[] { sender, e });
            }

            else
            {
                switch (e.CommandResponse.CommandId)
                {
                    case CommandId.GetLaserCurrent:
                    case CommandId.ReadAll:
                        {
                            // Shows one decimal in milliamperes and three in amperes, so 0.5 A
                            // appears as "0.500".
                            ldCurrentLabel.Text = _laser.LaserCurrent.ToString(_laser.IsMilliAmpere ? "0.0" : "0.000", new CultureInfo("en-US"));
                            ldCurrentUnitLabel.Text = _laser.IsMilliAmpere ? "mA" : "A";
                            break;
                        }
                }

            }
        }
    }
}
