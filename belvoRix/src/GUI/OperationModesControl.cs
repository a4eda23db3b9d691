/*
 * Builds the laser's operation-mode panel with Laser ON/OFF buttons. SetupWith(Laser) fills the
 * flow panel with one child control per mode the laser reports as available for the current login
 * state, then adds the button panel. SetupWith(Session) links login and logout to ReloadGui, which
 * clears the panel and rebuilds it, so the list of modes follows the login state. Each laser
 * update is moved to the UI thread and enables Laser ON only while the laser is not armed. The
 * Disposed handler and the finalizer both remove the event subscriptions.
 */
using System;
using CButtonLib;
using belvoRix.Infrastructure;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    using System.Windows.Forms;

    public partial class OperationModesControl : UserControl, ISessionAware
    {
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        /// <summary>
        /// Protected so subclasses can reach the laser and panels, as OperationModesMLDControl
        /// does.
        /// </summary>
        protected Laser _laser = null;
        protected Session _session = null;

        public OperationModesControl()
        {
            InitializeComponent();
            // Removing subscriptions on Disposed stops the laser and session from calling into a
            // disposed control.
            Disposed += OperationModesControl_Disposed;
        }

        private void OperationModesControl_Disposed(object sender, EventArgs e)
        {
            if (_laser != null)
            {
                _laser.LaserUpdatedEvent -= OnLaserUpdated;
            }

            if (_session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }
        }

        ~OperationModesControl()
        {
            // In the designer nothing was subscribed, so there is nothing to undo.
            if (DesignMode) { return; }

            if (_laser != null)
            {
                _laser.LaserUpdatedEvent -= OnLaserUpdated;
            }

            if (_session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }
        }

        /// <summary>
        /// Allowed only once; a second call throws. The session is dereferenced at once, so it must
        /// not be null.
        /// </summary>
        public void SetupWith(Session session)
        {
            if (_session != null)
            {
                throw new System.Exception("Already is session aware.");
            }

            _session = session;
            _session.LoggedIn += LoginState_Changed;
            _session.LoggedOut += LoginState_Changed;
        }

        public void LoginState_Changed(Session session)
        {
            ReloadGui();
        }

        /// <summary>
        /// Guarded against a second call; ReloadGui clears _laser first so it can call this again.
        /// If no session is set yet, isLoggedIn is false and the panel shows the logged-out set of
        /// modes until the next login change.
        /// </summary>
        public virtual void SetupWith(Laser laser)
        {
            if (_laser != null)
            {
                throw new System.Exception("Cannot setup with a laser twice.");
            }

            _laser = laser;

            bool isLoggedIn = _session?.IsLoggedIn ?? false;

            _laser.LaserUpdatedEvent += OnLaserUpdated;

            // Controls are added in this order, and the top-down flow panel stacks them in the
            // same order.
            if (_laser.CommandAvailable(Logic.CommandId.EnterCpMode, isLoggedIn))
            {
                customFlowLayoutPanel1.Controls.Add(new PowerModeLevel2Control(_laser));
            }

            if (_laser.CommandAvailable(Logic.CommandId.EnterCcMode, isLoggedIn))
            {
                var edit = new CurrentModeLevel2Control(_laser);
                edit.SetupWith(_session);
                customFlowLayoutPanel1.Controls.Add(edit);
            }

            if (_laser.CommandAvailable(Logic.CommandId.EnterModMode, isLoggedIn))
            {
                // Only one modulation control is added: the software-modulation variant if that
                // command exists, otherwise the MDPL variant when both the modulation-current and
                // threshold commands exist, otherwise the plain one.
                if (_laser.CommandAvailable(Logic.CommandId.SetSwModulation, isLoggedIn))
                {
                    customFlowLayoutPanel1.Controls.Add(new ModulationModeLevel2InternalControl(_laser, isLoggedIn));
                }
                else if (_laser.CommandAvailable(Logic.CommandId.SetModulationCurrent, isLoggedIn) && laser.CommandAvailable(Logic.CommandId.SetLowerThreasold, isLoggedIn))
                {
                    customFlowLayoutPanel1.Controls.Add(new ModulationModeLevel2ControlMDPL(_laser, isLoggedIn));
                }
                else
                {
                    customFlowLayoutPanel1.Controls.Add(new ModulationModeLevel2Control(_laser));
                }
            }

            if (_laser.CommandAvailable(Logic.CommandId.EnterConstantRepetitionRate, isLoggedIn))
            {
                customFlowLayoutPanel1.Controls.Add(new ReprateModeLevel2Control(_laser));
            }

            if (_laser.CommandAvailable(Logic.CommandId.EnterBurstMode, isLoggedIn))
            {
                customFlowLayoutPanel1.Controls.Add(new BurstModeLevel2Control(_laser));
            }

            if (_laser.CommandAvailable(Logic.CommandId.EnterExternalTriggerMode, isLoggedIn))
            {
                customFlowLayoutPanel1.Controls.Add(new ExternalTriggerModeLevel2Control(_laser, isLoggedIn));
            }

            // TorXs heads get the LD current control whatever the command checks return.
            if (_laser.Head == Logic.LaserHead.TorXs)
            {
                customFlowLayoutPanel1.Controls.Add(new LDCurrentControl(_laser));
            }

            // One PulsedModeLevel2Control is added for each pulsed runmode, and other runmode
            // types are skipped.
            foreach (Logic.Lasers.Runmode runmode in _laser.Runmodes)
            {
                if (runmode is PulsedRunmode)
                {
                    customFlowLayoutPanel1.Controls.Add(new PulsedModeLevel2Control((PulsedRunmode)runmode, _session));
                }
            }

            // finally add the button panel **as last** so the buttons are on the bottom
            customFlowLayoutPanel1.Controls.Add(ButtonPanel);
        }

        private void ReloadGui()
        {
            if (_laser == null) { return; }

            // unregister, SetupWith registers again
            _laser.LaserUpdatedEvent -= OnLaserUpdated;

            // Clear also removes ButtonPanel; SetupWith adds it back last.
            customFlowLayoutPanel1.Controls.Clear();

            Logic.Lasers.Laser laser = this._laser;
            this._laser = null;
            SetupWith(laser);
        }

        private void OnLaserUpdated(object sender, LaserUpdatedEvent e)
        {
            if (InvokeRequired)
            {
                // Same pattern as other update handlers: queue the call on the UI thread and
                // return.
                var x = new UpdateSerialData(OnLaserUpdated);
                BeginInvoke(x, new object[] { sender, e });

                return;
            }

            UpdateGui();
        }
        
        protected virtual void UpdateGui()
        {
            // _laser is always set here, because this handler is subscribed only after _laser is
            // assigned.
            _laserOnButton.Enabled = (_laser.Armed == false);
        }

        /// <summary>
        /// Virtual so subclasses can change what turning on does.
        /// </summary>
        protected virtual void LaserOnButton_Click(object sender, EventArgs e)
        {
            _laser.TurnOn();
        }

        protected virtual void LaserOffButton_Click(object sender, EventArgs e)
        {
            _laser.TurnOff();
        }

        private void grpBoxLaserModes_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+Space acts as a toggle: it turns the laser on while Laser ON is enabled (not
            // armed), otherwise off. It works only when the key event reaches the group box.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Space)
            {
                if (_laserOnButton.Enabled)
                {
                    _laser.TurnOn();
                }
                else
                {
                    _laser.TurnOff();
                }
            }
        }
    }
}
