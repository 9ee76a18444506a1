// Stand-in for DevExpress.XtraCharts (DevExpress can't be had): written from EvleLin's callers, drawn with plain GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// A linear axis of the diagram: its ranges, labels, grid lines, constant lines and strips.
    /// </summary>
    public abstract class Axis2D : ChartElement
    {
        protected Axis2D()
        {
            Title = Own(new AxisTitle());
            VisualRange = Own(new RangeBase());
            WholeRange = Own(new WholeRange());
            ConstantLines = new ChartCollection<ConstantLine>(this);
            CustomLabels = new ChartCollection<CustomAxisLabel>(this);
            ScaleBreaks = new ChartCollection<ScaleBreak>(this);
            Strips = new ChartCollection<Strip>(this);
        }

        public AxisAlignment Alignment { get; set; }

        public ChartCollection<ConstantLine> ConstantLines { get; }

        public ChartCollection<CustomAxisLabel> CustomLabels { get; }

        public DateTimeScaleOptions DateTimeScaleOptions { get; } = new DateTimeScaleOptions();

        public GridLines GridLines { get; } = new GridLines();

        public AxisLabel Label { get; } = new AxisLabel();

        public ScaleBreakOptions ScaleBreakOptions { get; } = new ScaleBreakOptions();

        /// <summary>
        /// Ranges left out of the axis (their size in pixels is kept only).
        /// </summary>
        public ChartCollection<ScaleBreak> ScaleBreaks { get; }

        public ChartCollection<Strip> Strips { get; }

        public AxisTitle Title { get; }

        public DefaultBoolean Visibility { get; set; }

        public string VisibleInPanesSerializable { get; set; }

        public RangeBase VisualRange { get; }

        public WholeRange WholeRange { get; }

        internal virtual bool IsDateTime
        {
            get { return false; }
        }

        /// <summary>
        /// The mapping of the visual range onto the plot area's side.
        /// </summary>
        internal abstract AxisScale Scale(Rectangle diagram);

        /// <summary>
        /// The internal values a point puts on this axis.
        /// </summary>
        internal abstract IEnumerable<double> DataValues(SeriesPoint point);

        /// <summary>
        /// An internal value back as the axis's kind (date or number).
        /// </summary>
        internal object FromInternal(double value)
        {
            return IsDateTime ? (object)DateTime.FromOADate(value) : value;
        }

        /// <summary>
        /// The range the visible series span plus 5 %, for a range left automatic.
        /// </summary>
        internal void CalcAutoRange(out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            if (Chart != null)
            {
                foreach (var v in Chart.Series.Where(s => s.Visible).SelectMany(s => s.ActualPoints).SelectMany(DataValues))
                {
                    min = Math.Min(min, v);
                    max = Math.Max(max, v);
                }
            }
            if (min > max)
            {
                min = 0;
                max = 1;
            }
            double margin = max > min ? (max - min) * 0.05 : 1;
            min -= margin;
            max += margin;
        }

        /// <summary>
        /// The labels within the visual range: custom labels of the axis's kind, and evenly stepped ones.
        /// </summary>
        internal List<AxisLabelItem> GetLabels(AxisScale scale)
        {
            var items = CustomLabels
                .Where(c => (c.AxisValue is DateTime) == IsDateTime && ToInternal(c.AxisValue) >= scale.Min && ToInternal(c.AxisValue) <= scale.Max)
                .Select(c => new AxisLabelItem(this, c.AxisValue, c.Name))
                .ToList();

            double step = GridStep(scale.Span, scale.Pixels);
            if (step > 0 && scale.Span / step < 500)
            {
                foreach (double v in scale.Ticks(step))
                {
                    object value = FromInternal(v);
                    items.Add(new AxisLabelItem(this, value, FormatLabel(value, step)));
                }
            }
            return items;
        }

        private double GridStep(double span, int pixels)
        {
            // dates step in seconds
            double unit = IsDateTime ? 1.0 / 86400 : 1;
            // Only Minute alignment scales the spacing here; every other DateTimeGridAlignment,
            // Hour and Day included, is taken as seconds, so GridSpacing 2 with Hour gives a
            // 2-second step. DevExpress steps in the alignment's own unit, which would be 2 hours.
            if (IsDateTime && !DateTimeScaleOptions.AutoGrid)
                return DateTimeScaleOptions.GridSpacing * (DateTimeScaleOptions.GridAlignment == DateTimeGridAlignment.Minute ? 60 : 1) * unit;

            double rough = span / unit / Math.Max(1, pixels / (this is AxisX ? 100 : 40));
            if (!(rough > 0))
                return 0;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double n = rough / mag;
            return (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * mag * unit;
        }

        private string FormatLabel(object value, double step)
        {
            if (!string.IsNullOrEmpty(Label.TextPattern))
                return FormatPattern(Label.TextPattern, value);
            // Date labels without a TextPattern always read H:mm:ss here, whatever the measure
            // unit or grid alignment, while DevExpress picks the label format to suit the
            // date-time measure unit.
            if (IsDateTime)
                return ((DateTime)value).ToString("H:mm:ss");
            return ((double)value).ToString(step >= 1 ? "#,0" : "#,0." + new string('0', (int)Math.Ceiling(-Math.Log10(step))));
        }

        /// <summary>
        /// Fills the "{A:format}" / "{V:format}" placeholders of a label pattern with the value.
        /// </summary>
        private static string FormatPattern(string pattern, object value)
        {
            return Regex.Replace(pattern, @"\{[AV](?::([^}]*))?\}", m => string.Format("{0:" + m.Groups[1].Value + "}", value));
        }
    }

    public class AxisX : Axis2D
    {
        internal override bool IsDateTime
        {
            get { return Chart != null && Chart.Series.Any(s => s.ArgumentScaleType == ScaleType.DateTime); }
        }

        internal override AxisScale Scale(Rectangle diagram)
        {
            return new AxisScale(VisualRange.MinValueInternal, VisualRange.MaxValueInternal, ScaleBreaks, diagram.Left, diagram.Right);
        }

        internal override IEnumerable<double> DataValues(SeriesPoint point)
        {
            return new[] { ToInternal(point.Argument) };
        }
    }

    public class AxisY : Axis2D
    {
        public AxisY()
        {
            GridLines.Visible = true;
        }

        internal override AxisScale Scale(Rectangle diagram)
        {
            return new AxisScale(VisualRange.MinValueInternal, VisualRange.MaxValueInternal, ScaleBreaks, diagram.Bottom, diagram.Top);
        }

        internal override IEnumerable<double> DataValues(SeriesPoint point)
        {
            return point.Values;
        }
    }

    /// <summary>
    /// Maps axis values to pixels along one side of the plot area, leaving the scale breaks out.
    /// </summary>
    internal sealed class AxisScale
    {
        private readonly double _min, _max, _from, _to;
        private readonly double[][] _breaks;

        public AxisScale(double min, double max, IEnumerable<ScaleBreak> breaks, double from, double to)
        {
            _breaks = breaks
                .Select(b => new[] { ChartElement.ToInternal(b.Edge1), ChartElement.ToInternal(b.Edge2) }.OrderBy(v => v).ToArray())
                .OrderBy(b => b[0])
                .ToArray();
            Min = min;
            Max = max;
            _min = Collapse(min);
            _max = Math.Max(Collapse(max), _min + 1e-9);
            _from = from;
            _to = to;
        }

        public double Min { get; }

        public double Max { get; }

        /// <summary>
        /// The span of the visual range less its breaks.
        /// </summary>
        public double Span
        {
            get { return _max - _min; }
        }

        public int Pixels
        {
            get { return (int)Math.Abs(_to - _from); }
        }

        public float ToPixel(double value)
        {
            // GDI+ fails on huge coordinates (strips reach to double.MaxValue)
            return (float)Math.Max(-1e6, Math.Min(1e6, _from + (Collapse(value) - _min) / (_max - _min) * (_to - _from)));
        }

        public double FromPixel(double pixel)
        {
            double value = _from == _to ? _min : _min + (pixel - _from) / (_to - _from) * (_max - _min);
            foreach (var b in _breaks)
            {
                if (value > b[0])
                    value += b[1] - b[0];
            }
            return value;
        }

        /// <summary>
        /// The multiples of the step within the range, none inside a break.
        /// </summary>
        public IEnumerable<double> Ticks(double step)
        {
            for (double n = Math.Ceiling(Min / step); n * step <= Max; n++)
            {
                var inBreak = _breaks.FirstOrDefault(b => n * step > b[0] && n * step < b[1]);
                if (inBreak != null)
                    n = Math.Ceiling(inBreak[1] / step) - 1;
                else
                    yield return n * step;
            }
        }

        /// <summary>
        /// Each break's whole span is taken out, so on this scale a break's two edges land on the
        /// same pixel. Breaks 10–20 and 30–40 turn 35 into 35 − 10 − 5 = 20. DevExpress instead
        /// leaves a gap of ScaleBreakOptions.SizeInPixels, drawn in the chosen break style.
        /// </summary>
        private double Collapse(double value)
        {
            double collapsed = value;
            foreach (var b in _breaks)
            {
                if (value > b[0])
                    collapsed -= Math.Min(value, b[1]) - b[0];
            }
            return collapsed;
        }
    }

    /// <summary>
    /// An axis range; left automatic (or unset) it spans the data. Setting a limit makes it manual.
    /// </summary>
    public class RangeBase : ChartElement
    {
        private bool _auto = true;
        private object _minValue, _maxValue;

        public bool Auto
        {
            get { return _auto; }
            set { Set(ref _auto, value); }
        }

        public bool AutoSideMargins { get; set; }

        public double SideMarginsValue { get; set; }

        public object MinValue
        {
            get { return _auto || _minValue == null ? Axis.FromInternal(AutoLimit(true)) : _minValue; }
            set { SetLimit(ref _minValue, value); }
        }

        public object MaxValue
        {
            get { return _auto || _maxValue == null ? Axis.FromInternal(AutoLimit(false)) : _maxValue; }
            set { SetLimit(ref _maxValue, value); }
        }

        public double MinValueInternal
        {
            get { return ToInternal(MinValue); }
        }

        public double MaxValueInternal
        {
            get { return ToInternal(MaxValue); }
        }

        public string MinValueSerializable
        {
            set { MinValue = ParseValue(value); }
        }

        public string MaxValueSerializable
        {
            set { MaxValue = ParseValue(value); }
        }

        private Axis2D Axis
        {
            get { return (Axis2D)Owner; }
        }

        private double AutoLimit(bool min)
        {
            double lo, hi;
            Axis.CalcAutoRange(out lo, out hi);
            return min ? lo : hi;
        }

        private void SetLimit(ref object field, object value)
        {
            field = value;
            _auto = false;
            Changed();
            if (Axis.VisualRange == this)
                Chart?.OnAxisVisualRangeChanged(Axis);
        }
    }

    public class WholeRange : RangeBase
    {
        public bool AlwaysShowZeroLevel { get; set; }
    }

    public class AxisTitle : ChartElement
    {
        private string _text;
        private Font _font = Control.DefaultFont;

        public string Text
        {
            get { return _text; }
            set { Set(ref _text, value); }
        }

        public Font Font
        {
            get { return _font; }
            set { Set(ref _font, value); }
        }

        public DefaultBoolean Visibility { get; set; }

        internal bool IsVisible
        {
            get { return Visibility == DefaultBoolean.True && !string.IsNullOrEmpty(_text); }
        }
    }

    public class AxisLabel
    {
        public Font Font { get; } = Control.DefaultFont;

        public ResolveOverlappingOptions ResolveOverlappingOptions { get; } = new ResolveOverlappingOptions();

        public string TextPattern { get; set; }
    }

    /// <summary>
    /// One label drawn on an axis; its text may be changed in <see cref="ChartControl.CustomDrawAxisLabel"/>.
    /// </summary>
    public class AxisLabelItem
    {
        internal AxisLabelItem(Axis2D axis, object axisValue, string text)
        {
            Axis = axis;
            AxisValue = axisValue;
            Text = text;
        }

        public Axis2D Axis { get; }

        public object AxisValue { get; }

        public string Text { get; set; }
    }

    public class GridLines
    {
        public Color Color { get; set; }

        public LineStyle LineStyle { get; } = new LineStyle();

        public bool Visible { get; set; }
    }

    public class DateTimeScaleOptions
    {
        public bool AutoGrid { get; set; } = true;

        public DateTimeGridAlignment GridAlignment { get; set; }

        public double GridSpacing { get; set; } = 1;

        public DateTimeMeasureUnit MeasureUnit { get; set; }

        /// <summary>
        /// AxisScale is built without this flag, so weekend dates keep their width on the scale,
        /// while DevExpress leaves non-working days out of the axis when WorkdaysOnly is set.
        /// </summary>
        public bool WorkdaysOnly { get; set; }
    }

    public class ScaleBreakOptions
    {
        public int SizeInPixels { get; set; }

        public ScaleBreakStyle Style { get; set; }
    }

    public class ResolveOverlappingOptions
    {
        public bool AllowRotate { get; set; }

        public bool AllowStagger { get; set; }
    }
}
