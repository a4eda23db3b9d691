using System;

namespace belvoRix.Logic
{
    /// <summary>
    /// EventArgs for the SerialPortClosedEvent
    /// </summary>
    public class SerialPortClosedEvent : EventArgs
    {
        public SerialPortClosedEvent()
        {
        }
    }
}
