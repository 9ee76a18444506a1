// Stand-in for DevExpress.XtraCharts (DevExpress can't be had): written from EvleLin's callers, drawn with plain GDI+.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// One plot of the chart: its points (given, or read from the chart's DataSource) drawn by its view.
    /// </summary>
    public class Series : ChartElement
    {
        private SeriesViewBase _view;
        private bool _showInLegend = true;
        private string _legendText;

        public Series()
        {
            Points = new ChartCollection<SeriesPoint>(this);
            _view = Own(new LineSeriesView());
        }

        public string Name { get; set; }

        public ChartCollection<SeriesPoint> Points { get; }

        /// <summary>
        /// The points drawn: read from the chart's DataSource through the data members when bound, else <see cref="Points"/>.
        /// </summary>
        public IList<SeriesPoint> ActualPoints
        {
            get
            {
                var list = Chart?.DataSource as IList;
                if (list == null || string.IsNullOrEmpty(ArgumentDataMember))
                    return Points;

                string[] valueMembers = (ValueDataMembersSerializable ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var points = new List<SeriesPoint>();
                for (int i = 0; i < list.Count; i++)
                {
                    object item = list[i];
                    var props = TypeDescriptor.GetProperties(item);
                    points.Add(new SeriesPoint(props[ArgumentDataMember].GetValue(item),
                        valueMembers.Select(m => Convert.ToDouble(props[m].GetValue(item))).ToArray()));
                }
                return points;
            }
        }

        public SeriesViewBase View
        {
            get { return _view; }
            set { Set(ref _view, Own(value)); }
        }

        public bool Visible { get; set; } = true;

        public bool ShowInLegend
        {
            get { return _showInLegend; }
            set { Set(ref _showInLegend, value); }
        }

        public string LegendText
        {
            get { return _legendText; }
            set { Set(ref _legendText, value); }
        }

        public string CrosshairLabelPattern { get; set; }

        public CrosshairTextOptions CrosshairTextOptions { get; } = new CrosshairTextOptions();

        public SideBySideBarSeriesLabel Label { get; set; }

        public string ArgumentDataMember { get; set; }

        public ScaleType ArgumentScaleType { get; set; }

        /// <summary>
        /// The value members, ';'-separated (a stock series: "Low;High;Open;Close").
        /// </summary>
        public string ValueDataMembersSerializable { get; set; }
    }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values)
        {
            Argument = argument;
            Values = values;
        }

        internal object Argument { get; }

        internal double[] Values { get; }
    }

    public abstract class SeriesViewBase : ChartElement
    {
        private Color _color;

        public Color Color
        {
            get { return _color; }
            set { Set(ref _color, value); }
        }

        internal abstract void Draw(Graphics g, IList<SeriesPoint> points, AxisScale x, AxisScale y, Color color);
    }

    public class LineSeriesView : SeriesViewBase
    {
        /// <summary>
        /// Kept only: lines are drawn without markers.
        /// </summary>
        public MarkerBase LineMarkerOptions { get; } = new MarkerBase();

        public LineStyle LineStyle { get; } = new LineStyle();

        internal override void Draw(Graphics g, IList<SeriesPoint> points, AxisScale x, AxisScale y, Color color)
        {
            var pixels = points.Where(p => p.Values.Length > 0)
                .Select(p => new PointF(x.ToPixel(ToInternal(p.Argument)), y.ToPixel(p.Values[0])))
                .ToArray();
            if (pixels.Length < 2)
                return;
            using (var pen = LineStyle.CreatePen(color))
                g.DrawLines(pen, pixels);
        }
    }

    /// <summary>
    /// Bars of low, high, open and close values (in that order).
    /// </summary>
    public abstract class FinancialSeriesViewBase : SeriesViewBase
    {
        /// <summary>
        /// Half the bar's width, in argument units (seconds on a date axis).
        /// </summary>
        public double LevelLineLength { get; set; } = 0.25;

        public int LineThickness { get; set; } = 1;

        internal override void Draw(Graphics g, IList<SeriesPoint> points, AxisScale x, AxisScale y, Color color)
        {
            using (var pen = new Pen(color, LineThickness))
            {
                foreach (var p in points.Where(p => p.Values.Length >= 4))
                {
                    double arg = ToInternal(p.Argument);
                    float px = x.ToPixel(arg);
                    float width = Math.Max(2, Math.Abs(x.ToPixel(arg + (p.Argument is DateTime ? LevelLineLength / 86400 : LevelLineLength)) - px));
                    g.DrawLine(pen, px, y.ToPixel(p.Values[0]), px, y.ToPixel(p.Values[1]));
                    DrawLevels(g, pen, px, width, y.ToPixel(p.Values[2]), y.ToPixel(p.Values[3]));
                }
            }
        }

        /// <summary>
        /// Draws the open and close levels of one bar, its high-low line being drawn.
        /// </summary>
        internal abstract void DrawLevels(Graphics g, Pen pen, float x, float width, float open, float close);
    }

    /// <summary>
    /// OHLC bars: open tick to the left, close tick to the right.
    /// </summary>
    public class StockSeriesView : FinancialSeriesViewBase
    {
        internal override void DrawLevels(Graphics g, Pen pen, float x, float width, float open, float close)
        {
            g.DrawLine(pen, x - width, open, x, open);
            g.DrawLine(pen, x, close, x + width, close);
        }
    }

    /// <summary>
    /// Candles: a body from open to close, filled when the close is below the open.
    /// </summary>
    public class CandleStickSeriesView : FinancialSeriesViewBase
    {
        internal override void DrawLevels(Graphics g, Pen pen, float x, float width, float open, float close)
        {
            var body = new RectangleF(x - width, Math.Min(open, close), 2 * width, Math.Max(1, Math.Abs(open - close)));
            // pixels grow downwards: close > open is a falling bar
            using (var brush = new SolidBrush(close > open ? pen.Color : Color.FromArgb(64, pen.Color)))
                g.FillRectangle(brush, body);
            g.DrawRectangle(pen, body.X, body.Y, body.Width, body.Height);
        }
    }

    public class LineStyle
    {
        public DashStyle DashStyle { get; set; }

        public LineJoin LineJoin { get; set; }

        public int Thickness { get; set; } = 1;

        internal Pen CreatePen(Color color)
        {
            // DashStyle's Solid, Dash, Dot have GDI+'s values
            return new Pen(color, Thickness) { DashStyle = (System.Drawing.Drawing2D.DashStyle)DashStyle, LineJoin = LineJoin };
        }
    }

    public class MarkerBase
    {
        public int Size { get; set; }
    }

    public class SideBySideBarSeriesLabel : ChartElement
    {
        public DefaultBoolean LineVisibility { get; set; }
    }

    public class CrosshairTextOptions
    {
        public Color TextColor { get; set; }
    }
}
