using System;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;

namespace belvoRix.Logic
{
	/// <summary>
	/// Laser list updated.
	/// </summary>
	/// <remarks>
	/// Support class for laser list events
	/// </remarks>
	public class LaserListUpdated: EventArgs
	{

		/// <summary>
		/// Status code of the laser
		/// </summary>
		public enum StatusId
		{
			LASER_SCAN_MESSAGE, // Progress message from laser scanning
			PORT_REMOVED,       // Laser's COM port state changed to removed
			LASER_ADDED,        // Laser list updated with new laser
			UNKNOWN_ADDED,      // Unknown laser was added to list
			LASER_REMOVED,      // Laser was removed from list
			UNKNOWN_REMOVED,    // Unknown laser was removed from list
			EMPTY               // Empty message
		};

		private LaserList.PortServer _srv;
		public string                _portname;
		public Laser                 _laser;
		public UnknownLaser          unknown;
		public string                _message;
		public StatusId              _status   = StatusId.EMPTY;


		/// <summary>
		/// srv must not be null, because the constructor reads it for every status, including scan
		/// messages.
		/// </summary>
		public LaserListUpdated( StatusId status, string scanMessage, LaserList.PortServer srv )
		{
			_status   = status;
			_message  = scanMessage;
			_srv      = srv;
			_portname = _srv.PortName;
			_laser    = _srv.Laser;
			unknown   = _srv.Unkown;
		}

	}
}
