/*
 * Windows Forms controls shared across the GUI. CustomNumericTextBox filters keys to numeric input
 * and keeps a confirmed value that Enter updates and focus loss restores. It can also highlight
 * itself when its text differs from a backing value. CustomUserControl paints a rounded, bordered
 * background on every Paint event, and CustomTextBox adds a helper that appends a line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace belvoRix.GUIUtils
{
    public class CustomNumericTextBox : TextBox
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Setting Text from code also makes it the confirmed value, so it survives the next focus
        /// loss.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                confirmedValue = value;
            }
        }
        /// <summary>
        /// Last accepted text, set by Enter or by the Text setter and restored when focus is lost,
        /// so anything typed without pressing Enter is discarded.
        /// </summary>
        private string confirmedValue = "";

        public CustomNumericTextBox()
        {
            DoubleBuffered = true;

            InitializeComponent();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Going through the Text setter leaves confirmedValue unchanged here, because it
            // writes the same value back.
            Text = confirmedValue;
            base.OnLostFocus(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // The en-US format fixes the decimal separator to '.' and the negative sign to '-',
            // whatever the system culture.
            var numberFormatInfo = new CultureInfo("en-US").NumberFormat;
            string decimalSeparator = numberFormatInfo.NumberDecimalSeparator;
            string negativeSign = numberFormatInfo.NegativeSign;

            // A comma is rewritten to '.' before the checks, so both keys type a decimal point.
            if (e.KeyChar == ',')
                e.KeyChar = '.';

            string keyInput = e.KeyChar.ToString();

            // Only single keys are checked, not their position, so text such as '-1.2.3' or '1-2'
            // can be typed and later fails to parse.
            if (Char.IsDigit(e.KeyChar) ||             // Digits are OK
                 keyInput.Equals(decimalSeparator) ||  // Decimal separator is OK
                 keyInput.Equals(negativeSign) ||      // Negative sign is OK
                 e.KeyChar == '\b')                    // Backspace key is OK
            {
                // Do nothing
            }
            else if (e.KeyChar == '\r') // confirm
            {
                confirmedValue = Text;
            }
            else if (AllowSpace && e.KeyChar == ' ') // Space Key is OK
            {
                // Do nothing
            }
            else
            {
                // Swallow this invalid key
                e.Handled = true;
            }
        }

        public int IntValue
        {
            // int.Parse uses the current culture and rejects a decimal point, so '1.5' or an empty
            // box throws FormatException.
            get { return int.Parse(Text); }
        }

        public decimal DecimalValue
        {
            // Parses with en-US to match the '.' accepted while typing, so '12.50' gives 12.50m.
            get { return decimal.Parse(Text, new CultureInfo("en-US")); }
        }

        public bool AllowSpace { get; set; }

        /// <summary>
        /// Light blue marks a value that differs from the backing value, as in CustomNumericUpDown.
        /// </summary>
        public void Highlight()
        {
            BackColor = Color.FromArgb(204, 238, 255);
        }

        public void Unhighlight()
        {
            BackColor = Color.White;
        }

        /// <summary>
        /// Compares as CustomNumericUpDown.HighlightIfNotEqualTo does, trailing zeros and dots
        /// trimmed.
        /// </summary>
        public void HighlightIfNotEqualTo(string backingValue)
        {
            if (CustomNumericUpDown.TrimFraction(Text) != CustomNumericUpDown.TrimFraction(backingValue))
                Highlight();
            else
                Unhighlight();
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

    public class CustomUserControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        public CustomUserControl()
        {
            InitializeComponent();

            // Default corner radius, in pixels, for the painted outline.
            RoundCorners = 10;
        }
        
        public int RoundCorners { get; set; }


        private void CustomUserControl_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            
            // With the default radius of 10, each corner arc sits in a 20 x 20 box. For a 200 x
            // 100 control, the right arcs start at x = 179 and the bottom arcs at y = 79, which
            // keeps the outline one pixel inside the right and bottom edges.
            int arc = (RoundCorners * 2);
            int diameter = (RoundCorners * 2);

            int x = 0;
            int x2 = Width - (arc + 1);
            int y = 0;
            int y2 = Height - (diameter + 1);
            

            GraphicsPath path = new GraphicsPath();

            Brush brushBorder = new SolidBrush(ThemeColors.AlvemexBlue());
            Pen pen = new Pen(brushBorder, 3);
            Brush brushBack = new SolidBrush(SystemColors.Control);


            // Arcs run clockwise from the top-left corner at 180, 270, 0 and 90 degrees.
            // CloseAllFigures joins them with straight edges into the rounded rectangle that is
            // filled and then outlined with a 3-pixel pen.
            path.AddArc(x, y, arc, diameter, 180, 90);
            path.AddArc(x2, y, arc, diameter, 270, 90);
            path.AddArc(x2, y2, arc, diameter, 360, 90);
            path.AddArc(x, y2, arc, diameter, 90, 90);
            path.CloseAllFigures();
            e.Graphics.FillPath(brushBack, path);
            e.Graphics.DrawPath(pen, path);
            
            // The path, brushes and pen are created on each paint and released here.
            path?.Dispose();
            brushBorder?.Dispose();
            pen?.Dispose();
            brushBack?.Dispose();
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
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.DoubleBuffered = true;
            this.Name = "CustomUserControl";
            this.Paint += new PaintEventHandler(this.CustomUserControl_Paint);
            this.ResumeLayout(false);
        }
    }

    public class CustomTextBox : TextBox
    {
        private System.ComponentModel.IContainer components;

        public CustomTextBox()
        {
            DoubleBuffered = true;

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Appends the text and a line break.</summary>
        public void AppendLine(string text)
        {
            AppendText(text + System.Environment.NewLine);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
