// Stand-in for DevExpress.XtraCharts (DevExpress can't be had): written from EvleLin's callers, drawn with plain GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// The list of series shown in legend, drawn in the diagram's top-right corner.
    /// </summary>
    public class Legend
    {
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }

        public Color BackColor { get; set; }

        public RectangleIndents Margins { get; } = new RectangleIndents { All = 4 };

        public Size MarkerSize { get; set; } = new Size(12, 8);

        public string Name { get; set; }

        public DefaultBoolean Visibility { get; set; }
    }

    /// <summary>
    /// Kept only: the stand-in draws no crosshair.
    /// </summary>
    public class CrosshairOptions
    {
        public Color ArgumentLineColor { get; set; }

        public LineStyle ArgumentLineStyle { get; } = new LineStyle();

        public CrosshairMousePosition CommonLabelPosition { get; set; }

        public Color CrosshairLabelBackColor { get; set; }

        public bool ShowArgumentLabels { get; set; }

        public bool ShowGroupHeaders { get; set; }

        public Color ValueLineColor { get; set; }

        public LineStyle ValueLineStyle { get; } = new LineStyle();
    }

    public class CrosshairMousePosition
    {
        public int OffsetY { get; set; }
    }

    /// <summary>
    /// Arguments of <see cref="ChartControl.CustomDrawCrosshair"/>, which the stand-in never raises (it draws no crosshair).
    /// </summary>
    public class CustomDrawCrosshairEventArgs : EventArgs
    {
        public IEnumerable<CrosshairAxisLabelElement> CrosshairAxisLabelElements { get; }

        public IEnumerable<CrosshairElementGroup> CrosshairElementGroups { get; }
    }

    public class CrosshairElementGroup
    {
        public IEnumerable<CrosshairElement> CrosshairElements { get; }
    }

    public class CrosshairElement
    {
        public CrosshairAxisLabelElement AxisLabelElement { get; }

        public CrosshairLabelElement LabelElement { get; }

        public CrosshairLineElement LineElement { get; }
    }

    public class CrosshairAxisLabelElement
    {
        public object AxisValue { get; }

        public Color BackColor { get; set; }

        public string Text { get; set; }
    }

    public class CrosshairLabelElement
    {
        public Color MarkerColor { get; }
    }

    public class CrosshairLineElement
    {
        public Color Color { get; set; }
    }
}
