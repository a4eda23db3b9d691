/*
 * A double-buffered NumericUpDown that turns light blue when its text differs from a given backing
 * value. The values are compared after trailing fractional zeros are trimmed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace belvoRix.GUIUtils
{
    public class CustomNumericUpDown : NumericUpDown
    {
        private System.ComponentModel.IContainer components = null;

        public CustomNumericUpDown()
        {
            DoubleBuffered = true;
            InitializeComponent();
        }

        public virtual void HighlightIfNotEqualTo(string backingValue)
        {
            // Trailing zeros and dots are trimmed on both sides, so "1.50" and "1.5" compare
            // equal. Zeros before the dot are kept, so "10" and "1" differ.
            if (TrimFraction(Text) != TrimFraction(backingValue))
            {
                BackColor = Color.FromArgb(204, 238, 255);
            }
            else
            {
                BackColor = Color.White;
            }
        }

        /// <summary>
        /// "2.000" loses its zeros to "2.", then its dot to "2"; "100" has no dot and stays as it
        /// is. A null value throws.
        /// </summary>
        internal static string TrimFraction(string value)
        {
            return value.IndexOf('.') >= 0 ? value.TrimEnd('0').TrimEnd('.') : value;
        }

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
            components = new System.ComponentModel.Container();
        }
    }
}
