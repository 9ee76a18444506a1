using AnalyzerInterface;

namespace MarketDataEngine
{
    /// <summary>
    /// Describes one standard strategy: its name, its legs and the side of a spread of that kind.
    /// </summary>
    public interface IStandardSpread
    {
        string SpreadName { get; }
        int NumLegs { get; }
        bool IsMultiStrike { get; }
        bool IsMultiExpiration { get; }
        bool StandardSpread { get; }
        /// <summary>true when the legs have the structure of the strategy</summary>
        bool IsValidSpread(ISpread spread);
        /// <summary>Buy or Sell, from the sign of the strategy's reference leg</summary>
        Side GetSpreadSide(ISpread spread);
    }
}
