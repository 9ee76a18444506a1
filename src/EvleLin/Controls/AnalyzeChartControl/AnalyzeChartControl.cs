/*
 * A DevExpress XtraUserControl that draws a set of line plots and adds vertical "slice" lines, the
 * probability labels between them, and shaded strips. Callers load plots through SetGraphData and
 * add, move or remove slices. Mouse handlers turn drags on slices into OnSliceXMoved, drags in the
 * plot area into OnGraphShift (pan) and drags along the X axis into OnXAxisShift (zoom). Label
 * positioning depends on cached pixel corners of the plot area from StoreDiagramCoordinates, so
 * those corners must be refreshed after data or size changes and before any pixel conversion.
 * Label placement is queued with BeginInvoke so it runs after the chart has finished its current
 * layout.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using System.Collections.Generic;
using DevExpress.Utils;
using AnalyzerInterface;
using EvleLin.Controls.AnalyzeSlicesControl;

namespace EvleLin.Controls.AnalyzeChartControl
{
    public partial class AnalyzeChartControl : DevExpress.XtraEditors.XtraUserControl, InterfaceChartControl
    {
        /// <summary>
        /// Raised on each mouse move while a slice is dragged. It carries the slice's index in the
        /// X axis ConstantLines collection, which is insertion order and not sorted order, plus its
        /// new axis value.
        /// </summary>
        public event OnSliceXMovedEventHandler OnSliceXMoved;
        /// <summary>
        /// Fired when the user clicks on the graph and moves the graph sideways (pan)
        /// </summary>
        public event OnShiftEventHandler OnGraphShift;
        /// <summary>
        /// Fired when the user clicks on the bottom axis  and moves the axis sideways (zoom)
        /// </summary>
        public event OnShiftEventHandler OnXAxisShift;
        /// <summary>
        /// Classifies each mouse move. The drag states take priority over the hover states when
        /// MouseMove chooses one.
        /// </summary>
        private enum MouseOperation { None, DraggingSlice, Panning, Zooming, MovingOverSlice, MovingOverDiagram, MovingOverXAxisArea }
        /// <summary>
        /// int.MaxValue is a sentinel meaning no pan drag is active. Otherwise this holds the last
        /// mouse X in pixels, so each move reports only the change since the previous event.
        /// </summary>
        int _lastPanShift = int.MaxValue;
        /// <summary>
        /// Same sentinel scheme as _lastPanShift, but for dragging in the X axis area to zoom.
        /// </summary>
        int _lastZoomShift = int.MaxValue;
        /// <summary>
        /// Cursor saved by the first SetCursor call and put back by RestoreCursor. Null means
        /// nothing has been saved.
        /// </summary>
        Cursor _defCursor;
        /// <summary>
        /// Text shown in a probability label until a caller sets a value with
        /// SetProbabilityLabelText.
        /// </summary>
        private const string EmptyLabelText = "--%";
        /// <summary>
        /// Slice line being dragged with the left button. It is non-null only between a MouseDown
        /// on a slice and the matching MouseUp, or a move with the button released.
        /// </summary>
        private ConstantLine _draggedSlice = null;
        /// <summary>
        /// Kept so AddSliceLine can give new slice titles the color last derived from the
        /// background.
        /// </summary>
        private Color _slicesTextColor = Color.LightGray;
        /// <summary>
        /// Dashed horizontal line at Y = 0. It lives on the Y axis, so the slice code, which reads
        /// only X axis constant lines, never sees it.
        /// </summary>
        private ConstantLine ZeroLine;

        /// <summary>
        /// Pixel corners of the plot area, cached by StoreDiagramCoordinates and read by
        /// CustomDiagramToPoint and the capture rectangles. Stale values put labels and hit tests
        /// in the wrong place.
        /// </summary>
        private Point DiagramTopLeft, DiagramBottomRight;

        /// <summary>
        /// Prefix for probability text annotations titles.
        /// </summary>
        private const string ProbAnnotationPrefix = @"ProbLabel_";

        /// <summary>
        /// Runtime hit testing is turned on before the mouse handlers are attached because
        /// CalcHitInfo, used in the handlers, relies on it.
        /// </summary>
        public AnalyzeChartControl()
        {
            InitializeComponent();
            CreateZeroConstantLine();
            // must enable this as it affects mouse, snapping etc
            chartControl1.RuntimeHitTesting = true;
            chartControl1.MouseDown += chartControl1_MouseDown;
            chartControl1.MouseUp += chartControl1_MouseUp;
            chartControl1.MouseMove += chartControl1_MouseMove;
            chartControl1.CustomDrawCrosshair += ChartControl1_CustomDrawCrosshair;
            chartControl1.SizeChanged += ChartControl_SizeChanged;
            chartControl1.AxisVisualRangeChanged += ChartControl1_AxisVisualRangeChanged;
            chartControl1.BackColorChanged += ChartControl1_BackColorChanged;
        }

        /// <summary>
        /// Labels are addressed by their order in the annotation repository. With slices present
        /// there is one more label than slices, one per region between the axis ends and the
        /// slices. An index outside that range is ignored.
        /// </summary>
        public void SetProbabilityLabelText(int ind, string text)
        {
            var pls = GetProbabilityLabels().ToArray();
            if (!pls.IsValidIndex(ind))
                return;
            
            pls[ind].Text = text;
        }

        public void ResetProbabilityLabels()
        {
            // Resets every probability label to the placeholder. Positions and visibility are left
            // unchanged.
            GetProbabilityLabels().ToList().ForEach(ta => ta.Text = EmptyLabelText);
        }

        /// <summary>
        /// Number of plots on the graph.
        /// </summary>
        public int NumPlots
        {
            get { return chartControl1.Series.Count; }
        }

        public int NumVisiblePlots
        {
            get 
            {
                // Counts series that are both visible and have at least one point, so series
                // emptied by ClearData do not count.
                return chartControl1.Series.Where(s => s.Visible && s.ActualPoints.Count > 0).Count();
            }
        }

        /// <summary>
        /// Remove all loaded series from the graph.
        /// </summary>
        public void ClearData()
        {
            // Series are kept and only emptied and hidden from the legend, so SetGraphData can
            // fill them again by index.
            chartControl1.BeginInit();
            chartControl1.Series.BeginUpdate();
            foreach (Series ser in chartControl1.Series)
            {
                ser.Points.Clear();
                ser.ShowInLegend = false;
            }
            chartControl1.Series.EndUpdate();
            chartControl1.EndInit();
            chartControl1.Refresh();
        }

        /// <summary>
        /// True as soon as one visible series holds a point, with the same test as NumVisiblePlots.
        /// </summary>
        public bool HasData
        {
            get
            {
                return chartControl1.Series.Any(s => s.Visible && s.ActualPoints.Count > 0);
            }
        }

        /// <summary>
        /// Data for all sets is stored flat: set s, point p sits at index s * Points + p in XData,
        /// YData and ZData. ZData at a set's first point is read as an OLE date for the legend
        /// text. The chart must already hold at least gdata.Sets series, because series are reached
        /// by set index.
        /// </summary>
        public void SetGraphData(GraphData gdata, DateTime EndDate)
        {
            try
            {
                chartControl1.BeginInit();
                chartControl1.Series.BeginUpdate();
                foreach (Series ser in chartControl1.Series)
                {
                    ser.Points.Clear();
                    ser.ShowInLegend = false;
                }
                // Ranges are recomputed from the data only when the axis visual range is not in
                // Auto mode.
                bool autosetrangeX = !Diagram.AxisX.VisualRange.Auto;
                // X bounds come from the first set only: its first and last X values, so the X
                // data is expected in ascending order.
                double minPT = 0, maxPT = 0;
                bool autosetrangeY = !Diagram.AxisY.VisualRange.Auto;
                // Both Y bounds start at 0, so the computed range always includes zero. For
                // example, Y values 5 to 20 give a range of 0 to 20, and -3 to 8 gives -3 to 8.
                double minCNTR = 0, maxCNTR = 0;    // y

                for (int set = 0; set < gdata.Sets; set++)
                {
                    DateTime d0 = DateTime.FromOADate(gdata.ZData[set * gdata.Points]);
                    string label = PlotDescriptionFormatter.GetPlotDescription(set, d0, EndDate);

                    Series ser = chartControl1.Series[set];
                    ser.Points.BeginUpdate();
                    ser.ShowInLegend = true;
                    ser.LegendText = label;
                    ser.CrosshairLabelPattern = "{V:#.00}";
                    for (int pt = 0; pt < gdata.Points; pt++)
                    {
                        int z = set * gdata.Points + pt;    // linearized into 1-dim array
                        double xw = gdata.XData[z];
                        double yw = gdata.YData[z];
                        SeriesPoint p = new SeriesPoint(xw, yw);
                        ser.Points.Add(p);
                        if (autosetrangeX && set == 0 && pt == 0) minPT = xw;
                        if (autosetrangeX && set == 0 && pt == gdata.Points - 1) maxPT = xw;
                        if (autosetrangeY) minCNTR = Math.Min(minCNTR, yw);
                        if (autosetrangeY) maxCNTR = Math.Max(maxCNTR, yw);
                    }
                    ser.Points.EndUpdate();
                }
                if (autosetrangeX)
                {
                    Diagram.AxisX.VisualRange.MinValue = minPT;
                    Diagram.AxisX.VisualRange.MaxValue = maxPT;
                }
                if (autosetrangeY)
                {
                    Diagram.AxisY.VisualRange.MinValue = minCNTR;
                    Diagram.AxisY.VisualRange.MaxValue = maxCNTR;
                }
            }
            finally
            {
                // In the finally block so the update and init brackets opened above are closed
                // even if filling the series throws.
                chartControl1.Series.EndUpdate();
                chartControl1.EndInit();
            }
            chartControl1.Refresh();
            // Pixel corners are re-read after the refresh so that the deferred label positioning
            // converts with the new axis ranges.
            StoreDiagramCoordinates();

            DoPositionProbabilityLabels();
        }

        public void SetXAxisTitle(string s)
        {
            Diagram.AxisX.Title.Text = s;

            // Each call builds a new bold Font from the axis label font, so the title matches the
            // label face and size.
            Diagram.AxisX.Title.Font = new System.Drawing.Font(Diagram.AxisX.Label.Font, FontStyle.Bold);
        }

        public void SetYAxisTitle(string s)
        {
            Diagram.AxisY.Title.Text = s;

            Diagram.AxisY.Title.Font = new System.Drawing.Font(Diagram.AxisY.Label.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Plot indices at or beyond the series count are ignored.
        /// </summary>
        public void SetPlotColor(int plot, Color clr)
        {
            if (plot >= chartControl1.Series.Count)
                return;
            chartControl1.Series[plot].View.Color = clr;
        }

        /// <summary>
        /// Any earlier ITM or OTM shading is removed first, so only one shading mode is shown at a
        /// time.
        /// </summary>
        public void AddProbabilityShadeITM(double left, double right)
        {
            ClearProbabilityShade();
            var strip = new Strip("Probability ITM", left, right);
            strip.Visible = true;
            strip.ShowInLegend = false;
            // The shading color depends on background brightness; see GetProbabilityShadingColor.
            strip.Color = GetProbabilityShadingColor();
            strip.FillStyle.FillMode = FillMode.Empty;
            Diagram.AxisX.Strips.Add(strip);
        }

        /// <summary>
        /// OTM is the complement of [left, right]. It uses two strips that reach double.MinValue
        /// and double.MaxValue, so the shading covers everything outside the interval however the
        /// view is panned.
        /// </summary>
        public void AddProbabilityShadeOTM(double left, double right)
        {
            ClearProbabilityShade();
            // OTM below the strip
            var strip = new Strip("Probability OTM", double.MinValue, left);
            strip.Visible = true;
            strip.ShowInLegend = false;
            strip.Color = GetProbabilityShadingColor();
            strip.FillStyle.FillMode = FillMode.Empty;
            Diagram.AxisX.Strips.Add(strip);

            // OTM above the strip
            strip = new Strip("Probability OTM", right, double.MaxValue);
            strip.Visible = true;
            strip.ShowInLegend = false;
            strip.Color = GetProbabilityShadingColor();
            strip.FillStyle.FillMode = FillMode.Empty;
            Diagram.AxisX.Strips.Add(strip);
        }

        public void ClearProbabilityShade()
        {
            // Clears every strip on the X axis, not only those added by the probability methods.
            Diagram.AxisX.Strips.Clear();
        }

        /// <summary>
        /// Returns the new line as an opaque handle for RemoveSliceLine(object). The line's name is
        /// the count before adding, and its title shows X formatted "#,0.00", so 1234.5 shows as
        /// "1,234.50".
        /// </summary>
        public object AddSliceLine(double X, Color clr)
        {
            var countBeforeAdded = Diagram.AxisX.ConstantLines.Count;

            var cline = new ConstantLine((countBeforeAdded).ToString(), X);
            cline.Title.Text = X.ToString("#,0.00");
            cline.Color = clr;
            cline.Title.TextColor = _slicesTextColor;
            cline.ShowInLegend = false;
            Diagram.AxisX.ConstantLines.Add(cline);

            if (countBeforeAdded == 0)
            {
                // The first slice creates two regions, so it needs an extra label. Each later
                // slice adds one more region and one more label, which keeps labels equal to
                // slices plus one.
                CreateProbabilityLabel(0, EmptyLabelText, 0);
            }
            // New labels are created at X = 0. Their real positions are set by the queued
            // DoPositionProbabilityLabels call.
            CreateProbabilityLabel(0, EmptyLabelText, 0);

            DoPositionProbabilityLabels();

            return cline;
        }

        /// <summary>
        /// Remove the given slice.
        /// </summary>
        /// <param name="o">Slice object that was returned by <see cref="AddSliceLine"/>.</param>
        public void RemoveSliceLine(object o)
        {
            // The is-check is false for null as well, so null also raises ArgumentException.
            if (!(o is ConstantLine))
                throw new ArgumentException("Invalid slice object");

            ConstantLine cline = o as ConstantLine;
            Diagram.AxisX.ConstantLines.Remove(cline);

            // remove one probability label per removed slice, and the last one when no more slices
            var pr = GetProbabilityLabels().FirstOrDefault();
            if (pr != null)
                chartControl1.AnnotationRepository.Remove(pr);
 
            if (Diagram.AxisX.ConstantLines.Count == 0)
            {
                pr = GetProbabilityLabels().FirstOrDefault();
                if (pr != null)
                    chartControl1.AnnotationRepository.Remove(pr);
            }
            else
                DoPositionProbabilityLabels();
        }

        /// <summary>
        /// The index is into the ConstantLines collection in insertion order. Out-of-range indices
        /// are ignored.
        /// </summary>
        public void RemoveSliceLine(int index)
        {
            if (index < 0 || index >= Diagram.AxisX.ConstantLines.Count)
                return;

            var o = Diagram.AxisX.ConstantLines[index];
            
            RemoveSliceLine(o);
        }

        /// <summary>
        /// Uses the same insertion-order index as RemoveSliceLine(int). Every label is re-laid out,
        /// not only the two next to this slice.
        /// </summary>
        public void MoveSliceLine(int index, double X)
        {
            if (index < 0 || index >= Diagram.AxisX.ConstantLines.Count)
                return;

            var cline = Diagram.AxisX.ConstantLines[index];
            DoMoveConstantLine(cline, X);
            DoPositionProbabilityLabels();
        }

        /// <summary>
        /// Creates a constant horizontal line at zero as if it were an axis.
        /// </summary>
        private void CreateZeroConstantLine()
        {
            ZeroLine = new DevExpress.XtraCharts.ConstantLine();
            // The axis value is set through its serializable string form.
            ZeroLine.AxisValueSerializable = "0";
            ZeroLine.LegendName = "Default Legend";
            ZeroLine.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dash;
            ZeroLine.Name = "ZeroLine";
            // Drawn behind the series so the plot lines stay on top of the zero marker.
            ZeroLine.ShowBehind = true;
            ZeroLine.ShowInLegend = false;
            ZeroLine.Title.Visible = false;
            ZeroLine.LineStyle.Thickness = 1;
            Diagram.AxisY.ConstantLines.Add(ZeroLine);
        }

        private void ChartControl1_BackColorChanged(object sender, EventArgs e)
        {
            var c = this.chartControl1.BackColor;
            // The shade factor depends on whether the background is dark (brightness below 0.5) or
            // light, to keep gridlines visible against either.
            var cc = c.GetBrightness() < 0.5 ? c.Shade(0.7f) : c.Shade(0.4f);
            // Alpha 64 makes the gridlines partly transparent over the background.
            var gridColor = Color.FromArgb(64, cc.R, cc.G, cc.B);
            // Diagram can be null, for example if the chart has no XY diagram yet, so axis colors
            // are only set when it exists.
            if (Diagram != null)
            {
                Diagram.AxisX.GridLines.Color = gridColor;
                Diagram.AxisY.GridLines.Color = gridColor;
                cc = c.GetBrightness() < 0.5 ? c.Shade(0.6f) : c.Shade(0.5f);
                var zerolineColor = Color.FromArgb(255, cc.R, cc.G, cc.B);
                ZeroLine.Color = zerolineColor;
            }

            // The slice title color is derived from the background on every change, whether or not
            // Diagram exists.
            SetSlicesTextColor(c.Shade(1f));
        }

        private void SetSlicesTextColor(Color c)
        {
            // Stored before the null check so that lines added later still pick up this color.
            _slicesTextColor = c;
            if (Diagram == null)
                return;

            foreach (var cline in Diagram.AxisX.ConstantLines.OfType<ConstantLine>())
            {
                cline.Title.TextColor = c;
            }
        }

        private void ChartControl_SizeChanged(object sender, EventArgs e)
        {
            // The order matters: data refresh, then new pixel corners, then label layout that
            // depends on those corners.
            chartControl1.RefreshData();
            StoreDiagramCoordinates();
            DoPositionProbabilityLabels();
        }

        private void ChartControl1_AxisVisualRangeChanged(object sender, AxisRangeChangedEventArgs e)
        {
            // Only Y range changes move labels, because labels sit at the top of the Y range. X
            // changes are handled where the range is set.
            if (e.Axis == Diagram.AxisY)
            {
                SetLabelsY();
            }
        }

        /// <summary>
        /// Converts the given x and y to a location on the screen drawing area by appyling the linear 
        /// transformation from chart units to screen drawing area coordinates.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        Point CustomDiagramToPoint(double x, double y)
        {
            // Linear map from axis units to pixels using the cached corners. With X range 0..100
            // over pixels 50..450, x = 25 maps to 50 + 25 × (400 / 100) = 150. Y is inverted, so
            // the top of the range maps to the top pixel.
            double diagWidth = (double)Diagram.AxisX.VisualRange.MaxValueInternal - (double)Diagram.AxisX.VisualRange.MinValueInternal;
            double diagHeight = (double)Diagram.AxisY.VisualRange.MaxValueInternal - (double)Diagram.AxisY.VisualRange.MinValueInternal;
            
            int ssW = DiagramBottomRight.X - DiagramTopLeft.X;
            int ssH = DiagramBottomRight.Y - DiagramTopLeft.Y;

            int xloc = (int)(DiagramTopLeft.X + ((double)x - (double)Diagram.AxisX.VisualRange.MinValueInternal) * (ssW / diagWidth));
            int yloc = (int)(DiagramTopLeft.Y + ((double)Diagram.AxisY.VisualRange.MaxValueInternal - (double)y) * (ssH / diagHeight));
            
            return new Point(xloc, yloc);
        }

        /// <summary>
        /// Do after anything that changes the DiagramToPoint conversions, or before use of <see cref="CustomDiagramToPoint"/>.
        /// </summary>
        void StoreDiagramCoordinates()
        {
            // Top-left is (min X, max Y) and bottom-right is (max X, min Y), because screen Y
            // grows downward.
            DiagramTopLeft = this.Diagram.DiagramToPoint(
                (double)Diagram.AxisX.VisualRange.MinValueInternal, (double)Diagram.AxisY.VisualRange.MaxValueInternal).Point;
            
            DiagramBottomRight = this.Diagram.DiagramToPoint(
                (double)Diagram.AxisX.VisualRange.MaxValueInternal, (double)Diagram.AxisY.VisualRange.MinValueInternal).Point;
        }

        void SetLabelsY()
        {
            // Each label's Y anchor is set to the current top of the Y range, so the labels stay
            // along the top edge after a vertical range change.
            var y = GetLabelY();
            foreach (var pr in GetProbabilityLabels())
            {
                ((AxisCoordinate)((PaneAnchorPoint)(pr.AnchorPoint)).AxisYCoordinate).AxisValue = y;
            }
        }

        Color GetProbabilityShadingColor()
        {
            // On a light background (brightness above 0.5) a faint black is used, and on a dark
            // one a slightly stronger white.
            if (this.chartControl1.BackColor.GetBrightness() > 0.5)
                return Color.FromArgb(30, 0, 0, 0);
            else
                return Color.FromArgb(50, 255, 255, 255);
        }

        void DoMoveConstantLine(ConstantLine cl, double X)
        {
            cl.AxisValue = X;
            // The title is rewritten with the same "#,0.00" format used by AddSliceLine.
            cl.Title.Text = X.ToString("#,0.00");
        }

        private XYDiagram Diagram
        {
            get
            {
                // Null when the chart's diagram is not an XYDiagram, which callers such as
                // MouseDown check for.
                return chartControl1.Diagram as XYDiagram;
            }
        }

        private void ChartControl1_CustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
        {
            foreach (CrosshairAxisLabelElement element in e.CrosshairAxisLabelElements)
            {
                // Crosshair axis labels show the value with two decimals, using the "n2" number
                // format.
                element.Text = String.Format("{0:n2}", element.AxisValue);
            }

            foreach (CrosshairElementGroup group in e.CrosshairElementGroups)
            {
                foreach (CrosshairElement element in group.CrosshairElements)
                {
                    // Access the common properties of the element.
                    Color c = element.LabelElement.MarkerColor;
                    element.LineElement.Color = c;
                    element.AxisLabelElement.BackColor = c;
                }
            }
        }

        private double GetLabelY()
        {
            return (double)Diagram.AxisY.VisualRange.MaxValueInternal;
        }

        /// <summary>
        /// Like <see cref="PositionProbabilityLabels(ConstantLine)"/> but called after the drawing thread has finished.
        /// </summary>
        /// <param name="cl">The constant line just moved</param>
        void DoPositionProbabilityLabels(ConstantLine cl)
        {
            // Both deferred variants do nothing until the window handle exists, because
            // BeginInvoke needs one. Positioning is then left to a later call.
            if (IsHandleCreated)
                BeginInvoke(new Action<ConstantLine>(PositionProbabilityLabels), cl);
        }

        /// <summary>
        /// Like <see cref="PositionProbabilityLabels()"/> but called after the drawing thread has finished.
        /// </summary>
        void DoPositionProbabilityLabels()
        {
            // Queued with BeginInvoke so it runs after the current message, once the chart has
            // applied the change that triggered it.
            if (IsHandleCreated)
                BeginInvoke(new Action(PositionProbabilityLabels));
        }

        /// <summary>
        /// Called after a slice is moved, to position the two ProbabilityLabels before and after this 
        /// slice, if possible.
        /// </summary>
        /// <param name="cl">The constant line just moved</param>
        void PositionProbabilityLabels(ConstantLine cl)
        {
            // Slices are sorted by position, so when the dragged slice is at sorted index i, the
            // regions on either side are labels i and i + 1.
            var clines = GetSlicesByLocationAsc().ToArray();
            int ind = clines.FindIndex(c => c == cl);
            if (ind == -1)
                return; // error case tho

            var prs = GetProbabilityLabels().ToArray();
            // Both neighbor labels must exist; this needs at least i + 2 labels.
            if (ind >= prs.Length - 1)
                return; // in case it can't show all the prob labels required, stop this comp. now

            var pr1 = prs[ind];
            var pr2 = prs[ind + 1];

            // lower and upper bounds for current slice
            double lower;
            // The outermost slices use the visible axis ends as the outer bounds of their regions.
            if (ind == 0)
                lower = (double)Diagram.AxisX.VisualRange.MinValue;
            else
                lower = (double)clines[ind - 1].AxisValue;
            double upper;
            if (ind == clines.Length - 1)
                upper = (double)Diagram.AxisX.VisualRange.MaxValue;
            else
                upper = (double)clines[ind + 1].AxisValue;

            double midCurrent = (double)cl.AxisValue;
            double mid1 = lower + (midCurrent - lower) / 2.0;
            // Each label goes at the middle of its region. With lower 0, slice 40 and upper 100,
            // labels go at 20 and 70.
            double mid2 = midCurrent + (upper - midCurrent) / 2.0;

            ((AxisCoordinate)((PaneAnchorPoint)(pr1.AnchorPoint)).AxisXCoordinate).AxisValue = mid1;
            // A label whose region is narrower on screen than the label is hidden instead of
            // overlapping the lines.
            pr1.Visible = IsEnoughRoomToDisplay(lower, midCurrent, pr1);

            ((AxisCoordinate)((PaneAnchorPoint)(pr2.AnchorPoint)).AxisXCoordinate).AxisValue = mid2;
            pr2.Visible = IsEnoughRoomToDisplay(midCurrent, upper, pr2);
        }

        /// <summary>
        /// From the slice positions, calculate the mid-point of slices, and position annotations at these mid-points.
        /// </summary>
        void PositionProbabilityLabels()
        {
            // lower and upper bounds for min and max whole range 
            double lowerRange = (double)Diagram.AxisX.VisualRange.MinValue;
            double upperRange = (double)Diagram.AxisX.VisualRange.MaxValue;

            // The bounds are built as [axis min, sorted slices, axis max], giving one region per
            // pair of neighbors. With min 0, slices 30 and 60, and max 90, labels go at 15, 45 and
            // 75.
            var sliceVals = GetSlicesByLocationAsc().Select(c => (double)c.AxisValue);
            var valsIncTermsOfRange = new List<double>();
            valsIncTermsOfRange.Add(lowerRange);
            valsIncTermsOfRange.AddRange(sliceVals);
            valsIncTermsOfRange.Add(upperRange);

            var pls = GetProbabilityLabels().ToArray();
            // Regions without a matching label are skipped, so a shortage of labels does not
            // throw.
            for (int ind = 0; ind < valsIncTermsOfRange.Count - 1; ++ind)
            {
                double lower = valsIncTermsOfRange[ind];
                double upper = valsIncTermsOfRange[ind + 1];
                double mid = lower + (upper - lower) / 2.0;

                if (ind < pls.Length)
                {
                    // For the first region the room check measures from axis value 0, not from
                    // lowerRange.
                    var pl = pls[ind];
                    ((AxisCoordinate)((PaneAnchorPoint)(pl.AnchorPoint)).AxisXCoordinate).AxisValue = mid;
                    pl.Visible = IsEnoughRoomToDisplay(ind == 0 ? 0 : lower, upper, pl);
                }
            }
        }

        /// <summary>
        /// Will the given bar <paramref name="ta"/> fit between the two slice lines at x1 and x2 with a 4 pixel gap?
        /// </summary>
        bool IsEnoughRoomToDisplay(double x1, double x2, TextAnnotation ta)
        {
            // Only the X pixels matter, so both points use the same Y. The result is the pixel gap
            // plus 4, compared with the annotation width: slices at pixels 100 and 160 allow a
            // label up to 64 pixels wide.
            var left = CustomDiagramToPoint(x1, (double)Diagram.AxisY.VisualRange.MaxValue);
            var right = CustomDiagramToPoint(x2, (double)Diagram.AxisY.VisualRange.MaxValue);
            return ta.Width <= Math.Abs(right.X - left.X + 4);
        }

        /// <summary>
        /// Gets all slice lines ordered by ascending axis location
        /// </summary>
        /// <returns></returns>
        IEnumerable<ConstantLine> GetSlicesByLocationAsc()
        {
            // Sorting by AxisValue gives spatial order, which can differ from insertion order once
            // slices are dragged past each other.
            return Diagram.AxisX.ConstantLines.OfType<ConstantLine>()
                .OrderBy(c => c.AxisValue);
        }

        /// <summary>
        /// Gets all probability text annotations.
        /// </summary>
        /// <returns>Annotations created by <see cref="CreateProbabilityLabel"/>.</returns>
        private IEnumerable<TextAnnotation> GetProbabilityLabels()
        {
            // Labels are found by name prefix, so other annotations in the repository are never
            // counted or moved.
            return chartControl1.AnnotationRepository
                .OfType<TextAnnotation>()
                .Where(an => an.Name.StartsWith(ProbAnnotationPrefix));
        }

        /// <summary>
        /// Creates a probability text annotation positioned at the given axis x-axis location.
        /// </summary>
        /// <param name="val">Initial display text.</param>
        /// <param name="midX">X-axis location.</param>
        /// <returns></returns>
        TextAnnotation CreateProbabilityLabel(int index, string val, double midX)
        {
            // Callers pass index 0 and X 0, and the real position is set by the positioning
            // methods. The Y anchor starts at the top of the Y range.
            TextAnnotation ta = new TextAnnotation(ProbAnnotationPrefix + index.ToString());
            var anchor = new PaneAnchorPoint();
            anchor.AxisYCoordinate.AxisValue = GetLabelY();
            anchor.AxisXCoordinate.AxisValue = midX;
            ta.AnchorPoint = anchor;
            ta.Border.Visibility = DefaultBoolean.False;
            ta.ConnectorStyle = AnnotationConnectorStyle.None;
            ta.ShapeKind = ShapeKind.Rectangle;
            ta.Text = val;
            ta.ZOrder = 1;
            ta.BackColor = Color.Transparent;
            // A relative position of (0, 0) places the label shape at its anchor point.
            ta.ShapePosition = new RelativePosition(0, 0);
            ta.Padding.All = 0;
            chartControl1.AnnotationRepository.Add(ta);
            return ta;
        }

        /// <summary>
        /// Is the given screen coordinate in the line's (or near enough) location.
        /// </summary>
        /// <param name="X"></param>
        /// <param name="axisValue"></param>
        /// <returns></returns>
        private bool IsCloseEnough(int X, object axisValue)
        {
            // Hit tolerance is under 3 pixels on either side of the line's X position. The Y
            // argument does not affect the X result.
            var axisValueDouble = Convert.ToDouble(axisValue);
            var p = CustomDiagramToPoint(axisValueDouble, (double)Diagram.AxisY.VisualRange.MinValue);
            return Math.Abs(X - p.X) < 3;
        }

        /// <summary>
        /// The area on the x-axis that can be captured, even if there's no line there.
        /// </summary>
        /// <returns></returns>
        private Rectangle GetXAxisCaptureRect()
        {
            // A 16-pixel-high band under the plot area, as wide as the plot, so zoom drags start
            // even where the axis itself is not hit.
            return new Rectangle(DiagramTopLeft.X, DiagramBottomRight.Y, DiagramBottomRight.X - DiagramTopLeft.X, 16);
        }

        /// <summary>
        /// The area on the screen which contains the plots, in device coordinates. This value
        /// is used for the panning and zooming feature.
        /// </summary>
        /// <returns></returns>
        private Rectangle GetDiagramRect()
        {
            return new Rectangle(
                DiagramTopLeft, new Size(DiagramBottomRight.X - DiagramTopLeft.X, DiagramBottomRight.Y - DiagramTopLeft.Y));
        }

        private bool InAxisXArea(ChartHitInfo hi)
        {
            // A hit on the X axis counts unless it is on the axis title, and hits in the capture
            // band count as well.
            if (hi.InAxis && hi.Axis == Diagram.AxisX && hi.AxisTitle == null)
                return true;
            else return GetXAxisCaptureRect().Contains(hi.HitPoint);
        }

        /// <summary>
        /// If a constant line is mapped to the given point, return it.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        ConstantLine HitConstantLine(Point p)
        {
            // Points outside the plot area never match a slice.
            if (Diagram.PointToDiagram(p).IsEmpty)
                return null;

            // When slices are within 3 pixels of each other, the first one in insertion order
            // wins.
            return Diagram.AxisX.ConstantLines.OfType<ConstantLine>().FirstOrDefault(
                c => IsCloseEnough(p.X, c.AxisValue));
        }

        private void chartControl1_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends every drag mode: the slice, the mouse capture, and both sentinels back to
            // int.MaxValue.
            _draggedSlice = null;
            chartControl1.Capture = false;
            _lastPanShift = int.MaxValue;
            _lastZoomShift = int.MaxValue;
        }

        private void chartControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.Diagram == null)
                return;

            var hi = chartControl1.CalcHitInfo(e.X, e.Y);
            var sft = e.X;

            // Priority on press: a slice under the cursor starts a slice drag, otherwise the plot
            // area starts a pan, otherwise the X axis area starts a zoom.
            var cline = HitConstantLine(e.Location);
            if (cline != null)
            {
                _draggedSlice = cline;
                // Mouse capture keeps move events coming while the drag leaves the control.
                chartControl1.Capture = true;
                SetCursor(Cursors.VSplit);
                return;
            }

            if (hi.InDiagram)
            {
                this.SetCursor(TextCursors.PanHandShift);
                _lastPanShift = sft;
            }
            else if (InAxisXArea(hi))
            {
                this.SetCursor(TextCursors.PanHandZoom);
                _lastZoomShift = sft;
            }
        }

        private void chartControl1_MouseMove(object sender, MouseEventArgs e)
        {
            var hi = chartControl1.CalcHitInfo(e.X, e.Y);
            var cline = HitConstantLine(e.Location);

            MouseOperation mop = MouseOperation.None;
            // Active drags come first, in the order pan, zoom, slice drag. Hover states are used
            // only when no drag is active.
            if ((e.Button & MouseButtons.Left) != 0 && _lastPanShift != int.MaxValue)
            {
                mop = MouseOperation.Panning;
            }
            else if ((e.Button & MouseButtons.Left) != 0 && _lastZoomShift != int.MaxValue)
            {
                mop = MouseOperation.Zooming;
            }
            else if ((e.Button & MouseButtons.Left) != 0 && _draggedSlice != null)
            {
                mop = MouseOperation.DraggingSlice;
            }
            else if (cline != null)
            {
                mop = MouseOperation.MovingOverSlice;
            }
            else if (InAxisXArea(hi))
            {
                mop = MouseOperation.MovingOverXAxisArea;
            }
            else if (hi.InDiagram)
            {
                mop = MouseOperation.MovingOverDiagram;
            }

            // just in case a mouseup doesn't reach here for some reason.
            if (_draggedSlice != null && (e.Button & MouseButtons.Left) == 0)
            {
                _draggedSlice = null;
                this.chartControl1.Capture = false;
            }

            if (mop == MouseOperation.DraggingSlice || mop == MouseOperation.MovingOverSlice)
                SetCursor(Cursors.VSplit);

            else if (mop == MouseOperation.Panning)
                SetCursor(TextCursors.PanHandShift);

            else if (mop == MouseOperation.Zooming)
                SetCursor(TextCursors.PanHandZoom);

            else if (mop == MouseOperation.MovingOverDiagram)
                SetCursor(TextCursors.Shift);

            else if (mop == MouseOperation.MovingOverXAxisArea)
                SetCursor(TextCursors.Zoom);

            else
                RestoreCursor();

            // The chosen cursor is copied to the chart control so it stays in place beyond the
            // current message.
            chartControl1.Cursor = System.Windows.Forms.Cursor.Current;

            if (mop == MouseOperation.Panning)
            {
                int dwidth = GetDiagramRect().Width;

                if (_lastPanShift != int.MaxValue)
                {
                    // The change is measured from the previous move event, not from the press.
                    // Dragging 40 pixels across a 400-pixel-wide plot reports 0.1, and dragging
                    // left reports a negative value.
                    int tii = e.X - _lastPanShift;
                    _lastPanShift = e.X;

                    double frac = (double)tii / dwidth;
                    if (OnGraphShift != null)
                        OnGraphShift(this, frac);
                }
            }
            else if (mop == MouseOperation.Zooming)
            {
                if (_lastZoomShift != int.MaxValue)
                {
                    int tii = e.X - _lastZoomShift;
                    _lastZoomShift = e.X;

                    int dwidth = GetDiagramRect().Width;

                    // drag toward the left (negative value) should decrease the amount of zoom ('show more stuff')
                    // drag towards the right (postive value) should increase the amount of zoom
                    double frac = (double)tii / dwidth;
                    
                    if (OnXAxisShift != null)
                        OnXAxisShift(this, frac);
                }
            }
            else if (mop == MouseOperation.DraggingSlice)
            {
                // Points outside the plot area are ignored, so the slice stops at the edge instead
                // of jumping.
                var dp = Diagram.PointToDiagram(e.Location);
                if (!dp.IsEmpty)
                {
                    DoMoveConstantLine(_draggedSlice, dp.NumericalArgument);
                    // Only the two labels next to the dragged slice are re-laid out.
                    DoPositionProbabilityLabels(_draggedSlice);

                    if (OnSliceXMoved != null)
                    {
                        int sliceindex = Diagram.AxisX.ConstantLines.IndexOf(_draggedSlice);
                        if (sliceindex != -1)
                        {
                            OnSliceXMoved(this, new OnSliceXMovedEventArgs(sliceindex, (double)_draggedSlice.AxisValue));
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Saves the cursor only once per RestoreCursor cycle, so switching between drag cursors
        /// does not overwrite the saved default.
        /// </summary>
        private void SetCursor(Cursor c)
        {
            if (_defCursor == null)
                _defCursor = Cursor.Current;

            if (Cursor.Current != c)
                Cursor.Current = c;
        }

        /// <summary>
        /// Does nothing if no cursor was saved. After restoring, it clears the saved cursor so the
        /// next SetCursor saves a fresh one.
        /// </summary>
        private void RestoreCursor()
        {
            if (_defCursor != null)
            {
                Cursor.Current = _defCursor;
                _defCursor = null;
            }
        }
    }
}
