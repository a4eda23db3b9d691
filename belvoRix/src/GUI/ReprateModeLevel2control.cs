/*
 * Shows a laser's measured repetition rate, lets the user edit its repetition-rate set point, and
 * offers a radio button that switches the laser into constant repetition rate mode. Values from
 * the laser flow through its update event into UpdateGui, which first moves onto the UI thread and
 * then picks the fields to refresh from the reply's command id. Enter in the set-point box and a
 * click on the radio button each send a command and then request the matching value back, so the
 * display follows the laser rather than the input. Dispose removes the handler.
 */
using System;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    /// <summary>  User controll for repetition rate control in level 2 applications </summary>
    public class ReprateModeLevel2Control : UserControl
    {
        /// <summary>
        /// Laser shown and driven by this control; when it is null, the constructor leaves the
        /// fields empty and subscribes to nothing.
        /// </summary>
        private Logic.Lasers.Laser laser;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.Label lblReadRepRate;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Label lblUnit;
        private GUIUtils.CustomNumericTextBox tbSetRepRate;
        private System.Windows.Forms.RadioButton rbRepRate;

        public ReprateModeLevel2Control(Logic.Lasers.Laser l)
        {
            InitializeComponent();
            laser = l;
            if (laser != null)
            {
                laser.LaserUpdatedEvent += UpdateGui;

                // Both fields are filled from the laser's properties at construction without
                // sending any request; later changes arrive through UpdateGui.
                lblReadRepRate.Text = laser.LaserRepetitionRate.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                tbSetRepRate.Text = laser.LaserRepetitionRateSetPoint.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
            }

        }

        #region Event handlers
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // BeginInvoke reposts this call on the UI thread and returns; the reposted call passes
            // this check and reaches the switch.
            if (InvokeRequired)
            {
                UpdateSerialData d = UpdateGui;
                BeginInvoke(d, new[] { sender, e });
                return;
            }

            // ReadAll refreshes the mode and the measured rate, the two set-point ids refresh the
            // text box, and other ids are ignored; values use en-US with two decimals, so 20 shows
            // as "20.00".
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.ReadAll:
                    rbRepRate.Checked = laser.ConstantRepetitionRate;
                    lblReadRepRate.Text = laser.LaserRepetitionRate.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                    break;
                case CommandId.ReadAllSetPoints:
                    tbSetRepRate.Text = laser.LaserRepetitionRateSetPoint.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                    break;
                case CommandId.ReadLaserRepetitionRate:
                    lblReadRepRate.Text = laser.LaserRepetitionRate.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                    break;
                case CommandId.GetLaserRepetitionRate:
                    tbSetRepRate.Text = laser.LaserRepetitionRateSetPoint.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                    break;
                case CommandId.GetOperatingMode:
                    rbRepRate.Checked = laser.ConstantRepetitionRate;
                    break;
            }
        }

        private void tbSetRepRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            float repRate;
            string tbInput = tbSetRepRate.Text;

            if (e.KeyChar == '\r')
            {
                // The text is parsed with en-US rules, so the decimal separator is a dot whatever
                // the machine culture; on a successful parse, the laser's setter decides whether
                // the value is in range.
                if (float.TryParse(tbInput, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out repRate))
                {
                    if ((laser.SetLaserRepetitionRate(repRate)) == false)
                    {
                        MessageBox.Show("'" + tbInput + "' is not a valid set-point value." + Environment.NewLine + "Repetition rate should be between " + laser.LaserRepetitionRateMin.ToString() + " and " + laser.LaserRepetitionRateMax.ToString() + " kHz", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + tbInput + "' is not a valid repetition rate.", "Bad number format");
                }
                // Sent after every Enter, valid or not, so the reply can overwrite the box with
                // the laser's actual set point; Handled keeps the Enter key from further
                // processing.
                laser.GetLaserRepetitionRate();
                e.Handled = true;
            }
        }

        private void rbRepRate_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
            {
                // Sent only when a laser is attached; the radio button's own checked state is not
                // trusted until the laser reports its mode.
                laser.EnterConstantRepetitionRate();
                // The reply reaches the GetOperatingMode case, which brings the radio button into
                // line with the laser.
                laser.GetOperatingMode();
            }
        }
        #endregion Event handlers

        protected void unsubscribeToEvents()
        {
            if (laser != null) laser.LaserUpdatedEvent -= UpdateGui;
        }

        protected override void Dispose(bool disposing)
        {
            // Detached before the base disposal, so the laser no longer calls UpdateGui on a
            // disposed control.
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
            lblUnit2 = new System.Windows.Forms.Label();
            lblReadRepRate = new System.Windows.Forms.Label();
            lblCurrent = new System.Windows.Forms.Label();
            lblUnit = new System.Windows.Forms.Label();
            tbSetRepRate = new GUIUtils.CustomNumericTextBox();
            rbRepRate = new System.Windows.Forms.RadioButton();
            SuspendLayout();
            // 
            // lblUnit2
            // 
            lblUnit2.Location = new System.Drawing.Point(285, 5);
            lblUnit2.Name = "lblUnit2";
            lblUnit2.Size = new System.Drawing.Size(26, 13);
            lblUnit2.TabIndex = 17;
            lblUnit2.Text = "kHz";
            // 
            // lblReadRepRate
            // 
            lblReadRepRate.Location = new System.Drawing.Point(247, 5);
            lblReadRepRate.Name = "lblReadRepRate";
            lblReadRepRate.Size = new System.Drawing.Size(34, 15);
            lblReadRepRate.TabIndex = 16;
            lblReadRepRate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCurrent
            // 
            lblCurrent.AutoSize = true;
            lblCurrent.Location = new System.Drawing.Point(195, 5);
            lblCurrent.Name = "lblCurrent";
            lblCurrent.Size = new System.Drawing.Size(72, 17);
            lblCurrent.TabIndex = 15;
            lblCurrent.Text = "Rep. Rate";
            // 
            // lblUnit
            // 
            lblUnit.Location = new System.Drawing.Point(166, 5);
            lblUnit.Name = "lblUnit";
            lblUnit.Size = new System.Drawing.Size(26, 13);
            lblUnit.TabIndex = 14;
            lblUnit.Text = "kHz";
            // 
            // tbSetRepRate
            // 
            tbSetRepRate.AllowSpace = false;
            tbSetRepRate.Location = new System.Drawing.Point(117, 2);
            tbSetRepRate.Name = "tbSetRepRate";
            tbSetRepRate.Size = new System.Drawing.Size(46, 23);
            tbSetRepRate.TabIndex = 13;
            tbSetRepRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            tbSetRepRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tbSetRepRate_KeyPress);
            // 
            // rbRepRate
            // 
            rbRepRate.AutoSize = true;
            rbRepRate.Location = new System.Drawing.Point(3, 3);
            rbRepRate.Name = "rbRepRate";
            rbRepRate.Size = new System.Drawing.Size(153, 21);
            rbRepRate.TabIndex = 12;
            rbRepRate.TabStop = true;
            rbRepRate.Text = "Constant Rep. Rate";
            rbRepRate.UseVisualStyleBackColor = true;
            rbRepRate.MouseClick += new System.Windows.Forms.MouseEventHandler(rbRepRate_MouseClick);
            // 
            // ReprateModeLevel2Control
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Controls.Add(lblUnit2);
            Controls.Add(lblReadRepRate);
            Controls.Add(lblCurrent);
            Controls.Add(lblUnit);
            Controls.Add(tbSetRepRate);
            Controls.Add(rbRepRate);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Name = "ReprateModeLevel2Control";
            Size = new System.Drawing.Size(314, 25);
            ResumeLayout(false);
            PerformLayout();
        }
         
        #endregion Component Designer generated code
    }
}
