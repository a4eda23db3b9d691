/*
 * Paints the control as a light-grey rounded rectangle with a grey one-pixel border, with corners
 * of radius RoundCorners. Each paint builds a path of four corner arcs, fills and outlines it,
 * then disposes every GDI object it created.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace belvoRix.GUIUtils
{
    public partial class SynotiaContainer : UserControl
    {
        private int RoundCorners { get; set; }
        private int LeftTabWidth { get; set; }
        /// <summary>
        /// Hides the base BorderStyle; the constructor sets the base one to None, so the painted
        /// outline is the only border.
        /// </summary>
        public new BorderStyle BorderStyle { get; set; }

        public SynotiaContainer()
        {
            InitializeComponent();

            RoundCorners = 5;
            LeftTabWidth = 25;
            base.BorderStyle = BorderStyle.None;
        }

        private void CustomUserControl_Paint(object sender, PaintEventArgs e)
        {
            SuspendLayout();

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // With RoundCorners 5, each corner arc sits in a 10 by 10 box.
            int xAxis = RoundCorners * 2;
            int yAxis = RoundCorners * 2;
            int lowYAxis = 0;
            // Width 200 gives 189, so the right arcs end at x 199, the last pixel column that can
            // be drawn.
            int highYAxis = Width - (xAxis + 1);

            GraphicsPath gPath = new GraphicsPath();

            Brush solidMenuBorderBrush = new SolidBrush(Color.FromArgb(177, 177, 177));
            Pen borderPen = new Pen(solidMenuBorderBrush, 1);

            Brush mainFillColor = new SolidBrush(Color.FromArgb(240, 240, 240));
            SolidBrush leftTabFillSolidBrush = null;

            GraphicsPath gPathLeftTab = null;

            // The arcs run from top-left to top-right, bottom-right and bottom-left, and
            // CloseAllFigures joins them with straight edges.
            gPath.AddArc(lowYAxis, lowYAxis, xAxis, yAxis, 180, 90);
            gPath.AddArc(highYAxis, lowYAxis, xAxis, yAxis, 270, 90);
            gPath.AddArc(highYAxis, Height - (yAxis + 1), xAxis, yAxis, 360, 90);
            gPath.AddArc(lowYAxis, Height - (yAxis + 1), xAxis, yAxis, 90, 90);
            gPath.CloseAllFigures();

            e.Graphics.FillPath(mainFillColor, gPath);
            e.Graphics.DrawPath(borderPen, gPath);

            if (gPath != null)
            {
                gPath.Dispose();
            }

            if (solidMenuBorderBrush != null)
            {
                solidMenuBorderBrush.Dispose();
            }

            if (borderPen != null)
            {
                borderPen.Dispose();
            }

            if (mainFillColor != null)
            {
                mainFillColor.Dispose();
            }

            if (leftTabFillSolidBrush != null)
            {
                leftTabFillSolidBrush.Dispose();
            }

            if (gPathLeftTab != null)
            {
                gPathLeftTab.Dispose();
            }

            ResumeLayout();
        }
    }
}
