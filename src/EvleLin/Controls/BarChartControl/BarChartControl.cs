/*
 * Displays a provider's bar list as a DevExpress financial chart (candlestick or OHLC) with time
 * on the X axis. Setting BarProvider binds the chart to BarData, subscribes to its list changes
 * and configures the view and label spacing. Each added bar refits the axis range, rebuilds scale
 * breaks after session-ending bars, and labels each break with its date. A list reset reconfigures
 * the whole chart. Bar width and margins scale with ChartResolutionSeconds, and label spacing is
 * recomputed on every resize.
 */
namespace EvleLin.Controls.BarChartControl
{
    #region using directives

    using AnalyzerInterface;
    using DevExpress.XtraCharts;
    using DevExpress.XtraEditors;

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    #endregion

    public partial class BarChartControl : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// This field only stores the value; the setter swaps the view only when the current view
        /// is of the other kind.
        /// </summary>
        private ChartStyle _style;

        private IBarChartProvider _barProvider;
        #endregion

        #region Properties

        public ChartStyle Style
        {
            get
            {
                return _style;
            }

            set
            {
                _style = value;
                Series series = this.chartControl1.Series[0];

                // A view of the requested kind is left alone. The new view object has none of the
                // earlier settings, so ConfigureChart reapplies width, colour and thickness.
                if (value == ChartStyle.CandleWithTrend && series.View is StockSeriesView)
                {
                    series.View = new CandleStickSeriesView();
                    this.ConfigureChart();
                }
                else if (value == ChartStyle.OHLC && series.View is CandleStickSeriesView)
                {
                    series.View = new StockSeriesView();
                    this.ConfigureChart();
                }
            }
        }

        public IBarChartProvider BarProvider
        {
            get
            {
                return this._barProvider;
            }
            set
            {
                // The field is assigned before these calls because SideMargin, BarWidth and
                // SetXLabels all read it. Assigning null keeps the old data source and
                // subscription.
                this._barProvider = value;
                if (this._barProvider != null)
                {
                    this.chartControl1.DataSource = this._barProvider.BarData;
                    this._barProvider.BarData.ListChanged += BarData_ListChanged;

                    this.ConfigureChart();
                }
            }
        }

        private void BarData_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Order matters: AddCustomLabels reads the breaks that AddScaleBreaks has just rebuilt
            // from the full list.
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                this.SetWholeRange();
                this.AddScaleBreaks();
                this.AddCustomLabels();
            }

            // DoNothing when these happen
            else if (e.ListChangedType == ListChangedType.ItemDeleted) { }
            else if (e.ListChangedType == ListChangedType.ItemChanged) { }
            else if (e.ListChangedType == ListChangedType.ItemMoved) { }

            // Reconfigure everything when the list is reset
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                this.ConfigureChart();
            }
        }

        private XYDiagram Diagram => this.chartControl1.Diagram as XYDiagram;

        /// <summary>
        /// This is half a bar period in seconds, which leaves half a slot beside the outer bars.
        /// For example, a 60-second resolution gives 30 seconds.
        /// </summary>
        private double SideMargin
        {
            get
            {
                // Chart resolution (e.g. 1M => 60) 
                if (this._barProvider == null)
                    return 0.5;

                return this._barProvider.ChartResolutionSeconds * 0.5;
            }
        }

        /// <summary>
        /// This is 35% of a period, so a 60-second resolution gives 21 axis units for the level
        /// lines.
        /// </summary>
        private double BarWidth
        {
            get
            {
                // Chart resolution (e.g. 1M => 60) 
                if (this._barProvider == null)
                    return 0.35;

                return this._barProvider.ChartResolutionSeconds * 0.35;
            }
        }

        #endregion
        public BarChartControl()
        {
            this.InitializeComponent();

            // A resize changes how many labels fit, so the grid spacing is recomputed.
            this.chartControl1.SizeChanged += ChartControl1_SizeChanged;
            this.chartControl1.CustomDrawAxisLabel += ChartControl1_CustomDrawAxisLabel;
        }

        private void ChartControl1_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            // DON'T DO IF CUSTOM DATE LABELS!?
            if (((Axis2D)this.Diagram.AxisX).CustomLabels.Count > 0)
                return;

            if (e.Item.Axis is AxisX)
            {
                // Only custom draw seconds based labels
                DateTime dt = (DateTime)e.Item.AxisValue;
                // Labels falling on whole minutes keep the default format, while 9:30:15 is shown
                // with its seconds.
                if (dt.Second != 0)
                {
                    e.Item.Text = dt.ToString("H:mm:ss");
                }
            }
        }

        private void ChartControl1_SizeChanged(object sender, EventArgs ea)
        {
            this.SetXLabels();
        }

        private void SetWholeRange()
        {
            if (this._barProvider == null || this._barProvider.BarData.Count == 0)
                return;

            // The visible and whole ranges are identical, so all bars show without scrolling. The
            // first and last items are taken as the ends, so BarData is expected in date order.
            // For example, bars from 10:00 to 10:59 at 60 seconds span 9:59:30 to 10:59:30.
            this.Diagram.AxisX.VisualRange.MinValue = this._barProvider.BarData.First().Date.AddSeconds(-this.SideMargin);
            this.Diagram.AxisX.VisualRange.MaxValue = this._barProvider.BarData.Last().Date.AddSeconds(this.SideMargin);
            this.Diagram.AxisX.WholeRange.MinValue = this._barProvider.BarData.First().Date.AddSeconds(-this.SideMargin);
            this.Diagram.AxisX.WholeRange.MaxValue = this._barProvider.BarData.Last().Date.AddSeconds(this.SideMargin);
        }

        private void ConfigureChart()
        {
            FinancialSeriesViewBase sv = this.chartControl1.Series[0].View as FinancialSeriesViewBase;

            // Make Candle width correct
            sv.LevelLineLength = this.BarWidth;

            // Candle stick colors
            sv.Color = Color.Green;

            // Candle stick thickness
            sv.LineThickness = 1;

            // Show proper X labels
            this.SetXLabels();
        }

        private void SetXLabels()
        {
            if (this._barProvider == null)
                return;

            // Visible X labels
            this.Diagram.AxisX.DateTimeScaleOptions.AutoGrid = false;
            this.Diagram.AxisX.DateTimeScaleOptions.GridAlignment = DateTimeGridAlignment.Second;

            // Calculate # of seconds in grid spacing (actual Data resolution)
            int num = this.CalculateNumLabels();
            if (num > 0)
                this.Diagram.AxisX.DateTimeScaleOptions.GridSpacing = (double)(this._barProvider.ChartResolutionSeconds * this._barProvider.BarsBack / num);
        }

        private void AddScaleBreaks()
        {
            this.Diagram.AxisX.ScaleBreaks.Clear();

            // ScaleBreak 'between' EndSession(d) and previous reading
            for (int i = 0; i < this._barProvider.BarData.Count - 1; i++)
            {
                ChartBar b1 = this._barProvider.BarData[i];
                ChartBar b2 = this._barProvider.BarData[i + 1];

                if (b1.EndSession)
                {
                    // The break runs from half a slot after the session's last bar to half a slot
                    // before the next bar. This hides the gap between sessions. The break is named
                    // by its index.
                    var scale = new ScaleBreak(i.ToString(), b1.Date.AddSeconds(this.SideMargin), b2.Date.AddSeconds(-this.SideMargin));
                    this.Diagram.AxisX.ScaleBreaks.Add(scale);
                }
            }
        }

        private int CalculateNumLabels()
        {
            // The diagram corners are converted to pixels, but only their X distance is used.
            Point p0 = this.Diagram.DiagramToPoint(((DateTime)this.Diagram.AxisX.VisualRange.MinValue), ((double)this.Diagram.AxisY.VisualRange.MaxValue)).Point;
            Point p1 = this.Diagram.DiagramToPoint(((DateTime)this.Diagram.AxisX.VisualRange.MaxValue), ((double)this.Diagram.AxisY.VisualRange.MinValue)).Point;

            // The usable width is divided by the width of a sample label, truncated, then halved
            // so that each label is followed by a label-sized gap. For example, 800 px / 50 px =
            // 16, which gives 8.
            return (int)((p1.X - p0.X) / this.chartControl1.CreateGraphics().MeasureString("00/00:00", this.Diagram.AxisX.Label.Font).Width) / 2;
        }

        private void AddCustomLabels()
        {
            this.Diagram.AxisX.CustomLabels.Clear();

            // Each break is labelled month/day at its Edge2, half a slot before the new session's
            // first bar. Once any custom label exists, CustomDrawAxisLabel stops reformatting
            // labels.
            foreach (ScaleBreak item in this.Diagram.AxisX.ScaleBreaks)
            {
                DateTime dt = (DateTime)item.Edge2;
                var customLabel = new CustomAxisLabel(dt.ToString("MM/dd"), dt);
                this.Diagram.AxisX.CustomLabels.Add(customLabel);
            }
        }
    }
}
