/*
 * Shows each serial port's laser state in a list on the main window and hosts the menus for login,
 * logging, port settings and updates. The constructor builds the settings objects and the
 * LaserList, subscribes UpdateGUI to its laserListUpdated event, and Level0Form_Shown starts the
 * list once the window is visible. UpdateGUI runs on the UI thread and keeps mapPortCtrl, a
 * port-name-to-container map, in step with the status messages. When the map is empty, the shared
 * SearchingControl placeholder is shown instead. Session login and logout events show or hide the
 * extra menus, and closing the form stops the LaserList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using belvoRix.GUI;
using belvoRix.GUI.Base;
using belvoRix.Logic;
using System.Threading;
using System.Reflection;

namespace belvoRix {
    public partial class Level0Form : CustomForm {
        #region Delegates
        /// <summary>
        /// These delegates let handlers re-post themselves to the UI thread through BeginInvoke
        /// with the same signature.
        /// </summary>
        public delegate void DisconnectLaserGUI(object objSender, DisconnectEvent dataReceivedEventArgs);
        /// <summary>
        /// Inside this class the name FormClosingEventHandler refers to this nested delegate, not
        /// the System.Windows.Forms type.
        /// </summary>
        public delegate void FormClosingEventHandler(object sender, FormClosingEventArgs e);
        public delegate void UpdateSerialData(object objSender, Logic.LaserListUpdated dataReceivedEventArgs);
        #endregion
        #region Constructors
        /// <summary>
        /// The session is stored before anything else, because the login handlers and every created
        /// laser control read _session.
        /// </summary>
        public Level0Form(Infrastructure.Session session) {
            InitializeComponent();
            StartPosition = FormStartPosition.Manual;
            Location = new Point(20, 20);
            _session = session;
            lbWelcome.ForeColor = ThemeColors.AlvemexBlue();

            grpConnectedLasers.Text = "No laser is connected!";

            // portSettings must exist before LaserList, which takes it, and before
            // UpdatePortsExcludeLabel, which reads it.
            portSettings = new PortSettingsFile();
            updateSettings = new UpdateSettingsFile();
            UpdatesHandler = new CheckForUpdates();

            laserList = new LaserList(portSettings);
            // Every status change from the laser scanner reaches the window through this
            // subscription.
            laserList.laserListUpdated += UpdateGUI;

            // The placeholder stays until the first port container is created in UpdateGUI.
            flowPnlLevel1List.Controls.Add(SearchingControl);
            flowPnlLevel1List.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            this.Text = "Synotia Monitor " + System.Windows.Forms.Application.ProductVersion.ToString();
            lbWelcome.Text = "Synotia Monitor™" + "\r\n" + "Laser Control Software";

            // Both dialogs are created once and reused, so their inputs persist between openings.
            AddLaserGUI = new AddLaserForm(laserList);
            PortSettingsAdvancedGUI = new GUI.PortSettingsAdvanced(laserList, portSettings);
            // The excluded-ports label is refreshed when the port settings window loses focus, so
            // edits made there appear without polling.
            PortSettingsAdvancedGUI.Deactivate += PortSettingsAdvancedGUI_Deactivate;

            UpdatePortsExcludeLabel();

            _session.LoggedIn +=  new Infrastructure.Session.LoggedInHandler(HandleLoginEvent);
            _session.LoggedOut +=  new Infrastructure.Session.LoggedOutHandler(HandleLogoutEvent);
        }

        /// <summary>
        /// The finalizer detaches the login and logout handlers from the session when a session was
        /// given.
        /// </summary>
        ~Level0Form() {
            if(_session != null) {
                _session.LoggedIn -=  new Infrastructure.Session.LoggedInHandler(HandleLoginEvent);
                _session.LoggedOut -=  new Infrastructure.Session.LoggedOutHandler(HandleLogoutEvent);
            }
        }
        #endregion
        #region GUI Settings
        /// <summary>
        /// Returns the check state of the Tools menu item, which toggles itself on click through
        /// CheckOnClick.
        /// </summary>
        public bool KeepLevel2FormOpen() {
          return keepMoreOpenToolStripMenuItem.Checked;
        }
        #endregion
        #region Private events
        private void PortSettingsAdvancedGUI_Deactivate(object sender, EventArgs e) {
            UpdatePortsExcludeLabel();
        }
        #endregion
        #region Laser command events
        /// <summary>
        /// Disconnect events may come from other threads, so the call is re-posted to the UI
        /// thread. The sender must be a Level1BaseInterface, whose Laser is handed to the
        /// LaserList.
        /// </summary>
        private void HandleDisconnectEvent(object sender, DisconnectEvent e) {
            if(this.InvokeRequired) {
                DisconnectLaserGUI d = new DisconnectLaserGUI(HandleDisconnectEvent);
                this.BeginInvoke(d, new object[] { sender, e });
                return;
            }
            laserList.disconnectLaser((sender as Level1BaseInterface).Laser);
        }
        #endregion
        #region Update functions
        /// <summary>
        /// Events are re-posted with BeginInvoke, so the caller does not wait for the UI to update.
        /// </summary>
        private void UpdateGUI(object sender, Logic.LaserListUpdated e) {
            if (this.InvokeRequired) {
                UpdateSerialData d = new UpdateSerialData(UpdateGUI);
                this.BeginInvoke(d, new object[] { sender, e });
                return;
            }
                    // A status for a port with no container is dropped, except a scan message
                    // (handled in the switch) or a LASER_ADDED, which creates the container here.
                    if (!mapPortCtrl.ContainsKey(e._portname) && e._status != LaserListUpdated.StatusId.LASER_SCAN_MESSAGE)
                    {
                        // A laser added by hand arrives with no scan message first.
                        if (e._status != LaserListUpdated.StatusId.LASER_ADDED) return;
                        mapPortCtrl.Add(e._portname, new FlowControlContainer(flowPnlLevel1List));
                        flowPnlLevel1List.Controls.Add(mapPortCtrl[e._portname]);
                    }
                    // Each case below indexes mapPortCtrl directly, which relies on the container
                    // having been created above.
                    switch(e._status) {
                        // The container is disposed, detached from the flow panel and dropped from
                        // the map, so a later scan message for the same port starts a fresh
                        // container.
                        case LaserListUpdated.StatusId.PORT_REMOVED:
                            mapPortCtrl[e._portname].Dispose();
                            if (flowPnlLevel1List.Controls.Contains(mapPortCtrl[e._portname]))
                            {
                                flowPnlLevel1List.Controls.Remove(mapPortCtrl[e._portname]);
                            }
                            mapPortCtrl.Remove(e._portname);
                            break;
                        // For example, the first scan message for COM3 creates a container and
                        // shows its searching control. Later messages for COM3 only replace the
                        // displayed text.
                        case LaserListUpdated.StatusId.LASER_SCAN_MESSAGE:
                            if (!mapPortCtrl.ContainsKey(e._portname))
                            {
                                mapPortCtrl.Add(e._portname, new FlowControlContainer(flowPnlLevel1List));
                                
                                flowPnlLevel1List.Controls.Add(mapPortCtrl[e._portname]);
                                mapPortCtrl[e._portname].ShowSearching();
                            }
                            mapPortCtrl[e._portname].ShowSearching();
                            mapPortCtrl[e._portname].search.SetDisplayText(e._message);
                            break;
                        case LaserListUpdated.StatusId.LASER_REMOVED:
                            // Returning here or in the other null checks below also skips the
                            // placeholder refresh after the switch.
                            if (e._laser == null) return;
                            mapPortCtrl[e._portname].RemoveLaser();
                            break;
                        case LaserListUpdated.StatusId.LASER_ADDED:
                            if (e._laser == null) return;
                            Level1BaseInterface base_control;
                            // The control type follows the laser head. The three MLD-family heads
                            // share one control, and any head not listed falls back to
                            // Level1BaseControl.
                            if (e._laser.Head == belvoRix.Logic.LaserHead.MLD ||
                              e._laser.Head == belvoRix.Logic.LaserHead.MLD_No_PD ||
                              e._laser.Head == belvoRix.Logic.LaserHead.NLD_STM)
                            {
                                   base_control = new Level1MLDControl(e._laser, _session);
                            } else if (e._laser.Head == belvoRix.Logic.LaserHead.Multiline) {
                              base_control = new Level1MultilineControl(e._laser, _session);
                            } else if (e._laser.Head == belvoRix.Logic.LaserHead.TorXs) {
                              base_control = new Level1TorXsControl(e._laser, _session);
                            } else if (e._laser.Head == belvoRix.Logic.LaserHead.TecPlate_04) {
                              base_control = new Level1TecPlateControl(e._laser, _session);
                            } else if (e._laser.Head == belvoRix.Logic.LaserHead.TorXe) {
                              base_control = new GUI.LysaLevel1Control(e._laser, _session);
                            } else {
                              base_control = new Level1BaseControl(e._laser, _session);
                            }
                            // Disconnect requests from the laser control come back through
                            // HandleDisconnectEvent.
                            base_control.DisconnectEvent += new EventHandler<DisconnectEvent>(HandleDisconnectEvent);

                            mapPortCtrl[e._portname].Controls.Add((Control)base_control);
                            // ShowLaser removes any searching or unknown control and resizes the
                            // container to the laser control.
                            mapPortCtrl[e._portname].ShowLaser(base_control);
                            break;
                        case LaserListUpdated.StatusId.UNKNOWN_REMOVED:
                            if (e.unknown == null) return;
                            mapPortCtrl[e._portname].RemoveUnkown();
                            break;
                        case LaserListUpdated.StatusId.UNKNOWN_ADDED:
                            if (e.unknown == null) return;

                            // The unknown-device control gets the LaserList, so it can work with
                            // the list directly.
                            mapPortCtrl[e._portname].ShowUnknown(new Level1UnknownLaserControl(e.unknown, laserList));
                            break;
                    }

                    // With no port containers left, the placeholder and the "No laser is
                    // connected!" caption come back. Otherwise both are cleared the first time a
                    // container exists.
                    if (mapPortCtrl.Count == 0) {
                        SearchingControl.SetDisplayText("Waiting for available COM ports...");
                        if (!flowPnlLevel1List.Controls.Contains(SearchingControl)) flowPnlLevel1List.Controls.Add(SearchingControl);
                        grpConnectedLasers.Text = "No laser is connected!";
                    }
                    else {
                        if (flowPnlLevel1List.Controls.Contains(SearchingControl)) {
                                grpConnectedLasers.Text = "";
                                flowPnlLevel1List.Controls.Remove(SearchingControl);
                        }
                    }
        }
        

        /// <summary>
        /// The form is hidden first, so it vanishes at once while LaserList.Stop runs.
        /// </summary>
        private void Level1Form_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.InvokeRequired) {
                FormClosingEventHandler d = new FormClosingEventHandler(Level1Form_FormClosing);
                this.BeginInvoke(d, new object[] { sender, e });
                return;
            }
            this.Hide();
            laserList.Stop();
        }
        
        private void btnAddLaser_Click(object sender, EventArgs e) {
            if (AddLaserGUI.WindowState == FormWindowState.Minimized)
                AddLaserGUI.WindowState = FormWindowState.Normal;

            // The dialog is modal. connectLaserOnPort returns false when the laser is already
            // connected or the chosen type, baud rate and port cannot be used, and the label
            // reports either outcome.
            if (AddLaserGUI.ShowDialog(this) == DialogResult.OK) {
                if (laserList.connectLaserOnPort(AddLaserGUI.Lasertype, AddLaserGUI.Baudrate, AddLaserGUI.Port)) {
                    lbPortSettings.Text = "Laser " + AddLaserGUI.Lasertype + " is connected with " + AddLaserGUI.Baudrate + " bit/s to port " + AddLaserGUI.Port + ".";
                    CustomPrints.OutputLogging("Laser " + AddLaserGUI.Lasertype + " is connected with " + AddLaserGUI.Baudrate + " bit/s to port " + AddLaserGUI.Port + ".");
                    return;
                }
                lbPortSettings.Text = "Laser is already connected or selected combination isn't available.";
                CustomPrints.OutputLogging("Laser is already connected or selected combination isn't available.");
            } else {
                lbPortSettings.Text = "";
                CustomPrints.OutputLogging("Port Settings Dialog is cancelled by user.");
            }
        }

        /// <summary>
        /// On OK, the input is compared with a fixed string. A match turns the logging listener on
        /// and swaps which Developer menu item is enabled. A mismatch shows an error box.
        /// </summary>
        private void loginLogToolStripMenuItem_Click(object sender, EventArgs e) {
            LogInDlg loginDlg = new LogInDlg();
            if(loginDlg.ShowDialog(this) == DialogResult.OK) {
                if(loginDlg.InputString.Equals("1970")) {
                    CustomPrints.handleListener(true);

                    loginLogToolStripMenuItem.Enabled = false;
                    logoutLogToolStripMenuItem.Enabled = true;
                    return;
                }
                MessageBox.Show("Incorrect password", "Login Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns the logging listener off and restores the Developer menu items to their logged-out
        /// state.
        /// </summary>
        private void logoutLogToolStripMenuItem_Click(object sender, EventArgs e) {
            CustomPrints.handleListener(false);

            loginLogToolStripMenuItem.Enabled = true;
            logoutLogToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Runs when the session reports a login. It shows the Developer and Tools menus and swaps
        /// the enabled state of Login and Logout.
        /// </summary>
        private void HandleLoginEvent(Infrastructure.Session session) {
            moreToolStripMenuItem.Visible = true;
            logoutToolStripMenuItem.Enabled = true;
            loginToolStripMenuItem.Enabled = false;

            toolsToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// Reverses the login state and also switches the logging listener off, so logging does not
        /// outlive the session.
        /// </summary>
        private void HandleLogoutEvent(Infrastructure.Session session) {
            moreToolStripMenuItem.Visible = false;
            logoutToolStripMenuItem.Enabled = false;
            loginToolStripMenuItem.Enabled = true;

            toolsToolStripMenuItem.Visible = false;

            CustomPrints.handleListener(false);
        }

        /// <summary>
        /// Off the UI thread this re-runs itself through a blocking Invoke, so the session's login
        /// dialog is always shown from the UI thread.
        /// </summary>
        private void loginToolStripMenuItem_Click(object sender, EventArgs e) {
            if(this.InvokeRequired) {
                this.Invoke(new Action<object, EventArgs>(loginToolStripMenuItem_Click), new object[]{sender, e});
                return;
            }
            _session.PresentLoginDialog();
        }

        private void logoutToolStripMenuItem_Click(object sender, EventArgs e) {
            if(this.InvokeRequired) {
                this.Invoke(new Action<object, EventArgs>(logoutToolStripMenuItem_Click), new object[]{sender, e});
                return;
            }
            _session.Logout();
        }

        /// <summary>
        /// Close is posted rather than called, so it runs after the menu click handler has
        /// returned.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            this.BeginInvoke(new MethodInvoker(()=> {
              Close();
            }));
        }

        /// <summary>
        /// Draws a two-colour bar across the panel. The pen width equals the panel height and the
        /// line sits at height minus half that width, so the stroke fills the panel from top to
        /// bottom. With the designed 713×5 panel, the first colour spans x 0 to 213.9 (30%) at y
        /// 2.5, and the second spans 213.9 to 713.
        /// </summary>
        private void welcomePanelContainer_Paint(object sender, PaintEventArgs e) {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Near;

            float lineWidth = welcomePanelContainer.Height;
            float fillPercent = 0.3f;

            Pen p = new Pen(ThemeColors.AlvemexOrange(), lineWidth);
            e.Graphics.DrawLine(p, 0f, welcomePanelContainer.Height - lineWidth / 2, welcomePanelContainer.Width * fillPercent, welcomePanelContainer.Height - lineWidth / 2);

            Pen p2 = new Pen(ThemeColors.AlvemexDarkBlue(), lineWidth);
            e.Graphics.DrawLine(p2, welcomePanelContainer.Width * fillPercent, welcomePanelContainer.Height - lineWidth / 2, (float)welcomePanelContainer.Width, welcomePanelContainer.Height - lineWidth / 2);
        }

        /// <summary>
        /// The port settings window is modeless and reused. It is restored if minimized and then
        /// brought to the front.
        /// </summary>
        private void btnPortSettings_Click(object sender, EventArgs e) {
            if (PortSettingsAdvancedGUI != null) {
                if (PortSettingsAdvancedGUI.WindowState == FormWindowState.Minimized) {
                    PortSettingsAdvancedGUI.WindowState = FormWindowState.Normal;
                }
                PortSettingsAdvancedGUI.Show();
                PortSettingsAdvancedGUI.Activate();
            }
        }

        /// <summary>
        /// previousExcludedPortCount starts at -1, which no count equals, so the first call always
        /// writes the label. After that, the label is only rewritten when the number of ignored
        /// ports changes.
        /// </summary>
        private void UpdatePortsExcludeLabel() {
            int excludedPortsCount = portSettings.GetIgnoredPorts().Count;
            if (excludedPortsCount != previousExcludedPortCount)
            {
                string portList = string.Join(", ", portSettings.GetIgnoredPorts());

                excludedPorts.Text = excludedPortsCount > 0 ? "Excluded ports: " + portList : "Scanning all availible ports";
                excludedPorts.ForeColor = excludedPortsCount > 0 ? Color.Orange : Color.Black;

                previousExcludedPortCount = excludedPortsCount;                
            }
        }

        private void aboutSelraToToolStripMenuItem_Click(object sender, EventArgs e) {
            AboutDlg aboutSelraToDlg = new AboutDlg();
            aboutSelraToDlg.ShowDialog(this);
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e) {
            CheckForUpdatesForm checkForUpdatesForm = new CheckForUpdatesForm(updateSettings);
            checkForUpdatesForm.ShowDialog(this);
        }
        /// <summary>
        /// Updates are checked only when automatic updates are enabled. Port scanning starts only
        /// now, so UpdateGUI never runs before the window is shown.
        /// </summary>
        private void Level0Form_Shown(object sender, EventArgs e) {
            if (updateSettings.AutomaticUpdateEnabled) {
                UpdatesHandler.StartCheckForUpdates();
            }
            laserList.Start();
        }

        /// <summary>
        /// Hides the form at once and posts Close to run after this handler returns.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e) {
            this.Hide();
            this.BeginInvoke(new MethodInvoker(() => {
                Close();
            }));
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Source of every laserListUpdated event handled by UpdateGUI. It is started when the form
        /// is shown and stopped when the form closes.
        /// </summary>
        LaserList laserList;
        AddLaserForm AddLaserGUI;
        GUI.PortSettingsAdvanced PortSettingsAdvancedGUI;
        private Infrastructure.Session _session;
        private Logic.PortSettingsFile portSettings;
        private Logic.UpdateSettingsFile updateSettings;
        private CheckForUpdates UpdatesHandler;
        #endregion
    }
}
