/*
 * Configures a laser variant with two run modes: constant repetition rate and burst. The
 * constructor maps each autostart state name the device may report to a StateStereotype. Setup
 * with the serial handler first runs the base setup and then registers the run modes.
 */
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using System;
using System.Windows.Forms;

namespace belvoRix.Lysa.Model
{
    public class TorXsLaser : Laser
    {
        public TorXsLaser(LaserType laserType)
            : base(laserType, 3)
        {
            // Both plain and Autostart-prefixed state names are mapped; Entry, Aborted and
            // AutostartAborted all count as aborted, and Calibration counts as laser_on.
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
            // The key-on wait appears only under the Autostart prefix.
            MapAutostartStateToStereotype("AutostartWaitingForKeyOn", StateStereotype.waiting_for_key_on);
            MapAutostartStateToStereotype("AutostartWaitingForRemote", StateStereotype.waiting_for_remote);
            MapAutostartStateToStereotype("AutostartWarmingUp", StateStereotype.warming_up);
            MapAutostartStateToStereotype("AutostartLaserOn", StateStereotype.laser_on);
            MapAutostartStateToStereotype("AutostartStandby", StateStereotype.standby);
            MapAutostartStateToStereotype("AutostartFault", StateStereotype.fault);
        }

        protected override void OnSetupWithSerialHandler()
        {
            // The base setup runs before the run modes are built; BurstRunmode's constructor
            // already reads a device property from the laser.
            base.OnSetupWithSerialHandler();
            // Each run mode is built in its own try block, so an exception from one shows its
            // message in a box and the other is still registered.
            try
            {
                AddRunmode(new ConstantReprateRunmode(this));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            try
            {
                AddRunmode(new BurstRunmode(this));
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message.ToString());
            }
        }
    }
}
