/*
 * Shows and sets two analog modulation settings of the laser, input impedance and the top of the
 * input voltage range, as two pairs of radio buttons. A button click assigns InputImpedance or
 * InputVoltage, and their setters store the value and send a Set command to the laser at once.
 * When the laser reports a completed command, OnLaserCommandResponse moves to the UI thread. After
 * a settings__values response it reloads both fields from the device, then checks the buttons that
 * match them.
 */
using belvoRix.Infrastructure;
using belvoRix.Lysa.Model;
using System;
using System.Windows.Forms;

namespace belvoRix.Lysa.ViewController
{
    public partial class AnalogModulationSettingsControl : UserControl
    {
        private Session _session;
        private Laser _laser;

        /// <summary>
        /// These defaults are shown until the first settings__values response arrives. They are not
        /// sent to the laser at construction.
        /// </summary>
        private string _inputImpedance = "High";
        private int _inputVoltage = 5;

        public AnalogModulationSettingsControl(Session session, Laser laser)
        {
            InitializeComponent();

            _session = session;
            _laser = laser;

            _session.LoggedIn += OnLogIn;
            _session.LoggedOut += OnLogOut;

            // Applies the current login state once here; the subscriptions above cover changes
            // after this.
            if (session.IsLoggedIn)
            {
                OnLogIn(session);
            }
            else
            {
                OnLogOut(session);
            }

            _laser.GetCommandCompletedEventHandler += OnLaserCommandResponse;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~AnalogModulationSettingsControl()
        {
            _session.LoggedIn -= OnLogIn;
            _session.LoggedOut -= OnLogOut;
            _laser.GetCommandCompletedEventHandler -= OnLaserCommandResponse;
        }

        private delegate void UpdateGuiDelegate(CommandPath context);

        private void OnLaserCommandResponse(CommandPath context)
        {
            // The laser may raise its event on another thread. BeginInvoke queues this same method
            // on the UI thread without waiting, and there InvokeRequired is false.
            if (InvokeRequired)
            {
                UpdateGuiDelegate d = new UpdateGuiDelegate(OnLaserCommandResponse);
                BeginInvoke(d, new object[] { context });
            }
            else
            {
                if (context == CommandPath.settings__values)
                {
                    _inputImpedance = _laser.GetDeviceProperty(CommandPath.system__input__analog__impedance);
                    _inputVoltage = _laser.GetDeviceProperty(CommandPath.system__input__analog__voltage__range__max).ToInt();
                }

                // The buttons are resynced for every context. The comparison ignores case, so
                // "low" and "Low" both check the 50 Ohm button; a value that is neither leaves
                // both unchecked.
                _lowAnalogImpedanceRadioButton.Checked = InputImpedance.ToUpper() == "LOW";
                _highAnalogImpedanceRadioButton.Checked = InputImpedance.ToUpper() == "HIGH";

                // A voltage other than 1 or 5, such as 10, leaves both voltage buttons unchecked.
                _01VInputVoltageRadioButton.Checked = InputVoltage == 1;
                _05VInputVoltageRadioButton.Checked = InputVoltage == 5;
            }

        }

        public string InputImpedance
        {
            get
            {
                return _inputImpedance;
            }
            set
            {
                // The field changes before the command is sent, so the getter returns the new
                // value before the laser answers.
                _inputImpedance = value;

                _laser.SendCommand(CommandAction.Set, CommandPath.system__input__analog__impedance,
                    _inputImpedance);
            }
        }

        public int InputVoltage
        {
            get
            {
                return _inputVoltage;
            }
            set
            {
                _inputVoltage = value;

                _laser.SendCommand(CommandAction.Set, CommandPath.system__input__analog__voltage__range__max,
                    _inputVoltage.ToString());
            }
        }


        private void OnLogIn(Session session)
        {
        }

        private void OnLogOut(Session session)
        {
        }

        private void _lowAnalogImpedanceRadioButton_Click(object sender, EventArgs e)
        {
            InputImpedance = "Low";
        }

        private void _highAnalogImpedanceRadioButton_Click(object sender, EventArgs e)
        {
            InputImpedance = "High";
        }

        private void _01VInputVoltageRadioButton_Click(object sender, EventArgs e)
        {
            InputVoltage = 1;
        }

        private void _05VInputVoltageRadioButton_Click(object sender, EventArgs e)
        {
            InputVoltage = 5;
        }
    }
}
