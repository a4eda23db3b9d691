/*
 * Edits one laser setting, the burst low current setpoint, through a single SetpointControl bound
 * to LowCurrentSetpoint. UpdateSettingsInGui reads that setpoint and the maximum current from the
 * laser in its current unit, refreshes the control, and hides the whole control while logged out.
 * It runs at construction, on login and logout, and on each settings__values response, which is
 * moved to the UI thread first. The setter sends a Set command only for values at or below the
 * maximum; for larger values it shows a message box instead.
 */
using belvoRix.Infrastructure;
using belvoRix.Lysa.Model;
using System.Windows.Forms;

namespace belvoRix.Lysa.ViewController
{
    public partial class TorXTLoggedInSettingsControl : UserControl
    {
        private Session _session;
        private Laser _laser;

        private Current _lowCurrentSetpoint;
        private Current _maxCurrentSetpoint;

        public TorXTLoggedInSettingsControl(Session session, Laser laser)
        {
            InitializeComponent();

            _session = session;
            _laser = laser;

            _session.LoggedIn += OnLogIn;
            _session.LoggedOut += OnLogOut;

            // Bound before the initial UpdateSettingsInGui call below, so the first refresh
            // reaches a bound control.
            _lowCurrentSetpointControl.Bind(this, "LowCurrentSetpoint", _laser.CurrentUnit.ToString());

            if (session.IsLoggedIn)
            {
                OnLogIn(session);
            }
            else
            {
                OnLogOut(session);
            }

            _laser.GetCommandCompletedEventHandler += OnLaserCommandResponse;

            // Detaches from the session and laser once the control is disposed, so later events no
            // longer reach it.
            Disposed += (sender, e) =>
            {
                _session.LoggedIn -= OnLogIn;
                _session.LoggedOut -= OnLogOut;
                _laser.GetCommandCompletedEventHandler -= OnLaserCommandResponse;
            };
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~TorXTLoggedInSettingsControl()
        {
            _session.LoggedIn -= OnLogIn;
            _session.LoggedOut -= OnLogOut;
            _laser.GetCommandCompletedEventHandler -= OnLaserCommandResponse;
        }

        private delegate void UpdateGuiDelegate(CommandPath context);

        private void OnLaserCommandResponse(CommandPath context)
        {
            if (InvokeRequired)
            {
                UpdateGuiDelegate d = new UpdateGuiDelegate(OnLaserCommandResponse);
                // Queues this same method onto the UI thread without waiting for it to run.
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
            // Reads the burst low current path, not the plain low current path used by the pulse
            // mode control.
            _lowCurrentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__burst__current__low__setpoint).ToCurrent(_laser.CurrentUnit);

            _maxCurrentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__current__setpoint__max).ToCurrent(_laser.CurrentUnit);

            // Fill out controller with values
            _lowCurrentSetpointControl?.Update();

            // Recomputed on every refresh, so visibility follows the login state.
            this.Visible = _session.IsLoggedIn;
        }

        public Current LowCurrentSetpoint
        {
            get
            {
                return _lowCurrentSetpoint;
            }
            set
            {
                // A value equal to the maximum passes. For example, with a maximum of 10, an entry
                // of 10 is sent, while 10.5 is refused and the field keeps its old value.
                if (value <= MaxCurrentSetpoint)
                {
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__burst__current__low__setpoint,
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
