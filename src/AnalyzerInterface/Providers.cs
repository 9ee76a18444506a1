using System;
using System.ComponentModel;

namespace AnalyzerInterface
{
    /// <summary>
    /// The host's account positions.
    /// </summary>
    public interface IPositionInformationProvider
    {
        PositionQuantity GetPositionQuantity(string symbol);
        /// <summary>the position on all options of the option's expiration group</summary>
        PositionQuantity GetGroupPositionQuantity(IInstrument option);
        RealPositionSpread CreateRealSpread(ISpread s);
    }

    /// <summary>
    /// A position's quantity: long and short (negative) parts; no value when there is no position.
    /// </summary>
    public struct PositionQuantity
    {
        public PositionQuantity(int longQuantity, int shortQuantity, bool aggregate) : this()
        {
            LongQuantity = longQuantity;
            ShortQuantity = shortQuantity;
            Aggregate = aggregate;
            HasValue = true;
        }

        public bool HasValue { get; private set; }
        /// <summary>the quantity sums several positions (it can't be closed as one)</summary>
        public bool Aggregate { get; private set; }
        public int LongQuantity { get; private set; }
        public int ShortQuantity { get; private set; }
    }

    public interface IVolatilityAverageProvider
    {
        double GetAverage(IInstrument option);
    }

    public interface IUnderlyingProbabilityProvider
    {
        /// <summary>the price range the underlying stays in within stdDevs deviations until the date</summary>
        bool GetExpectedMove(double underlyingPrice, double expiryOADate, int stdDevs, out double high, out double low);
    }

    public delegate void SpreadChangedEventHandler(object sender, ISpread spread);

    /// <summary>
    /// Gives the spread selected elsewhere in the host (e.g. the order being built).
    /// </summary>
    public interface ISpreadProvider
    {
        ISpread Spread { get; }
        event SpreadChangedEventHandler SpreadChanged;
    }

    public interface IBarChartProvider
    {
        BindingList<ChartBar> BarData { get; }
        int BarsBack { get; }
        int ChartResolutionSeconds { get; }
    }

    /// <summary>
    /// One price bar; EndSession marks the last bar of a trading session.
    /// </summary>
    public class ChartBar
    {
        public DateTime Date { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public bool EndSession { get; set; }
    }
}
