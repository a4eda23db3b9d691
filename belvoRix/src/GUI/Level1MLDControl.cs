/*
 * Adapts the generic level-1 laser panel to this laser type. The laser-lock LED and its label are
 * hidden, and the error LED takes their place. The laser-on LED follows the autostart state, and
 * the error LED follows TEC and laser fault values. An on/off modulation control is created once
 * in the constructor and becomes the mode control when the state enters onoff_mod; the mode button
 * stays disabled until the state leaves it. For NLD_STM heads, the third context-menu mode item is
 * visible only while logged in.
 */
using System;
using System.Windows.Forms;
using belvoRix.GUI.Base;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.Infrastructure;

namespace belvoRix.GUI
{
    public class Level1MLDControl : Level1BaseControl
    {
        /// <summary>
        /// Values match autostart state ids by position, from off as 0 to aborted as 6. __count__
        /// (7) is the exclusive upper bound in range checks.
        /// </summary>
        public enum CustomAutostartState
        {
            off, wait_key, completed, onoff_mod, modulation, fault, aborted, __count__
        }

        public Level1MLDControl(Logic.Lasers.Laser laser, Session session) : base(laser, session)
        {
            InitializeComponent();
            if (DesignMode)
            {
                return;
            }

            laserLockLed.Visible = false;
            laserLockLbl.Visible = false;
            // Moving these after hiding the lock LED lets the error LED and its label fill the
            // laser-lock slot.
            errorLed.Location = laserLockLed.Location;
            errorLbl.Location = laserLockLbl.Location;

            this.onoffModeControl = new OnOffModulationControl(laser);

            this.pnlMode.Controls.Add(this.onoffModeControl);
            if (laser.Head == LaserHead.NLD_STM)
            {
                // Sets the starting visibility from the current session; the login and logout
                // handlers below keep it in step afterwards.
                this.contextMode.Items[2].Visible = session.IsLoggedIn;
            }
        }

        protected override void HandleLoginEvent(Session session)
        {
            base.HandleLoginEvent(session);
            if (this._laser.Head == LaserHead.NLD_STM)
            {
                this.contextMode.Items[2].Visible = true;
            }
        }

        protected override void HandleLogoutEvent(Session session)
        {
            base.HandleLogoutEvent(session);
            if (this._laser.Head == LaserHead.NLD_STM)
            {
                this.contextMode.Items[2].Visible = false;
            }
        }

        protected override void UpdateOnOffButtons()
        {
            this.btnLaserOn.Enabled = !this._laser.Armed;

            int stateId = this._laser.AutostartStateId;

            // An out-of-range id such as -1 or 7 leaves the LED, the mode button and onOff
            // unchanged; only btnLaserOn was updated above.
            if ( (0 <= stateId) && (stateId < (int)CustomAutostartState.__count__) )
            {
                CustomAutostartState state = (CustomAutostartState)stateId;
                switch(state)
                {
                    case CustomAutostartState.off:
                    case CustomAutostartState.fault:
                    case CustomAutostartState.aborted:
                        this.laserOnLed.Image = this._led2Off;
                        break;
                    case CustomAutostartState.completed:
                    case CustomAutostartState.onoff_mod:
                    case CustomAutostartState.modulation:
                        this.laserOnLed.Image = this._led2;
                        break;
                    default:
                        this.laserOnLed.Image = this._led2Off;
                        break;
                }

                // onOff records that onoffModeControl has been added, so repeated updates in
                // onoff_mod add it only once. Leaving onoff_mod re-enables btnMode and sets
                // LaserMode to Unknown. For example, the ids 3, 3, 4 add the control on the first
                // 3 and reset on the 4.
                if (state == CustomAutostartState.onoff_mod)
                {
                    if (!this.onOff)
                    {
                        this.btnMode.Enabled = false;
                        this.AddModeControl(this.onoffModeControl);
                        this.onOff = true;
                    }
                }
                else if (onOff)
                {
                    this.btnMode.Enabled = true;
                    this.onOff = false;
                    this.LaserMode = LaserModes.Unknown;
                }
            }
        }

        protected override void ParseLedBits(int bits)
        {
            // The error LED is decided by the first TEC's fault or any positive LaserFault; with
            // both clear it shows the off image.
            if (this._laser.GetTecs()[0].Fault.IsFault || this._laser.LaserFault > 0)
                this.errorLed.Image = this._led4;
            else
                this.errorLed.Image = this._led4Off;
        }

        private void Level1Control_DoubleClick(object sender, EventArgs e)
        {
            /* Only admin can issue jira issues*/
            if (this._session.IsLoggedIn)
            {
                // Puts the text that Level1BaseInterface generates for this laser on the
                // clipboard.
                Clipboard.SetText(Level1BaseInterface.GenerateJiraIssueLabelsForLaser(this._laser));
            }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            ((System.ComponentModel.ISupportInitialize)(this.laserOnLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserLockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerOnLed)).BeginInit();
            this.SuspendLayout();
            // 
            // btnLaserOn
            // 
            this.btnLaserOn.Corners.All = ((short)(10));
            this.btnLaserOn.Corners.LowerLeft = ((short)(10));
            this.btnLaserOn.Corners.LowerRight = ((short)(10));
            this.btnLaserOn.Corners.UpperLeft = ((short)(10));
            this.btnLaserOn.Corners.UpperRight = ((short)(10));
            this.btnLaserOn.FocalPoints.CenterPtX = 0.4864865F;
            this.btnLaserOn.FocalPoints.CenterPtY = 0.5652174F;
            this.btnLaserOn.FocalPoints.FocusPtX = 0F;
            this.btnLaserOn.FocalPoints.FocusPtY = 0F;
            // 
            // btnLaserOff
            // 
            this.btnLaserOff.Corners.All = ((short)(10));
            this.btnLaserOff.Corners.LowerLeft = ((short)(10));
            this.btnLaserOff.Corners.LowerRight = ((short)(10));
            this.btnLaserOff.Corners.UpperLeft = ((short)(10));
            this.btnLaserOff.Corners.UpperRight = ((short)(10));
            this.btnLaserOff.FocalPoints.CenterPtX = 0.4189189F;
            this.btnLaserOff.FocalPoints.CenterPtY = 0F;
            this.btnLaserOff.FocalPoints.FocusPtX = 0F;
            this.btnLaserOff.FocalPoints.FocusPtY = 0F;
            // 
            // btnClearFault
            // 
            this.btnClearFault.Corners.All = ((short)(10));
            this.btnClearFault.Corners.LowerLeft = ((short)(10));
            this.btnClearFault.Corners.LowerRight = ((short)(10));
            this.btnClearFault.Corners.UpperLeft = ((short)(10));
            this.btnClearFault.Corners.UpperRight = ((short)(10));
            this.btnClearFault.FocalPoints.CenterPtX = 0.515625F;
            this.btnClearFault.FocalPoints.CenterPtY = 1F;
            this.btnClearFault.FocalPoints.FocusPtX = 0F;
            this.btnClearFault.FocalPoints.FocusPtY = 0F;
            this.btnCommands.Corners.All = ((short)(10));
            this.btnCommands.Corners.LowerLeft = ((short)(10));
            this.btnCommands.Corners.LowerRight = ((short)(10));
            this.btnCommands.Corners.UpperLeft = ((short)(10));
            this.btnCommands.Corners.UpperRight = ((short)(10));
            this.btnCommands.FocalPoints.CenterPtX = 0.515625F;
            this.btnCommands.FocalPoints.CenterPtY = 1F;
            this.btnCommands.FocalPoints.FocusPtX = 0F;
            this.btnCommands.FocalPoints.FocusPtY = 0F;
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
            // btnDisconnect
            // 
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
            // 
            // Level1MLDControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "Level1MLDControl";
            this.Controls.SetChildIndex(this.btnLaserOn, 0);
            this.Controls.SetChildIndex(this.btnLaserOff, 0);
            this.Controls.SetChildIndex(this.btnMode, 0);
            this.Controls.SetChildIndex(this.btnDisconnect, 0);
            this.Controls.SetChildIndex(this.btnMore, 0);
            this.Controls.SetChildIndex(this.btnCommands, 0);
            this.Controls.SetChildIndex(this.btnClearFault, 0);
            this.DoubleClick += new System.EventHandler(this.Level1Control_DoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.laserOnLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserLockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerOnLed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Created once in the constructor and kept, so it can be added again each time the state
        /// re-enters onoff_mod.
        /// </summary>
        protected OnOffModulationControl onoffModeControl;

        #endregion

        /// <summary>
        /// True while onoffModeControl has been added for the onoff_mod state; it is cleared when
        /// the state leaves onoff_mod.
        /// </summary>
        bool onOff = false;
    }
}
