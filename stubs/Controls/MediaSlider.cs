// Stand-in for the third-party MediaSlider control (no package registry serves it).
// A horizontal slider: a track between Minimum and Maximum with a thumb at Value,
// dragged with the mouse (raising Scroll and ValueChanged). The display settings the
// designers set are kept; the track is drawn plainly.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MediaSlider
{
    public class MediaSlider : UserControl
    {
        public enum AnimateSpeed { Fast = 1, Normal = 5, Slow = 20 }
        public enum ButtonType { Round, RoundedRectInline, RoundedRectOverlap, PointerUpRight, PointerDownLeft, Hybrid, GlassInline, GlassOverlap }
        public enum FlyOutStyle { None, OnFocus, Persistant }
        public enum TickMode { Standard, Composite, Precision, LargeStepped }
        public enum TrackDrawMode { Full, NoTrack, WaveLength, Temp }
        public enum TrackType { Value, Progress }

        private float _value;
        private int _minimum;
        private int _maximum = 10;

        public event ScrollEventHandler Scroll;
        public event EventHandler ValueChanged;

        public MediaSlider()
        {
            DoubleBuffered = true;
        }

        public bool Animated { get; set; }
        public float AnimationSize { get; set; }
        public AnimateSpeed AnimationSpeed { get; set; }
        public Color ButtonAccentColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public Color ButtonColor { get; set; } = Color.Gray;
        public uint ButtonCornerRadius { get; set; }
        public Size ButtonSize { get; set; } = new Size(10, 16);
        public ButtonType ButtonStyle { get; set; }
        public int LargeChange { get; set; }
        public int SmallChange { get; set; }
        /// <summary>
        /// Orientation is only stored here: TrackBounds, SetFromMouse and OnPaint always lay the
        /// track along the width and read the mouse's X, so a vertical setting has no effect, while
        /// the real control uses this property to stand vertically.
        /// </summary>
        public Orientation Orientation { get; set; }
        public bool ShowButtonOnHover { get; set; }
        public FlyOutStyle SliderFlyOut { get; set; }
        public bool SmoothScrolling { get; set; }
        public Color TickColor { get; set; }
        public TickStyle TickStyle { get; set; }
        public TickMode TickType { get; set; }
        public Color TrackBorderColor { get; set; }
        public int TrackDepth { get; set; }
        public Color TrackFillColor { get; set; } = Color.Blue;
        public Color TrackFillColor2 { get; set; }
        public Color TrackFillColor3 { get; set; }
        public int TrackHigherValue { get; set; }
        public int TrackLowerValue { get; set; }
        public TrackDrawMode TrackMode { get; set; }
        public bool TrackShadow { get; set; }
        public Color TrackShadowColor { get; set; }
        public TrackType TrackStyle { get; set; }

        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; Invalidate(); }
        }

        public float Value
        {
            get { return _value; }
            set
            {
                float v = Math.Max(_minimum, Math.Min(_maximum, value));
                if (v == _value) return;
                _value = v;
                Invalidate();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private Rectangle TrackBounds
        {
            get
            {
                int depth = Math.Max(4, TrackDepth);
                return new Rectangle(ButtonSize.Width / 2, (Height - depth) / 2, Math.Max(1, Width - ButtonSize.Width), depth);
            }
        }

        private void SetFromMouse(int x)
        {
            Rectangle t = TrackBounds;
            float f = Math.Max(0F, Math.Min(1F, (x - t.Left) / (float)t.Width));
            Value = _minimum + f * (_maximum - _minimum);
            Scroll?.Invoke(this, new ScrollEventArgs(ScrollEventType.ThumbTrack, (int)Value));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) SetFromMouse(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left) SetFromMouse(e.X);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle t = TrackBounds;
            using (var fill = new SolidBrush(TrackFillColor))
                e.Graphics.FillRectangle(fill, t);
            e.Graphics.DrawRectangle(Pens.DarkGray, t);
            int span = Math.Max(1, _maximum - _minimum);
            int x = t.Left + (int)((_value - _minimum) * t.Width / span) - ButtonSize.Width / 2;
            var thumb = new Rectangle(x, (Height - ButtonSize.Height) / 2, ButtonSize.Width, ButtonSize.Height);
            using (var b = new SolidBrush(ButtonColor.A == 0 ? Color.Gray : ButtonColor))
                e.Graphics.FillRectangle(b, thumb);
            e.Graphics.DrawRectangle(Pens.Black, thumb);
        }
    }
}
