/*
 * Shows and edits the burst tick counts and the high and low currents of one laser. The
 * constructor builds four rows, subscribes to the laser's update event and requests every value.
 * Replies come back through UpdateGui, which moves itself onto the UI thread and fills the boxes
 * that the reply's command id covers. Pressing Enter in a box goes through Commit, which sends the
 * typed value and then requests it again, so the reply refreshes the box. Dispose removes the
 * subscription before the control goes away.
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
    /// Level-1 panel of burst mode: the number of ticks the laser is on and off in each burst. The
    /// high and low laser currents of the burst are shown only to a user who was logged in when
    /// the panel was built.
    /// </summary>
    public class BurstModeControl : UserControl
    {
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        private Laser laser;
        /// <summary>
        /// Number format for the currents: one decimal in mA and two in A, so 12.34 mA shows as
        /// "12.3" and 1.234 A as "1.23".
        /// </summary>
        private string ampereFormat;

        private GUIUtils.CustomNumericTextBox tbTicksOn;
        private GUIUtils.CustomNumericTextBox tbTicksOff;
        private GUIUtils.CustomNumericTextBox tbHighCurrent;
        private GUIUtils.CustomNumericTextBox tbLowCurrent;

        public BurstModeControl(Laser l, bool loggedIn)
        {
            laser = l;
            ampereFormat = laser.IsMilliAmpere ? "0.0" : "0.00";
            InitializeComponent(laser.IsMilliAmpere ? "mA" : "A", loggedIn);

            // Only a laser that offers burst mode feeds this panel; for the others it stays empty
            // and is never shown.
            if (laser.CommandAvailable(CommandId.EnterBurstMode, loggedIn))
            {
                // The handler is attached before the four Get requests are sent, so no reply can
                // arrive before anything is listening.
                laser.LaserUpdatedEvent += UpdateGui;
                laser.GetNumberOfTicksLaserOn();
                laser.GetNumberOfTicksLaserOff();
                laser.GetHighLaserCurrent();
                laser.GetLowLaserCurrent();
            }
        }

        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // When called from another thread, the same call is posted to the UI thread and this
            // pass returns; the posted call then finds InvokeRequired false and updates the boxes.
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateSerialData(UpdateGui), new object[] { sender, e });
                return;
            }

            CommandId id = e.CommandResponse.CommandId;
            // The set-point read-all carries all four values, each Get reply its own.
            if (id == CommandId.ReadAllSetPoints || id == CommandId.GetNumberOfTicksLaserOn)
                tbTicksOn.Text = laser.NumberOfTicksLaserOn.ToString(CultureInfo.InvariantCulture);
            if (id == CommandId.ReadAllSetPoints || id == CommandId.GetNumberOfTicksLaserOff)
                tbTicksOff.Text = laser.NumberOfTicksLaserOff.ToString(CultureInfo.InvariantCulture);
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
            // Only Enter commits. Any other key returns without setting Handled, so the text box
            // takes it as usual.
            if (e.KeyChar != '\r') return;

            float value;
            string input = tb.Text;
            // Whole-number fields reject a fraction: "12.5" parses but 12.5 != 12, while "12"
            // passes. NumberStyles.Float also accepts exponents, so "1e2" counts as the whole
            // number 100.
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
            // Marking the key handled keeps the text box from processing the Enter character
            // itself.
            e.Handled = true;
        }

        private void tbTicksOn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The cast to int loses nothing here, because Commit has already checked that the
            // value is whole.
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
            // The limits text is built on each key press, so it shows the laser's current minimum,
            // maximum and unit.
            Commit(e, tbHighCurrent, false, laser.SetHighLaserCurrent, laser.GetHighLaserCurrent,
                "Laser current should be between " + laser.MinLaserCurrent + " and " + laser.MaxLaserCurrent + (laser.IsMilliAmpere ? " mA" : " A"));
        }

        private void tbLowCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            Commit(e, tbLowCurrent, false, laser.SetLowLaserCurrent, laser.GetLowLaserCurrent,
                "Laser current should be between " + laser.MinLaserCurrent + " and " + laser.MaxLaserCurrent + (laser.IsMilliAmpere ? " mA" : " A"));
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
        private GUIUtils.CustomNumericTextBox AddRow(string name, string caption, string unit, int y, bool visible, KeyPressEventHandler onKey)
        {
            // The caption and unit sit 3 px below the box's top so their text lines up with the 20
            // px box. The visible flag applies to all three controls in the row.
            Label lblCaption = new Label();
            lblCaption.AutoSize = true;
            lblCaption.Location = new System.Drawing.Point(2, y + 3);
            lblCaption.Text = caption;
            lblCaption.Visible = visible;

            GUIUtils.CustomNumericTextBox tb = new GUIUtils.CustomNumericTextBox();
            tb.AllowSpace = false;
            tb.Location = new System.Drawing.Point(80, y);
            tb.Name = name;
            tb.Size = new System.Drawing.Size(48, 20);
            tb.TextAlign = HorizontalAlignment.Right;
            tb.Visible = visible;
            tb.KeyPress += onKey;

            Label lblUnit = new Label();
            lblUnit.AutoSize = true;
            lblUnit.Location = new System.Drawing.Point(132, y + 3);
            lblUnit.Text = unit;
            lblUnit.Visible = visible;

            Controls.Add(lblCaption);
            Controls.Add(tb);
            Controls.Add(lblUnit);
            return tb;
        }

        /// <summary>
        /// The rows are placed 24 px apart at y = 4, 28, 52 and 76, which fits inside the 101 px
        /// panel height.
        /// </summary>
        private void InitializeComponent(string currentUnit, bool loggedIn)
        {
            SuspendLayout();
            tbTicksOn = AddRow("tbTicksOn", "Ticks On:", "ticks", 4, true, tbTicksOn_KeyPress);
            tbTicksOff = AddRow("tbTicksOff", "Ticks Off:", "ticks", 28, true, tbTicksOff_KeyPress);
            tbHighCurrent = AddRow("tbHighCurrent", "High Current:", currentUnit, 52, loggedIn, tbHighCurrent_KeyPress);
            tbLowCurrent = AddRow("tbLowCurrent", "Low Current:", currentUnit, 76, loggedIn, tbLowCurrent_KeyPress);
            // 
            // BurstModeControl
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Name = "BurstModeControl";
            Size = new System.Drawing.Size(221, 101);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
