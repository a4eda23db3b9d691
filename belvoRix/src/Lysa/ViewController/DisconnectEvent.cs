/*
 * Empty EventArgs subclass that carries no data; only its type tells it apart.
 */
using System;


namespace belvoRix.Lysa.ViewController
{
    public class DisconnectEvent : EventArgs
    {
    }
}
