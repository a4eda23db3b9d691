// Stand-in for the chart control of System.Windows.Forms.DataVisualization, whose Mono build
// throws NotImplementedException for chart areas, series and initialisation. Only the members that
// the programs call are here, written from those callers: a chart of named areas and series whose
// points are drawn as a line or as dots on axes scaled to Minimum/Maximum (or to the data).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line }

    /// <summary>A collection whose items can also be found by name.</summary>
    public class NamedCollection<T> : Collection<T> where T : class
    {
        private readonly Func<T, string> _name;

        internal NamedCollection(Func<T, string> name) { _name = name; }

        public T this[string name]
        {
            get { return this.FirstOrDefault(i => _name(i) == name) ?? throw new ArgumentException("No item named " + name); }
        }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        /// <summary>NaN: taken from the data.</summary>
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
    }

    public class ChartArea
    {
        public string Name { get; set; } = "";
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public string Name { get; set; } = "";
    }

    public class Annotation
    {
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public Color Color { get; set; } = Color.Empty;
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public void AddXY(double xValue, double yValue)
        {
            Add(new DataPoint { XValue = xValue, YValues = new[] { yValue } });
        }
    }

    public class Series
    {
        public string Name { get; set; } = "";
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public int BorderWidth { get; set; } = 1;
        public bool IsVisibleInLegend { get; set; } = true;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class Chart : Control, ISupportInitialize
    {
        public NamedCollection<ChartArea> ChartAreas { get; } = new NamedCollection<ChartArea>(a => a.Name);
        public NamedCollection<Legend> Legends { get; } = new NamedCollection<Legend>(l => l.Name);
        public NamedCollection<Series> Series { get; } = new NamedCollection<Series>(s => s.Name);
        public Collection<Annotation> Annotations { get; } = new Collection<Annotation>();

        public Chart()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0)
                return;
            ChartArea area = ChartAreas[0];
            Graphics g = e.Graphics;
            var plot = new Rectangle(50, 10, Math.Max(1, Width - 70), Math.Max(1, Height - 50));
            g.DrawRectangle(Pens.Black, plot);

            var points = Series.SelectMany(s => s.Points).ToList();
            double xMin = Limit(area.AxisX.Minimum, points.Select(p => p.XValue), Enumerable.Min);
            double xMax = Limit(area.AxisX.Maximum, points.Select(p => p.XValue), Enumerable.Max);
            double yMin = Limit(area.AxisY.Minimum, points.Select(p => p.YValues[0]), Enumerable.Min);
            double yMax = Limit(area.AxisY.Maximum, points.Select(p => p.YValues[0]), Enumerable.Max);
            if (xMax <= xMin) xMax = xMin + 1;
            if (yMax <= yMin) yMax = yMin + 1;

            g.DrawString(xMin.ToString(area.AxisX.LabelStyle.Format), Font, Brushes.Black, plot.Left, plot.Bottom + 2);
            g.DrawString(xMax.ToString(area.AxisX.LabelStyle.Format), Font, Brushes.Black, plot.Right - 30, plot.Bottom + 2);
            g.DrawString(area.AxisX.Title, Font, Brushes.Black, plot.Left + plot.Width / 2 - 30, plot.Bottom + 18);
            g.DrawString(yMax.ToString(area.AxisY.LabelStyle.Format), Font, Brushes.Black, 2, plot.Top);
            g.DrawString(yMin.ToString(area.AxisY.LabelStyle.Format), Font, Brushes.Black, 2, plot.Bottom - 12);
            g.DrawString(area.AxisY.Title, Font, Brushes.Black, 2, plot.Top + plot.Height / 2);

            foreach (Series series in Series)
            {
                PointF[] xy = series.Points.Select(p => new PointF(
                    (float)(plot.Left + (p.XValue - xMin) / (xMax - xMin) * plot.Width),
                    (float)(plot.Bottom - (p.YValues[0] - yMin) / (yMax - yMin) * plot.Height))).ToArray();
                using (var pen = new Pen(Color.SteelBlue, series.BorderWidth))
                {
                    if (series.ChartType == SeriesChartType.Line && xy.Length > 1)
                        g.DrawLines(pen, xy);
                    for (int i = 0; i < xy.Length; i++)
                    {
                        if (series.Points[i].Color != Color.Transparent)
                            g.FillEllipse(Brushes.SteelBlue, xy[i].X - 2, xy[i].Y - 2, 5, 5);
                    }
                }
            }
        }

        private static double Limit(double set, System.Collections.Generic.IEnumerable<double> values,
                                    Func<System.Collections.Generic.IEnumerable<double>, double> pick)
        {
            if (!double.IsNaN(set))
                return set;
            return values.Any() ? pick(values) : 0;
        }
    }
}
