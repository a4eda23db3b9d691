/*
 * Builds the top-level panel for a multiline laser on top of Level1BaseControl: it adds one
 * MultilineLevel1Control row per sub-laser from getMultilineLasers and rearranges the inherited
 * status LEDs. Group commands (on, off, restart, abort, clear fault) go to the parent laser, while
 * reads and fault counting walk every sub-laser. The Load handler asks each line for its model
 * number, set points and values. Each command response relabels the buttons to match AutoStart.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.Infrastructure;
using belvoRix.GUI.Base;
using belvoRix.Properties;

namespace belvoRix.GUI
{
    public class Level1MultilineControl : Level1BaseControl
    {
        private IContainer components;
        /// <summary>
        /// A top-down flow, so rows stack vertically in the order the sub-laser collection
        /// enumerates them.
        /// </summary>
        private CustomFlowLayoutPanel flowPanelWavelengths;
        private CustomGroupBox customGroupBox2;

        /// <summary>
        /// Builds one row per multiline sub-laser; the rows subscribe to their own laser's events.
        /// </summary>
        public Level1MultilineControl(Laser laser, Session session)
            : base(laser, session)
        {
            InitializeComponent();
            if (DesignMode)
            {
                return;
            }

            // With a null laser no rows are added, but the LED rearrangement below still runs.
            if (laser != null)
            {
                foreach (Laser l in laser.getMultilineLasers().Values)
                {
                    flowPanelWavelengths.Controls.Add(new MultilineLevel1Control(l));
                }
            }

            // Hides the single-line lock, power and wavelength indicators and moves error, on and
            // interlock into the freed slots.
            laserLockLed.Visible = false;
            laserLockLbl.Visible = false;
            powerOnLed.Visible = false;
            powerOnLbl.Visible = false;
            WaveLengthContainer.Visible = false;

            // Interlock is made visible because it takes over the lock LED slot freed above.
            ledInterlock.Visible = true;
            lbInterlock.Visible = true;

            // Order matters: error takes the on LED's place before the on LED moves into the power
            // slot.
            errorLed.Location = laserOnLed.Location;
            errorLbl.Location = laserOnLbl.Location;

            laserOnLed.Location = powerOnLed.Location;
            laserOnLbl.Location = powerOnLbl.Location;

            ledInterlock.Location = laserLockLed.Location;
            lbInterlock.Location = laserLockLbl.Location;
        }

        /// <summary>
        /// Example: Armed true and AutoStart false gives false and disables On; every other
        /// combination enables it. Only the On button is changed here.
        /// </summary>
        protected override void UpdateOnOffButtons()
        {

            // In auto-start mode the button stays enabled while armed, since it then means Restart
            // rather than On.
            btnLaserOn.Enabled = (!_laser.Armed || _laser.AutoStart) ;
        }


        /// <summary>
        /// This handler is not subscribed in the code shown.
        /// </summary>
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (this.InvokeRequired)
            {
                Level1BaseInterface.UpdateSerialData uSD = UpdateGui;
                this.BeginInvoke(uSD, new object[] { sender, e });
            }
            else
            {
                // Only ReadAll responses are handled; every other command id is ignored.
                switch (e.CommandResponse.CommandId)
                {
                    case CommandId.ReadAll:
                        {
                            ParseLedBits(_laser.LedBits);
                            ManageClearFaultButton();
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// The fault button shows if the group error LED is red or any line reports a fault;
        /// LaserFault values are summed, so any nonzero total counts.
        /// </summary>
        protected override void ManageClearFaultButton()
        {
            // Example: three lines with LaserFault 0, 0 and 2 give a total of 2, so the button
            // shows.
            int nbOfLasersInFaultMode = 0;
            foreach (Laser l in _laser.getMultilineLasers().Values)
            {
                nbOfLasersInFaultMode += l.LaserFault;
            }

            // The image is compared by reference, so this holds only when errorLed was set from
            // this same _ledRed instance.
            if (errorLed.Image == _ledRed || nbOfLasersInFaultMode > 0)
            {
                // Re-reads every line only when the button first appears, so a fault is not
                // followed by a ReadAll on each update.
                if (btnClearFault.Visible == false)
                {
                    LasersReadAll();
                }

                btnClearFault.Visible = true;
            }
            else
            {
                btnClearFault.Visible = false;
            }
        }

        /// <summary>
        /// Runs once, when the control first loads. It sends three requests to each line in turn.
        /// </summary>
        private void Level1MultilineControl_Load(object sender, EventArgs e)
        {
            foreach (Laser l in _laser.getMultilineLasers().Values)
            {
                l.GetLaserModelNumber();
                l.GetSetPoints();
                l.GetValuesFromLaser();
            }
        }


        /// <summary>
        /// In auto-start mode On becomes Restart and Off becomes Abort; the labels are set to match
        /// in HandleLaserCommandResponse.
        /// </summary>
        protected override void btnLaserOn_Click(object sender, EventArgs e)
        {
            if (_laser.AutoStart)
                _laser.Restart();
            else
                _laser.SetLaserOn();
        }

        protected override void btnLaserOff_Click(object sender, EventArgs e)
        {
            if (_laser.AutoStart)
                _laser.Abort();
            else
                _laser.SetLaserOff();
        }


        /// <summary>
        /// Clears the group fault, then re-reads every line so per-line fault flags and LEDs
        /// refresh.
        /// </summary>
        protected override void btnClearFault_ClickButtonArea(object Sender, MouseEventArgs e)
        {
            _laser.ClearFault();
            LasersReadAll();
        }

        /// <summary>
        /// Sends ReadAll to each sub-laser, not to the parent. Replies reach each row through that
        /// line's own LaserUpdatedEvent.
        /// </summary>
        private void LasersReadAll()
        {
            foreach (Laser l in _laser.getMultilineLasers().Values)
            {
                l.ReadAll();
            }
        }

        /// <summary>
        /// Relabels both buttons on every response, so a change of auto-start mode shows up at the
        /// next reply.
        /// </summary>
        protected override void HandleLaserCommandResponse(CommandId commandId)
        {
            if (_laser.AutoStart)
            {
                btnLaserOn.Text = "Restart";
            }
            else
            {
                btnLaserOn.Text = "Laser On";
            }
            if (_laser.AutoStart)
            {
                btnLaserOff.Text = "Abort";
            }
            else
            {
                btnLaserOff.Text = "Laser Off";
            }

            // Base handling runs after the relabeling, for every command id.
            base.HandleLaserCommandResponse(commandId);
        }

        /// <summary>
        /// base.Dispose also disposes the child controls, including each row, and each row
        /// unsubscribes from its laser in its own Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Mostly restyles and repositions inherited controls, and hides the mode panel and mode
        /// button. It places customGroupBox2, which holds the row panel, at (196, 20). Each
        /// SetChildIndex(…, 0) brings its control to the front, so the last one set,
        /// customGroupBox2, ends up topmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowPanelWavelengths = new belvoRix.CustomFlowLayoutPanel();
            this.customGroupBox2 = new belvoRix.CustomGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.laserOnLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserLockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerOnLed)).BeginInit();
            this.pnlModeWrapper.SuspendLayout();
            this.grpLedStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledInterlock)).BeginInit();
            this.customGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDisconnect.Corners.All = ((short)(10));
            this.btnDisconnect.Corners.LowerLeft = ((short)(10));
            this.btnDisconnect.Corners.LowerRight = ((short)(10));
            this.btnDisconnect.Corners.UpperLeft = ((short)(10));
            this.btnDisconnect.Corners.UpperRight = ((short)(10));
            this.btnDisconnect.FocalPoints.CenterPtX = 0.515625F;
            this.btnDisconnect.FocalPoints.CenterPtY = 1F;
            this.btnDisconnect.FocalPoints.FocusPtX = 0F;
            this.btnDisconnect.FocalPoints.FocusPtY = 0F;
            // 
            // btnMore
            // 
            this.btnMore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnMore.Corners.All = ((short)(10));
            this.btnMore.Corners.LowerLeft = ((short)(10));
            this.btnMore.Corners.LowerRight = ((short)(10));
            this.btnMore.Corners.UpperLeft = ((short)(10));
            this.btnMore.Corners.UpperRight = ((short)(10));
            this.btnMore.FocalPoints.CenterPtX = 0.515625F;
            this.btnMore.FocalPoints.CenterPtY = 1F;
            this.btnMore.FocalPoints.FocusPtX = 0F;
            this.btnMore.FocalPoints.FocusPtY = 0F;
            // 
            // btnCommands
            // 
            this.btnCommands.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCommands.Corners.All = ((short)(10));
            this.btnCommands.Corners.LowerLeft = ((short)(10));
            this.btnCommands.Corners.LowerRight = ((short)(10));
            this.btnCommands.Corners.UpperLeft = ((short)(10));
            this.btnCommands.Corners.UpperRight = ((short)(10));
            this.btnCommands.FocalPoints.CenterPtX = 0.515625F;
            this.btnCommands.FocalPoints.CenterPtY = 1F;
            this.btnCommands.FocalPoints.FocusPtX = 0F;
            this.btnCommands.FocalPoints.FocusPtY = 0F;
            // 
            // btnClearFault
            // 
            this.btnClearFault.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClearFault.Corners.All = ((short)(10));
            this.btnClearFault.Corners.LowerLeft = ((short)(10));
            this.btnClearFault.Corners.LowerRight = ((short)(10));
            this.btnClearFault.Corners.UpperLeft = ((short)(10));
            this.btnClearFault.Corners.UpperRight = ((short)(10));
            this.btnClearFault.FocalPoints.CenterPtX = 0.515625F;
            this.btnClearFault.FocalPoints.CenterPtY = 1F;
            this.btnClearFault.FocalPoints.FocusPtX = 0F;
            this.btnClearFault.FocalPoints.FocusPtY = 0F;
            // 
            // pnlMode
            // 
            this.pnlMode.Enabled = false;
            this.pnlMode.Visible = false;
            // 
            // lblLaserPower
            // 
            this.lblLaserPower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLaserPower.Location = new System.Drawing.Point(15, 150);
            // 
            // pnlModeWrapper
            // 
            this.pnlModeWrapper.Enabled = false;
            this.pnlModeWrapper.Visible = false;
            // 
            // tbLaserPower
            // 
            this.tbLaserPower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbLaserPower.Location = new System.Drawing.Point(96, 150);
            // 
            // grpLedStatus
            // 
            this.grpLedStatus.Location = new System.Drawing.Point(18, 22);
            // 
            // btnLaserOn
            // 
            this.btnLaserOn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLaserOn.Corners.All = ((short)(10));
            this.btnLaserOn.Corners.LowerLeft = ((short)(10));
            this.btnLaserOn.Corners.LowerRight = ((short)(10));
            this.btnLaserOn.Corners.UpperLeft = ((short)(10));
            this.btnLaserOn.Corners.UpperRight = ((short)(10));
            this.btnLaserOn.FocalPoints.CenterPtX = 0.4864865F;
            this.btnLaserOn.FocalPoints.CenterPtY = 0.5652174F;
            this.btnLaserOn.FocalPoints.FocusPtX = 0F;
            this.btnLaserOn.FocalPoints.FocusPtY = 0F;
            this.btnLaserOn.Location = new System.Drawing.Point(112, 32);
            this.btnLaserOn.Text = "Lasers On";
            // 
            // btnLaserOff
            // 
            this.btnLaserOff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLaserOff.Corners.All = ((short)(10));
            this.btnLaserOff.Corners.LowerLeft = ((short)(10));
            this.btnLaserOff.Corners.LowerRight = ((short)(10));
            this.btnLaserOff.Corners.UpperLeft = ((short)(10));
            this.btnLaserOff.Corners.UpperRight = ((short)(10));
            this.btnLaserOff.FocalPoints.CenterPtX = 0.4189189F;
            this.btnLaserOff.FocalPoints.CenterPtY = 0F;
            this.btnLaserOff.FocalPoints.FocusPtX = 0F;
            this.btnLaserOff.FocalPoints.FocusPtY = 0F;
            this.btnLaserOff.Location = new System.Drawing.Point(112, 63);
            this.btnLaserOff.Text = "Lasers OFF";
            // 
            // btnMode
            // 
            this.btnMode.Corners.All = ((short)(10));
            this.btnMode.Corners.LowerLeft = ((short)(10));
            this.btnMode.Corners.LowerRight = ((short)(10));
            this.btnMode.Corners.UpperLeft = ((short)(10));
            this.btnMode.Corners.UpperRight = ((short)(10));
            this.btnMode.FocalPoints.CenterPtX = 0.515625F;
            this.btnMode.FocalPoints.CenterPtY = 1F;
            this.btnMode.FocalPoints.FocusPtX = 0F;
            this.btnMode.FocalPoints.FocusPtY = 0F;
            this.btnMode.Location = new System.Drawing.Point(112, 32);
            this.btnMode.Visible = false;
            // 
            // lbModelNumber
            // 
            this.lbModelNumber.Location = new System.Drawing.Point(143, 6);
            // 
            // lbModelNumberWrite
            // 
            this.lbModelNumberWrite.Location = new System.Drawing.Point(176, 6);
            // 
            // lbLaserTypeWrite
            // 
            this.lbLaserTypeWrite.Location = new System.Drawing.Point(16, 6);
            // 
            // lbLaserCommercialName
            // 
            this.lbLaserCommercialName.Location = new System.Drawing.Point(84, 6);
            // 
            // flowPanelWavelengths
            // 
            this.flowPanelWavelengths.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.flowPanelWavelengths.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowPanelWavelengths.Location = new System.Drawing.Point(6, 17);
            this.flowPanelWavelengths.Margin = new System.Windows.Forms.Padding(0);
            this.flowPanelWavelengths.Name = "flowPanelWavelengths";
            this.flowPanelWavelengths.Size = new System.Drawing.Size(258, 102);
            this.flowPanelWavelengths.TabIndex = 52;
            // 
            // customGroupBox2
            // 
            this.customGroupBox2.Controls.Add(this.flowPanelWavelengths);
            this.customGroupBox2.Location = new System.Drawing.Point(196, 20);
            this.customGroupBox2.Name = "customGroupBox2";
            this.customGroupBox2.Size = new System.Drawing.Size(270, 122);
            this.customGroupBox2.TabIndex = 0;
            this.customGroupBox2.TabStop = false;
            this.customGroupBox2.Text = "Active             Wavelengths";
            // 
            // Level1MultilineControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.customGroupBox2);
            this.Name = "Level1MultilineControl";
            this.Load += new System.EventHandler(this.Level1MultilineControl_Load);
            this.Controls.SetChildIndex(this.lbBaud, 0);
            this.Controls.SetChildIndex(this.lbLaserCommercialName, 0);
            this.Controls.SetChildIndex(this.lbLaserTypeWrite, 0);
            this.Controls.SetChildIndex(this.lbModelNumber, 0);
            this.Controls.SetChildIndex(this.lbModelNumberWrite, 0);
            this.Controls.SetChildIndex(this.grpLedStatus, 0);
            this.Controls.SetChildIndex(this.WaveLengthContainer, 0);
            this.Controls.SetChildIndex(this.tbMessage, 0);
            this.Controls.SetChildIndex(this.tbLaserPower, 0);
            this.Controls.SetChildIndex(this.lblLaserPower, 0);
            this.Controls.SetChildIndex(this.pnlModeWrapper, 0);
            this.Controls.SetChildIndex(this.btnLaserOn, 0);
            this.Controls.SetChildIndex(this.btnLaserOff, 0);
            this.Controls.SetChildIndex(this.btnMode, 0);
            this.Controls.SetChildIndex(this.btnDisconnect, 0);
            this.Controls.SetChildIndex(this.btnMore, 0);
            this.Controls.SetChildIndex(this.btnCommands, 0);
            this.Controls.SetChildIndex(this.btnClearFault, 0);
            this.Controls.SetChildIndex(this.customGroupBox2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.laserOnLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserLockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerOnLed)).EndInit();
            this.pnlModeWrapper.ResumeLayout(false);
            this.grpLedStatus.ResumeLayout(false);
            this.grpLedStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledInterlock)).EndInit();
            this.customGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Eight members numbered 0 to 7 in declaration order; mode_count comes last, so its value
        /// 7 equals the number of states before it.
        /// </summary>
        public enum AutostartState
        {
            mode_off,
            mode_wait_key,
            mode_completed,
            mode_onoff_mod,
            mode_modulation,
            mode_fault,
            mode_aborted,
            mode_count
        }
    }
}
