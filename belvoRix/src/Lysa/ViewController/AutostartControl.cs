/*
 * Shows and edits a laser's autostart program: three checkboxes for autostart, key switch and
 * remote, a list of the eight autostart states with the current one selected, two warmup setpoint
 * editors, and Abort and Restart buttons. The laser, session and warmup run mode are each passed
 * in through their own SetupWith overload. The warmup overload reads _laser, so it must come after
 * the laser one. Laser replies arrive through GetCommandCompletedEventHandler: a settings reply
 * refreshes the checkboxes and the list, and a status reply moves the list selection. Checkbox
 * clicks write the new value to the device. UpdateGui then re-derives which controls are enabled
 * from the login state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic.Lasers;
using belvoRix.Lysa.GuiExtensions;
using belvoRix.Lysa.Model;
using Laser = belvoRix.Lysa.Model.Laser;

namespace belvoRix.Lysa.ViewController
{
	public class AutostartControl : UserControl, ISessionAware
	{
		/// <summary>
		/// Matches OnLaserGetCommandResponse's signature, so that method can be re-posted through
		/// BeginInvoke with its CommandPath.
		/// </summary>
		public delegate void UpdateGuiDelegate(CommandPath commandPath);

		private Laser _laser;

		private Session _session;

		/// <summary>
		/// Stays null until SetupWith(WarmupRunmode). UpdateGui only shows and enables the warmup
		/// editors once it is set.
		/// </summary>
		private WarmupRunmode _warmupRunmode;

		private IContainer components;

		private Label lblAutostart;

		private Grouper grouper1;

		private CButtonLib.CButton _restartButton;

		private CButtonLib.CButton _abortButton;

		private Label lblAutostartMode;

		private Grouper grpBoxAutostartMode;

		private CheckBox _keySwitchEnabledCheckbox;

		private CheckBox _autostartEnabledCheckbox;

		private ListBox _autostartStateListBox;

		private CheckBox _remoteEnabledCheckbox;

		private Label _warmupCurrentSetpointLabel;

		private Label _warmupDurationSetpointLabel;

		private SetpointControl _warmupCurrentSetpointControl;

		private SetpointControl _warmupDurationControl;

		public AutostartControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Detaches the same laser and session handlers as Dispose when the control is finalized,
		/// but skips this in design mode.
		/// </summary>
		~AutostartControl()
		{
			if (!DesignMode)
			{
				if (_laser != null)
				{
					_laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse;
				}
				if (_session != null)
				{
					_session.LoggedIn -= HandleLoginChangeEvent;
					_session.LoggedOut -= HandleLoginChangeEvent;
				}
			}
		}

		/// <summary>
		/// The handler is attached before RequestSettingsFetch, so any reply that the fetch raises
		/// reaches OnLaserGetCommandResponse. If no settings reply has arrived yet, the checkboxes
		/// are still unchecked, so the key-switch and remote steps start as "---".
		/// </summary>
		public void SetupWith(Laser laser)
		{
			_laser = laser;
			_laser.GetCommandCompletedEventHandler += OnLaserGetCommandResponse;
			_laser.RequestSettingsFetch();
			ReloadStateList();
			UpdateGui();
		}

		/// <summary>
		/// Login and logout both go to one handler that only reruns UpdateGui, so which controls
		/// are enabled follows the session.
		/// </summary>
		public void SetupWith(Session session)
		{
			_session = session;
			_session.LoggedIn += HandleLoginChangeEvent;
			_session.LoggedOut += HandleLoginChangeEvent;
			UpdateGui();
		}

		/// <summary>
		/// Binds the two setpoint editors to the run mode's CurrentSetpoint and DurationSetpoint
		/// properties. Their unit text is the laser's current unit and "s". Layout is suspended
		/// while they are bound and shown.
		/// </summary>
		public void SetupWith(WarmupRunmode warmupRunmode)
		{
			SuspendLayout();
			_warmupRunmode = warmupRunmode;
			// This needs SetupWith(Laser) to have run first, because it reads _laser.CurrentUnit
			// for the unit text.
			_warmupCurrentSetpointControl.Bind(_warmupRunmode, "CurrentSetpoint", _laser.CurrentUnit.ToString());
			_warmupDurationControl.Bind(_warmupRunmode, "DurationSetpoint", "s");
			_warmupCurrentSetpointControl.Visible = true;
			_warmupCurrentSetpointLabel.Visible = true;
			_warmupDurationControl.Visible = true;
			_warmupCurrentSetpointLabel.Visible = true;
			UpdateGui();
			ResumeLayout();
		}

		/// <summary>
		/// Example: with key switch unchecked and remote checked, the waiting_for_key_on item reads
		/// "---" and waiting_for_remote keeps its description. The other six items keep the text
		/// from the first fill.
		/// </summary>
		public void ReloadStateList()
		{
			SuspendLayout();
			// Items are filled only once, one per StateStereotype ordinal 0..7, so that index j
			// always stands for state j. Later passes only replace the text in place.
			if (_autostartStateListBox.Items.Count == 0)
			{
				for (int i = 0; i < 8; i++)
				{
					StateStereotype stateStereotype = (StateStereotype)i;
					_autostartStateListBox.Items.Add(stateStereotype.Description());
				}
			}
			for (int j = 0; j < 8; j++)
			{
				StateStereotype stateStereotype2 = (StateStereotype)j;
				if (stateStereotype2 == StateStereotype.waiting_for_key_on)
				{
					if (!_keySwitchEnabledCheckbox.Checked)
					{
						// A disabled step shows "---", so FindString on that state's description
						// finds nothing. The list then shows no selection while the laser is in
						// that state.
						_autostartStateListBox.Items[j] = "---";
					}
					else
					{
						_autostartStateListBox.Items[j] = stateStereotype2.Description();
					}
				}
				else if (stateStereotype2 == StateStereotype.waiting_for_remote)
				{
					if (!_remoteEnabledCheckbox.Checked)
					{
						_autostartStateListBox.Items[j] = "---";
					}
					else
					{
						_autostartStateListBox.Items[j] = stateStereotype2.Description();
					}
				}
			}
			ResumeLayout();
		}

		private void HandleLoginChangeEvent(Session session)
		{
			UpdateGui();
		}

		/// <summary>
		/// Only status__values and settings__values are handled. Any other path falls through the
		/// switch, doing nothing between SuspendLayout and ResumeLayout.
		/// </summary>
		private void OnLaserGetCommandResponse(CommandPath commandPath)
		{
			if (_laser == null)
			{
				return;
			}
			// Laser responses can arrive off the UI thread. The call is re-posted to the UI thread
			// with the same CommandPath before any control is touched.
			if (InvokeRequired)
			{
				UpdateGuiDelegate method = OnLaserGetCommandResponse;
				BeginInvoke(method, commandPath);
				return;
			}
			SuspendLayout();
			switch (commandPath)
			{
			case CommandPath.status__values:
			{
				// Example: the laser stays in the state at index 3 while the list already shows
				// index 3. The new index is again 3, so UpdateGui is skipped.
				int selectedIndex = _autostartStateListBox.SelectedIndex;
				_autostartStateListBox.SelectedIndex = _autostartStateListBox.FindString(_laser.StateStereotype.Description());
				// UpdateGui runs only when the shown state actually changed. This keeps repeated
				// status polls from re-laying out the panel each time.
				if (_autostartStateListBox.SelectedIndex != selectedIndex)
				{
					UpdateGui();
				}
				break;
			}
			case CommandPath.settings__values:
				// Each device property is read and converted with ToBool before it is assigned to
				// its checkbox.
				_autostartEnabledCheckbox.Checked = _laser.GetDeviceProperty(CommandPath.autostart__enabled, "", "").ToBool();
				_keySwitchEnabledCheckbox.Checked = _laser.GetDeviceProperty(CommandPath.keyswitch__enabled, "", "").ToBool();
				_remoteEnabledCheckbox.Checked = _laser.GetDeviceProperty(CommandPath.remote__enabled, "", "").ToBool();
				// ReloadStateList runs after the three checkboxes are set, because it reads their
				// Checked values to decide which steps show "---".
				ReloadStateList();
				UpdateGui();
				break;
			}
			ResumeLayout();
		}

		/// <summary>
		/// Recomputes the enabled and visible states. The restart button and warmup editors are
		/// left as they are while _laser is null, and the warmup editors also while _warmupRunmode
		/// is null.
		/// </summary>
		private void UpdateGui()
		{
			// Without a session, or when logged out, every editable control is disabled.
			bool flag = _session?.IsLoggedIn ?? false;
			SuspendLayout();
			_autostartEnabledCheckbox.Enabled = flag;
			_keySwitchEnabledCheckbox.Enabled = flag;
			_remoteEnabledCheckbox.Enabled = flag;
			if (_laser != null)
			{
				// Restart is enabled when either the checkbox or the device's autostart__enabled
				// property reports autostart as on.
				_restartButton.Enabled = _autostartEnabledCheckbox.Checked || _laser.GetDeviceProperty(CommandPath.autostart__enabled, "", "").ToBool();
				_warmupCurrentSetpointControl.Update();
				_warmupDurationControl.Update();
				if (_warmupRunmode != null)
				{
					_warmupCurrentSetpointControl.Visible = true;
					_warmupCurrentSetpointLabel.Visible = true;
					_warmupDurationSetpointLabel.Visible = true;
					_warmupCurrentSetpointControl.Enabled = flag;
					_warmupDurationControl.Enabled = flag;
				}
			}
			ResumeLayout();
		}

		private void AutostartStateListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The list is display-only. Any selection change made by the user is snapped back to
			// the laser's current state. Setting the same index again raises no further event.
			_autostartStateListBox.SelectedIndex = _autostartStateListBox.FindString(_laser.StateStereotype.Description());
		}

		private void AutostartEnabledCheckbox_Clicked(object sender, EventArgs e)
		{
			// Click fires after the checkbox has toggled, so Checked already holds the new value.
			// That value is sent to the device as "1" or "0".
			if (_autostartEnabledCheckbox.Checked)
			{
				_laser.SetDeviceProperty(CommandPath.autostart__enabled, "1");
			}
			else
			{
				_laser.SetDeviceProperty(CommandPath.autostart__enabled, "0");
			}
			UpdateGui();
		}

		/// <summary>
		/// Same pattern as the autostart checkbox: write the new value, here to keyswitch__enabled,
		/// then refresh.
		/// </summary>
		private void KeySwitchEnabledCheckbox_Clicked(object sender, EventArgs e)
		{
			if (_keySwitchEnabledCheckbox.Checked)
			{
				_laser.SetDeviceProperty(CommandPath.keyswitch__enabled, "1");
			}
			else
			{
				_laser.SetDeviceProperty(CommandPath.keyswitch__enabled, "0");
			}
			UpdateGui();
			// The list is reloaded after the checkbox changes, so the key-switch step switches
			// between its description and "---" right away.
			ReloadStateList();
		}

		private void RemoteEnabledCheckbox_Clicked(object sender, EventArgs e)
		{
			if (_remoteEnabledCheckbox.Checked)
			{
				_laser.SetDeviceProperty(CommandPath.remote__enabled, "1");
			}
			else
			{
				_laser.SetDeviceProperty(CommandPath.remote__enabled, "0");
			}
			UpdateGui();
			// Same as for the key switch: the remote step is redrawn from the new checkbox state.
			ReloadStateList();
		}

		/// <summary>
		/// Abort and Restart only forward to the laser. Nothing on this control changes until a
		/// later reply or UpdateGui call.
		/// </summary>
		private void AbortButton_Clicked(object sender, EventArgs e)
		{
			_laser.Abort();
		}

		private void RestartButton_Clicked(object sender, EventArgs e)
		{
			_laser.Restart();
		}

		/// <summary>
		/// On an explicit dispose, the laser and session handlers are removed before the designer
		/// container is disposed. Neither event source then calls into this control again.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_laser != null)
				{
					_laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse;
				}
				if (_session != null)
				{
					_session.LoggedIn -= HandleLoginChangeEvent;
					_session.LoggedOut -= HandleLoginChangeEvent;
				}
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The warmup editors and labels start hidden until
		/// SetupWith(WarmupRunmode) or UpdateGui shows them. The Click event of each checkbox and
		/// button, and the list's SelectedIndexChanged, are wired to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			CButtonLib.DesignerRectTracker _restartButton_CenterPtTracker = new CButtonLib.DesignerRectTracker();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AutostartControl));
			CButtonLib.DesignerRectTracker _restartButton_FocusPtTracker = new CButtonLib.DesignerRectTracker();
			CButtonLib.DesignerRectTracker _abortButton_CenterPtTracker = new CButtonLib.DesignerRectTracker();
			CButtonLib.DesignerRectTracker _abortButton_FocusPtTracker = new CButtonLib.DesignerRectTracker();
			lblAutostart = new Label();
			grouper1 = new Grouper();
			_warmupDurationControl = new SetpointControl();
			_warmupCurrentSetpointControl = new SetpointControl();
			_warmupDurationSetpointLabel = new Label();
			_warmupCurrentSetpointLabel = new Label();
			_remoteEnabledCheckbox = new CheckBox();
			_restartButton = new CButtonLib.CButton();
			_abortButton = new CButtonLib.CButton();
			lblAutostartMode = new Label();
			grpBoxAutostartMode = new Grouper();
			_autostartStateListBox = new ListBox();
			_keySwitchEnabledCheckbox = new CheckBox();
			_autostartEnabledCheckbox = new CheckBox();
			grouper1.SuspendLayout();
			grpBoxAutostartMode.SuspendLayout();
			SuspendLayout();
			lblAutostart.AutoSize = true;
			lblAutostart.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblAutostart.Location = new System.Drawing.Point(0, 0);
			lblAutostart.Name = "lblAutostart";
			lblAutostart.Size = new System.Drawing.Size(101, 13);
			lblAutostart.TabIndex = 61;
			lblAutostart.Text = "Autostart Program";
			grouper1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grouper1.BackgroundColor = SystemColors.Control;
			grouper1.BackgroundGradientColor = Color.White;
			grouper1.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
			grouper1.BorderColor = Color.FromArgb(177, 177, 177);
			grouper1.BorderThickness = 1f;
			grouper1.Controls.Add(_warmupDurationControl);
			grouper1.Controls.Add(_warmupCurrentSetpointControl);
			grouper1.Controls.Add(_warmupDurationSetpointLabel);
			grouper1.Controls.Add(_warmupCurrentSetpointLabel);
			grouper1.Controls.Add(_remoteEnabledCheckbox);
			grouper1.Controls.Add(_restartButton);
			grouper1.Controls.Add(_abortButton);
			grouper1.Controls.Add(lblAutostartMode);
			grouper1.Controls.Add(grpBoxAutostartMode);
			grouper1.Controls.Add(_keySwitchEnabledCheckbox);
			grouper1.Controls.Add(_autostartEnabledCheckbox);
			grouper1.CustomGroupBoxColor = Color.White;
			grouper1.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			grouper1.GroupImage = null;
			grouper1.GroupTitle = "";
			grouper1.Location = new System.Drawing.Point(0, 8);
			grouper1.Name = "grouper1";
			grouper1.Padding = new Padding(20, 20, 0, 20);
			grouper1.PaintGroupBox = false;
			grouper1.RoundCorners = 5;
			grouper1.ShadowColor = Color.DarkGray;
			grouper1.ShadowControl = false;
			grouper1.ShadowThickness = 3;
			grouper1.Size = new System.Drawing.Size(125, 400);
			grouper1.TabIndex = 62;
			_warmupDurationControl.Description = "X:";
			_warmupDurationControl.DescriptionEnabled = false;
			_warmupDurationControl.DescriptionWidth = 0;
			_warmupDurationControl.Location = new System.Drawing.Point(8, 308);
			_warmupDurationControl.MaximumSize = new System.Drawing.Size(0, 28);
			_warmupDurationControl.Name = "_warmupDurationControl";
			_warmupDurationControl.Size = new System.Drawing.Size(76, 28);
			_warmupDurationControl.TabIndex = 96;
			_warmupDurationControl.ValueWidth = 50;
			_warmupDurationControl.Visible = false;
			_warmupCurrentSetpointControl.Description = "X:";
			_warmupCurrentSetpointControl.DescriptionEnabled = false;
			_warmupCurrentSetpointControl.DescriptionWidth = 0;
			_warmupCurrentSetpointControl.Location = new System.Drawing.Point(8, 266);
			_warmupCurrentSetpointControl.MaximumSize = new System.Drawing.Size(0, 28);
			_warmupCurrentSetpointControl.Name = "_warmupCurrentSetpointControl";
			_warmupCurrentSetpointControl.Size = new System.Drawing.Size(76, 28);
			_warmupCurrentSetpointControl.TabIndex = 95;
			_warmupCurrentSetpointControl.ValueWidth = 50;
			_warmupCurrentSetpointControl.Visible = false;
			_warmupDurationSetpointLabel.AutoSize = true;
			_warmupDurationSetpointLabel.ImageAlign = ContentAlignment.MiddleLeft;
			_warmupDurationSetpointLabel.Location = new System.Drawing.Point(6, 293);
			_warmupDurationSetpointLabel.Name = "_warmupDurationSetpointLabel";
			_warmupDurationSetpointLabel.Size = new System.Drawing.Size(78, 13);
			_warmupDurationSetpointLabel.TabIndex = 94;
			_warmupDurationSetpointLabel.Text = "Warmup Time";
			_warmupDurationSetpointLabel.Visible = false;
			_warmupCurrentSetpointLabel.AutoSize = true;
			_warmupCurrentSetpointLabel.ImageAlign = ContentAlignment.MiddleLeft;
			_warmupCurrentSetpointLabel.Location = new System.Drawing.Point(6, 251);
			_warmupCurrentSetpointLabel.Name = "_warmupCurrentSetpointLabel";
			_warmupCurrentSetpointLabel.Size = new System.Drawing.Size(93, 13);
			_warmupCurrentSetpointLabel.TabIndex = 91;
			_warmupCurrentSetpointLabel.Text = "Warmup Current";
			_warmupCurrentSetpointLabel.Visible = false;
			_remoteEnabledCheckbox.AutoSize = true;
			_remoteEnabledCheckbox.Location = new System.Drawing.Point(18, 64);
			_remoteEnabledCheckbox.Name = "_remoteEnabledCheckbox";
			_remoteEnabledCheckbox.Size = new System.Drawing.Size(110, 17);
			_remoteEnabledCheckbox.TabIndex = 61;
			_remoteEnabledCheckbox.Text = "Remote ON/OFF";
			_remoteEnabledCheckbox.UseVisualStyleBackColor = true;
			_remoteEnabledCheckbox.Click += RemoteEnabledCheckbox_Clicked;
			_restartButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			_restartButton.BackColor = Color.Transparent;
			_restartButton.BorderColor = Color.Black;
			_restartButton_CenterPtTracker.IsActive = false;
			_restartButton_CenterPtTracker.TrackerRectangle = (RectangleF)componentResourceManager.GetObject("designerRectTracker5.TrackerRectangle");
			_restartButton.CenterPtTracker = _restartButton_CenterPtTracker;
			_restartButton.ColorFillSolid = Color.FromArgb(0, 166, 235);
			_restartButton.Corners.All = 0;
			_restartButton.Corners.LowerLeft = 0;
			_restartButton.Corners.LowerRight = 0;
			_restartButton.Corners.UpperLeft = 0;
			_restartButton.Corners.UpperRight = 0;
			_restartButton.FillType = CButtonLib.CButton.eFillType.Solid;
			_restartButton.FocalPoints.CenterPtX = 0.48f;
			_restartButton.FocalPoints.CenterPtY = 0.5652174f;
			_restartButton.FocalPoints.FocusPtX = 0f;
			_restartButton.FocalPoints.FocusPtY = 0f;
			_restartButton_FocusPtTracker.IsActive = false;
			_restartButton_FocusPtTracker.TrackerRectangle = (RectangleF)componentResourceManager.GetObject("designerRectTracker6.TrackerRectangle");
			_restartButton.FocusPtTracker = _restartButton_FocusPtTracker;
			_restartButton.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			_restartButton.ForeColor = Color.Black;
			_restartButton.ImageIndex = 0;
			_restartButton.Location = new System.Drawing.Point(8, 370);
			_restartButton.Name = "_restartButton";
			_restartButton.Size = new System.Drawing.Size(75, 23);
			_restartButton.TabIndex = 60;
			_restartButton.Text = "Restart";
			_restartButton.TextShadowShow = false;
			_restartButton.Click += RestartButton_Clicked;
			_abortButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			_abortButton.BackColor = Color.Transparent;
			_abortButton.BorderColor = Color.Black;
			_abortButton_CenterPtTracker.IsActive = false;
			_abortButton_CenterPtTracker.TrackerRectangle = (RectangleF)componentResourceManager.GetObject("designerRectTracker1.TrackerRectangle");
			_abortButton.CenterPtTracker = _abortButton_CenterPtTracker;
			_abortButton.ColorFillSolid = Color.FromArgb(0, 166, 235);
			_abortButton.Corners.All = 0;
			_abortButton.Corners.LowerLeft = 0;
			_abortButton.Corners.LowerRight = 0;
			_abortButton.Corners.UpperLeft = 0;
			_abortButton.Corners.UpperRight = 0;
			_abortButton.FillType = CButtonLib.CButton.eFillType.Solid;
			_abortButton.FocalPoints.CenterPtX = 0.52f;
			_abortButton.FocalPoints.CenterPtY = 0.3913043f;
			_abortButton.FocalPoints.FocusPtX = 0f;
			_abortButton.FocalPoints.FocusPtY = 0f;
			_abortButton_FocusPtTracker.IsActive = false;
			_abortButton_FocusPtTracker.TrackerRectangle = (RectangleF)componentResourceManager.GetObject("designerRectTracker2.TrackerRectangle");
			_abortButton.FocusPtTracker = _abortButton_FocusPtTracker;
			_abortButton.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			_abortButton.ForeColor = Color.Black;
			_abortButton.ImageIndex = 0;
			_abortButton.Location = new System.Drawing.Point(8, 341);
			_abortButton.Name = "_abortButton";
			_abortButton.Size = new System.Drawing.Size(75, 23);
			_abortButton.TabIndex = 59;
			_abortButton.Text = "Abort";
			_abortButton.TextShadowShow = false;
			_abortButton.Click += AbortButton_Clicked;
			lblAutostartMode.AutoSize = true;
			lblAutostartMode.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblAutostartMode.Location = new System.Drawing.Point(10, 90);
			lblAutostartMode.Name = "lblAutostartMode";
			lblAutostartMode.Size = new System.Drawing.Size(62, 13);
			lblAutostartMode.TabIndex = 57;
			lblAutostartMode.Text = "Laser State";
			grpBoxAutostartMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			grpBoxAutostartMode.BackgroundColor = Color.White;
			grpBoxAutostartMode.BackgroundGradientColor = Color.White;
			grpBoxAutostartMode.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
			grpBoxAutostartMode.BorderColor = Color.FromArgb(177, 177, 177);
			grpBoxAutostartMode.BorderThickness = 1f;
			grpBoxAutostartMode.Controls.Add(_autostartStateListBox);
			grpBoxAutostartMode.CustomGroupBoxColor = Color.White;
			grpBoxAutostartMode.GroupImage = null;
			grpBoxAutostartMode.GroupTitle = "";
			grpBoxAutostartMode.Location = new System.Drawing.Point(5, 96);
			grpBoxAutostartMode.Name = "grpBoxAutostartMode";
			grpBoxAutostartMode.Padding = new Padding(20, 20, 0, 20);
			grpBoxAutostartMode.PaintGroupBox = false;
			grpBoxAutostartMode.RoundCorners = 5;
			grpBoxAutostartMode.ShadowColor = Color.DarkGray;
			grpBoxAutostartMode.ShadowControl = false;
			grpBoxAutostartMode.ShadowThickness = 3;
			grpBoxAutostartMode.Size = new System.Drawing.Size(115, 149);
			grpBoxAutostartMode.TabIndex = 58;
			_autostartStateListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_autostartStateListBox.BackColor = Color.White;
			_autostartStateListBox.BorderStyle = BorderStyle.None;
			_autostartStateListBox.ForeColor = Color.Black;
			_autostartStateListBox.FormattingEnabled = true;
			_autostartStateListBox.Location = new System.Drawing.Point(3, 15);
			_autostartStateListBox.Name = "_autostartStateListBox";
			_autostartStateListBox.Size = new System.Drawing.Size(105, 130);
			_autostartStateListBox.TabIndex = 3;
			_autostartStateListBox.SelectedIndexChanged += AutostartStateListBox_SelectedIndexChanged;
			_keySwitchEnabledCheckbox.AutoSize = true;
			_keySwitchEnabledCheckbox.Location = new System.Drawing.Point(18, 44);
			_keySwitchEnabledCheckbox.Name = "_keySwitchEnabledCheckbox";
			_keySwitchEnabledCheckbox.Size = new System.Drawing.Size(80, 17);
			_keySwitchEnabledCheckbox.TabIndex = 1;
			_keySwitchEnabledCheckbox.Text = "Key Switch";
			_keySwitchEnabledCheckbox.UseVisualStyleBackColor = true;
			_keySwitchEnabledCheckbox.Click += KeySwitchEnabledCheckbox_Clicked;
			_autostartEnabledCheckbox.AutoSize = true;
			_autostartEnabledCheckbox.Location = new System.Drawing.Point(8, 24);
			_autostartEnabledCheckbox.Name = "_autostartEnabledCheckbox";
			_autostartEnabledCheckbox.Size = new System.Drawing.Size(119, 17);
			_autostartEnabledCheckbox.TabIndex = 0;
			_autostartEnabledCheckbox.Text = "Autostart Enabled";
			_autostartEnabledCheckbox.UseVisualStyleBackColor = true;
			_autostartEnabledCheckbox.Click += AutostartEnabledCheckbox_Clicked;
			AutoScaleMode = AutoScaleMode.Inherit;
			BackColor = Color.Transparent;
			Controls.Add(lblAutostart);
			Controls.Add(grouper1);
			Font = new Font("Microsoft Sans Serif", 8.25f);
			Name = "AutostartControl";
			Size = new System.Drawing.Size(125, 408);
			grouper1.ResumeLayout(false);
			grouper1.PerformLayout();
			grpBoxAutostartMode.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
