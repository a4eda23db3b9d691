using CButtonLib;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Infrastructure;

namespace belvoRix.GUI
{
    partial class Level1TorXsControl
    {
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
            // btnMore
            // 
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
            // Level1TorXsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "Level1TorXsControl";
            this.Controls.SetChildIndex(this.btnLaserOn, 0);
            this.Controls.SetChildIndex(this.btnLaserOff, 0);
            this.Controls.SetChildIndex(this.btnMode, 0);
            this.Controls.SetChildIndex(this.btnDisconnect, 0);
            this.Controls.SetChildIndex(this.btnMore, 0);
            this.Controls.SetChildIndex(this.btnCommands, 0);
            this.Controls.SetChildIndex(this.btnClearFault, 0);
            ((System.ComponentModel.ISupportInitialize)(this.laserOnLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserLockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerOnLed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        
        }

        #endregion
    }

}
