using System;
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;

namespace OptionsComplex2010.MaxGainLoss
{
    /// <summary>
    /// A break-even point of a spread at expiration.
    /// </summary>
    public class BEData
    {
        public double Price { get; set; }
        /// <summary>sign of the P/L just below Price: 1 profit, -1 loss</summary>
        public int MinMaxBefore { get; set; }
    }

    public static class MaxMinGainCalculator
    {
        /// <summary>
        /// The underlying prices where the spread's P/L at expiration, against the legs' last prices, crosses zero; ascending.
        /// </summary>
        public static BEData[] CalculateBreakEvenPoints(ISpread spread)
        {
            // the P/L is straight between strikes and beyond the highest one
            var points = new List<double> { 0 };
            points.AddRange(spread.Legs.Where(l => l.DataRow.IsOption()).Select(l => l.DataRow.Strike.Value).Distinct().OrderBy(k => k));
            double last = points[points.Count - 1];
            double slope = ProfitLoss(spread, last + 1) - ProfitLoss(spread, last);
            if (slope != 0)
                points.Add(last + Math.Abs(ProfitLoss(spread, last) / slope) + 1);

            var result = new List<BEData>();
            for (int i = 1; i < points.Count; i++)
            {
                double a = points[i - 1], b = points[i];
                double pa = ProfitLoss(spread, a), pb = ProfitLoss(spread, b);
                if (pa != 0 && (pb == 0 || Math.Sign(pa) != Math.Sign(pb)))
                    result.Add(new BEData { Price = a + (b - a) * pa / (pa - pb), MinMaxBefore = Math.Sign(pa) });
            }
            return result.ToArray();
        }

        /// <summary>P/L at expiration with the underlying at price, per share</summary>
        private static double ProfitLoss(ISpread spread, double price)
        {
            double pl = 0;
            foreach (ISpreadLeg leg in spread.Legs)
            {
                IInstrument i = leg.DataRow;
                if (!i.IsOption())
                    pl += leg.Ratio * (price - i.Last.Value);
                else
                {
                    double value = i.OptType.Value == OptionType.Call ? Math.Max(price - i.Strike.Value, 0) : Math.Max(i.Strike.Value - price, 0);
                    pl += leg.Ratio * i.ContractSize.Value * (value - i.Last.Value);
                }
            }
            return pl;
        }
    }
}
