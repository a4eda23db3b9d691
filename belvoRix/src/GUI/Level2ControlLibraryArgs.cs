/*
 * Declares two EventArgs subclasses that carry no data, so a handler learns only which event
 * fired.
 */
using System;

namespace belvoRix.GUI
{
    public class Level2ShowComLogEvent : EventArgs
    {
    }

    public class Level2DisconnectEvent : EventArgs
    {
    }
}
