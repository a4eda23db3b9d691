/*
 * Control that shows and sets a pulsed runmode's trigger source. It uses a drop-down bound to the
 * runmode's TriggerSources list, with Key as the value and Value as the display text. A user's
 * choice writes the selected key back to the runmode. When the runmode reports a ReadAllSetPoints
 * response, the selection is reloaded from the runmode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using belvoRix.GUI.Base;
using belvoRix.Infrastructure;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI.TorXe
{
    public partial class PulsedModeLevel1Control : UserControl
    {
        /// <summary>
        /// Matches the signature of OnCommandResponse so that handler can be marshalled with
        /// BeginInvoke.
        /// </summary>
        public delegate void UpdateSerialData(Logic.CommandId commandId);
        
        private PulsedRunmode _runmode;
        private Session _session;

        [Obsolete("Designer only", true)]
        public PulsedModeLevel1Control()
        {
            InitializeComponent();
        }

        public PulsedModeLevel1Control(PulsedRunmode runmode, Session session)
        {
            InitializeComponent();
            
            if (DesignMode)
                return;

            _runmode = runmode;
            // Subscribed here and removed when the control is disposed, so the runmode keeps this
            // control reachable until then.
            _runmode.CommandResponseEventHandlers += OnCommandResponse;
            Disposed += (sender, e) => _runmode.CommandResponseEventHandlers -= OnCommandResponse;
            _triggerDropDown.DataSource = new BindingSource(_runmode, "TriggerSources");
            _triggerDropDown.DisplayMember = "Value";
            _triggerDropDown.ValueMember = "Key";
            UpdateTriggerDropDown();
        }

        ~PulsedModeLevel1Control()
        {
            _runmode.CommandResponseEventHandlers -= OnCommandResponse;
        }

        void OnCommandResponse(Logic.CommandId commandId)
        {
            // Responses can arrive off the UI thread. BeginInvoke queues the call onto the UI
            // thread without waiting for it to run.
            if (InvokeRequired)
            {
                UpdateSerialData invokedMethod = OnCommandResponse;
                BeginInvoke(invokedMethod, new object[] {commandId});
                return;
            }

            if (commandId == Logic.CommandId.ReadAllSetPoints)
                UpdateTriggerDropDown();
        }

        private void OnTriggerDropDownChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // SelectedValue is the selected entry's Key, because ValueMember is set to Key.
            _runmode.TriggerSource = cb.SelectedValue.ToString();
        }

        private void UpdateTriggerDropDown()
        {
            _triggerDropDown.SelectionChangeCommitted -= OnTriggerDropDownChanged;
            // FindString matches the lowercased source as a case-insensitive prefix of the display
            // texts; no match gives -1, which clears the selection. The handler is detached
            // meanwhile so that this refresh is not written back to the runmode.
            _triggerDropDown.SelectedIndex = _triggerDropDown.FindString(_runmode.TriggerSource.ToString().ToLower());
            _triggerDropDown.SelectionChangeCommitted += OnTriggerDropDownChanged;
        }
    }
}
