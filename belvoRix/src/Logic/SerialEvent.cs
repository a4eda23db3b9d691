/*
 * Event arguments carrying the CommandResponse whose reply just arrived, exposed read-only through
 * Response.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace belvoRix.Logic
{
    public class SerialEvent : EventArgs
    {
        private CommandResponse reponse;
        public SerialEvent(CommandResponse resp)
        {
            reponse = resp;
        }
        public CommandResponse Response
        {
            get
            {
                return reponse;
            }
        }

    }
}
