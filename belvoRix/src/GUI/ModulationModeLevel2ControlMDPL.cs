using System;
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;

namespace belvoRix.GUI
{
    /// <summary>
    /// Level-2 modulation panel of lasers driven by a modulation current (MDPL, TorXs): the
    /// modulation rows of the base panel plus the modulation current and the low current (lower
    /// threshold). The maximum low current, which bounds the low current, is shown only to a
    /// logged-in user.
    /// </summary>
    public class ModulationModeLevel2ControlMDPL : ModulationModeLevel2Control
    {
        private GUIUtils.CustomNumericTextBox tbModCurrent;
        private GUIUtils.CustomNumericTextBox tbLowCurrent;
        private GUIUtils.CustomNumericTextBox tbMaxLowCurrent;

        public ModulationModeLevel2ControlMDPL(Laser l, bool loggedIn)
            : base(l, loggedIn)
        {
            Name = "ModulationModeLevel2ControlMDPL";
            tbModCurrent = AddRow("tbModCurrent", "Mod. Current", "mA", tbModCurrent_KeyPress);
            tbLowCurrent = AddRow("tbLowCurrent", "Low Current", "mA", tbLowCurrent_KeyPress);
            if (loggedIn && laser.CommandAvailable(CommandId.SetMaximumLowerThreshold, loggedIn))
            {
                tbMaxLowCurrent = AddRow("tbMaxLowCurrent", "Max Low Current", "mA", tbMaxLowCurrent_KeyPress);
            }

            laser.GetLaserModCurrent();
            laser.GetLaserModLowerThreashold();
            laser.GetLaserModMaximumLowerThreashold();
        }

        /// <summary>
        /// The base constructor subscribes before the rows above exist, so each box is checked for
        /// null.
        /// </summary>
        protected override void ShowValue(CommandId id)
        {
            base.ShowValue(id);
            switch (id)
            {
                case CommandId.GetModulationCurrent:
                    if (tbModCurrent != null)
                        tbModCurrent.Text = laser.LaserModCurrent.ToString("0.0", new CultureInfo("en-US"));
                    break;
                case CommandId.GetLowerThreshold:
                    if (tbLowCurrent != null)
                        tbLowCurrent.Text = laser.LaserModLth.ToString("0.0", new CultureInfo("en-US"));
                    break;
                case CommandId.GetMaximumLowerThreshold:
                    if (tbMaxLowCurrent != null)
                        tbMaxLowCurrent.Text = laser.LaserModMlth.ToString("0.0", new CultureInfo("en-US"));
                    break;
            }
        }

        private void tbModCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            Commit(e, tbModCurrent, laser.SetLaserModCurrent, laser.GetLaserModCurrent,
                () => "Modulation current should be at least the low current (" + laser.LaserModLth + " mA).");
        }

        private void tbLowCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The low current may exceed neither the modulation current nor the maximum low current.
            Commit(e, tbLowCurrent, v => v <= laser.LaserModCurrent && laser.SetLaserModLowerThreashold(v), laser.GetLaserModLowerThreashold,
                () => "Low current should be between 0 and " + Math.Min(laser.LaserModCurrent, laser.LaserModMlth) + " mA.");
        }

        private void tbMaxLowCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            Commit(e, tbMaxLowCurrent, laser.SetLaserModMaximumLowerThreashold, laser.GetLaserModMaximumLowerThreashold,
                () => "Maximum low current should be 0 mA or more.");
        }
    }
}
