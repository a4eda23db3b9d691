/*
 * Extends the operation-modes panel with laser button handling and a switch that shows or hides
 * the modulation-mode rows. Its layout code rounds both buttons' corners.
 */
using System;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Infrastructure;

namespace belvoRix.GUI
{
    public class OperationModesTorXsControl : OperationModesControl
    {
        public OperationModesTorXsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing true shows the matching rows and false hides them. Only direct children of the
        /// flow panel are checked, not controls nested inside them.
        /// </summary>
        public void EnableModulationMode(bool em)
        {
            // Only children of exactly this type are shown or hidden; subclasses of it are left
            // alone.
            foreach (Control c in customFlowLayoutPanel1.Controls)
            {
                if (c.GetType() == typeof(ModulationModeLevel2Control))
                {
                    ((ModulationModeLevel2Control)c).Visible = em;
                }
            }
        }

        /// <summary>
        /// The on button starts the laser directly, with no autostart check.
        /// </summary>
        protected override void LaserOnButton_Click(object sender, EventArgs e)
        {
            _laser.TurnOn();
        }

        /// <summary>
        /// While autostart is active, off aborts the start-up sequence rather than just switching
        /// the laser off.
        /// </summary>
        protected override void LaserOffButton_Click(object sender, EventArgs e)
        {
            if (_laser.AutoStart)
                _laser.Abort();
            else
            {
                _laser.SetLaserOff();
            }
        }

        /// <summary>
        /// Layout is suspended while the button styles are set, then resumed and performed once at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // _laserOffButton
            // 
            this._laserOffButton.Corners.All = ((short)(10));
            this._laserOffButton.Corners.LowerLeft = ((short)(10));
            this._laserOffButton.Corners.LowerRight = ((short)(10));
            this._laserOffButton.Corners.UpperLeft = ((short)(10));
            this._laserOffButton.Corners.UpperRight = ((short)(10));
            this._laserOffButton.FocalPoints.CenterPtX = 0F;
            this._laserOffButton.FocalPoints.CenterPtY = 0.6086956F;
            this._laserOffButton.FocalPoints.FocusPtX = 0F;
            this._laserOffButton.FocalPoints.FocusPtY = 0F;
            // 
            // _laserOnButton
            // 
            this._laserOnButton.Corners.All = ((short)(10));
            this._laserOnButton.Corners.LowerLeft = ((short)(10));
            this._laserOnButton.Corners.LowerRight = ((short)(10));
            this._laserOnButton.Corners.UpperLeft = ((short)(10));
            this._laserOnButton.Corners.UpperRight = ((short)(10));
            //
            // OperationModesTorXsControl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.DoubleBuffered = true;
            this.Name = "OperationModesTorXsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
