/*
 * Binds a warm-up current entry box to a Laser, and enables it only while a Session reports a
 * logged-in user. SetupWith(Laser) subscribes UpdateGui to the laser's updates, requests the set
 * points and picks the unit label. SetupWith(Session) subscribes to login changes and applies the
 * current state at once. Pressing Enter in the box sends the parsed value to the laser and always
 * asks for it again, so the box ends up showing the laser's reply rather than the typed text.
 * Dispose and the finalizer remove both subscriptions.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using belvoRix.GUI;

using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.Infrastructure;

namespace belvoRix.GUI
{    
    public class MultilineAutostartControl : UserControl, ISessionAware
    {
        /// <summary>
        /// Assigned by SetupWith(Laser); the Enter handler dereferences it, so that call must come
        /// before the user can type into the box.
        /// </summary>
        private Laser _laser;
        /// <summary>
        /// May stay null if SetupWith(Session) is never called, in which case the entry box is
        /// treated as logged out and stays disabled.
        /// </summary>
        private Session _session;

        /// <summary>
        /// Same signature as UpdateGui, so the handler can be wrapped and queued through
        /// BeginInvoke.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        
		/// <summary>
        /// The user control dealing with the GUI part of the autostart
        /// interface.
        /// </summary>
        public MultilineAutostartControl()
        {
            InitializeComponent();
        }
        ~MultilineAutostartControl()
        {
            // In design mode the finalizer returns without touching the laser or session fields.
            if (this.DesignMode)
            {
                return;
            }

            // Unsubscribe to the events:
            if (_laser != null)
            {
                _laser.LaserUpdatedEvent -= UpdateGui;
            }
            if (_session != null)
            {
                _session.LoggedIn -= LoginState_Changed;
                _session.LoggedOut -= LoginState_Changed;
            }
        }
        
		/// <summary>
        /// Sets up the relevant event handlers between the GUI and the output stage:
        /// </summary>
        /// <param name="laser">A device working with SynotiaOutputStage settings.</param>
        public void SetupWith(Laser laser)
        {
            // The handler is attached before GetSetPoints is sent, so a reply raised by that
            // request already reaches UpdateGui.
            _laser = laser;

            //Listen to any changes in the state of the laser
            _laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(UpdateGui);

            // Update the GUI with the latest retrieved data:
            _laser.GetSetPoints();
            lblUnitCurrent.Text = (_laser.IsMilliAmpere) ? "mA" : "A";
        }

        public void SetupWith(Session session)
        {
            _session = session;
            _session.LoggedIn += LoginState_Changed;
            _session.LoggedOut += LoginState_Changed;

            // Login events only report later changes, so the current state is applied here once.
            UpdateGuiAccordingToLoginState();
        }

		/// <summary>
        /// Updates the GUI with the newest data from the lasers
        /// </summary>
        /// <param name="sender">The object sending the data</param>
        /// <param name="e">Type of data received.</param>
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // Laser updates may be raised on a non-UI thread; BeginInvoke re-queues the same call
            // on the control's thread without blocking the sender, and the return keeps this pass
            // from touching controls.
            if (this.InvokeRequired)
            {
                var method = new UpdateSerialData(UpdateGui);
                this.BeginInvoke(method, new object[] { sender, e });
                return;
            }

            var commandId = e.CommandResponse.CommandId;
            switch (commandId)
            {
                case CommandId.GetAutostartWarmUpCurrent:
                case CommandId.ReadAllSetPoints:
                    // The "0" format rounds to a whole number, e.g. 1234.6 is shown as "1235".
                    tbWarmupCurrent.Text = _laser.WarmUpCurrent.ToString("0", new CultureInfo("en-US"));
                    break;
            }
        }

        /// <summary>
        /// Update controls that differ depending on user's login state
        /// </summary>
        private void UpdateGuiAccordingToLoginState()
        {
            // With no session, loggedIn is false and the box is disabled.
            bool loggedIn = _session?.IsLoggedIn ?? false;
            tbWarmupCurrent.Enabled = loggedIn;            
        }

        /// <summary>
        /// Serves both LoggedIn and LoggedOut; it re-reads IsLoggedIn instead of relying on which
        /// event fired.
        /// </summary>
        private void LoginState_Changed(Session session)
        {
            UpdateGuiAccordingToLoginState();
        }


		private void tbWarmupCurrent_KeyPress(object sender, KeyPressEventArgs e)
		{
            float newVal;
            String newText = tbWarmupCurrent.Text;

			// Only Enter commits; other keys are left to the text box.
			if (e.KeyChar == '\r')
			{
				// Parsing is fixed to en-US, so "2.5" parses while "2,5" fails because
				// NumberStyles.Float does not allow group separators.
				if (Single.TryParse(newText, NumberStyles.Float, new CultureInfo("en-US"), out newVal))
				{
					// A false return means the laser rejected the value; the message quotes its
					// MinLaserCurrent and MaxLaserCurrent limits.
					if (!_laser.SetWarmUpCurrent(newVal))
                    {
                        MessageBox.Show("'" + newText + "' is not a valid set-point value."
                            + Environment.NewLine + "Warm up current should be between "
                            + _laser.MinLaserCurrent.ToString() + " and " + _laser.MaxLaserCurrent.ToString()
                            + " A", "Value out of bounds");
                    }
				}
				else
				{
					MessageBox.Show("'" + newText + "' is not a valid floating point number.", "Bad number format");
				}

                // Runs after success, rejection or a parse failure alike; the reply comes back
                // through UpdateGui and overwrites whatever was typed.
                _laser.GetWarmUpCurrent();

				// Marks Enter as handled so the text box does not process the key itself.
				e.Handled = true;
			}
		}

        private void lblUnitCurrent_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Detaching from the laser and session stops them from calling back into a disposed
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_laser != null)
                {
                    _laser.LaserUpdatedEvent -= UpdateGui;
                }
                if (_session != null)
                {
                    _session.LoggedIn -= LoginState_Changed;
                    _session.LoggedOut -= LoginState_Changed;
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAutostart = new System.Windows.Forms.Label();
            this.grouper1 = new Grouper();
            this.tbWarmupCurrent = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.lblWarmupCurrent = new System.Windows.Forms.Label();
            this.lblUnitCurrent = new System.Windows.Forms.Label();
            this.grouper1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAutostart
            // 
            this.lblAutostart.AutoSize = true;
            this.lblAutostart.Location = new System.Drawing.Point(0, 0);
            this.lblAutostart.Name = "lblAutostart";
            this.lblAutostart.Size = new System.Drawing.Size(90, 13);
            this.lblAutostart.TabIndex = 61;
            this.lblAutostart.Text = "Autostart Settings";
            // 
            // grouper1
            // 
            this.grouper1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grouper1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grouper1.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper1.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grouper1.BorderColor = System.Drawing.Color.FromArgb(0, 166, 235);
            this.grouper1.BorderThickness = 2F;
            this.grouper1.Controls.Add(this.lblUnitCurrent);
            this.grouper1.Controls.Add(this.lblWarmupCurrent);
            this.grouper1.Controls.Add(this.tbWarmupCurrent);
            this.grouper1.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper1.GroupImage = null;
            this.grouper1.GroupTitle = "";
            this.grouper1.Location = new System.Drawing.Point(0, 8);
            this.grouper1.Margin = new System.Windows.Forms.Padding(0);
            this.grouper1.Name = "grouper1";
            this.grouper1.Padding = new System.Windows.Forms.Padding(1);
            this.grouper1.PaintGroupBox = false;
            this.grouper1.RoundCorners = 10;
            this.grouper1.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper1.ShadowControl = false;
            this.grouper1.ShadowThickness = 3;
            this.grouper1.Size = new System.Drawing.Size(130, 86);
            this.grouper1.TabIndex = 62;
            // 
            // tbWarmupCurrent
            // 
            this.tbWarmupCurrent.AllowSpace = false;
            this.tbWarmupCurrent.Location = new System.Drawing.Point(13, 39);
            this.tbWarmupCurrent.Name = "tbWarmupCurrent";
            this.tbWarmupCurrent.Size = new System.Drawing.Size(58, 20);
            this.tbWarmupCurrent.TabIndex = 64;
            this.tbWarmupCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbWarmupCurrent_KeyPress);
            // 
            // lblWarmupCurrent
            // 
            this.lblWarmupCurrent.AutoSize = true;
            this.lblWarmupCurrent.Location = new System.Drawing.Point(13, 23);
            this.lblWarmupCurrent.Name = "lblWarmupCurrent";
            this.lblWarmupCurrent.Size = new System.Drawing.Size(108, 13);
            this.lblWarmupCurrent.TabIndex = 65;
            this.lblWarmupCurrent.Text = "Set Warm Up Current";
            // 
            // lblUnitCurrent
            // 
            this.lblUnitCurrent.Location = new System.Drawing.Point(77, 42);
            this.lblUnitCurrent.Name = "lblUnitCurrent";
            this.lblUnitCurrent.Size = new System.Drawing.Size(37, 13);
            this.lblUnitCurrent.TabIndex = 66;
            this.lblUnitCurrent.Text = "A";
            // 
            // MultilineAutostartControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblAutostart);
            this.Controls.Add(this.grouper1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MultilineAutostartControl";
            this.Size = new System.Drawing.Size(130, 94);
            this.grouper1.ResumeLayout(false);
            this.grouper1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		private System.Windows.Forms.Label lblAutostart;
        private Grouper grouper1;
        /// <summary>
        /// Enabled only while logged in; its KeyPress is wired to tbWarmupCurrent_KeyPress in
        /// InitializeComponent.
        /// </summary>
        private GUIUtils.CustomNumericTextBox tbWarmupCurrent;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblWarmupCurrent;
        private System.Windows.Forms.Label lblUnitCurrent;
    }
}
