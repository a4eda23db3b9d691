using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using System;

namespace belvoRix.Logic.Lasers
{
    /// <summary>
    /// Encapsulates control over a Runmode
    /// </summary>
    public class Runmode
    {
        /// <summary>
        /// Delegate for the events triggered by a successful modification of this object's
        /// properties.
        /// </summary>        
        public delegate void UpdatedHandler(CommandId commandId);
        public event UpdatedHandler CommandResponseEventHandlers;

        protected LysaLaser _laser;

        /// <summary>
        /// Subscribes at construction, so a Runmode forwards every update the laser raises. Only
        /// derived types can construct one.
        /// </summary>
        protected Runmode(LysaLaser laser)
        {
            _laser = laser;
            _laser.LaserUpdatedEvent += OnLaserCommandResponse;
        }

        ~Runmode()
        {
            _laser.LaserUpdatedEvent -= OnLaserCommandResponse;
        }

        /// <summary>
        /// Passes on only the CommandId; with no subscribers the null-conditional call does
        /// nothing.
        /// </summary>
        protected virtual void OnLaserCommandResponse(object sender, LaserUpdatedEvent e)
        {
            CommandResponseEventHandlers?.Invoke(e.CommandResponse.CommandId);
        }
    }
}
