/*
 * Edits pulse mode setpoints of the laser: pulse width, high current and low current, through
 * three SetpointControl instances bound to this control's properties. UpdateSettingsInGui reads
 * these setpoints and the current maximum from the laser, converts them to microseconds or the
 * laser's current unit, refreshes the controls, and shows the control only while logged in. It
 * runs at construction, on login and logout, and on each settings__values response, which
 * OnLaserCommandResponse first moves to the UI thread. The setters send Set commands; the two
 * current setters first reject values above MaxCurrentSetpoint.
 */
using belvoRix.Infrastructure;
using belvoRix.Lysa.Model;
using System.Windows.Forms;

namespace belvoRix.Lysa.ViewController
{
    public partial class PulseModeSettingsControl : UserControl
    {
        private Session _session;
        private Laser _laser;

        private Time _pulseWidthSetpoint;
        private Current _highCurrentSetpoint;
        private Current _lowCurrentSetpoint;
        private Current _maxCurrentSetpoint;
        /// <summary>
        /// Pulse width is read, shown and sent in microseconds. The current setpoints use the
        /// laser's CurrentUnit instead.
        /// </summary>
        private Time.Unit _pulseWidthTimeUnit = Time.Unit.µs;

        public PulseModeSettingsControl(Session session, Laser laser)
        {
            InitializeComponent();

            _session = session;
            _laser = laser;

            _session.LoggedIn += OnLogIn;
            _session.LoggedOut += OnLogOut;

            // Bind runs before the first UpdateSettingsInGui call below, so the controls are
            // already bound when that call refreshes them. Each binding names its property by a
            // string, together with the unit text to display.
            _highCurrentSetpointControl.Bind(this, "HighCurrentSetpoint", _laser.CurrentUnit.ToString());
            _lowCurrentSetpointControl.Bind(this, "LowCurrentSetpoint", _laser.CurrentUnit.ToString());
            _pulseWidthSetpointControl.Bind(this, "PulseWidthSetpoint", _pulseWidthTimeUnit.ToString());

            if (session.IsLoggedIn)
            {
                OnLogIn(session);
            }
            else
            {
                OnLogOut(session);
            }

            _laser.GetCommandCompletedEventHandler += OnLaserCommandResponse;

            // Detaches from the session and laser as soon as the control is disposed, not only
            // when the finalizer runs.
            Disposed += OnDisposed;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~PulseModeSettingsControl()
        {
            _session.LoggedIn -= OnLogIn;
            _session.LoggedOut -= OnLogOut;
            _laser.GetCommandCompletedEventHandler -= OnLaserCommandResponse;
        }

        private void OnDisposed(object sender, System.EventArgs e)
        {
            _session.LoggedIn -= OnLogIn;
            _session.LoggedOut -= OnLogOut;
            _laser.GetCommandCompletedEventHandler -= OnLaserCommandResponse;
        }

        private delegate void UpdateGuiDelegate(CommandPath context);

        private void OnLaserCommandResponse(CommandPath context)
        {
            // Events from another thread are re-queued onto the UI thread through BeginInvoke,
            // re-entering this method there.
            if (InvokeRequired)
            {
                UpdateGuiDelegate d = new UpdateGuiDelegate(OnLaserCommandResponse);
                BeginInvoke(d, new object[] { context });
            }
            else
            {
                if (context == CommandPath.settings__values)
                {
                    UpdateSettingsInGui();
                }
            }
        }

        private void UpdateSettingsInGui()
        {
            _pulseWidthSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__pulse__width__setpoint).ToTime(_pulseWidthTimeUnit);

            _highCurrentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__current__high__setpoint).ToCurrent(_laser.CurrentUnit);

            _lowCurrentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__current__low__setpoint).ToCurrent(_laser.CurrentUnit);

            // The maximum is reloaded together with the setpoints, so the limit checked by the
            // current setters follows the laser's latest reported value.
            _maxCurrentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__current__setpoint__max).ToCurrent(_laser.CurrentUnit);

            // Fill out controller with values
            _pulseWidthSetpointControl?.Update();
            _highCurrentSetpointControl?.Update();
            _lowCurrentSetpointControl?.Update();

            // Recomputed on every refresh, so the control is hidden whenever the session is logged
            // out.
            this.Visible = _session.IsLoggedIn;
        }

        public Time PulseWidthSetpoint
        {
            get
            {
                return _pulseWidthSetpoint;
            }
            set
            {
                // The command goes out before the field is updated. The value is converted to
                // microseconds first, so a width given in another time unit is sent as its
                // microsecond number.
                _laser.SendCommand(CommandAction.Set, CommandPath.laser1__pulse__width__setpoint,
                    value.InUnit(_pulseWidthTimeUnit).ToNumberString());

                _pulseWidthSetpoint = value;
            }
        }

        public Current HighCurrentSetpoint
        {
            get
            {
                return _highCurrentSetpoint;
            }
            set
            {
                // A value equal to the maximum is accepted. With a maximum of 10 and an entry of
                // 12 in the same unit, nothing is sent, the field keeps its old value, and a
                // message box names the limit.
                if (value <= MaxCurrentSetpoint)
                {
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__current__high__setpoint,
                        value.InUnit(_laser.CurrentUnit).ToNumberString());

                    _highCurrentSetpoint = value;
                }
                else
                {
                    MessageBox.Show("Maximum allowed value is " + 
                        MaxCurrentSetpoint.InUnit(_laser.CurrentUnit) + " " +
                        _laser.CurrentUnit + ".", "Invalid Value");
                }
            }
        }

        public Current LowCurrentSetpoint
        {
            get
            {
                return _lowCurrentSetpoint;
            }
            set
            {
                // This uses the same limit check and rejection path as HighCurrentSetpoint.
                if (value <= MaxCurrentSetpoint)
                {
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__current__low__setpoint,
                        value.InUnit(_laser.CurrentUnit).ToNumberString());

                    _lowCurrentSetpoint = value;
                }
                else
                {
                    MessageBox.Show("Maximum allowed value is " +
                        MaxCurrentSetpoint.InUnit(_laser.CurrentUnit) + " " +
                        _laser.CurrentUnit + ".", "Invalid Value");
                }
            }
        }

        public Current MaxCurrentSetpoint { get => _maxCurrentSetpoint; private set => _maxCurrentSetpoint = value; }

        /// <summary>
        /// Login and logout both refresh through UpdateSettingsInGui, which also sets Visible from
        /// the session state.
        /// </summary>
        private void OnLogIn(Session session)
        {
            UpdateSettingsInGui();
        }

        private void OnLogOut(Session session)
        {
            UpdateSettingsInGui();
        }
    }
}
