/*
 * Reports every laser of this type as in modulation mode, whatever the reply says, and limits its
 * commands. Constant-power, constant-current and analog-modulation-state commands are refused,
 * entering modulation mode needs admin rights, and all others follow SupportsCommand.
 */
using System;

namespace belvoRix.Logic.Lasers
{
    class TorXs : Gen0691Laser
    {
        public override String CommercialName { get { return "Synotia Tor™ XS"; } }

        public TorXs(LaserType laserType)
            : base(laserType, false)
        {
        }

        public override void ParseGetOperationModeResonse(string resp)
        {
            Modulation = true;
        }

        public override bool CommandAvailable(CommandId key, bool isAdmin)
        {
            if (CommandId.EnterCpMode == key 
             || CommandId.EnterCcMode == key
             || CommandId.GetAnalogModulationEnabledState == key) {
                 return false;
            }

            if (CommandId.EnterModMode == key)
            {
                return isAdmin;
            }

            return SupportsCommand(key);
        }
    }
}
