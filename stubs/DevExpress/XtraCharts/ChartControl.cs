// Stand-in for DevExpress.XtraCharts (DevExpress can't be had): written from EvleLin's callers, drawn with plain GDI+.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// A chart painted with GDI+: an XY diagram with its axes, strips, constant lines, series, legend and annotations.
    /// Any change to them repaints it.
    /// </summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private const int Pad = 4;
        private const int TickLength = 4;
        private static readonly Color[] Palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.MediumOrchid };

        private readonly ChartRoot _root;
        private XYDiagram _diagram;
        private object _dataSource;

        public ChartControl()
        {
            _root = new ChartRoot(this);
            Series = new ChartCollection<Series>(_root);
            AnnotationRepository = new ChartCollection<Annotation>(_root);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        #region Events

        /// <summary>
        /// This control handles no mouse zooming or scrolling of the diagram, so the event is
        /// raised only through OnAxisVisualRangeChanged from axis code. DevExpress can also raise
        /// it as the user pans or zooms.
        /// </summary>
        public event EventHandler<AxisRangeChangedEventArgs> AxisVisualRangeChanged;

        /// <summary>
        /// Raised for each axis label as it is drawn.
        /// </summary>
        public event EventHandler<CustomDrawAxisLabelEventArgs> CustomDrawAxisLabel;

        /// <summary>
        /// Never raised: the stand-in draws no crosshair.
        /// </summary>
        public event EventHandler<CustomDrawCrosshairEventArgs> CustomDrawCrosshair;

        #endregion

        #region Properties

        public ChartCollection<Annotation> AnnotationRepository { get; }

        public RectangularBorder BorderOptions { get; } = new RectangularBorder();

        public CrosshairOptions CrosshairOptions { get; } = new CrosshairOptions();

        /// <summary>
        /// Designer-only (the designer writes null here).
        /// </summary>
        public new ControlBindingsCollection DataBindings { get; set; }

        /// <summary>
        /// A list of records the series read their points from (see <see cref="Series.ActualPoints"/>); list changes repaint.
        /// </summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                var old = _dataSource as IBindingList;
                if (old != null)
                    old.ListChanged -= DataSource_ListChanged;
                _dataSource = value;
                var list = value as IBindingList;
                if (list != null)
                    list.ListChanged += DataSource_ListChanged;
                OnElementChanged();
            }
        }

        public XYDiagram Diagram
        {
            get { return _diagram; }
            set
            {
                _diagram = value;
                if (value != null)
                    value.Owner = _root;
                OnElementChanged();
            }
        }

        public Legend Legend { get; } = new Legend();

        public bool RuntimeHitTesting { get; set; }

        public ChartCollection<Series> Series { get; }

        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set
            {
                Series.Clear();
                Series.AddRange(value);
            }
        }

        public Series SeriesTemplate { get; } = new Series();

        #endregion

        #region Methods

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnElementChanged();
        }

        public void RefreshData()
        {
            Invalidate();
        }

        /// <summary>
        /// Hit testing here reports only the plot area, an axis's label band or an axis title,
        /// using the same layout as painting, whatever RuntimeHitTesting holds. DevExpress hit info
        /// can also report series, points, the legend and annotations; this one never does.
        /// </summary>
        public ChartHitInfo CalcHitInfo(int x, int y)
        {
            var p = new Point(x, y);
            var d = _diagram;
            if (d == null)
                return new ChartHitInfo(p, false, null, null);

            var l = CalcLayout();
            Axis2D axis = l.AxisX.Contains(p) ? d.AxisX : l.AxisY.Contains(p) ? (Axis2D)d.AxisY : null;
            AxisTitle title = l.TitleX.Contains(p) ? d.AxisX.Title : l.TitleY.Contains(p) ? d.AxisY.Title : null;
            return new ChartHitInfo(p, l.Diagram.Contains(p), axis, title);
        }

        internal void OnElementChanged()
        {
            if (IsHandleCreated)
                Invalidate();
        }

        internal void OnAxisVisualRangeChanged(Axis2D axis)
        {
            AxisVisualRangeChanged?.Invoke(this, new AxisRangeChangedEventArgs(axis));
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnElementChanged();
        }

        #endregion

        #region Layout

        /// <summary>
        /// Where the plot area, the axes' labels and their titles lie in the client area.
        /// </summary>
        internal sealed class ChartLayout
        {
            public Rectangle Diagram, AxisX, AxisY, TitleX, TitleY;
        }

        internal ChartLayout CalcLayout()
        {
            var l = new ChartLayout();
            var r = ClientRectangle;
            r.Inflate(-Pad, -Pad);
            var d = _diagram;
            if (d == null)
            {
                l.Diagram = r;
                return l;
            }

            if (d.AxisX.Title.IsVisible)
            {
                int h = d.AxisX.Title.Font.Height;
                l.TitleX = new Rectangle(r.Left, r.Bottom - h, r.Width, h);
                r.Height -= h;
            }
            int labelsHeight = d.AxisX.Label.Font.Height + TickLength;
            r.Height = Math.Max(1, r.Height - labelsHeight);

            bool far = d.AxisY.Alignment == AxisAlignment.Far;
            if (d.AxisY.Title.IsVisible)
            {
                int w = d.AxisY.Title.Font.Height;
                l.TitleY = new Rectangle(far ? r.Right - w : r.Left, r.Top, w, r.Height);
                r.Width -= w;
                if (!far)
                    r.X += w;
            }
            int labelsWidth = TickLength + d.AxisY.GetLabels(d.AxisY.Scale(r))
                .Select(i => TextRenderer.MeasureText(i.Text, d.AxisY.Label.Font).Width).DefaultIfEmpty(0).Max();
            l.AxisY = new Rectangle(far ? r.Right - labelsWidth : r.Left, r.Top, labelsWidth, r.Height);
            r.Width = Math.Max(1, r.Width - labelsWidth);
            if (!far)
                r.X += labelsWidth;

            l.AxisX = new Rectangle(r.Left, r.Bottom, r.Width, labelsHeight);
            l.Diagram = r;
            return l;
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.Clear(BackColor);
            var d = _diagram;
            if (d == null)
                return;

            var l = CalcLayout();
            var r = l.Diagram;
            var x = d.AxisX.Scale(r);
            var y = d.AxisY.Scale(r);
            var xLabels = d.AxisX.GetLabels(x);
            var yLabels = d.AxisY.GetLabels(y);

            g.SetClip(r);
            foreach (var strip in d.AxisX.Strips.Where(s => s.Visible))
            {
                float left = x.ToPixel(ChartElement.ToInternal(strip.MinLimit)), right = x.ToPixel(ChartElement.ToInternal(strip.MaxLimit));
                using (var brush = new SolidBrush(strip.Color))
                    g.FillRectangle(brush, Math.Min(left, right), r.Top, Math.Abs(right - left), r.Height);
            }
            DrawGridLines(g, d.AxisX.GridLines, xLabels.Select(i => x.ToPixel(ChartElement.ToInternal(i.AxisValue))), r, true);
            DrawGridLines(g, d.AxisY.GridLines, yLabels.Select(i => y.ToPixel(ChartElement.ToInternal(i.AxisValue))), r, false);
            DrawConstantLines(g, d, x, y, r, true);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < Series.Count; i++)
            {
                if (Series[i].Visible)
                    Series[i].View.Draw(g, Series[i].ActualPoints, x, y, SeriesColor(i));
            }
            g.SmoothingMode = SmoothingMode.Default;

            DrawConstantLines(g, d, x, y, r, false);
            g.ResetClip();

            DrawAxes(g, d, l, x, y, xLabels, yLabels);
            DrawLegend(g, r);
            // Only text annotations are drawn, and any other annotation kind in the repository is
            // skipped, whereas DevExpress also draws image annotations.
            foreach (var a in AnnotationRepository.OfType<TextAnnotation>().Where(a => a.Visible).OrderBy(a => a.ZOrder))
                DrawAnnotation(g, a, AnnotationBounds(a, r));
        }

        private Color SeriesColor(int index)
        {
            var c = Series[index].View.Color;
            return c.IsEmpty ? Palette[index % Palette.Length] : c;
        }

        private static void DrawGridLines(Graphics g, GridLines lines, IEnumerable<float> at, Rectangle r, bool vertical)
        {
            if (!lines.Visible)
                return;
            using (var pen = lines.LineStyle.CreatePen(lines.Color.IsEmpty ? Color.LightGray : lines.Color))
            {
                foreach (float p in at)
                {
                    if (vertical)
                        g.DrawLine(pen, p, r.Top, p, r.Bottom);
                    else
                        g.DrawLine(pen, r.Left, p, r.Right, p);
                }
            }
        }

        /// <summary>
        /// Draws the constant lines shown behind the series or those over them: the argument axis's as vertical lines
        /// titled at the bottom, the value axis's as horizontal lines titled at the left.
        /// </summary>
        private void DrawConstantLines(Graphics g, XYDiagram d, AxisScale x, AxisScale y, Rectangle r, bool behind)
        {
            foreach (var c in d.AxisX.ConstantLines.Where(c => c.ShowBehind == behind))
            {
                float px = x.ToPixel(ChartElement.ToInternal(c.AxisValue));
                DrawConstantLine(g, c, new PointF(px, r.Top), new PointF(px, r.Bottom), new Point((int)px + 2, r.Bottom - Font.Height - 2));
            }
            foreach (var c in d.AxisY.ConstantLines.Where(c => c.ShowBehind == behind))
            {
                float py = y.ToPixel(ChartElement.ToInternal(c.AxisValue));
                DrawConstantLine(g, c, new PointF(r.Left, py), new PointF(r.Right, py), new Point(r.Left + 2, (int)py - Font.Height - 1));
            }
        }

        private void DrawConstantLine(Graphics g, ConstantLine c, PointF from, PointF to, Point titleAt)
        {
            using (var pen = c.LineStyle.CreatePen(c.Color.IsEmpty ? Color.Gray : c.Color))
                g.DrawLine(pen, from, to);
            if (c.Title.Visible)
                DrawText(g, c.Title.Text, Font, titleAt, c.Title.TextColor.IsEmpty ? ForeColor : c.Title.TextColor);
        }

        private void DrawAxes(Graphics g, XYDiagram d, ChartLayout l, AxisScale x, AxisScale y,
            List<AxisLabelItem> xLabels, List<AxisLabelItem> yLabels)
        {
            var r = l.Diagram;
            bool far = d.AxisY.Alignment == AxisAlignment.Far;
            int axisY = far ? r.Right : r.Left;
            using (var pen = new Pen(Color.FromArgb(160, ForeColor)))
            {
                g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                g.DrawLine(pen, axisY, r.Top, axisY, r.Bottom);

                // a label overlapping one drawn before it (custom labels come first) is left out
                var font = d.AxisX.Label.Font;
                var drawn = new List<Rectangle>();
                foreach (var item in xLabels)
                {
                    CustomDrawAxisLabel?.Invoke(this, new CustomDrawAxisLabelEventArgs(item));
                    float px = x.ToPixel(ChartElement.ToInternal(item.AxisValue));
                    var size = TextRenderer.MeasureText(item.Text, font);
                    var box = new Rectangle(Math.Max(0, Math.Min((int)px - size.Width / 2, ClientSize.Width - size.Width)), r.Bottom + TickLength, size.Width, size.Height);
                    if (drawn.Any(b => b.IntersectsWith(box)))
                        continue;
                    drawn.Add(box);
                    g.DrawLine(pen, px, r.Bottom, px, r.Bottom + TickLength);
                    DrawText(g, item.Text, font, box.Location, ForeColor);
                }

                font = d.AxisY.Label.Font;
                foreach (var item in yLabels)
                {
                    CustomDrawAxisLabel?.Invoke(this, new CustomDrawAxisLabelEventArgs(item));
                    float py = y.ToPixel(ChartElement.ToInternal(item.AxisValue));
                    g.DrawLine(pen, axisY, py, far ? axisY + TickLength : axisY - TickLength, py);
                    var size = TextRenderer.MeasureText(item.Text, font);
                    int left = far ? axisY + TickLength : axisY - TickLength - size.Width;
                    DrawText(g, item.Text, font, new Point(left, (int)py - size.Height / 2), ForeColor);
                }
            }

            if (d.AxisX.Title.IsVisible)
                TextRenderer.DrawText(g, d.AxisX.Title.Text, d.AxisX.Title.Font, l.TitleX, ForeColor, TextFormatFlags.HorizontalCenter);
            if (d.AxisY.Title.IsVisible)
            {
                // rotated a quarter turn, read bottom to top
                var state = g.Save();
                g.TranslateTransform(l.TitleY.Left, l.TitleY.Bottom);
                g.RotateTransform(-90);
                using (var brush = new SolidBrush(ForeColor))
                using (var format = new StringFormat { Alignment = StringAlignment.Center })
                    g.DrawString(d.AxisY.Title.Text, d.AxisY.Title.Font, brush, new RectangleF(0, 0, l.TitleY.Height, l.TitleY.Width), format);
                g.Restore(state);
            }
        }

        /// <summary>
        /// The series shown in legend, with a marker of their color, in the diagram's top-right corner.
        /// </summary>
        private void DrawLegend(Graphics g, Rectangle r)
        {
            if (Legend.Visibility == DefaultBoolean.False)
                return;
            var shown = Enumerable.Range(0, Series.Count).Where(i => Series[i].Visible && Series[i].ShowInLegend).ToList();
            if (shown.Count == 0)
                return;

            var marker = Legend.MarkerSize;
            int lineHeight = Math.Max(Font.Height, marker.Height) + 2;
            int width = shown.Max(i => TextRenderer.MeasureText(LegendText(Series[i]), Font).Width) + marker.Width + 10;
            var box = new Rectangle(r.Right - Legend.Margins.Right - width, r.Top + Legend.Margins.Top, width, lineHeight * shown.Count + 4);
            if (Legend.BackColor.A > 0)
            {
                using (var brush = new SolidBrush(Legend.BackColor))
                    g.FillRectangle(brush, box);
            }

            int top = box.Top + 2;
            foreach (int i in shown)
            {
                using (var brush = new SolidBrush(SeriesColor(i)))
                    g.FillRectangle(brush, box.Left + 3, top + (lineHeight - marker.Height) / 2, marker.Width, marker.Height);
                DrawText(g, LegendText(Series[i]), Font, new Point(box.Left + marker.Width + 6, top + (lineHeight - Font.Height) / 2), ForeColor);
                top += lineHeight;
            }
        }

        private static string LegendText(Series s)
        {
            return s.LegendText ?? s.Name ?? "";
        }

        /// <summary>
        /// An annotation's box: docked in the diagram's corner (<see cref="FreePosition"/>), else centered on its anchor
        /// (axis values of the diagram, or the chart's top-left corner) moved by its <see cref="RelativePosition"/>,
        /// kept inside the diagram or the chart.
        /// </summary>
        private Rectangle AnnotationBounds(TextAnnotation a, Rectangle diagram)
        {
            var size = a.Size;
            var free = a.ShapePosition as FreePosition;
            if (free != null)
                return new Rectangle(diagram.Right - free.InnerIndents.Right - size.Width, diagram.Bottom - free.InnerIndents.Bottom - size.Height, size.Width, size.Height);

            var area = ClientRectangle;
            var anchor = PointF.Empty;
            var pane = a.AnchorPoint as PaneAnchorPoint;
            if (pane != null && _diagram != null)
            {
                area = diagram;
                anchor = new PointF(_diagram.AxisX.Scale(diagram).ToPixel(ChartElement.ToInternal(pane.AxisXCoordinate.AxisValue)),
                    _diagram.AxisY.Scale(diagram).ToPixel(ChartElement.ToInternal(pane.AxisYCoordinate.AxisValue)));
            }
            // The box is moved from the anchor by ConnectorLength at Angle degrees, measured
            // counter-clockwise with Y growing downward, but no connector line is drawn back to
            // the anchor, unlike DevExpress. For example, an angle of 90 and a length of 20 centre
            // the box 20 pixels above its anchor before it is clamped into the area.
            var relative = a.ShapePosition as RelativePosition;
            if (relative != null)
            {
                double angle = relative.Angle * Math.PI / 180;
                anchor.X += (float)(relative.ConnectorLength * Math.Cos(angle));
                anchor.Y -= (float)(relative.ConnectorLength * Math.Sin(angle));
            }
            int left = (int)anchor.X - size.Width / 2, top = (int)anchor.Y - size.Height / 2;
            return new Rectangle(Math.Max(area.Left, Math.Min(left, area.Right - size.Width)),
                Math.Max(area.Top, Math.Min(top, area.Bottom - size.Height)), size.Width, size.Height);
        }

        private void DrawAnnotation(Graphics g, TextAnnotation a, Rectangle box)
        {
            if (a.BackColor.A > 0)
            {
                using (var brush = new SolidBrush(a.BackColor))
                    g.FillRectangle(brush, box);
            }
            if (a.Border.Visibility != DefaultBoolean.False)
            {
                using (var pen = new Pen(Color.FromArgb(160, ForeColor)))
                    g.DrawRectangle(pen, box.X, box.Y, box.Width - 1, box.Height - 1);
            }
            DrawText(g, a.Text, a.Font, new Point(box.Left + a.Padding.Left, box.Top + a.Padding.Top), ForeColor);
        }

        private static void DrawText(Graphics g, string text, Font font, Point at, Color color)
        {
            if (!string.IsNullOrEmpty(text))
                TextRenderer.DrawText(g, text, font, at, color);
        }

        #endregion

        /// <summary>
        /// Top of the chart's parts: a change below it repaints the chart.
        /// </summary>
        private sealed class ChartRoot : ChartElement
        {
            private readonly ChartControl _chart;

            public ChartRoot(ChartControl chart)
            {
                _chart = chart;
            }

            internal override ChartControl Chart
            {
                get { return _chart; }
            }
        }
    }

    public class AxisRangeChangedEventArgs : EventArgs
    {
        internal AxisRangeChangedEventArgs(Axis2D axis)
        {
            Axis = axis;
        }

        public Axis2D Axis { get; }
    }

    public class CustomDrawAxisLabelEventArgs : EventArgs
    {
        internal CustomDrawAxisLabelEventArgs(AxisLabelItem item)
        {
            Item = item;
        }

        public AxisLabelItem Item { get; }
    }

    /// <summary>
    /// What lies at a point of the chart: the plot area, an axis's labels, or an axis's title.
    /// </summary>
    public class ChartHitInfo
    {
        internal ChartHitInfo(Point hitPoint, bool inDiagram, Axis2D axis, AxisTitle axisTitle)
        {
            HitPoint = hitPoint;
            InDiagram = inDiagram;
            Axis = axis;
            AxisTitle = axisTitle;
        }

        public Point HitPoint { get; }

        public bool InDiagram { get; }

        public bool InAxis
        {
            get { return Axis != null; }
        }

        public Axis2D Axis { get; }

        public AxisTitle AxisTitle { get; }
    }
}
