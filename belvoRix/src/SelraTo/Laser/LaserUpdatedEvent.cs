/*
 * Event data carrying one CommandResponse, whose CommandId lets handlers pick out the replies they
 * care about.
 */
using System;

namespace SelraTo.Laser
{
    public class LaserUpdatedEvent : EventArgs
    {
        private CommandResponse commandResponse;

        public LaserUpdatedEvent(CommandResponse commandresponse)
        {
            commandResponse = commandresponse;
        }

        public CommandResponse CommandResponse
        {
            get { return commandResponse; }
        }
    }
}
