// Stand-in for DevExpress.XtraCharts (DevExpress can't be had): written from EvleLin's callers, drawn with plain GDI+.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public abstract class Annotation : ChartElement
    {
        private AnnotationAnchorPoint _anchorPoint;
        private bool _visible = true;

        protected Annotation()
        {
            _anchorPoint = Own(new ChartAnchorPoint());
        }

        public string Name { get; set; }

        public AnnotationAnchorPoint AnchorPoint
        {
            get { return _anchorPoint; }
            set { Set(ref _anchorPoint, Own(value)); }
        }

        public Color BackColor { get; set; }

        public RectangularBorder Border { get; } = new RectangularBorder();

        public AnnotationConnectorStyle ConnectorStyle { get; set; }

        public RectangleIndents Padding { get; } = new RectangleIndents { All = 4 };

        public ShapeKind ShapeKind { get; set; }

        public AnnotationShapePosition ShapePosition { get; set; } = new RelativePosition(0, 0);

        public bool Visible
        {
            get { return _visible; }
            set { Set(ref _visible, value); }
        }

        /// <summary>
        /// Annotations are drawn in ascending ZOrder.
        /// </summary>
        public int ZOrder { get; set; }
    }

    /// <summary>
    /// A box of text, drawn in the chart's font and fore color.
    /// </summary>
    public class TextAnnotation : Annotation
    {
        private string _text;

        public TextAnnotation()
        {
        }

        public TextAnnotation(string name)
        {
            Name = name;
        }

        public string Text
        {
            get { return _text; }
            set { Set(ref _text, value); }
        }

        /// <summary>
        /// The width in pixels of the text and its padding.
        /// </summary>
        public int Width
        {
            get { return Size.Width; }
        }

        internal Font Font
        {
            get { return Chart?.Font ?? Control.DefaultFont; }
        }

        internal Size Size
        {
            get
            {
                var text = TextRenderer.MeasureText(_text ?? "", Font);
                return new Size(text.Width + Padding.Left + Padding.Right, text.Height + Padding.Top + Padding.Bottom);
            }
        }
    }

    public abstract class AnnotationAnchorPoint : ChartElement
    {
    }

    /// <summary>
    /// Anchored to the chart itself, at its top-left corner.
    /// </summary>
    public class ChartAnchorPoint : AnnotationAnchorPoint
    {
    }

    /// <summary>
    /// Anchored at axis values of the diagram.
    /// </summary>
    public class PaneAnchorPoint : AnnotationAnchorPoint
    {
        public PaneAnchorPoint()
        {
            AxisXCoordinate = Own(new AxisCoordinate());
            AxisYCoordinate = Own(new AxisCoordinate());
        }

        public AxisCoordinate AxisXCoordinate { get; }

        public AxisCoordinate AxisYCoordinate { get; }
    }

    public class AxisCoordinate : ChartElement
    {
        private object _axisValue;

        public object AxisValue
        {
            get { return _axisValue; }
            set { Set(ref _axisValue, value); }
        }
    }

    public abstract class AnnotationShapePosition
    {
    }

    /// <summary>
    /// Docked in the diagram's right-bottom corner, inside the indents.
    /// </summary>
    public class FreePosition : AnnotationShapePosition
    {
        public DockCorner DockCorner { get; set; }

        public RectangleIndents InnerIndents { get; } = new RectangleIndents();
    }

    /// <summary>
    /// Centered at a distance from the anchor, at an angle in degrees counter-clockwise from the right.
    /// </summary>
    public class RelativePosition : AnnotationShapePosition
    {
        public RelativePosition(double angle, double connectorLength)
        {
            Angle = angle;
            ConnectorLength = connectorLength;
        }

        internal double Angle { get; }

        internal double ConnectorLength { get; }
    }
}
