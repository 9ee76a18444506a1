// Stand-in for DevExpress.XtraCharts (DevExpress can't be had): written from EvleLin's callers, drawn with plain GDI+.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// A line across the diagram at one value of its axis, with a title beside it.
    /// </summary>
    public class ConstantLine : ChartElement
    {
        private object _axisValue;
        private Color _color;

        public ConstantLine()
        {
            Title = Own(new ConstantLineTitle());
        }

        public ConstantLine(string name, object axisValue) : this()
        {
            Name = name;
            _axisValue = axisValue;
        }

        public string Name { get; set; }

        public object AxisValue
        {
            get { return _axisValue; }
            set { Set(ref _axisValue, value); }
        }

        public string AxisValueSerializable
        {
            set { AxisValue = ParseValue(value); }
        }

        public Color Color
        {
            get { return _color; }
            set { Set(ref _color, value); }
        }

        public string LegendName { get; set; }

        public LineStyle LineStyle { get; } = new LineStyle();

        /// <summary>
        /// Drawn under the series rather than over them.
        /// </summary>
        public bool ShowBehind { get; set; }

        public bool ShowInLegend { get; set; }

        public ConstantLineTitle Title { get; }
    }

    public class ConstantLineTitle : ChartElement
    {
        private string _text;
        private Color _textColor;
        private bool _visible = true;

        public string Text
        {
            get { return _text; }
            set { Set(ref _text, value); }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set { Set(ref _textColor, value); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { Set(ref _visible, value); }
        }
    }

    /// <summary>
    /// A shaded band of the diagram between two values of its axis.
    /// </summary>
    public class Strip : ChartElement
    {
        private Color _color;
        private bool _visible = true;

        public Strip(string name, object minLimit, object maxLimit)
        {
            Name = name;
            MinLimit = minLimit;
            MaxLimit = maxLimit;
        }

        public string Name { get; }

        internal object MinLimit { get; }

        internal object MaxLimit { get; }

        public Color Color
        {
            get { return _color; }
            set { Set(ref _color, value); }
        }

        /// <summary>
        /// Kept only: a strip is filled plainly with its color.
        /// </summary>
        public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();

        public bool ShowInLegend { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set { Set(ref _visible, value); }
        }
    }

    public class RectangleFillStyle
    {
        public FillMode FillMode { get; set; }
    }

    /// <summary>
    /// A label with its own text at one value of an axis.
    /// </summary>
    public class CustomAxisLabel
    {
        public CustomAxisLabel()
        {
        }

        public CustomAxisLabel(string name, object axisValue)
        {
            Name = name;
            AxisValue = axisValue;
        }

        public string Name { get; set; }

        public object AxisValue { get; set; }

        public string AxisValueSerializable
        {
            set { AxisValue = ChartElement.ParseValue(value); }
        }
    }

    /// <summary>
    /// A range between two values left out of the axis.
    /// </summary>
    public class ScaleBreak
    {
        public ScaleBreak(string name, object edge1, object edge2)
        {
            Name = name;
            Edge1 = edge1;
            Edge2 = edge2;
        }

        public string Name { get; }

        public object Edge1 { get; }

        public object Edge2 { get; }
    }
}
