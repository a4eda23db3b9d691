// Stand-in for the .NET Framework charting library (System.Windows.Forms.DataVisualization.Charting):
// Mono 6.8's build of it throws NotImplementedException as soon as a chart area or series is added.
// Only the members the project's charts (ILog, CalibrateOpo) use. It draws the first chart area:
// its axes with labels and titles, and each of its series' points scaled to the axis range
// (Minimum/Maximum when set, else the data's), joined as a line (Line) or as marks (Point),
// and a legend of the series shown in it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point = 0, Line = 3 }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    /// <summary>A collection that redraws its chart when it changes.</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        internal Action Changed = () => { };

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        public T this[string name] =>
            this.FirstOrDefault(e => e.Name == name) ?? throw new ArgumentException("No chart element named '" + name + "'.");
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
    }

    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend : ChartNamedElement
    {
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
        public Color Color { get; set; } = Color.Empty;
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint { XValue = xValue, YValues = new[] { yValue } });
            return Count - 1;
        }
    }

    public class Series : ChartNamedElement
    {
        public string ChartArea { get; set; } = "";
        /// <summary>
        /// New series default to Point in this stub; in the charting library a new series defaults
        /// to Column.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Point;
        public string Legend { get; set; } = "";
        public int BorderWidth { get; set; } = 1;
        public bool IsVisibleInLegend { get; set; } = true;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] Palette = { Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Firebrick };

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; } = new ChartNamedElementCollection<ChartArea>();
        public ChartNamedElementCollection<Legend> Legends { get; } = new ChartNamedElementCollection<Legend>();
        public ChartNamedElementCollection<Series> Series { get; } = new ChartNamedElementCollection<Series>();
        /// <summary>
        /// This stub only keeps annotations and never draws them, unlike the charting library,
        /// which draws each annotation in the collection.
        /// </summary>
        public Collection<object> Annotations { get; } = new Collection<object>();

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartAreas.Changed = Legends.Changed = Invalidate;
            Series.Changed = () =>
            {
                foreach (var s in Series)
                    s.Points.Changed = Invalidate;
                Invalidate();
            };
        }

        public void BeginInit() { }

        public void EndInit() => Invalidate();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0)
                return;
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Only the first chart area is drawn here, while the charting library draws every
            // chart area in the collection.
            var area = ChartAreas[0];
            var series = Series.Where(s => s.ChartArea == area.Name || s.ChartArea == "").ToList();
            var points = series.SelectMany(s => s.Points).ToList();
            Range(area.AxisX, points.Select(p => p.XValue), out double x0, out double x1);
            Range(area.AxisY, points.Select(p => p.YValues[0]), out double y0, out double y1);

            var font = Font;
            int lh = font.Height;
            string widest = Enumerable.Range(0, 6).Select(i => Label(area.AxisY, y0 + (y1 - y0) * i / 5))
                .OrderByDescending(s => s.Length).First();
            int left = lh + 6 + (int)g.MeasureString(widest, font).Width;
            var plot = Rectangle.FromLTRB(left, lh, Width - lh * 2, Height - lh * 2 - 8);
            if (plot.Width <= 0 || plot.Height <= 0)
                return;
            Func<double, float> sx = v => (float)(plot.Left + (v - x0) / (x1 - x0) * plot.Width);
            Func<double, float> sy = v => (float)(plot.Bottom - (v - y0) / (y1 - y0) * plot.Height);

            using (var grid = new Pen(Color.Gainsboro))
            using (var text = new SolidBrush(ForeColor))
            {
                var right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
                var center = new StringFormat { Alignment = StringAlignment.Center };
                for (int i = 0; i <= 5; i++)
                {
                    double xv = x0 + (x1 - x0) * i / 5, yv = y0 + (y1 - y0) * i / 5;
                    g.DrawLine(grid, sx(xv), plot.Top, sx(xv), plot.Bottom);
                    g.DrawLine(grid, plot.Left, sy(yv), plot.Right, sy(yv));
                    g.DrawString(Label(area.AxisX, xv), font, text, sx(xv), plot.Bottom + 3, center);
                    g.DrawString(Label(area.AxisY, yv), font, text, plot.Left - 3, sy(yv), right);
                }
                g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
                g.DrawString(area.AxisX.Title, font, text, plot.Left + plot.Width / 2f, plot.Bottom + lh + 6, center);
                var state = g.Save();
                g.TranslateTransform(2, plot.Top + plot.Height / 2f);
                g.RotateTransform(-90);
                g.DrawString(area.AxisY.Title, font, text, 0, 0, center);
                g.Restore(state);

                int legendY = plot.Top + 2;
                g.SetClip(plot);
                for (int i = 0; i < series.Count; i++)
                {
                    var s = series[i];
                    var color = Palette[i % Palette.Length];
                    var xy = s.Points.Select(p => new PointF(sx(p.XValue), sy(p.YValues[0]))).ToArray();
                    if (s.ChartType == SeriesChartType.Line && xy.Length > 1)
                        using (var pen = new Pen(color, s.BorderWidth))
                            g.DrawLines(pen, xy);
                    if (s.ChartType == SeriesChartType.Point)
                        for (int j = 0; j < xy.Length; j++)
                        {
                            var c = s.Points[j].Color.IsEmpty ? color : s.Points[j].Color;
                            using (var mark = new SolidBrush(c))
                                g.FillEllipse(mark, xy[j].X - 3, xy[j].Y - 3, 6, 6);
                        }
                    // Legend entries are drawn inside the top right of the plot here. The charting
                    // library by default docks the legend outside the chart area, on the right.
                    if (s.IsVisibleInLegend && Legends.Any(l => l.Name == s.Legend))
                    {
                        using (var swatch = new SolidBrush(color))
                            g.FillRectangle(swatch, plot.Right - 70, legendY + 3, 8, 8);
                        g.DrawString(s.Name, font, text, plot.Right - 58, legendY);
                        legendY += lh;
                    }
                }
                g.ResetClip();
            }
        }

        /// <summary>The axis range: Minimum and Maximum where set, else the data's (0..1 without data).</summary>
        static void Range(Axis axis, IEnumerable<double> values, out double min, out double max)
        {
            var v = values.ToList();
            // Unset bounds take the data's exact minimum and maximum here. The charting library
            // instead rounds automatic bounds out to whole intervals and, by default, starts the Y
            // axis at zero.
            min = !double.IsNaN(axis.Minimum) ? axis.Minimum : v.Count > 0 ? v.Min() : 0;
            max = !double.IsNaN(axis.Maximum) ? axis.Maximum : v.Count > 0 ? v.Max() : 1;
            if (max <= min)
                max = min + 1;
        }

        static string Label(Axis axis, double value) => value.ToString(axis.LabelStyle.Format);
    }
}
