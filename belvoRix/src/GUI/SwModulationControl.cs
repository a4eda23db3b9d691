/*
 * Lets the user view and edit the laser's software modulation settings: period, on time, on delay,
 * lower threshold and the on/off state, plus a duty cycle computed from period and on time.
 * SetupWith stores the laser and, only when CommandAvailable allows GetSwModulationOn for the
 * given login state, subscribes UpdateGui and queries all five values. Each reply is routed by
 * command id to the matching field on the UI thread. Every edit follows the same cycle: on Enter
 * the text is parsed and sent, a message box reports a parse failure or a rejected value, and the
 * matching Get is always issued so the field is refreshed from the laser's answer. Dispose removes
 * the event subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.GUI;
using System.Globalization;
using System.Threading;

namespace belvoRix.GUI
{
    public class SwModulationControl : UserControl
    {
        /// <summary>
        /// Assigned by SetupWith; every edit handler dereferences it.
        /// </summary>
        private Laser _laser;

		/// <summary>
		/// Matches UpdateGui so the call can be marshalled with BeginInvoke.
		/// </summary>
		public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

        public SwModulationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// loggedIn is passed to CommandAvailable, so whether the fields get filled can depend on
        /// the login state.
        /// </summary>
        public void SetupWith(Laser laser, bool loggedIn)
        {
            _laser = laser;

			// When the command is not available, nothing is subscribed or queried, so the fields
			// keep their designer text.
			if (_laser.CommandAvailable(CommandId.GetSwModulationOn, loggedIn))
			{
				// Hook up the event:
				if (_laser != null) { _laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(UpdateGui); }
				
				 // Five queries, each answered through UpdateGui, where the reply fills one field.
				 _laser.GetSofwareModulationState();
				 _laser.GetSoftwareModulationPeriod();
				 _laser.GetSoftwareModulationOn();
				 _laser.GetSoftwareModulationOnDelay();
                _laser.GetLaserModLowerThreashold();
			}
			// The login flag is stored whether or not the command was available.
			AutostartSetAuthorizedState(loggedIn);
        }
        /// <summary>
        /// Contains all the code for updating the GUI contained in this form, 
        /// we sometimes need to delegate this work to the "GUI thread.
        /// </summary>
        /// <param name="sender">who sent the update</param>
        /// <param name="e">the event arguments containing the results of the laser query</param>
		private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            // We need to check for an event that was called from another thread:
			if (this.InvokeRequired)
			{
                // the control is not created on this thread, so switch the 
                // call procedure to the "controling thread using Invoke/Begin invoke", delegate type defined above
                var method = new UpdateSerialData(UpdateGui);
				this.BeginInvoke(method, new object[] { sender, e });
				return;
            }
			
            // Each case reads the laser's cached property rather than data carried in the event.
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.GetSwModulationOnDelay: 
					// The "0" format rounds to an integer number of units.
					onTimeDelay.Text = _laser.SoftwareModulationOnDelay.ToString("0", new CultureInfo("en-US"));
                    break;
                case CommandId.GetLowerThreshold:
                    // The "0.0" format keeps one decimal, e.g. 12.36 shows as "12.4".
                    lowCurrent.Text = _laser.LaserModLth.ToString("0.0", new CultureInfo("en-US"));
                    break;
                case CommandId.GetSwModulation:
                    // Setting Checked in code does not raise MouseClick, so this refresh does not
                    // send a new state back to the laser.
                    cbSwModulation.Checked = _laser.SoftwareModulation;
                    break;
                case CommandId.GetSwModulationOn:
					onTime.Text = _laser.SoftwareModulationOn.ToString("0", new CultureInfo("en-US"));
                    // Both the on-time reply and the period reply recompute the duty cycle, so the
                    // label is right whichever arrives last.
                    UpdateDutyCycle();
                    break;
                case CommandId.GetSwModulationPeriod:
					periodTime.Text = _laser.SoftwareModulationPeriod.ToString("0", new CultureInfo("en-US"));
					UpdateDutyCycle();
					break;
                // After a set reply the duty cycle is recomputed from the values the laser object
                // currently holds.
                case CommandId.SetSwModulationPeriod:
                case CommandId.SetSwModulationOn:
                    UpdateDutyCycle();
                    break;
                // Recognised but ignored; the delay field is refreshed by the Get read-back issued
                // from its key handler.
                case CommandId.SetSwModulationOnDelay:
                    break;

            }
        }

        private void UpdateDutyCycle()
        {
            float dutyCycle = 0;
            // Guards the division: if either value is zero or less the label shows 0.00. Example:
            // on 25 and period 100 give 25 / 100 * 100 = 25.00 %.
            if(_laser.SoftwareModulationPeriod > 0 && _laser.SoftwareModulationOn > 0)
            {
                dutyCycle = ((float)_laser.SoftwareModulationOn / (float)_laser.SoftwareModulationPeriod) * 100f;
            }
            // Always formatted en-US with two decimals, e.g. "Duty Cycle: 33.33 %" for on 1 and
            // period 3.
            lblDuty.Text = "Duty Cycle: " + dutyCycle.ToString("0.00", new CultureInfo("en-US")) + " %";
        }

        /// <summary>
        /// Entry point for login changes from outside; it only updates the stored flag.
        /// </summary>
        public void OnParameterChange(bool loggedIn)
        {
            AutostartSetAuthorizedState(loggedIn);
        }

        /// <summary>
		/// Stores whether the user is logged in
		/// </summary>
		/// <param name="loggedIn">True if the user is logged in</param>
		private void AutostartSetAuthorizedState(bool loggedIn)
		{
			LoggedIn = loggedIn;
		}

        /// <summary>
        /// Does nothing if SetupWith never assigned a laser.
        /// </summary>
        protected void unsubscribeToEvents(){
            if (_laser != null)
            {
                _laser.LaserUpdatedEvent -= UpdateGui;
            }
        }

        private bool LoggedIn { get; set; }

        private void periodTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int newVal;
            String newText = periodTime.Text;
            // Only Enter commits; the text already holds every earlier keystroke because Enter
            // does not change it.
            if (e.KeyChar == '\r')
            {
                // A number and not a character
                if (Int32.TryParse(newText, System.Globalization.NumberStyles.Integer, new CultureInfo("en-US"), out newVal))
                {
                    // Check if data can be set:
                    if (!_laser.SetSoftwareModulationPeriod(newVal))
                    {
                        MessageBox.Show("The Period Time must be larger than zero and >= than the On Time.");
                    }
                }
                else
                {
                    MessageBox.Show("'" + newText + "' is not a valid Integer.", "Bad number format");
                }
                // Read back the value in every case:
                _laser.GetSoftwareModulationPeriod();

                // Stops the text box from handling Enter itself.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same parse, set and read-back cycle as the period field, applied to the on time.
        /// </summary>
        private void onTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int newVal;
            String newText = onTime.Text;
            if (e.KeyChar == '\r')
            {
                // A number and not a character
                if (Int32.TryParse(newText, System.Globalization.NumberStyles.Integer, new CultureInfo("en-US"), out newVal))
                {
                    // Check if data can be set:
                    if (!_laser.SetSoftwareModulationOn(newVal))
                    {
                        MessageBox.Show("The On Time must be larger than zero and >= than the Period Time.");
                    }
                }
                else
                {
                    MessageBox.Show("'" + newText + "' is not a valid Integer.", "Bad number format");
                }
                // Read back the value in every case:
                _laser.GetSoftwareModulationOn();

                // Stops the text box from handling Enter itself.
                e.Handled = true;
            }
        }

        /// <summary>
        /// By the time MouseClick fires, the click has already toggled Checked, so Checked holds
        /// the state to send; toggling with the keyboard does not raise this event.
        /// </summary>
        private void cbSwModulation_MouseClick(object sender, MouseEventArgs e)
        {


            if (cbSwModulation.Checked)
            {
                _laser.SetSoftwareModulationState(1);
            }
            else
            {
                _laser.SetSoftwareModulationState(0);
            }

            // Reads the state back so UpdateGui can reset the checkbox from the laser's reported
            // value.
            _laser.GetSofwareModulationState();

        }

        /// <summary>
        /// Unlike the integer fields, this one parses a float, and it also rewrites separator keys
        /// before the Enter check.
        /// </summary>
        private void lowCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            float newVal;
            // Captured on every keypress but used only for Enter.
            String newText = lowCurrent.Text;

            // Either separator key is turned into the en-US separator, matching the display
            // format and the en-US parse on Enter.
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                char decimalSeperator = Convert.ToChar(new CultureInfo("en-US").NumberFormat.NumberDecimalSeparator);
                e.KeyChar = decimalSeperator;
            }

            if (e.KeyChar == '\r')
            {
                // A number and not a character
                if (Single.TryParse(newText, System.Globalization.NumberStyles.Float, new CultureInfo("en-US"), out newVal))
                {
                    // Check if data can be set:
                    if (!_laser.SetLaserModLowerThreashold(newVal))
                    {
                        MessageBox.Show("The On Time must be larger than zero and >= than the Period Time.");
                    }
                }
                else
                {
                    MessageBox.Show("'" + newText + "' is not a valid Integer.", "Bad number format");
                }
                // Read back the value in every case:
                _laser.GetLaserModLowerThreashold();

                // Stops the text box from handling Enter itself.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same parse, set and read-back cycle applied to the on delay, using integer parsing.
        /// </summary>
        private void onTimeDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            int newVal;
            String newText = onTimeDelay.Text;
            if (e.KeyChar == '\r')
            {
                // A number and not a character
                if (Int32.TryParse(newText, System.Globalization.NumberStyles.Integer, new CultureInfo("en-US"), out newVal))
                {   
                    // Check if data can be set:
                    if (!_laser.SetSoftwareModulationOnDelay(newVal))
                    {
                        MessageBox.Show("The On Time must be larger than zero and >= than the Period Time.");
                    }
                }
                else
                {
                    MessageBox.Show("'" + newText + "' is not a valid Integer.", "Bad number format");
                }
                // Read back the value in every case:
                _laser.GetSoftwareModulationOnDelay();

                e.Handled = true;
            }
        }

        /// <summary>
        /// The unsubscription runs for both disposing values and before the components are
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribe to events before Disposing:
            unsubscribeToEvents();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAutostart = new System.Windows.Forms.Label();
            this.grouper1 = new Grouper();
            this.offCurrent = new System.Windows.Forms.Label();
            this.lowCurrent = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.onTimeDelay = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.lblDuty = new System.Windows.Forms.Label();
            this.cbSwModulation = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.onTime = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.periodTime = new belvoRix.GUIUtils.CustomNumericTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.grouper1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAutostart
            // 
            this.lblAutostart.AutoSize = true;
            this.lblAutostart.Location = new System.Drawing.Point(0, 0);
            this.lblAutostart.Name = "lblAutostart";
            this.lblAutostart.Size = new System.Drawing.Size(104, 13);
            this.lblAutostart.TabIndex = 61;
            this.lblAutostart.Text = "Software Modulation";
            // 
            // grouper1
            // 
            this.grouper1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grouper1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grouper1.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper1.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grouper1.BorderColor = System.Drawing.Color.FromArgb(0, 166, 235);
            this.grouper1.BorderThickness = 2F;
            this.grouper1.Controls.Add(this.label7);
            this.grouper1.Controls.Add(this.label6);
            this.grouper1.Controls.Add(this.offCurrent);
            this.grouper1.Controls.Add(this.lowCurrent);
            this.grouper1.Controls.Add(this.label5);
            this.grouper1.Controls.Add(this.onTimeDelay);
            this.grouper1.Controls.Add(this.lblDuty);
            this.grouper1.Controls.Add(this.cbSwModulation);
            this.grouper1.Controls.Add(this.label4);
            this.grouper1.Controls.Add(this.label3);
            this.grouper1.Controls.Add(this.label2);
            this.grouper1.Controls.Add(this.label1);
            this.grouper1.Controls.Add(this.onTime);
            this.grouper1.Controls.Add(this.periodTime);
            this.grouper1.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper1.GroupImage = null;
            this.grouper1.GroupTitle = "";
            this.grouper1.Location = new System.Drawing.Point(0, 8);
            this.grouper1.Margin = new System.Windows.Forms.Padding(0);
            this.grouper1.Name = "grouper1";
            this.grouper1.Padding = new System.Windows.Forms.Padding(1);
            this.grouper1.PaintGroupBox = false;
            this.grouper1.RoundCorners = 10;
            this.grouper1.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper1.ShadowControl = false;
            this.grouper1.ShadowThickness = 3;
            this.grouper1.Size = new System.Drawing.Size(280, 113);
            this.grouper1.TabIndex = 62;
            // 
            // offCurrent
            // 
            this.offCurrent.AutoSize = true;
            this.offCurrent.Location = new System.Drawing.Point(128, 51);
            this.offCurrent.Name = "offCurrent";
            this.offCurrent.Size = new System.Drawing.Size(61, 13);
            this.offCurrent.TabIndex = 11;
            this.offCurrent.Text = "Off Current:";
            // 
            // lowCurrent
            // 
            this.lowCurrent.AllowSpace = false;
            this.lowCurrent.Location = new System.Drawing.Point(195, 47);
            this.lowCurrent.Name = "lowCurrent";
            this.lowCurrent.Size = new System.Drawing.Size(52, 20);
            this.lowCurrent.TabIndex = 10;
            this.lowCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lowCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lowCurrent_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Delay:";
            // 
            // onTimeDelay
            // 
            this.onTimeDelay.AllowSpace = false;
            this.onTimeDelay.Location = new System.Drawing.Point(47, 70);
            this.onTimeDelay.Name = "onTimeDelay";
            this.onTimeDelay.Size = new System.Drawing.Size(52, 20);
            this.onTimeDelay.TabIndex = 8;
            this.onTimeDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.onTimeDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.onTimeDelay_KeyPress);
            // 
            // lblDuty
            // 
            this.lblDuty.AutoSize = true;
            this.lblDuty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDuty.Location = new System.Drawing.Point(131, 73);
            this.lblDuty.Name = "lblDuty";
            this.lblDuty.Size = new System.Drawing.Size(75, 13);
            this.lblDuty.TabIndex = 7;
            this.lblDuty.Text = "Duty Cycle (%)";
            // 
            // cbSwModulation
            // 
            this.cbSwModulation.AutoSize = true;
            this.cbSwModulation.Location = new System.Drawing.Point(131, 20);
            this.cbSwModulation.Name = "cbSwModulation";
            this.cbSwModulation.Size = new System.Drawing.Size(70, 17);
            this.cbSwModulation.TabIndex = 6;
            this.cbSwModulation.Text = "Modulate";
            this.cbSwModulation.UseVisualStyleBackColor = true;
            this.cbSwModulation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbSwModulation_MouseClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "On:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Period:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(105, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "ms";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(105, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "ms";
            // 
            // onTime
            // 
            this.onTime.AllowSpace = false;
            this.onTime.Location = new System.Drawing.Point(47, 44);
            this.onTime.Name = "onTime";
            this.onTime.Size = new System.Drawing.Size(52, 20);
            this.onTime.TabIndex = 1;
            this.onTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.onTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.onTime_KeyPress);
            // 
            // periodTime
            // 
            this.periodTime.AllowSpace = false;
            this.periodTime.Location = new System.Drawing.Point(47, 17);
            this.periodTime.Name = "periodTime";
            this.periodTime.Size = new System.Drawing.Size(52, 20);
            this.periodTime.TabIndex = 0;
            this.periodTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.periodTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.periodTime_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(105, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "ms";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(248, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(22, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "mA";
            // 
            // SwModulationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblAutostart);
            this.Controls.Add(this.grouper1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SwModulationControl";
            this.Size = new System.Drawing.Size(280, 121);
            this.grouper1.ResumeLayout(false);
            this.grouper1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblAutostart;
        private Grouper grouper1;
        private GUIUtils.CustomNumericTextBox periodTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private GUIUtils.CustomNumericTextBox onTime;
        private System.Windows.Forms.CheckBox cbSwModulation;
        private System.Windows.Forms.Label lblDuty;
        private GUIUtils.CustomNumericTextBox onTimeDelay;
        private System.Windows.Forms.Label label5;
        private GUIUtils.CustomNumericTextBox lowCurrent;
        private Label offCurrent;
        private Label label7;
        private Label label6;




    }
}
