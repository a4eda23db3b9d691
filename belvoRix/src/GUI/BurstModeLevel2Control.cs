/*
 * Shows and edits a laser's burst-mode settings: the mode, the ticks on and off, and the high and
 * low currents. The constructor subscribes to the laser's update event and then asks for all four
 * values. Replies come back through UpdateGui, which fills only the boxes whose command answered.
 * Enter in a box sends the value through Commit, which always reads the value back, so the box
 * ends up showing what the laser holds. Dispose removes the subscription.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    /// <summary>
    /// Level-2 panel of burst mode: the mode button, the ticks the laser is on and off in each
    /// burst, and the high and low laser currents of the burst.
    /// </summary>
    public class BurstModeLevel2Control : UserControl
    {
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        private Laser laser;
        private string ampereFormat;
        private string ampereUnit;

        private RadioButton rbBurst;
        private GUIUtils.CustomNumericTextBox tbTicksOn;
        private GUIUtils.CustomNumericTextBox tbTicksOff;
        private GUIUtils.CustomNumericTextBox tbHighCurrent;
        private GUIUtils.CustomNumericTextBox tbLowCurrent;

        public BurstModeLevel2Control(Laser l)
        {
            laser = l;
            // Set before InitializeComponent because the current fields use ampereUnit as their
            // unit label; milliampere values show one decimal and ampere values two, as in 12.5 mA
            // or 1.25 A.
            ampereFormat = laser.IsMilliAmpere ? "0.0" : "0.00";
            ampereUnit = laser.IsMilliAmpere ? "mA" : "A";
            InitializeComponent();

            // Subscribed before the four requests are sent, so their replies reach UpdateGui.
            laser.LaserUpdatedEvent += UpdateGui;
            laser.GetNumberOfTicksLaserOn();
            laser.GetNumberOfTicksLaserOff();
            laser.GetHighLaserCurrent();
            laser.GetLowLaserCurrent();
        }

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // When called from another thread, the call is re-posted to the UI thread and this
            // call returns without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateSerialData(UpdateGui), new object[] { sender, e });
                return;
            }

            CommandId id = e.CommandResponse.CommandId;
            // The mode button follows both the full read and the mode query.
            if (id == CommandId.ReadAll || id == CommandId.GetOperatingMode)
                rbBurst.Checked = laser.BurstMode;
            // The set-point read-all carries all four values, each Get reply its own.
            if (id == CommandId.ReadAllSetPoints || id == CommandId.GetNumberOfTicksLaserOn)
                tbTicksOn.Text = laser.NumberOfTicksLaserOn.ToString(CultureInfo.InvariantCulture);
            if (id == CommandId.ReadAllSetPoints || id == CommandId.GetNumberOfTicksLaserOff)
                tbTicksOff.Text = laser.NumberOfTicksLaserOff.ToString(CultureInfo.InvariantCulture);
            // Currents are formatted in en-US, so the decimal separator is a dot on any locale;
            // Commit parses with the same culture.
            if (id == CommandId.ReadAllSetPoints || id == CommandId.GetHighLaserCurrent)
                tbHighCurrent.Text = laser.HighLaserCurrent.ToString(ampereFormat, new CultureInfo("en-US"));
            if (id == CommandId.ReadAllSetPoints || id == CommandId.GetLowLaserCurrent)
                tbLowCurrent.Text = laser.LowLaserCurrent.ToString(ampereFormat, new CultureInfo("en-US"));
        }

        /// <summary>
        /// Enter sends the typed value. A value that does not parse (ticks must be whole numbers) or
        /// that the laser class refuses is reported; the value is read back in every case.
        /// </summary>
        private void Commit(KeyPressEventArgs e, TextBox tb, bool whole, Func<float, bool> set, Action get, string limits)
        {
            // Any key other than Enter passes on to the box untouched.
            if (e.KeyChar != '\r') return;

            float value;
            string input = tb.Text;
            // For ticks a fractional value fails: 12.0 passes as 12, while 12.5 fails because
            // (int)12.5 is 12.
            bool parsed = float.TryParse(input, NumberStyles.Float, new CultureInfo("en-US"), out value) && (!whole || value == (int)value);
            if (!parsed)
            {
                MessageBox.Show("'" + input + "' is not a valid " + (whole ? "integer." : "floating point number."), "Bad number format");
            }
            else if (!set(value))
            {
                MessageBox.Show("'" + input + "' is not a valid set-point value." + Environment.NewLine + limits, "Value out of bounds");
            }
            get();
            // Marks the Enter key as handled, so the text box does not process it further.
            e.Handled = true;
        }

        private void tbTicksOn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The cast truncates, but Commit calls set only for whole values, so nothing is lost.
            Commit(e, tbTicksOn, true, v => laser.SetNumberOfTicksLaserOn((int)v), laser.GetNumberOfTicksLaserOn,
                "Ticks on should be between " + laser.NumberOfTicksLaserOnMin + " and " + laser.NumberOfTicksLaserOnMax);
        }

        private void tbTicksOff_KeyPress(object sender, KeyPressEventArgs e)
        {
            Commit(e, tbTicksOff, true, v => laser.SetNumberOfTicksLaserOff((int)v), laser.GetNumberOfTicksLaserOff,
                "Ticks off should be between " + laser.NumberOfTicksLaserOffMin + " and " + laser.NumberOfTicksLaserOffMax);
        }

        private void tbHighCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            Commit(e, tbHighCurrent, false, laser.SetHighLaserCurrent, laser.GetHighLaserCurrent,
                "Laser current should be between " + laser.MinLaserCurrent + " and " + laser.MaxLaserCurrent + " " + ampereUnit);
        }

        private void tbLowCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            Commit(e, tbLowCurrent, false, laser.SetLowLaserCurrent, laser.GetLowLaserCurrent,
                "Laser current should be between " + laser.MinLaserCurrent + " and " + laser.MaxLaserCurrent + " " + ampereUnit);
        }

        /// <summary>
        /// MouseClick fires only on a user click, so setting Checked from UpdateGui never sends the
        /// command again. The mode is read back to set the button.
        /// </summary>
        private void rbBurst_MouseClick(object sender, MouseEventArgs e)
        {
            laser.EnterBurstMode();
            laser.GetOperatingMode();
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

        /// <summary> Adds a caption, a value box and its unit at (x, y). </summary>
        private GUIUtils.CustomNumericTextBox AddField(string name, string caption, string unit, int x, int y, KeyPressEventHandler onKey)
        {
            Label lblCaption = new Label();
            lblCaption.AutoSize = true;
            lblCaption.Location = new System.Drawing.Point(x, y + 3);
            lblCaption.Text = caption;

            GUIUtils.CustomNumericTextBox tb = new GUIUtils.CustomNumericTextBox();
            tb.AllowSpace = false;
            // The box sits 72 px right of the caption and the unit 121 px right of it, 3 px past
            // the 46 px wide box (72 + 46 + 3).
            tb.Location = new System.Drawing.Point(x + 72, y);
            tb.Name = name;
            tb.Size = new System.Drawing.Size(46, 20);
            tb.TextAlign = HorizontalAlignment.Right;
            // The caller's handler is attached here, so each box commits through its own KeyPress
            // method.
            tb.KeyPress += onKey;

            Label lblUnit = new Label();
            lblUnit.AutoSize = true;
            lblUnit.Location = new System.Drawing.Point(x + 121, y + 3);
            lblUnit.Text = unit;

            Controls.Add(lblCaption);
            Controls.Add(tb);
            Controls.Add(lblUnit);
            return tb;
        }

        /// <summary>
        /// The field columns start at x 20 and 170 and the rows at y 26 and 50; ampereUnit must
        /// already be set when this runs.
        /// </summary>
        private void InitializeComponent()
        {
            rbBurst = new RadioButton();
            SuspendLayout();
            // 
            // rbBurst
            // 
            rbBurst.AutoSize = true;
            rbBurst.Location = new System.Drawing.Point(3, 3);
            rbBurst.Name = "rbBurst";
            rbBurst.TabStop = true;
            rbBurst.Text = "Burst Mode";
            rbBurst.UseVisualStyleBackColor = true;
            rbBurst.MouseClick += new MouseEventHandler(rbBurst_MouseClick);
            Controls.Add(rbBurst);

            tbTicksOn = AddField("tbTicksOn", "Ticks On", "ticks", 20, 26, tbTicksOn_KeyPress);
            tbTicksOff = AddField("tbTicksOff", "Ticks Off", "ticks", 170, 26, tbTicksOff_KeyPress);
            tbHighCurrent = AddField("tbHighCurrent", "High Current", ampereUnit, 20, 50, tbHighCurrent_KeyPress);
            tbLowCurrent = AddField("tbLowCurrent", "Low Current", ampereUnit, 170, 50, tbLowCurrent_KeyPress);
            // 
            // BurstModeLevel2Control
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Name = "BurstModeLevel2Control";
            Size = new System.Drawing.Size(330, 74);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
