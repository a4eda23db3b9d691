/*
 * Shows multiline status: hides the laser-lock and power-on indicators, shows interlock, and moves
 * the remaining LEDs into the freed slots.
 */
using System.Windows.Forms;

namespace belvoRix.GUI
{
    public partial class LedStatusControlMultiline : LedStatusControl
    {
        public LedStatusControlMultiline()
        {
            InitializeComponent();
            this.ledLaserLock.Visible = false;
            this.lblLaserLock.Visible = false;
            this.ledPowerOn.Visible = false;
            this.lblPowerOn.Visible = false;
            this.lbInterlock.Visible = true;
            this.ledInterlock.Visible = true;

            // Order matters: each control takes another's position before that one is moved.
            this.ledError.Location = ledLaserOn.Location;
            this.lblError.Location = lblLaserOn.Location;
            this.ledLaserOn.Location = ledPowerOn.Location;
            this.lblLaserOn.Location = lblPowerOn.Location;
            this.ledInterlock.Location = ledLaserLock.Location;
            this.lbInterlock.Location = lblLaserLock.Location;

        }
    }
}
