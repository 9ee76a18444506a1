/*
 * Computes spread-level trade cost and open P/L by matching each leg of a spread to a
 * real-position row with the same account and symbol. Both methods return double.MinValue as soon
 * as any leg has no matching row.
 */
namespace EvleLin.Controls.RealPositionsControl
{
    using AnalyzerInterface;
    using OXDoc;
    using System;
    using System.Linq;

    internal static class _RealSpreadHelper
    {
        /// <summary>
        /// Underlying legs add average price times ratio, and option legs also multiply by contract
        /// size. The total is divided by the contract size of the last option leg, or by 1 when
        /// there is none. Example: underlying avg 50, ratio 100 gives 5000; option avg 2.5, ratio
        /// 1, size 100 gives 250; (5000+250)/100 = 52.5.
        /// </summary>
        public static double GetTradeCost(OXDataSet rpDataSet, RealPositionSpread rps)
        {
            double tradeCost = 0.0;
            int contractSize = 1;

            foreach (var leg in rps.Legs)
            {
                var realPositionRows = rpDataSet.RealPositions.Where(rpr => rpr.RP_Account == rps.Account &&
                                rpr.RP_Symbol == leg.DataRow.Symbol.Value);
                if (realPositionRows.Count() == 0)
                {
                    return double.MinValue;
                }

                // When several rows match, only the first is used.
                var realPositionRow = realPositionRows.First();
                if (leg.DataRow.IsUnderlying())
                {
                    tradeCost += realPositionRow.RP_AvgPrice * leg.Ratio;
                }
                else if (leg.DataRow.IsOption())
                {
                    contractSize = leg.DataRow.ContractSize.Value;
                    tradeCost += realPositionRow.RP_AvgPrice * leg.Ratio * contractSize;
                }
            }

            tradeCost = tradeCost / contractSize;
            

            return tradeCost;
        }

        public static double GetTradeOpenPL(OXDataSet rpDataSet, RealPositionSpread rps)
        {
            double tradeOpenPL = 0.0;

            foreach (var leg in rps.Legs)
            {
                var realPositionRows = rpDataSet.RealPositions.Where(rpr => rpr.RP_Account == rps.Account && 
                                rpr.RP_Symbol == leg.DataRow.Symbol.Value);
                if(realPositionRows.Count() == 0)
                {
                    return double.MinValue;
                }

                var realPositionRow = realPositionRows.First();
                // Scales each leg's open P/L to one contract, then to the leg's absolute ratio.
                // Example: OpenPL 300 with quantity -3 gives 100 per contract; ratio -2 adds 200.
                double tradeOpenPLPerContract = realPositionRow.RP_OpenPL / Math.Abs(realPositionRow.RP_Quantity);
                tradeOpenPL += tradeOpenPLPerContract * Math.Abs(leg.Ratio);
            }

            return tradeOpenPL;
        }
    }

}
