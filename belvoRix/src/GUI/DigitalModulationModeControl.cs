/*
 * Lets the user enter one laser's modulation power set point and shows the laser's value in a text
 * box. The constructor attaches UpdateGui to the laser's update event, then asks for the set
 * points. UpdateGui moves onto the UI thread if needed and rewrites the box for power-related
 * replies. Pressing Enter sends the parsed value, then requests the power back, and Dispose
 * detaches the handler.
 */
using System;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    /// <summary>  User controll for digital modulation mode control </summary>
    public class DigitalModulationModeControl : UserControl
    {
        private Logic.Lasers.Laser laser;

        private System.ComponentModel.IContainer components;
        private GUIUtils.CustomNumericTextBox tbPower;
        private System.Windows.Forms.Label lblWatt;
        private System.Windows.Forms.Label lblPower;

        public DigitalModulationModeControl(Logic.Lasers.Laser l)
        {
            InitializeComponent();
            laser = l;
            if (laser != null)
            {
                laser.LaserUpdatedEvent += UpdateGui;
            }

            // Called after subscribing, so an update raised by this request finds UpdateGui
            // already attached.
            if (laser != null) laser.GetSetPoints();
        }

        #region Event handlers
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // BeginInvoke queues this same call on the UI thread and returns at once; the queued
            // call then passes this check and reaches the switch.
            if (InvokeRequired)
            {
                UpdateSerialData d = UpdateGui;
                BeginInvoke(d, new[] { sender, e });
                return;
            }

            // Both ids write the power in en-US with one decimal, so 12.34 shows as "12.3" in any
            // culture; other ids leave the box alone.
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.ReadAllSetPoints:
                    tbPower.Text = laser.LaserModPower.ToString("0.0", new System.Globalization.CultureInfo("en-US"));
                    break;
                case CommandId.GetLaserModPower:
                    tbPower.Text = laser.LaserModPower.ToString("0.0", new System.Globalization.CultureInfo("en-US"));
                    break;
            }
        }

        private void tbPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null) return;

            float power;
            string tbInput = tbPower.Text;

            // Either separator key is turned into the current culture's decimal separator before
            // the box receives it.
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                char decimalSeparator = System.Convert.ToChar(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                e.KeyChar = decimalSeparator;
            }

            if (e.KeyChar == '\r')
            {
                // The text, read before this key is applied, is parsed as en-US after commas
                // become dots, so "12,5" and "12.5" both give 12.5.
                if (float.TryParse(tbInput.Replace(',', '.'), System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out power))
                {
                    if ((laser.SetLaserModPower(power)) == false)
                    {
                        MessageBox.Show("'" + tbInput + "' is not a valid set-point value." + Environment.NewLine + "Laser power should be between " + laser.MinLaserPower.ToString() + " and " + laser.MaxLaserPower.ToString() + " mW", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + tbInput + "' is not a valid floating point number.", "Bad number format");
                }
                // Requested after every Enter, valid or not, so the laser's own value can replace
                // the typed text; Handled stops further processing of the Enter key.
                laser.GetLaserModPower();
                e.Handled = true;
            }
        }
        #endregion Event handlers

        protected void unsubscribeToEvents()
        {
            if (laser != null) laser.LaserUpdatedEvent -= UpdateGui;
        }
        
        protected override void Dispose(bool disposing)
        {
            // Runs even when disposing is false, so the laser stops calling into this control once
            // it is torn down.
            unsubscribeToEvents();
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
            tbPower = new GUIUtils.CustomNumericTextBox();
            lblWatt = new System.Windows.Forms.Label();
            lblPower = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // tbPower
            // 
            tbPower.AllowSpace = false;
            tbPower.BackColor = System.Drawing.SystemColors.Window;
            tbPower.Location = new System.Drawing.Point(65, 12);
            tbPower.Name = "tbPower";
            tbPower.Size = new System.Drawing.Size(42, 23);
            tbPower.TabIndex = 16;
            tbPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            tbPower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tbPower_KeyPress);
            // 
            // lblWatt
            // 
            lblWatt.AutoSize = true;
            lblWatt.Location = new System.Drawing.Point(113, 15);
            lblWatt.Name = "lblWatt";
            lblWatt.Size = new System.Drawing.Size(32, 17);
            lblWatt.TabIndex = 15;
            lblWatt.Text = "mW";
            // 
            // lblPower
            // 
            lblPower.AutoSize = true;
            lblPower.Location = new System.Drawing.Point(3, 15);
            lblPower.Name = "lblPower";
            lblPower.Size = new System.Drawing.Size(76, 17);
            lblPower.TabIndex = 14;
            lblPower.Text = "Set Power:";
            // 
            // DigitalModulationModeControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Controls.Add(tbPower);
            Controls.Add(lblWatt);
            Controls.Add(lblPower);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Name = "DigitalModulationModeControl";
            Size = new System.Drawing.Size(149, 39);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
