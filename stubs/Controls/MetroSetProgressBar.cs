// Stand-in for the third-party MetroSet_UI progress bar (MetroSetProgressBar and the enums its
// users set). Only the members the project's files use: a bar filled from Minimum to Value out of
// Maximum, horizontally or vertically, in the given colours (the Disabled ones while disabled).
// The theme settings (Style, IsDerivedStyle, StyleManager, ThemeAuthor, ThemeName) are kept only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MetroSet_UI.Enums
{
    public enum ProgressOrientation { Horizontal, Vertical }

    public enum Style { Light, Dark, Custom }
}

namespace MetroSet_UI.Controls
{
    public class MetroSetProgressBar : Control
    {
        private int _value;
        private int _minimum;
        private int _maximum = 100;
        private Enums.ProgressOrientation _orientation;
        private Color _progressColor = Color.FromArgb(65, 177, 225);
        private Color _backgroundColor = Color.FromArgb(238, 238, 238);
        private Color _borderColor = Color.FromArgb(238, 238, 238);

        public MetroSetProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public int Value
        {
            get { return _value; }
            set { _value = Math.Max(_minimum, Math.Min(_maximum, value)); Invalidate(); }
        }

        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; if (_value < value) _value = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; if (_value > value) _value = value; Invalidate(); }
        }

        public Enums.ProgressOrientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; Invalidate(); }
        }

        public Color ProgressColor
        {
            get { return _progressColor; }
            set { _progressColor = value; Invalidate(); }
        }

        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public Color DisabledProgressColor { get; set; } = Color.FromArgb(120, 65, 177, 225);
        public Color DisabledBackColor { get; set; } = Color.FromArgb(238, 238, 238);
        public Color DisabledBorderColor { get; set; } = Color.FromArgb(238, 238, 238);

        public Enums.Style Style { get; set; }
        public bool IsDerivedStyle { get; set; }
        /// <summary>
        /// Typed as object here, so any value is accepted and nothing reads it; in MetroSet_UI this
        /// property takes the library's StyleManager component, which applies its theme to the
        /// control.
        /// </summary>
        public object StyleManager { get; set; }
        public string ThemeAuthor { get; set; }
        public string ThemeName { get; set; }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var back = Enabled ? _backgroundColor : DisabledBackColor;
            var fill = Enabled ? _progressColor : DisabledProgressColor;
            var border = Enabled ? _borderColor : DisabledBorderColor;
            var rect = new Rectangle(0, 0, Width - 1, Height - 1);
            using (var b = new SolidBrush(back))
                e.Graphics.FillRectangle(b, rect);

            int range = _maximum - _minimum;
            float part = range > 0 ? (float)(_value - _minimum) / range : 0f;
            Rectangle done = _orientation == Enums.ProgressOrientation.Horizontal
                ? new Rectangle(0, 0, (int)(rect.Width * part), rect.Height)
                : new Rectangle(0, rect.Height - (int)(rect.Height * part), rect.Width, (int)(rect.Height * part));
            using (var b = new SolidBrush(fill))
                e.Graphics.FillRectangle(b, done);
            using (var p = new Pen(border))
                e.Graphics.DrawRectangle(p, rect);
        }
    }
}
