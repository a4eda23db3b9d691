/*
 * Extends the base operation-modes panel with an "Active" toggle button for MultilineDPL and
 * MultilineMLD lasers. SetupWith builds the button and adds it to ButtonPanel. UpdateGui recolours
 * it from LaserActive, and a click flips LaserActive and refreshes. The laser-on button restarts
 * an auto-start laser unless its parent is multiline. EnableModulationMode shows or hides the
 * level-2 modulation rows.
 */
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using CButtonLib;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace belvoRix.GUI
{
    public class OperationModesMldAndMdplControl : OperationModesControl
    {
        /// <summary>
        /// Orange colours for the active state and grey ones for the inactive state; UpdateGui
        /// swaps between the two sets.
        /// </summary>
        private Color _activeToggleButtonActivatedFillColor = Color.FromArgb(245, 150, 30);
        private Color _activeToggleButtonActivatedBorderColor = Color.FromArgb(178, 147, 45);
        private Color _activeToggleButtonActivatedForeColor = Color.FromArgb(68, 37, 0);
        private Color _activeToggleButtonDeactivatedFillColor = Color.FromArgb(170, 170, 170);
        private Color _activeToggleButtonDeactivatedBorderColor = Color.FromArgb(80, 80, 80);
        private Color _activeToggleButtonDeactivatedForeColor = Color.FromArgb(50, 50, 50);

        private CButton _activeToggleButton;

        public OperationModesMldAndMdplControl()
        {
        }

        public override void SetupWith(Laser laser)
        {
            SuspendLayout();
            base.SetupWith(laser);

            //only show active button/status on MLD and MLDplus
            if (laser is MultilineDPL || laser is MultilineMLD)
            {
                _activeToggleButton = new CButton();
                // The button starts in the inactive colours; the UpdateGui call below recolours it
                // from the laser's current state.
                _activeToggleButton.ColorFillSolid = _activeToggleButtonDeactivatedFillColor;
                _activeToggleButton.BorderColor = _activeToggleButtonDeactivatedBorderColor;
                _activeToggleButton.ForeColor = _activeToggleButtonDeactivatedForeColor;
                _activeToggleButton.Location = new Point(0, 0);
                _activeToggleButton.Corners.All = 3;
                _activeToggleButton.TextShadowShow = false;
                _activeToggleButton.FillType = CButton.eFillType.Solid;
                _activeToggleButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular);
                _activeToggleButton.Text = "Active";
                _activeToggleButton.Click += ActiveButton_Click;
                _activeToggleButton.Size = new Size(65, 23);
                ButtonPanel.Controls.Add(_activeToggleButton);
            }

            UpdateGui();

            ResumeLayout();
        }

        public void EnableModulationMode(bool em)
        {
            // For NLD_STM heads the modulation rows are left as they are.
            if (_laser.Head != LaserHead.NLD_STM)
                foreach (Control ctrl in customFlowLayoutPanel1.Controls)
                {
                    if (ctrl is ModulationModeLevel2Control)
                    {
                        ctrl.Visible = em;
                    }
                }
        }

        protected override void LaserOnButton_Click(object sender, EventArgs e)
        {
            bool isMultiline = false;
            // A laser without a parent counts as not multiline.
            if (_laser.Parent != null)
            {
                isMultiline = _laser.Parent.Head == LaserHead.Multiline;
            }
            // AutoStart true with no parent calls Restart; AutoStart true under a Multiline parent
            // still calls SetLaserOn.
            if (_laser.AutoStart && !isMultiline)
            {
                _laser.Restart();
            }
            else
            {
                _laser.SetLaserOn();
            }
        }

        protected override void UpdateGui()
        {
            SuspendLayout();
            // The base refresh runs first, then the toggle colours are applied on top.
            base.UpdateGui();

            if (_activeToggleButton != null)
            {
                if (_laser.LaserActive)
                {
                    _activeToggleButton.ColorFillSolid = _activeToggleButtonActivatedFillColor;
                    _activeToggleButton.BorderColor = _activeToggleButtonActivatedBorderColor;
                    _activeToggleButton.ForeColor = _activeToggleButtonActivatedForeColor;
                }
                else
                {
                    _activeToggleButton.ColorFillSolid = _activeToggleButtonDeactivatedFillColor;
                    _activeToggleButton.BorderColor = _activeToggleButtonDeactivatedBorderColor;
                    _activeToggleButton.ForeColor = _activeToggleButtonDeactivatedForeColor;
                }
            }

            ResumeLayout();
        }

        private void ActiveButton_Click(object sender, EventArgs e)
        {
            // Flips the current state and repaints right away; the colours follow whatever
            // LaserActive reports at that moment.
            _laser.SetLaserActive(!_laser.LaserActive);
            UpdateGui();
        }
    }
}
