/*
 * Shows one laser's state: a wavelength bar coloured by the laser's wavelength, an Active toggle
 * button and, for logged-in sessions, the operating hours. SetupWith(Laser) stores the laser and
 * subscribes UpdateGui to its LaserUpdatedEvent. Each response is moved onto the UI thread and,
 * depending on its command id, repaints the bar, syncs the toggle or refreshes the hours label.
 * Painting reads the laser's wavelength and active flag, so the laser must be set before the panel
 * first paints. Subclasses add child controls by overriding SetupWith and LoginState_Changed, and
 * a calibration window can be opened on demand, one at a time.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    public partial class MultilineCommonLevel2Control : UserControl, ISessionAware
    {
        /// <summary>
        /// Matches UpdateGui's signature so that UpdateGui can be passed to BeginInvoke when an
        /// update arrives on a thread other than the UI thread.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        protected Logic.Lasers.Laser _laser;
        protected Session _session;
        /// <summary>
        /// Set when a wavelength change is acknowledged. The next GetLaserWaveLength response
        /// clears it and repaints the bar once.
        /// </summary>
        private bool wlChange = false;

        public MultilineCommonLevel2Control()
        {
            InitializeComponent();

            if (DesignMode)
            {
                return;
            }

            // Reduces flickering since double buffering is turned on.
            typeof(Panel).InvokeMember("DoubleBuffered",
                System.Reflection.BindingFlags.SetProperty
                | System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.NonPublic,
                null, pnlWaveLengtBarLevel2, new object[] { true });
        }

        /// <summary>
        /// Subscribes before reading the hours so that later GetOperatingHours responses keep the
        /// label current. A null laser leaves the hours label hidden.
        /// </summary>
        public virtual void SetupWith(Logic.Lasers.Laser _laser)
        {
            this._laser = _laser;

            if (this._laser != null)
            {
                this._laser.LaserUpdatedEvent += UpdateGui;
            }

            UpdateOperatingHours();
        }

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // Events raised off the UI thread are posted again asynchronously with the same
            // arguments, so the controls are only touched on their own thread.
            if (this.InvokeRequired == true)
            {
                UpdateSerialData updateGuiCallback = UpdateGui;
                this.BeginInvoke(updateGuiCallback, new object[] { sender, e });
            }
            else
            {
                switch (e.CommandResponse.CommandId)
                {
                    // A set is followed by a read-back, and the bar is repainted only once the
                    // wavelength actually in effect is reported.
                    case CommandId.SetLaserWaveLength:
                        _laser.GetLaserWavelength();
                        wlChange = true;
                        break;
                    case CommandId.GetLaserWaveLength:
                        if (wlChange)
                        {
                            wlChange = false;
                            pnlWaveLengtBarLevel2.Invalidate();
                        }
                        break;
                    // Both the command and the query refresh the bar colour and align the toggle
                    // with the laser's reported state.
                    case CommandId.SetLaserActive:
                    case CommandId.GetLaserActive:
                        pnlWaveLengtBarLevel2.Invalidate();
                        cbActive.Checked = _laser.LaserActive;
                        break;
                    case CommandId.GetOperatingHours:
                        UpdateOperatingHours();
                        break;
                }
            }
        }

        private void UpdateGuiAccordingToLoginState()
        {

        }

        private void UpdateOperatingHours()
        {
            // Hours are shown only when a session exists and is logged in and a laser is set, for
            // example "Operation: 120 h"; otherwise the label is hidden.
            if (_session != null && _session.IsLoggedIn && _laser != null)
            {
                lbOpHours.Visible = true;
                lbOpHours.Text = "Operation: " + _laser.OperatingHours + " h";
            }
            else
            {
                lbOpHours.Visible = false;
            }
        }

        public void SetupWith(Session session)
        {
            _session = session;
            _session.LoggedIn += LoginState_Changed;
            _session.LoggedOut += LoginState_Changed;

            UpdateGuiAccordingToLoginState();
        }

        protected virtual void LoginState_Changed(Session session)
        {
            UpdateGuiAccordingToLoginState();
        }

        private void pnlWaveLengthBar_Paint(object sender, PaintEventArgs e)
        {
            // Skips drawing while the control is sited in the designer.
            if (this.Site == null || this.Site.DesignMode == false)
            {
                Color color;
                // The label text is rewritten on every repaint, so it always matches the colour
                // just drawn.
                if (_laser.LaserActive)
                {
                    color = WaveLength2Color.getColor(_laser.LaserWaveLength);
                    lbWaveLength.ForeColor = Color.Black;
                    lbWaveLength.Text = "Wavelength " + _laser.LaserWaveLength + " nm";
                }
                else
                {
                    color = Color.Gray;
                    lbWaveLength.ForeColor = color;
                    lbWaveLength.Text = _laser.LaserWaveLength + " nm inactive";
                }
                // The gradient runs at 180 degrees between the control's background and the
                // wavelength colour, or gray when the laser is inactive.
                LinearGradientBrush linGrBrush = new LinearGradientBrush(pnlWaveLengtBarLevel2.ClientRectangle, this.BackColor, color, 180F);
                e.Graphics.FillRectangle(linGrBrush, pnlWaveLengtBarLevel2.ClientRectangle);
            }
        }

        public void calibratePowerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only one calibration window is kept: an existing one is restored if minimized and
            // brought to the front instead of creating another.
            if (calibratePowerGUI != null)
            {
                if (calibratePowerGUI.WindowState == FormWindowState.Minimized)
                {
                    calibratePowerGUI.WindowState = FormWindowState.Normal;
                }
                calibratePowerGUI.Show();
                calibratePowerGUI.BringToFront();
            }
            else
            {
                try
                {
                    calibratePowerGUI = new CalibratePower(this._laser);
                    // Clearing the field on close lets the next click build a new window.
                    calibratePowerGUI.FormClosed += new FormClosedEventHandler(calibratePowerClosedHandler);
                    calibratePowerGUI.Show();
                }
                catch
                {
                    // Any exception while creating or showing the window is logged against the
                    // laser instead of being propagated.
                    CustomPrints.OutputLogging("Not supported laser type", this._laser);
                }
            }
        }

        private void calibratePowerClosedHandler(object sender, FormClosedEventArgs e)
        {
            calibratePowerGUI = null;
        }

        private void cbActive_Click(object sender, EventArgs e)
        {
            // Requests the opposite of the laser's current state. The toggle's displayed state is
            // reset from LaserActive when the SetLaserActive response arrives.
            _laser.SetLaserActive(!_laser.LaserActive);
        }
    }
}
