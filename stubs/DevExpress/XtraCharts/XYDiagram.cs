// Stand-in for DevExpress.XtraCharts (DevExpress can't be had): written from EvleLin's callers, drawn with plain GDI+.
using System;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// The plot area with its argument axis (X) and value axis (Y), both linear.
    /// </summary>
    public class XYDiagram : ChartElement
    {
        public XYDiagram()
        {
            AxisX = Own(new AxisX());
            AxisY = Own(new AxisY());
        }

        public AxisX AxisX { get; }

        public AxisY AxisY { get; }

        public XYDiagramDefaultPane DefaultPane { get; } = new XYDiagramDefaultPane();

        public RectangleIndents Margins { get; } = new RectangleIndents();

        /// <summary>
        /// The plot area in the chart's client coordinates.
        /// </summary>
        internal Rectangle Bounds
        {
            get { return Chart == null ? Rectangle.Empty : Chart.CalcLayout().Diagram; }
        }

        public ControlCoordinates DiagramToPoint(double argument, double value)
        {
            var r = Bounds;
            return new ControlCoordinates(new Point((int)AxisX.Scale(r).ToPixel(argument), (int)AxisY.Scale(r).ToPixel(value)));
        }

        public ControlCoordinates DiagramToPoint(DateTime argument, double value)
        {
            return DiagramToPoint(argument.ToOADate(), value);
        }

        public DiagramCoordinates PointToDiagram(Point p)
        {
            var r = Bounds;
            if (!r.Contains(p))
                return new DiagramCoordinates(true, 0);
            return new DiagramCoordinates(false, AxisX.Scale(r).FromPixel(p.X));
        }
    }

    public class XYDiagramDefaultPane
    {
        public double Weight { get; set; }
    }

    /// <summary>
    /// A point of the chart's client area, as returned by <see cref="XYDiagram.DiagramToPoint(double, double)"/>.
    /// </summary>
    public class ControlCoordinates
    {
        internal ControlCoordinates(Point point)
        {
            Point = point;
        }

        public Point Point { get; }
    }

    /// <summary>
    /// Axis values at a client point; empty outside the plot area.
    /// </summary>
    public class DiagramCoordinates
    {
        internal DiagramCoordinates(bool isEmpty, double numericalArgument)
        {
            IsEmpty = isEmpty;
            NumericalArgument = numericalArgument;
        }

        public bool IsEmpty { get; }

        public double NumericalArgument { get; }
    }

    public class RectangleIndents
    {
        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public int All
        {
            set { Left = Top = Right = Bottom = value; }
        }
    }

    public class RectangularBorder
    {
        public DefaultBoolean Visibility { get; set; }
    }
}
