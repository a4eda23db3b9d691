// Stand-in for the third-party CButtonLib control (no package registry serves it).
// A plain Button that keeps the shape properties the designers set and raises
// ClickButtonArea when it is clicked; it draws as an ordinary flat button.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CButtonLib
{
    public class DesignerRectTracker
    {
        public bool IsActive { get; set; }
        public RectangleF TrackerRectangle { get; set; }
    }

    public class CornersProperty
    {
        public short All { get; set; }
        public short UpperLeft { get; set; }
        public short UpperRight { get; set; }
        public short LowerLeft { get; set; }
        public short LowerRight { get; set; }
    }

    public class cFocalPoints
    {
        public float CenterPtX { get; set; } = 0.5F;
        public float CenterPtY { get; set; } = 0.5F;
        public float FocusPtX { get; set; }
        public float FocusPtY { get; set; }
    }

    public class CButton : Button
    {
        public enum eFillType { Solid, GradientLinear, GradientPath, NormalFilled }

        public delegate void ClickButtonAreaEventHandler(object Sender, MouseEventArgs e);
        public event ClickButtonAreaEventHandler ClickButtonArea;

        private Color _colorFillSolid = SystemColors.Control;

        public CButton()
        {
            FlatStyle = FlatStyle.Flat;
        }

        public CornersProperty Corners { get; } = new CornersProperty();
        public cFocalPoints FocalPoints { get; } = new cFocalPoints();
        public DesignerRectTracker CenterPtTracker { get; set; }
        public DesignerRectTracker FocusPtTracker { get; set; }
        public eFillType FillType { get; set; }
        public bool BorderShow { get; set; } = true;
        public bool TextShadowShow { get; set; }
        public Padding TextMargin { get; set; }

        public Color ColorFillSolid
        {
            get { return _colorFillSolid; }
            set { _colorFillSolid = value; BackColor = value; }
        }

        public Color BorderColor
        {
            get { return FlatAppearance.BorderColor; }
            set { FlatAppearance.BorderColor = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ClickButtonArea?.Invoke(this, new MouseEventArgs(MouseButtons.Left, 1, Width / 2, Height / 2, 0));
        }
    }
}
