using System;

namespace belvoRix.Logic
{
	/// <summary>
	/// Lasers command info.
	/// </summary>
	/// <remarks>
	/// Used for list of available commands for serial port.
	/// </remarks>
	public class CommandInfo : IComparable
	{
		private string _name;
		private string _info;
		private bool _needsAuth;
		private bool _secretHelp;
		private bool _readAllSetpoints;
		private CommandId _reply;

		/// <summary>
		/// Name of the command
		/// </summary>
		public string Name
		{
			get { return _name; } set { _name = value; }
		}

		/// <summary>
		/// Command help information
		/// </summary>
		public string Info
		{
			get	{ return	_info; }
			set	{ _info = value; }
		}

		/// <summary>
		/// Is user authorization needed before executing the command?
		/// 
		/// True indicates user authorization are needed to perform command.
		/// </summary>
		public bool NeedsAuth
		{
			get	{ return _needsAuth; }
			set	{ _needsAuth = value;	}
		}

		/// <summary>
		/// Secret help.
		/// </summary>
		public bool SecretHelp
		{
			get { return _secretHelp; }
			set { _secretHelp = value; }
		}

		public bool ReadAllSetpoints
		{
			get { return _readAllSetpoints; }
			set { _readAllSetpoints = value; }
		}
		public CommandId Reply
		{
            get { return _reply; }
            set { _reply = value; }
		}

		/// <summary>
		/// Copy constructor. All fields are value types or strings, so the copy shares no mutable
		/// state with the source.
		/// </summary>
		public CommandInfo( CommandInfo c )
		{
			_name   = c.Name;
			_info   = c.Info;
			_needsAuth = c.NeedsAuth;
			_secretHelp = c.SecretHelp;
			_readAllSetpoints = c.ReadAllSetpoints ;
			_reply = c.Reply;
		}
		
		/// <summary>
		/// Reply is left at CommandId's default value.
		/// </summary>
		public CommandInfo( string name, string info, bool auth, bool	secretHelp )
		{
			_name   = name;
			_info   = info;
			_needsAuth = auth;
			_secretHelp = secretHelp;
			_readAllSetpoints = false;
		}

		public CommandInfo( string name, string info, bool auth, bool secretHelp, bool readAllSetpoints )
		{
			_name   = name;
			_info   = info;
			_needsAuth = auth;
			_secretHelp = secretHelp;
			_readAllSetpoints = readAllSetpoints;
		}

		public CommandInfo( string name, string info, bool auth, bool secretHelp, bool readAllSetpoints, CommandId reply )
		{
			_name   = name;
			_info   = info;
			_needsAuth = auth;
			_secretHelp = secretHelp;
			_readAllSetpoints = readAllSetpoints;
			_reply = reply;
		}

		#region IComparable Members

		/// <summary>
		/// Orders commands by name so that command lists can be sorted. A null argument sorts
		/// before this instance. Any non-CommandInfo argument throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (null == obj)
			{
				return 1;
			}
			CommandInfo s = obj as CommandInfo;
			if (null != s)
			{
				return _name.CompareTo(s.Name);
			}
			else
			{
				throw new ArgumentException("Object is not a CommandInfo");
			}
		}

		#endregion
	}

}
