using System;
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    /// <summary>
    /// Level-2 panel of modulation mode: the mode button, the digital and analog modulation inputs,
    /// the 50 Ohm analog input and the modulated power, each shown only when the laser offers its
    /// command. ModulationModeLevel2ControlMDPL adds the MDPL current rows below.
    /// </summary>
    public class ModulationModeLevel2Control : UserControl
    {
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        protected Laser laser;

        private RadioButton rbModulation;
        private CheckBox cbDigital;
        private CheckBox cbAnalog;
        private CheckBox cb50Ohm;
        private GUIUtils.CustomNumericTextBox tbModPower;

        /// <summary> Top of the next value row; AddRow grows the panel to fit. </summary>
        private int nextRowY = 26;

        public ModulationModeLevel2Control(Laser l)
            : this(l, false)
        {
        }

        protected ModulationModeLevel2Control(Laser l, bool loggedIn)
        {
            InitializeComponent();
            laser = l;

            cbDigital.Visible = laser.CommandAvailable(CommandId.GetDigitalModulationEnabledState, loggedIn);
            cbAnalog.Visible = laser.CommandAvailable(CommandId.GetAnalogModulationEnabledState, loggedIn);
            cb50Ohm.Visible = cbAnalog.Visible && laser.CommandAvailable(CommandId.SetAnalogLowImpedanceState, loggedIn);

            if (laser.CommandAvailable(CommandId.SetLaserModPower, loggedIn))
            {
                tbModPower = AddRow("tbModPower", "Mod. Power", "mW", tbModPower_KeyPress);
            }

            laser.LaserUpdatedEvent += UpdateGui;
            if (tbModPower != null)
            {
                laser.GetLaserModPower();
            }
            if (cb50Ohm.Visible)
            {
                laser.GetAnalogLowImpedanceState();
            }
        }

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateSerialData(UpdateGui), new object[] { sender, e });
                return;
            }
            ShowValue(e.CommandResponse.CommandId);
        }

        /// <summary> Shows what the reply with this id changed; runs on the UI thread. </summary>
        protected virtual void ShowValue(CommandId id)
        {
            switch (id)
            {
                case CommandId.ReadAll:
                    rbModulation.Checked = laser.Modulation;
                    // The read-all carries the modulation settings: bit 0 digital, bit 1 analog.
                    cbDigital.Checked = laser.DigitalModulationEnabled;
                    cbAnalog.Checked = laser.AnalogModulationEnabled;
                    break;
                case CommandId.GetOperatingMode:
                    rbModulation.Checked = laser.Modulation;
                    break;
                case CommandId.GetAnalogLowImpedanceState:
                    cb50Ohm.Checked = laser.Analog50Ohm;
                    break;
                case CommandId.GetLaserModPower:
                    if (tbModPower != null)
                        tbModPower.Text = laser.LaserModPower.ToString("0.0", new CultureInfo("en-US"));
                    break;
            }
        }

        /// <summary>
        /// Enter sends the typed value. A value that does not parse or that the laser class refuses
        /// is reported; the value is read back in every case, so the box shows what the laser holds.
        /// </summary>
        protected void Commit(KeyPressEventArgs e, TextBox tb, Func<float, bool> set, Action get, Func<string> limits)
        {
            if (e.KeyChar != '\r') return;

            float value;
            string input = tb.Text;
            if (!float.TryParse(input, NumberStyles.Float, new CultureInfo("en-US"), out value))
            {
                MessageBox.Show("'" + input + "' is not a valid floating point number.", "Bad number format");
            }
            else if (!set(value))
            {
                MessageBox.Show("'" + input + "' is not a valid set-point value." + Environment.NewLine + limits(), "Value out of bounds");
            }
            get();
            e.Handled = true;
        }

        private void tbModPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            Commit(e, tbModPower, laser.SetLaserModPower, laser.GetLaserModPower,
                () => "Modulated power should be between " + laser.ModPowerRangeMin + " and " + laser.ModPowerRangeMax + " mW");
        }

        /// <summary>
        /// MouseClick fires only on a user click, so setting Checked from ShowValue never sends the
        /// command again. The mode is read back to set the button.
        /// </summary>
        private void rbModulation_MouseClick(object sender, MouseEventArgs e)
        {
            laser.EnterModMode();
            laser.GetOperatingMode();
        }

        // Click runs after an auto-check box has toggled, so Checked is the state asked for. The
        // next read-all brings the boxes in line with the laser.
        private void cbDigital_Click(object sender, EventArgs e)
        {
            laser.SetDigitalModulationEnabledState(cbDigital.Checked ? "1" : "0");
        }

        private void cbAnalog_Click(object sender, EventArgs e)
        {
            laser.SetAnalogModulationEnabledState(cbAnalog.Checked ? "1" : "0");
        }

        private void cb50Ohm_Click(object sender, EventArgs e)
        {
            laser.SetAnalogLowImpedanceState(cb50Ohm.Checked ? "1" : "0");
            laser.GetAnalogLowImpedanceState();
        }

        protected override void Dispose(bool disposing)
        {
            // Detach first, so no update is posted to a disposed control.
            if (laser != null)
            {
                laser.LaserUpdatedEvent -= UpdateGui;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> Adds a row with a caption, a value box and its unit below the last one. </summary>
        protected GUIUtils.CustomNumericTextBox AddRow(string name, string caption, string unit, KeyPressEventHandler onKey)
        {
            Label lblCaption = new Label();
            lblCaption.AutoSize = true;
            lblCaption.Location = new System.Drawing.Point(20, nextRowY + 3);
            lblCaption.Text = caption;

            GUIUtils.CustomNumericTextBox tb = new GUIUtils.CustomNumericTextBox();
            tb.AllowSpace = false;
            tb.Location = new System.Drawing.Point(117, nextRowY);
            tb.Name = name;
            tb.Size = new System.Drawing.Size(46, 20);
            tb.TextAlign = HorizontalAlignment.Right;
            tb.KeyPress += onKey;

            Label lblUnit = new Label();
            lblUnit.AutoSize = true;
            lblUnit.Location = new System.Drawing.Point(166, nextRowY + 3);
            lblUnit.Text = unit;

            Controls.Add(lblCaption);
            Controls.Add(tb);
            Controls.Add(lblUnit);
            nextRowY += 24;
            Height = nextRowY;
            return tb;
        }

        private void InitializeComponent()
        {
            rbModulation = new RadioButton();
            cbDigital = new CheckBox();
            cbAnalog = new CheckBox();
            cb50Ohm = new CheckBox();
            SuspendLayout();
            // 
            // rbModulation
            // 
            rbModulation.AutoSize = true;
            rbModulation.Location = new System.Drawing.Point(3, 3);
            rbModulation.Name = "rbModulation";
            rbModulation.TabStop = true;
            rbModulation.Text = "Modulation Mode";
            rbModulation.UseVisualStyleBackColor = true;
            rbModulation.MouseClick += new MouseEventHandler(rbModulation_MouseClick);
            // 
            // cbDigital
            // 
            cbDigital.AutoSize = true;
            cbDigital.Location = new System.Drawing.Point(117, 4);
            cbDigital.Name = "cbDigital";
            cbDigital.Text = "Digital";
            cbDigital.UseVisualStyleBackColor = true;
            cbDigital.Click += new EventHandler(cbDigital_Click);
            // 
            // cbAnalog
            // 
            cbAnalog.AutoSize = true;
            cbAnalog.Location = new System.Drawing.Point(177, 4);
            cbAnalog.Name = "cbAnalog";
            cbAnalog.Text = "Analog";
            cbAnalog.UseVisualStyleBackColor = true;
            cbAnalog.Click += new EventHandler(cbAnalog_Click);
            // 
            // cb50Ohm
            // 
            cb50Ohm.AutoSize = true;
            cb50Ohm.Location = new System.Drawing.Point(242, 4);
            cb50Ohm.Name = "cb50Ohm";
            cb50Ohm.Text = "50 Ohm";
            cb50Ohm.UseVisualStyleBackColor = true;
            cb50Ohm.Click += new EventHandler(cb50Ohm_Click);
            // 
            // ModulationModeLevel2Control
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(rbModulation);
            Controls.Add(cbDigital);
            Controls.Add(cbAnalog);
            Controls.Add(cb50Ohm);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Name = "ModulationModeLevel2Control";
            Size = new System.Drawing.Size(314, 25);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
