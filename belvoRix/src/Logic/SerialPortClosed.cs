/*
 * Event arguments holding, in a public field, the name of the port the event reports.
 */
using System;

namespace belvoRix.Logic
{
    public class SerialPortClosed : EventArgs
    {
        public string portname;
        public SerialPortClosed (string pn)
        {
            portname = pn;
        }
    }
}
