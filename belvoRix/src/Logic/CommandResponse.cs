/*
 * Carries one serial command's send string, arguments, command id, optional sender and laser id,
 * and the response text kept in Resp. When it is built with a semaphore, one thread can block in
 * WaitForResponse while another thread stores the reply in Resp and then calls SignalResponse. The
 * other constructors leave the semaphore null, so waiting and signalling do nothing.
 */
using System;
using System.Threading;

namespace belvoRix.Logic
{
	/// <summary>
	/// Command response.
	/// </summary>
	/// <remarks>
	/// Process the command response.
	/// </remarks>
	public class CommandResponse
	{
		private object  _sender;
		private CommandId _commandId;
		private string _args;
		private string _resp;
		private string _sendString;
		private int _laserId;
		/// <summary>
		/// This field is public and settable, so a semaphore can also be attached after
		/// construction; while it is null, WaitForResponse and SignalResponse do nothing.
		/// </summary>
		public Semaphore _semaphore;

		/// <summary>
		/// Waits at most 300 ms for one release and, on success, returns Resp as it stands, so the
		/// responder must set Resp before signalling. A timeout, a null semaphore or a logged
		/// exception all give an empty string, which cannot be told apart from an empty reply.
		/// </summary>
		public string WaitForResponse()
		{
			if (_semaphore != null)
			{
				try
				{
					if (_semaphore.WaitOne(300)) // 300mS timeout
					{
						return _resp;
					}
				}
				catch ( Exception ex )
				{
				    CustomPrints.OutputLogging ( ex.ToString() + " s " + _sendString + " r " + _resp, null );
				}
				
			}
			return "";
		}

		/// <summary>
		/// Releases the semaphore once. An exception, such as going past the semaphore's maximum
		/// count, is logged with the send and response strings instead of being passed on.
		/// </summary>
		public void SignalResponse()
		{
			if (_semaphore != null)
			{
				try
				{
					_semaphore.Release();
				}
				catch ( Exception ex )
				{
				    CustomPrints.OutputLogging ( ex.ToString() + " s " + _sendString + " r " + _resp, null );
				}
			}
		}

		~CommandResponse()
		{
		}

		/// <summary>
		/// Command response class.
		/// </summary>
		/// <remarks>
		/// Holds the response code.
		/// </remarks>
		/// <param name="commandid">Command ID.</param>
		/// <param name="args">Command arguments.</param>
		/// <param name="sendstring">Command send string.</param>
		public CommandResponse( CommandId commandid, string args, string sendstring )
		{
		    _semaphore = null;
		    _sender = null;
		    _commandId = commandid;
		    _args = args;
		    _resp = "";
		    _sendString = sendstring;
		}

		/// <summary>
		/// This is the only constructor that takes a semaphore; it fixes the id to AreYouThere and
		/// leaves the arguments empty.
		/// </summary>
		public CommandResponse(string sendstring,  Semaphore	semaphore)
		{
			_sender = null;
			_commandId = CommandId.AreYouThere;
			_args = "";
			_resp = "";
			_sendString = sendstring;
			_semaphore = semaphore;
		}

		public CommandResponse( CommandId commandid, string args, string sendstring, int laserId )
		{
			_semaphore = null;
			_sender = null;
			_commandId = commandid;
			_args = args;
			_resp = "";
			_sendString = sendstring;
			_laserId = laserId;
		}

		/// <summary>
		/// Command response class.
		/// </summary>
		/// <remarks>
		/// Holds the response code.
		/// </remarks>
		/// <param name="id">Sender.</param>
		/// <param name="commandid">Command ID.</param>
		/// <param name="args">Command arguments.</param>
		/// <param name="sendstring">Command send string.</param>
		public CommandResponse( object id, CommandId commandid, string args, string sendstring )
		{
			_semaphore = null;
			_sender = id;
			_commandId = commandid;
			_args = args;
			_resp = "";
			_sendString = sendstring;
		}

		public CommandResponse(object id, CommandId commandid, string args, string sendstring, int laserId)
		{
			_semaphore = null;
			_sender = id;
			_commandId = commandid;
			_args = args;
			_resp = "";
			_sendString = sendstring;
			_laserId = laserId;
		}


		public object Sender
		{
			get { return _sender; }
			set { _sender = value; }
		}

		public CommandId CommandId
		{
			get { return _commandId; }
			set { _commandId = value; }
		}

		public string Args
		{
			get { return _args; }
			set { _args = value; }
		}

		public string Resp
		{
			get { return _resp; }
			set { _resp = value; }
		}

		public string Sendstring
		{
			get { return _sendString; }
			protected set { _sendString = value; }
		}

		/// <summary>
		/// Returns the laser id, which stays 0 for the constructors that do not take one.
		/// </summary>
		public int SenderId
		{
			get { return _laserId; }
		}

	}

}
