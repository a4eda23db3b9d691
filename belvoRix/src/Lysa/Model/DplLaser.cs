/*
 * Sets up one laser class in two stages: the constructor fills a table that turns the device's
 * start-up state names into common state categories, and the serial-setup override later builds
 * the run modes. A plain name and its "Autostart" form share a category, so a caller sees the same
 * category with or without autostart. Run modes are built only after the base serial setup has
 * run, then added in a fixed order, with warm-up assigned apart from them.
 */
using belvoRix.Logic;
using belvoRix.Logic.Lasers;

namespace belvoRix.Lysa.Model
{
    /// <summary>
    /// Operates the DPL model. Its state mapping is the same as the other models.
    /// </summary>
    public class DplLaser : Laser
    {
        public DplLaser(LaserType laserType)
            : base(laserType, 3)
        {
            // "Entry" and "Calibration" have no "Autostart" form in this table; "Entry" counts as
            // aborted and "Calibration" as laser on.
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
            // "WaitingForKeyOn" appears only in its "Autostart" form here, so a plain state by
            // that name is not in this table.
            MapAutostartStateToStereotype("AutostartWaitingForKeyOn", StateStereotype.waiting_for_key_on);
            MapAutostartStateToStereotype("AutostartWaitingForRemote", StateStereotype.waiting_for_remote);
            MapAutostartStateToStereotype("AutostartWarmingUp", StateStereotype.warming_up);
            MapAutostartStateToStereotype("AutostartLaserOn", StateStereotype.laser_on);
            MapAutostartStateToStereotype("AutostartStandby", StateStereotype.standby);
            MapAutostartStateToStereotype("AutostartFault", StateStereotype.fault);
        }

        protected override void OnSetupWithSerialHandler()
        {
            // The base setup runs first, before any run mode is constructed with this laser.
            base.OnSetupWithSerialHandler();
            // Four regular run modes are registered. Warm-up is kept apart in WarmupRunmode
            // instead of being added as a selectable mode.
            AddRunmode(new ConstantPowerRunmode(this));
            // None of these additions is guarded, so an exception from any run mode constructor
            // leaves this method early, and the later modes and warm-up are not set.
            AddRunmode(new ConstantCurrentRunmode(this));
            AddRunmode(new PowerModulationRunmode(this));
            AddRunmode(new CurrentModulationRunmode(this));
            base.WarmupRunmode = new WarmupRunmode(this);
        }
    }
}
