/*
 * Sets up one laser class: the constructor maps the device's start-up state names to common state
 * categories, and the serial-setup override registers its run modes. A plain name and its
 * "Autostart" form land in the same category. After the base setup runs, four run modes are added
 * in a fixed order and warm-up is stored separately, not as a selectable mode.
 */
using belvoRix.Logic;
using belvoRix.Logic.Lasers;

namespace belvoRix.Lysa.Model
{
    /// <summary>
    /// Operates the MLD model. It passes 1 to the base constructor where the other models pass 3 or
    /// 5, and otherwise matches DplLaser.
    /// </summary>
    public class MldLaser : Laser
    {
        public MldLaser(LaserType laserType)
            : base(laserType, 1)
        {
            // "Entry" maps to aborted and "Calibration" to laser on; neither has an "Autostart"
            // entry in this table.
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
            // Key-on waiting is listed only under its "Autostart" name.
            MapAutostartStateToStereotype("AutostartWaitingForKeyOn", StateStereotype.waiting_for_key_on);
            MapAutostartStateToStereotype("AutostartWaitingForRemote", StateStereotype.waiting_for_remote);
            MapAutostartStateToStereotype("AutostartWarmingUp", StateStereotype.warming_up);
            MapAutostartStateToStereotype("AutostartLaserOn", StateStereotype.laser_on);
            MapAutostartStateToStereotype("AutostartStandby", StateStereotype.standby);
            MapAutostartStateToStereotype("AutostartFault", StateStereotype.fault);
        }

        protected override void OnSetupWithSerialHandler()
        {
            // The base setup must finish before these run modes are built from this laser.
            base.OnSetupWithSerialHandler();
            // Registers the same run modes as DplLaser, with warm-up kept separate.
            AddRunmode(new ConstantPowerRunmode(this));
            // No try/catch wraps these calls, so if one constructor throws, the modes after it and
            // the warm-up mode stay unregistered.
            AddRunmode(new ConstantCurrentRunmode(this));
            AddRunmode(new PowerModulationRunmode(this));
            AddRunmode(new CurrentModulationRunmode(this));
            base.WarmupRunmode = new WarmupRunmode(this);
        }
    }
}
