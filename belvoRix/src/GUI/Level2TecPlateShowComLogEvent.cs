/*
 * Declares two empty EventArgs subclasses; each signals an event purely by its type.
 */
using System;
using System.Windows.Forms;
using System.Security;
using System.IO.Ports;


namespace belvoRix.GUI
{
    public class Level2TecPlateShowComLogEvent : System.EventArgs
    {
    }

    public class Level2TecPlateDisconnectEvent : System.EventArgs
    {
    }
}
