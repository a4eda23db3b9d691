using System;
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    /// <summary>
    /// Level-1 panel of modulation mode on MDPL lasers: the modulation current and the low current
    /// (lower threshold). The maximum low current, which bounds the low current, is shown only to
    /// a user who was logged in when the panel was built.
    /// </summary>
    public class ModulationModeControlMDPL : UserControl
    {
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        private Laser laser;

        private GUIUtils.CustomNumericTextBox tbModCurrent;
        private GUIUtils.CustomNumericTextBox tbLowCurrent;
        private GUIUtils.CustomNumericTextBox tbMaxLowCurrent;
        private Label lblMaxLowCurrent;
        private Label lblMaxLowCurrentUnit;

        public ModulationModeControlMDPL(Laser l, bool loggedIn)
        {
            InitializeComponent();
            laser = l;

            lblMaxLowCurrent.Visible = loggedIn;
            lblMaxLowCurrentUnit.Visible = loggedIn;
            tbMaxLowCurrent.Visible = loggedIn;

            // Only a laser that has the modulation current feeds this panel; for the others it
            // stays empty and is never shown.
            if (laser.CommandAvailable(CommandId.SetModulationCurrent, loggedIn))
            {
                laser.LaserUpdatedEvent += UpdateGui;
                laser.GetLaserModCurrent();
                laser.GetLaserModLowerThreashold();
                laser.GetLaserModMaximumLowerThreashold();
            }
        }

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateSerialData(UpdateGui), new object[] { sender, e });
                return;
            }

            switch (e.CommandResponse.CommandId)
            {
                case CommandId.GetModulationCurrent:
                    tbModCurrent.Text = laser.LaserModCurrent.ToString("0.0", new CultureInfo("en-US"));
                    break;
                case CommandId.GetLowerThreshold:
                    tbLowCurrent.Text = laser.LaserModLth.ToString("0.0", new CultureInfo("en-US"));
                    break;
                case CommandId.GetMaximumLowerThreshold:
                    tbMaxLowCurrent.Text = laser.LaserModMlth.ToString("0.0", new CultureInfo("en-US"));
                    break;
            }
        }

        /// <summary>
        /// Enter sends the typed value. A value that does not parse or that the laser class refuses
        /// is reported; the value is read back in every case, so the box shows what the laser holds.
        /// </summary>
        private void Commit(KeyPressEventArgs e, TextBox tb, Func<float, bool> set, Action get, Func<string> limits)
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

        private void tbModCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            Commit(e, tbModCurrent, laser.SetLaserModCurrent, laser.GetLaserModCurrent,
                () => "Modulation current should be at least the low current (" + laser.LaserModLth + " mA).");
        }

        private void tbLowCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The low current may exceed neither the modulation current nor the maximum low current.
            Commit(e, tbLowCurrent, v => v <= laser.LaserModCurrent && laser.SetLaserModLowerThreashold(v), laser.GetLaserModLowerThreashold,
                () => "Low current should be between 0 and " + Math.Min(laser.LaserModCurrent, laser.LaserModMlth) + " mA.");
        }

        private void tbMaxLowCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            Commit(e, tbMaxLowCurrent, laser.SetLaserModMaximumLowerThreashold, laser.GetLaserModMaximumLowerThreashold,
                () => "Maximum low current should be 0 mA or more.");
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

        /// <summary> Adds a caption, a value box and its unit on one row at y. </summary>
        private GUIUtils.CustomNumericTextBox AddRow(string caption, int y, KeyPressEventHandler onKey, out Label lblCaption, out Label lblUnit)
        {
            lblCaption = new Label();
            lblCaption.AutoSize = true;
            lblCaption.Location = new System.Drawing.Point(2, y + 3);
            lblCaption.Text = caption;

            GUIUtils.CustomNumericTextBox tb = new GUIUtils.CustomNumericTextBox();
            tb.AllowSpace = false;
            tb.Location = new System.Drawing.Point(100, y);
            tb.Size = new System.Drawing.Size(48, 20);
            tb.TextAlign = HorizontalAlignment.Right;
            tb.KeyPress += onKey;

            lblUnit = new Label();
            lblUnit.AutoSize = true;
            lblUnit.Location = new System.Drawing.Point(152, y + 3);
            lblUnit.Text = "mA";

            Controls.Add(lblCaption);
            Controls.Add(tb);
            Controls.Add(lblUnit);
            return tb;
        }

        private void InitializeComponent()
        {
            Label caption, unit;
            SuspendLayout();
            tbModCurrent = AddRow("Mod. Current:", 14, tbModCurrent_KeyPress, out caption, out unit);
            tbModCurrent.Name = "tbModCurrent";
            tbLowCurrent = AddRow("Low Current:", 40, tbLowCurrent_KeyPress, out caption, out unit);
            tbLowCurrent.Name = "tbLowCurrent";
            tbMaxLowCurrent = AddRow("Max Low Current:", 66, tbMaxLowCurrent_KeyPress, out lblMaxLowCurrent, out lblMaxLowCurrentUnit);
            tbMaxLowCurrent.Name = "tbMaxLowCurrent";
            // 
            // ModulationModeControlMDPL
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Name = "ModulationModeControlMDPL";
            Size = new System.Drawing.Size(221, 101);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
