using DevExpress.XtraCharts;

namespace EvleLin.Controls.BarChartControl
{
    /// <summary>
    /// This class serves as the styles to be applied to the chart 
    /// </summary>
    public enum ChartStyle
    {
        /// <summary>
        /// Style of candlestick with an added trendline 
        /// </summary>
        CandleWithTrend,

        /// <summary>
        /// Style of open, high, low, close
        /// </summary>
        OHLC
    }
}
