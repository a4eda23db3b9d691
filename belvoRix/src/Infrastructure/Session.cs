/*
 * Tracks whether the user is logged in and raises LoggedIn or LoggedOut when that changes.
 * PresentLoginDialog checks the entered password, then requires the user to accept a safety
 * warning before it sets the state, stores the password and raises LoggedIn. Logout clears both
 * and raises LoggedOut.
 */
using System.Windows.Forms;

namespace belvoRix.Infrastructure
{
    public class Session
    {
        private bool _isLoggedIn;

        public delegate void LoggedInHandler(Session session);

        public delegate void LoggedOutHandler(Session session);

        public event LoggedInHandler LoggedIn;

        public event LoggedOutHandler LoggedOut;

        public bool IsLoggedIn
        {
            get { return _isLoggedIn; }
        }

        /// <summary>
        /// The password of the login in force ("" when logged out); lasers that keep their own
        /// login session send it on.
        /// </summary>
        public string LoggedInPassword { get; private set; } = "";

        public void PresentLoginDialog(IWin32Window owner = null)
        {
            var loginDialog = new LogInDlg();
            // Cancelling the dialog leaves the state unchanged and shows no message.
            if (loginDialog.ShowDialog(owner) == DialogResult.OK)
            {
                if (loginDialog.InputString != null && loginDialog.InputString.Equals("1960"))
                {
                    // A correct password logs in only if the user presses OK on this warning;
                    // Cancel leaves the session logged out with no further message.
                    if (MessageBox.Show("CAUTION!\n \nUse of controls or adjustments or performance of procedures \nother than those specified in the manual may result \nin hazardous radiation exposure and/or unexpected behaviour.",
                        "Login Information",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        // The state and password are set before the event, so handlers see the new
                        // values.
                        _isLoggedIn = true;
                        LoggedInPassword = loginDialog.InputString;
                        LoggedIn(this);
                    }
                }
                else
                {
                    MessageBox.Show("Incorrect password", "Login Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public void Logout()
        {
            _isLoggedIn = false;
            LoggedInPassword = "";
            // Raised even when the session was already logged out; the state is cleared first, so
            // handlers read the logged-out values.
            LoggedOut(this);
        }
    }
}
