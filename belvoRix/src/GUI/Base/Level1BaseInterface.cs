/*
 * Base user control for a laser's first-level view, holding the laser and the session it was built
 * with. The login and logout handlers refresh the laser's authorization state through
 * Level1SetAuthorizedState, which needs the session to be set. Cleanup closes the level-2 and
 * com-log windows this control tracks, unless an enclosing Level0Form asks for level 2 to stay
 * open. A static helper turns a laser's platform, head and firmware version into a list of labels
 * separated by line breaks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.GUIUtils;

namespace belvoRix.GUI.Base
{
    public partial class Level1BaseInterface : CustomUserControl
    {
        #region delegates

        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        public delegate void DisconnectLevel2(object objSender, Level2DisconnectEvent dataReceivedEventArgs);

        public delegate void Level2ShowComLog(object objSender, Level2ShowComLogEvent showComLogEventArgs);

        public event EventHandler<DisconnectEvent> DisconnectEvent;

        #endregion

        #region member data

        protected Session _session;
        protected Laser _laser;
        protected Level2BaseForm level2GUI;
        protected ComTerminal comLogGUI;

        #endregion

        [Obsolete("Designer only", true)]
        public Level1BaseInterface()
        {
            InitializeComponent();
        }

        public Level1BaseInterface(Laser laser, Session session)
        {
            InitializeComponent();

            if (DesignMode)
                return;

            _laser = laser;
            _session = session;
        }

        public Action Create { get; set; }

        #region behavior
        
        /// <summary>
        /// Does nothing unless a laser is set and connected. Otherwise it refreshes the auth state
        /// of a visible com log, re-reads the set points and tells the laser whether the session is
        /// logged in, so _session must not be null by then.
        /// </summary>
        protected virtual void Level1SetAuthorizedState()
        {
            if (_laser == null)
                return;

            if (!_laser.IsConnected()) return;
            if (comLogGUI != null && comLogGUI.Visible)
                comLogGUI.AuthChg();
            _laser.GetSetPoints();
            _laser.LaserLoggedInOut(_session.IsLoggedIn);
        }

        #endregion
        public Laser Laser
        {
            get { return _laser; }
        }

        protected virtual void HandleLoginEvent(Session session)
        {
            Level1SetAuthorizedState();
        }

        protected virtual void HandleLogoutEvent(Session session)
        {
            Level1SetAuthorizedState();
        }

        protected virtual void OnDisconnected(DisconnectEvent e)
        {
            // Raises DisconnectEvent with this control as the sender, and only when something is
            // subscribed.
            var handler = DisconnectEvent;
            handler?.Invoke(this, e);
        }

        public void Cleanup()
        {
            bool keepLevel2Open = true;

            // Walks up the parent chain only while logged in. The first Level0Form whose
            // KeepLevel2FormOpen returns true makes the level-2 reference drop, so that window is
            // left open and no longer tracked here.
            if (_session.IsLoggedIn)
            {
                //check if the parent is level 0 form --> entangled laser dual or controller (special case) form
                for (Control parent = Parent; parent != null; parent = parent.Parent)
                {
                    if (parent is Level0Form && ((Level0Form)parent).KeepLevel2FormOpen())
                    {
                        keepLevel2Open = false;
                        level2GUI = null;
                        break;
                    }
                }
            }

            if (level2GUI != null & keepLevel2Open)
                level2GUI.Close();

            if (comLogGUI != null)
                comLogGUI.Close();
        }

        public static string GenerateJiraIssueLabelsForLaser(Laser laser)
        {
            // A null laser yields the single label "Unknown".
            if (laser == null)
                return "Unknown";

            string s = "";
            string labels = "";

            // Labels are joined by CRLF: the platform and head names with spaces removed, then one
            // prefix pattern per version level. For example, firmware 1.2.3 gives 1.*, 1.2.* and
            // finally 1.2.3, the last with no trailing line break.
            labels += laser.Type.PlatformName().Replace(" ", "") + "\r\n";
            labels += laser.Type.HeadName().ToString().Replace(" ", "") + "\r\n";
            string[] version;
            if (laser is LysaLaser || laser is Compact05Laser)
            {
                var versions = laser.FirmwareVersion.Split('/');
                s = versions[0] + "/";
                labels += versions[0] + "/*\r\n";
                version = versions[1].Split('.');
            }
            else
            {
                s = "";
                version = laser.FirmwareVersion.Split('.');
            }

            for (int i = 0; i < version.Length; i++)
            {
                bool isLast = i + 1 >= version.Length;
                string all = s;
                // Rebuilds the prefix up to level i. A dot follows each part except the last part
                // of the whole version, so only the final pass ends without one.
                for (int j = 0; j <= i; j++)
                {
                    bool isLast1 = j + 1 >= version.Length;
                    all += version[j] + (!isLast1 ? "." : "");
                }
                labels += all + (!isLast ? "*\r\n" : "");
            }

            return labels;
        }
    }

    public class DisconnectEvent : EventArgs
    {
    }
}
