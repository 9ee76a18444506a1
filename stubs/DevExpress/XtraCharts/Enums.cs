// Stand-in for DevExpress.XtraCharts (DevExpress can't be had): written from EvleLin's callers, drawn with plain GDI+.
namespace DevExpress.XtraCharts
{
    public enum AnnotationConnectorStyle
    {
        None
    }

    public enum AxisAlignment
    {
        Near,
        Far
    }

    /// <summary>
    /// Values as GDI+'s System.Drawing.Drawing2D.DashStyle.
    /// </summary>
    public enum DashStyle
    {
        Solid,
        Dash,
        Dot
    }

    public enum DateTimeGridAlignment
    {
        Second,
        Minute
    }

    public enum DateTimeMeasureUnit
    {
        Second
    }

    public enum DockCorner
    {
        RightBottom
    }

    public enum FillMode
    {
        Empty
    }

    public enum LegendAlignmentHorizontal
    {
        Right
    }

    public enum ScaleBreakStyle
    {
        Straight
    }

    public enum ScaleType
    {
        Numerical,
        DateTime
    }

    public enum ShapeKind
    {
        Rectangle
    }
}
