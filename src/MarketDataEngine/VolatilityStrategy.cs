using System;
using AnalyzerInterface;

namespace MarketDataEngine
{
    public delegate void DataChangeDelegate(object sender);

    /// <summary>
    /// Which volatility the spread calculator prices the legs of a spread at (for its greeks).
    /// </summary>
    public interface IVolatilityStrategy
    {
        OptionVolatilityTypeId GetSpreadVolatilityType(ISpread s);

        DataWithStatus<double, IVStatus> GetLegVolatility(OptionVolatilityTypeId typeRequested, ISpreadLeg leg);

        /// <summary>the settings the volatilities come from changed</summary>
        event DataChangeDelegate DataChanged;
    }

    /// <summary>
    /// The volatility of a stock leg.
    /// </summary>
    public interface IStockVolatilityStrategy
    {
        double GetStockVolatilityValue(IInstrument stock);
    }

    /// <summary>
    /// The price a leg's volatility was implied from.
    /// </summary>
    [Flags]
    public enum OptionVolatilityPriceType
    {
        invalid = 0,
        bid = 1,
        mid = 2,
        opositeSide = 4,
        userValue = 8
    }
}
