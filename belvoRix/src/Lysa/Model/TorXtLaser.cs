/*
 * Configures a laser variant with constant-current, constant repetition-rate and TorXT burst run
 * modes, plus a separate warmup run mode. Its autostart state mapping matches TorXsLaser's. Setup
 * with the serial handler runs the base setup, registers the run modes and then assigns the warmup
 * mode.
 */
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using System;
using System.Windows.Forms;

namespace belvoRix.Lysa.Model
{
    public class TorXtLaser : Laser
    {
        public TorXtLaser(LaserType laserType)
            : base(laserType, 5)
        {
            // Both plain and Autostart-prefixed names are mapped, with Entry, Aborted and
            // AutostartAborted all treated as aborted.
            MapAutostartStateToStereotype("Entry", StateStereotype.aborted);
            MapAutostartStateToStereotype("Calibration", StateStereotype.laser_on);
            MapAutostartStateToStereotype("Aborted", StateStereotype.aborted);
            MapAutostartStateToStereotype("WaitingForTemperatures", StateStereotype.waiting_for_tecs);
            MapAutostartStateToStereotype("WaitingForRemote", StateStereotype.waiting_for_remote);
            MapAutostartStateToStereotype("WarmingUp", StateStereotype.warming_up);
            MapAutostartStateToStereotype("LaserOn", StateStereotype.laser_on);
            MapAutostartStateToStereotype("Standby", StateStereotype.standby);
            MapAutostartStateToStereotype("Fault", StateStereotype.fault);
            MapAutostartStateToStereotype("AutostartAborted", StateStereotype.aborted);
            MapAutostartStateToStereotype("AutostartWaitingForTemperatures", StateStereotype.waiting_for_tecs);
            MapAutostartStateToStereotype("AutostartWaitingForKeyOn", StateStereotype.waiting_for_key_on);
            MapAutostartStateToStereotype("AutostartWaitingForRemote", StateStereotype.waiting_for_remote);
            MapAutostartStateToStereotype("AutostartWarmingUp", StateStereotype.warming_up);
            MapAutostartStateToStereotype("AutostartLaserOn", StateStereotype.laser_on);
            MapAutostartStateToStereotype("AutostartStandby", StateStereotype.standby);
            MapAutostartStateToStereotype("AutostartFault", StateStereotype.fault);
        }

        protected override void OnSetupWithSerialHandler()
        {
            base.OnSetupWithSerialHandler();
            // These two are not guarded, so an exception here ends setup before the burst and
            // warmup modes are created.
            AddRunmode(new ConstantCurrentRunmode(this));
            AddRunmode(new ConstantReprateRunmode(this));
            // Only a failure in the burst mode is caught and shown, so the warmup mode is still
            // assigned after it.
            try
            {
                AddRunmode(new BurstRunmodeTorXT(this));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            // The warmup mode is assigned to the WarmupRunmode property rather than registered
            // through AddRunmode.
            base.WarmupRunmode = new WarmupRunmode(this);
        }
    }
}
