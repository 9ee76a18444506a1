/*
 * Spread volatility strategy fixed to the real type, reading each option leg's volatility straight
 * from its data row's IVOnMid value. It bypasses user-entered values, bid recalculation and
 * settings, but the inherited spread averaging uses this override.
 */
using AnalyzerInterface;
using EvleLin.Controls.SettingsControl;
using MarketDataEngine;
namespace EvleLin
{
    public class VolatilityStrategyOnMid : SpreadVolatilityStrategy
    {
        public VolatilityStrategyOnMid(ISettingsDataModel sm, Engine engine)
            : base(sm, engine)
        {
        }

        public override OptionVolatilityTypeId GetSpreadVolatilityType(AnalyzerInterface.ISpread s)
        {
            return OptionVolatilityTypeId.real;
        }

        public override DataWithStatus<double, IVStatus> GetLegVolatility(OptionVolatilityTypeId typeRequested, ISpreadLeg leg)
        {
            return leg.DataRow.IVOnMid.Value;
        }
    }
}
