/*
 * A WinForms panel for entering a laser current set point that also shows the set point and the
 * measured current. The constructor attaches UpdateGui to the laser's update event, requests the
 * current, and picks the number format and unit labels from IsMilliAmpere. When the user presses
 * Enter in tbCurrent, the text is parsed with en-US rules and sent with SetCurrent. A parse or
 * range failure is reported in a dialog, and the current is then requested again. Replies reach
 * UpdateGui, which writes the formatted values back on the UI thread.
 */
using System;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    /// <summary>  User controll for current mode control </summary>
    public class CurrentModeControl : UserControl
    {
        /// <summary>
        /// May be null. The panel then never subscribes, ignores keys and keeps the designer's "mA"
        /// labels.
        /// </summary>
        private Logic.Lasers.Laser laser;

        /// <summary>
        /// Set once in the constructor and shared by both current boxes, so the set point and the
        /// reading always show the same number of decimals.
        /// </summary>
        private String ampereFormat;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblCurrent;
        private GUIUtils.CustomNumericTextBox tbCurrent;
        private System.Windows.Forms.Label lblUnit;
        /// <summary>
        /// Read-only box for the measured current, as opposed to tbCurrent, which holds the set
        /// point.
        /// </summary>
        private GUIUtils.CustomNumericTextBox laserCurrent;
        private System.Windows.Forms.Label label1;

        public CurrentModeControl(Logic.Lasers.Laser l)
        {
            InitializeComponent();
            laser = l;
            if (laser != null)
            {
                // The handler is attached before the request below, so it is already in place when
                // the reply's update event is raised.
                laser.LaserUpdatedEvent += UpdateGui;
                laser.GetCurrent();
                // In mA one decimal is shown, so 12.34 shows as "12.3". In A two decimals are shown,
                // so 1.234 shows as "1.23".
                ampereFormat = laser.IsMilliAmpere ? "0.0" : "0.00";
                // Both unit labels follow the same flag and override the designer's "mA".
                lblUnit.Text = (laser.IsMilliAmpere) ? "mA" : "A"; 
                label1.Text = (laser.IsMilliAmpere) ? "mA" : "A"; 
            }
        }

        ~CurrentModeControl()
        {
            if (laser != null)
                laser.LaserUpdatedEvent -= UpdateGui;
        }

        private void tbCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With no laser, every key reaches the box unchanged.
            if (laser == null) return;

            float current;
            string tbInput = tbCurrent.Text;

            // Typing ',' or '.' inserts '.', the separator the value is shown and parsed with.
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                char decimalSeparator = '.';
                e.KeyChar = decimalSeparator;
            }

            // Only Enter commits. Enter adds no text, so tbInput holds the full entry.
            if (e.KeyChar == '\r')
            {
                // NumberStyles.Float with en-US also accepts an exponent, so "1.5e1" parses as 15.
                if (float.TryParse(tbInput, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out current))
                {
                    if ((laser.SetCurrent(current)) == false)
                    {
                        // The limits are quoted in the unit shown in lblUnit, either mA or A.
                        MessageBox.Show("'" + tbInput + "' is not a valid set-point value." + Environment.NewLine + "Laser current should be between " + laser.MinLaserCurrent.ToString() + " and " + laser.MaxLaserCurrent.ToString() + lblUnit.Text, "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + tbInput + "' is not a valid floating point number.", "Bad number format");
                }
                // The set point is re-read whatever the outcome, so the GetLaserCurrent case in
                // UpdateGui overwrites the typed text with the laser's value.
                laser.GetCurrent();
                // Keeps the Enter character from reaching the text box.
                e.Handled = true;
            }
        }

        #region Event handlers
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // The update event may be raised off the UI thread. BeginInvoke reposts the call
            // without blocking the sender, and the return stops the body from running twice.
            if (InvokeRequired)
            {
                UpdateSerialData d = UpdateGui;
                BeginInvoke(d, new[] { sender, e });
                return;
            }

            switch (e.CommandResponse.CommandId)
            {
                // The two cases do the same thing: a single-current reply and a reply with all set
                // points both carry LaserCurrentSetPoint.
                case CommandId.GetLaserCurrent:
                    tbCurrent.Text = laser.LaserCurrentSetPoint.ToString(ampereFormat, new System.Globalization.CultureInfo("en-US"));
                    break;
                case CommandId.ReadAllSetPoints:
                    tbCurrent.Text = laser.LaserCurrentSetPoint.ToString(ampereFormat, new System.Globalization.CultureInfo("en-US"));
                    break;
            }

            // This runs for every update, not only the two ids above, so the measured current is
            // refreshed on each response.
            laserCurrent.Text = laser.LaserCurrent.ToString(ampereFormat, new System.Globalization.CultureInfo("en-US"));
        }

        #endregion Event handlers

        protected override void Dispose(bool disposing)
        {
            // Detaching here stops later updates from being posted to a disposed control.
            if (disposing && laser != null)
            {
                laser.LaserUpdatedEvent -= UpdateGui;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> Required method for Designer support - do not modify the contents of this method with the code editor. </summary>
        private void InitializeComponent()
        {
            lblCurrent = new System.Windows.Forms.Label();
            lblUnit = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            laserCurrent = new GUIUtils.CustomNumericTextBox();
            tbCurrent = new GUIUtils.CustomNumericTextBox();
            SuspendLayout();
            // 
            // lblCurrent
            // 
            lblCurrent.AutoSize = true;
            lblCurrent.Location = new System.Drawing.Point(2, 17);
            lblCurrent.Name = "lblCurrent";
            lblCurrent.Size = new System.Drawing.Size(63, 13);
            lblCurrent.TabIndex = 1;
            lblCurrent.Text = "Set Current:";
            // 
            // lblUnit
            // 
            lblUnit.Location = new System.Drawing.Point(118, 17);
            lblUnit.Name = "lblUnit";
            lblUnit.Size = new System.Drawing.Size(22, 13);
            lblUnit.TabIndex = 3;
            lblUnit.Text = "mA";
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(191, 17);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(22, 13);
            label1.TabIndex = 5;
            label1.Text = "mA";
            // 
            // laserCurrent
            // 
            laserCurrent.AllowSpace = false;
            laserCurrent.BackColor = System.Drawing.SystemColors.Control;
            laserCurrent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            laserCurrent.Location = new System.Drawing.Point(145, 17);
            laserCurrent.Name = "laserCurrent";
            laserCurrent.ReadOnly = true;
            laserCurrent.Size = new System.Drawing.Size(44, 13);
            laserCurrent.TabIndex = 4;
            laserCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCurrent
            // 
            tbCurrent.AllowSpace = false;
            tbCurrent.BackColor = System.Drawing.SystemColors.Window;
            tbCurrent.Location = new System.Drawing.Point(63, 14);
            tbCurrent.Name = "tbCurrent";
            tbCurrent.Size = new System.Drawing.Size(54, 20);
            tbCurrent.TabIndex = 2;
            tbCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            tbCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tbCurrent_KeyPress);
            // 
            // CurrentModeControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Controls.Add(label1);
            Controls.Add(laserCurrent);
            Controls.Add(lblUnit);
            Controls.Add(tbCurrent);
            Controls.Add(lblCurrent);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Name = "CurrentModeControl";
            Size = new System.Drawing.Size(221, 101);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
