/*
 * Event arguments holding one boolean, fixed at construction and only readable afterward.
 */
using System;

namespace belvoRix.GUI {
	public class LoggedInOutEvent : System.EventArgs {
		private bool loggedIn = false;

		public LoggedInOutEvent(bool loggedin) {
			loggedIn = loggedin;
		}
        public bool getLoggedIn { get { return loggedIn; } }
	}
}
