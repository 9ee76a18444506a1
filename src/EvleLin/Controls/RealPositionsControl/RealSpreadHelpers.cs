/*
 * Computes spread-level figures from the matching real position rows. Each leg is matched on
 * account, symbol and underlying symbol, and the first match is used. If any leg has no match, the
 * whole result is double.MinValue, which callers must treat as "not available".
 */
using System;
using System.Linq;
using AnalyzerInterface;
using OXDoc;
using System.Data;

namespace EvleLin.Controls.RealPositionsControl
{
    internal static class RealSpreadHelper
    {
        /// <summary>
        /// Adds average price times ratio for underlying legs, and average price times ratio times
        /// contract size for option legs. It then divides by the contract size of the last option
        /// leg, or by 1 if there is none. Example: option legs of size 100 at avg 2.0 ratio 1 and
        /// avg 1.0 ratio -1 give (200 - 100) / 100 = 1.0. A leg that is neither kind adds nothing.
        /// </summary>
        public static double GetTradeCost(OXDataSet rpDataSet, RealPositionSpread rps)
        {
            double cost = 0.0;
            int contractMultiply = 1;
            foreach (var leg in rps.Legs)
            {
                var rows = rpDataSet.RealPositions.Where(rpr => rpr.RP_Account == rps.Account && rpr.RP_Symbol == leg.DataRow.Symbol.Value && rpr.RP_USYMBOL == leg.DataRow.UnderlyingSymbol.Value);
                if (rows.Count() == 0)
                    return double.MinValue;
                var realrow = rows.First();
                if (InstrumentHelper.IsUnderlying(leg.DataRow))
                    cost += realrow.RP_AvgPrice * leg.Ratio;
                else
                    if (leg.DataRow.IsOption())
                    {
                        contractMultiply = leg.DataRow.ContractSize.Value;
                        cost += realrow.RP_AvgPrice * leg.Ratio * contractMultiply;
                    }
            }
            cost /= contractMultiply;
            return cost;
        }
        public static double GetTradeOpenPL(OXDataSet rpDataSet, RealPositionSpread rps)
        {
            double openPL = 0.0;
            foreach (var leg in rps.Legs)
            {
                var rows = rpDataSet.RealPositions.Where(rpr => rpr.RP_Account == rps.Account && rpr.RP_Symbol == leg.DataRow.Symbol.Value && rpr.RP_USYMBOL == leg.DataRow.UnderlyingSymbol.Value);
                if (rows.Count() == 0)
                    return double.MinValue;
                var realrow = rows.First();
                // Scales the real position's open P/L to one unit and then by the absolute leg
                // ratio. Example: open P/L 300 on quantity -10 gives 30 per unit, and ratio -2
                // adds 60.
                double pr = realrow.RP_OpenPL / Math.Abs(realrow.RP_Quantity);
                openPL += pr * Math.Abs(leg.Ratio);
            }
            return openPL;
        }
    }
}
