using System;
using System.Windows.Forms;
using CButtonLib;
using belvoRix.Logic;

namespace belvoRix.GUI
{

    public class OperationModesMLDControl : OperationModesControl
    {


        public OperationModesMLDControl()
        {
            InitializeComponent();
        }



        public void EnableModulationMode(Boolean em)
        {
            foreach (Control c in customFlowLayoutPanel1.Controls)
            {
                if (c.GetType() == typeof(ModulationModeLevel2Control))
                {
                    ((ModulationModeLevel2Control)c).Visible = em;

                }
            }
        }


        protected override void LaserOnButton_Click(object sender, EventArgs e)
        {
            bool multiline = false;
            if (_laser.Parent != null)
                multiline = (_laser.Parent.Head == LaserHead.Multiline);

            if (_laser.AutoStart && !multiline)
            {
                _laser.Restart();
                return;

            }

            _laser.SetLaserOn();
        }




        private void InitializeComponent()
        {
            this.SuspendLayout();
            this._laserOffButton.Corners.All = ((short)(10));
            this._laserOffButton.Corners.LowerLeft = ((short)(10));
            this._laserOffButton.Corners.LowerRight = ((short)(10));
            this._laserOffButton.Corners.UpperLeft = ((short)(10));
            this._laserOffButton.Corners.UpperRight = ((short)(10));
            this._laserOffButton.FocalPoints.CenterPtX = 0F;
            this._laserOffButton.FocalPoints.CenterPtY = 0.6086956F;
            this._laserOffButton.FocalPoints.FocusPtX = 0F;
            this._laserOffButton.FocalPoints.FocusPtY = 0F;
            this._laserOnButton.Corners.All = ((short)(10));
            this._laserOnButton.Corners.LowerLeft = ((short)(10));
            this._laserOnButton.Corners.LowerRight = ((short)(10));
            this._laserOnButton.Corners.UpperLeft = ((short)(10));
            this._laserOnButton.Corners.UpperRight = ((short)(10));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.DoubleBuffered = true;
            this.Name = "OperationModesMLDControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
