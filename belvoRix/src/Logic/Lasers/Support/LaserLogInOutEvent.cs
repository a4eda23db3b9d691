/*
 * Event data carrying the laser's new login state, which handlers such as HandleLogin in
 * ExternalTriggerModeControl read to show or hide controls.
 */
using System;

namespace belvoRix.Logic.Lasers.Support
{
    public class LaserLogInOutEvent : EventArgs
    {
        private bool _state;

        public LaserLogInOutEvent(bool state)
        {
            _state = state;
        }

        public bool LoggedInState
        {
            get { return _state; }
        }
    }
}
