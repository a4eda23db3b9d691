/*
 * Shows three LED images for one Laser, labelled power on, laser on and error. The constructor
 * loads the gray, green, orange and red images and starts every LED gray. SetupWith subscribes to
 * the laser's update event once. Each update is moved to the UI thread, and only ReadAll responses
 * repaint the LEDs from Armed and Fault.IsFault.
 */
using System.Drawing;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.Properties;

namespace belvoRix.GUI
{
    public partial class LysaLedStatusControl : UserControl
    {
        private Laser _laser;

        private Image _ledGrayImage;
        private Image _ledGreenImage;
        private Image _ledOrangeImage;
        private Image _ledRedImage;

        public LysaLedStatusControl()
        {
            InitializeComponent();

            // When DesignMode is true, no images are loaded and the LEDs stay empty.
            if (DesignMode)
                return;

            _ledGrayImage = Resources.LedGray;
            _ledGreenImage = Resources.LedGreen;
            _ledOrangeImage = Resources.LedOrange;
            _ledRedImage = Resources.LedRed;

            _powerOnLed.Image = _ledGrayImage;
            _laserOnLed.Image = _ledGrayImage;
            _faultLed.Image = _ledGrayImage;
        }

        ~LysaLedStatusControl()
        {
            if (_laser != null)
                _laser.LaserUpdatedEvent -= OnLaserUpdated;
        }

        public void SetupWith(Laser laser)
        {
            // A null laser or any later call is ignored, so the control binds only to its first
            // laser and never subscribes twice.
            if (laser == null || _laser != null)
                return;

            _laser = laser;
            _laser.LaserUpdatedEvent += OnLaserUpdated;
            // Unsubscribing on Disposed stops the laser from calling into a disposed control.
            Disposed += (s, e) => laser.LaserUpdatedEvent -= OnLaserUpdated;
        }

        private void OnLaserUpdated(object sender, LaserUpdatedEvent e)
        {
            // BeginInvoke re-posts the event to the UI thread before any PictureBox is touched.
            if (InvokeRequired) {
                var cb = new OnLaserUpdatedDelegate(OnLaserUpdated);
                BeginInvoke(cb, sender, e);
                return;
            }

            if (e.CommandResponse.CommandId == CommandId.ReadAll)
                UpdateLeds();
        }

        protected virtual void UpdateLeds()
        {
            // Power turns green after the first ReadAll response.
            _powerOnLed.Image = _ledGreenImage;
            _laserOnLed.Image = _laser.Armed ? _ledOrangeImage : _ledGrayImage;
            _faultLed.Image = _laser.Fault.IsFault ? _ledRedImage : _ledGrayImage;
        }

        #region Windows Delegates

        public delegate void OnLaserUpdatedDelegate(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        #endregion Windows Delegates
    }
}
