/*
 * A bold, transparent label whose text is built from a stored model name and wavelength. Each
 * setter, and every text change, rebuilds the text, adding the wavelength only when the name does
 * not already contain it. CloneLabel copies both fields into a fresh label.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;

namespace belvoRix
{
    public class CustomLaserModelTmLabel : System.Windows.Forms.Label
    {
        private string ModelName = "";
        private string ModelWavelength = "";

        public CustomLaserModelTmLabel()
        {
            this.AutoSize = true;
            this.BackColor = Color.Transparent;
            this.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = ThemeColors.AlvemexBlue();
        }

        public void SetModelName(string modelName)
        {
            ModelName = modelName;
            UpdateText();
        }

        public void SetModelWavelength(string wavelength)
        {
            ModelWavelength = wavelength;
            UpdateText();
        }

        private void UpdateText()
        {
            // Example: name "LX 405" and wavelength "405 nm" strip to "405", which the name
            // already contains, so Text stays "LX 405"; with "488 nm" it becomes "LX 405 488 nm".
            if (ModelWavelength.Length > 0)
            {
                // Remove the unit if it exists in wavelength
                string wavelengthValue = ModelWavelength.Replace(" nm", "");
                
                // Only display wavelength if it's not already in the model name
                if (!ModelName.Contains(wavelengthValue))
                {
                    this.Text = ModelName + " " + ModelWavelength;
                }
                else
                {
                    this.Text = ModelName;
                }
            }
            else
            {
                this.Text = ModelName;
            }
        }

        /// <summary>
        /// Text assigned from outside is overwritten by the composed text. The nested change stops
        /// because Text raises TextChanged only when the new value differs.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateText();
        }

        public CustomLaserModelTmLabel CloneLabel()
        {
            CustomLaserModelTmLabel newLabel = new CustomLaserModelTmLabel();
            newLabel.ModelName = this.ModelName;
            newLabel.ModelWavelength = this.ModelWavelength;
            newLabel.UpdateText();
            return newLabel;
        }
    }
}
