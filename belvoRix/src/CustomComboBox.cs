/*
 * Double-buffered ComboBox that marks an instance as not implemented by giving it a beige
 * background. The color check runs once, in the constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace belvoRix
{
    public class CustomComboBox : ComboBox
    {
        public bool Implemented { get; set; }

        private IContainer components;

        public CustomComboBox()
        {
            base.DoubleBuffered = true;
            // Creates the container that Dispose releases later.
            InitializeComponent();

            // change the BackColor value if the combobox is not implemented yet
            if (!Implemented && BackColor != Color.Beige)
            {
                BackColor = Color.Beige;
            }
            else if (Implemented && BackColor != Control.DefaultBackColor)
            {
                BackColor = Control.DefaultBackColor;
            }
        }

        /// <summary>
        /// Releases the container created in InitializeComponent, then hands off to the base
        /// ComboBox disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
