/*
 * Drives three LED images (power on, laser on and error) from laser update events. The constructor
 * loads the images and starts every LED gray. A laser is attached through either the laser-taking
 * constructor or SetupWith, and both subscribe UpdateGui. UpdateGui moves onto the UI thread and
 * lights the first LED on any update. It changes the other two only on ReadAll responses.
 */
namespace belvoRix.GUI
{
    using System.Drawing;
    using System.Windows.Forms;
    using belvoRix.Logic;
    using belvoRix.Logic.Lasers.Support;
    using belvoRix.Logic.Lasers;
    using belvoRix.Properties;
    using MethodInvoker = System.Windows.Forms.MethodInvoker;

    public partial class LedStatusControlMLD : UserControl
    {
        #region Constructors

        public LedStatusControlMLD() : base()
        {            
            this.InitializeComponent();
            if (this.DesignMode)
            {
                return;
            }
            this._ledGray = Resources.LedGray;
            // Each "on" image shares its resource with a named colour: LED 1 green, LED 2 orange,
            // LED 4 red. All three "off" images are the gray one.
            this._led1 = this._ledGreen = Resources.LedGreen;
            this._led2 = this._ledOrange = Resources.LedOrange;
            this._led4 = this._ledRed = Resources.LedRed;
            this._led1Off = _ledGray;
            this._led2Off = _ledGray;
            this._led4Off = _ledGray;
            pbLed1.Image = this._led1Off;
            pbLed2.Image = this._led2Off;
            pbLed4.Image = this._led4Off;
        }

        public LedStatusControlMLD(Laser l) : this()
        {
            if (this.DesignMode)
            {
                return;
            }
            this.laser = l;
            if (laser != null)
            {
                laser.LaserUpdatedEvent += this.UpdateGui;                
            }
        }
        #endregion

        #region Public Methods

        public void SetupWith(Laser l)
        {
            this.laser = l;
            if (this.laser != null)
            {
                this.laser.LaserUpdatedEvent += this.UpdateGui;
            }
        }

        #endregion

        #region Internal Methods

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (this.InvokeRequired)
            {
                UpdateSerialData mc = new UpdateSerialData(this.UpdateGui);
                this.BeginInvoke(mc, new object[] { sender, e });
                return;
            }

            // The TEC list is read before the switch for every command, though tecs[0] is only
            // used under ReadAll.
            var tecs = 
                laser.GetTecs();

            // Set on every update whatever the command id, so the first LED turns green once any
            // response arrives and nothing here turns it back off.
            this.pbLed1.Image = _led1;

            switch (e.CommandResponse.CommandId)
            {
                case CommandId.ReadAll:
                    this.ParseAutostartState(laser.AutostartStateId);

                    // A fault on the first TEC or any positive LaserFault lights the error LED;
                    // only when both are clear does it go gray.
                    if (tecs[0].Fault.IsFault || this.laser.LaserFault > 0)
                    {
                        this.pbLed4.Image = _led4;
                    }
                    else
                    {
                        this.pbLed4.Image = _led4Off;
                    }
                    break;
               

                default:
                    break;
            }
        }

        private void ParseAutostartState(int stateId)
        {
            // Ids outside 0 to 6 leave the image as it was, so -1 or 7 change nothing. Id 3
            // (onoff_mod) shows orange, and id 1 (wait_key) shows gray.
            if ( (0 <= stateId) && (stateId < (int)CustomAutostartState.__count__))
            {
                CustomAutostartState state = (CustomAutostartState)stateId;
                switch(state)
                {
                    case CustomAutostartState.completed:
                    case CustomAutostartState.onoff_mod:
                    case CustomAutostartState.modulation:
                        pbLed2.Image = _led2;
                        break;
                    default:
                        pbLed2.Image = _led2Off;
                        break;
                }                
            }
        }
        
        protected void unsubscribeToEvents()
        {
            if (this.laser != null)
            {
                this.laser.LaserUpdatedEvent -= this.UpdateGui;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from the laser before disposing, regardless of the disposing flag.
            this.unsubscribeToEvents();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

      
        #endregion
    }
}
