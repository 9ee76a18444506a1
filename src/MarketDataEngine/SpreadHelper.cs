using System;
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;

namespace MarketDataEngine
{
    /// <summary>
    /// Names, sides, descriptions and copies of spreads.
    /// </summary>
    public static class SpreadHelper
    {
        /// <summary>The standard strategies in the order a spread is recognised (the spread handlers' order); Custom takes any legs.</summary>
        private static readonly IStandardSpread[] Strategies =
        {
            new StandardSpreads.Single(),
            new StandardSpreads.Vertical(),
            new StandardSpreads.RatiosBksprd1x2(),
            new StandardSpreads.RatiosBksprd1x3(),
            new StandardSpreads.RatiosBksprd2x3(),
            new StandardSpreads.RatioSprd1x2(),
            new StandardSpreads.RatioSprd1x3(),
            new StandardSpreads.RatioSprd2x3(),
            new StandardSpreads.Calendar(),
            new StandardSpreads.Diagonal(),
            new StandardSpreads.Straddle(),
            new StandardSpreads.Strangle(),
            new StandardSpreads.CoveredStock(),
            new StandardSpreads.Collar(),
            new StandardSpreads.Butterfly(),
            new StandardSpreads.Condor(),
            new StandardSpreads.IronButterfly(),
            new StandardSpreads.IronCondor(),
            new StandardSpreads.Combo(),
            new StandardSpreads.Equity(),
            new StandardSpreads.Future(),
            new StandardSpreads.Custom()
        };

        #region Recognition

        private static IStandardSpread Recognize(ISpread spread)
        {
            return Strategies.First(s => s.IsValidSpread(spread));
        }

        /// <summary>The name of the first standard strategy the legs form.</summary>
        public static string GetSpreadName(ISpread spread)
        {
            return Recognize(spread).SpreadName;
        }

        /// <summary>Buy or Sell, as the strategy the legs form reads it.</summary>
        public static Side GetSpreadSide(ISpread spread)
        {
            return Recognize(spread).GetSpreadSide(spread);
        }

        public static Side GetSide(ISpreadLeg leg)
        {
            return leg.Ratio > 0 ? Side.Buy : leg.Ratio < 0 ? Side.Sell : Side.None;
        }

        /// <summary>Sets the name, side and description from the legs.</summary>
        public static void RecognizeSpread(ISpread spread)
        {
            IStandardSpread standard = Recognize(spread);
            spread.Name = standard.SpreadName;
            spread.Side = standard.GetSpreadSide(spread);
            spread.Description = GetDescription(spread);
        }

        #endregion

        #region Descriptions

        /// <summary>e.g. "2 XYZ Mar 20, 26 95/100/105 Call Butterfly"</summary>
        public static string GetDescription(ISpread spread)
        {
            return string.Join(" ", new[] { Describe(spread.Legs), spread.Name }.Where(s => !string.IsNullOrEmpty(s)));
        }

        /// <summary>e.g. "1 XYZ Mar 20, 26 100 Put"</summary>
        public static string GetDescription(ISpreadLeg leg)
        {
            return Describe(new[] { leg });
        }

        /// <summary>quantity (the common factor of the option legs, or of all legs), underlying, expirations, strikes, option type</summary>
        private static string Describe(IList<ISpreadLeg> legs)
        {
            if (legs.Count == 0)
                return "";
            var options = legs.Where(l => l.DataRow.IsOption()).ToList();
            var parts = new List<string>();
            parts.Add((options.Count > 0 ? options : legs).Aggregate(0, (gcd, l) => MathHelper.GCD(gcd, l.Ratio)).ToString());
            parts.Add(legs[0].DataRow.UnderlyingSymbol.Value);
            if (options.Count > 0)
            {
                parts.Add(string.Join("/", options.Select(l => l.DataRow.Expiration.Value).Distinct().OrderBy(d => d)
                    .Select(d => d.ToString(Constants.ExpirationFormat))));
                parts.Add(string.Join("/", options.Select(l => l.DataRow.Strike.Value).Distinct().OrderBy(k => k)));
                var types = options.Select(l => l.DataRow.OptType.Value).Distinct().ToList();
                if (types.Count == 1)
                    parts.Add(Enums.GetDescription(types[0]));
            }
            return string.Join(" ", parts);
        }

        #endregion

        #region Copies

        /// <summary>Turns the spread around (a closing trade): every ratio negated, side read again.</summary>
        public static void Invert(ISpread spread)
        {
            foreach (ISpreadLeg leg in spread.Legs)
                leg.Ratio = -leg.Ratio;
            spread.Side = GetSpreadSide(spread);
        }

        public static ISpread Copy(ISpread spread)
        {
            return spread == null ? null : new Spread(spread);
        }

        public static ISpread GetInvertedCopy(ISpread spread)
        {
            ISpread copy = Copy(spread);
            if (copy != null)
                Invert(copy);
            return copy;
        }

        /// <summary>One spread of the legs of several, the ratios of one instrument added up; flat legs dropped.</summary>
        public static ISpread Merge(IEnumerable<ISpread> spreads)
        {
            var merged = new Spread();
            foreach (var legs in spreads.SelectMany(s => s.Legs).GroupBy(l => l.DataRow))
            {
                int ratio = legs.Sum(l => l.Ratio);
                if (ratio != 0)
                    merged.Legs.Add(new Spread.Leg(legs.Key, ratio));
            }
            return merged;
        }

        #endregion

        #region Legs

        /// <summary>The legs by strike, a put before a call of the same strike.</summary>
        public static IList<ISpreadLeg> LegsByStrikeAsc(ISpread spread)
        {
            return spread.Legs.OrderBy(l => l.DataRow.Strike.Value).ThenBy(l => l.DataRow.OptType.Value).ToList();
        }

        public static DateTime GetEarliestExpiration(ISpread spread)
        {
            return spread.Legs.Where(l => !l.DataRow.Expiration.Empty).Min(l => l.DataRow.Expiration.Value);
        }

        public static bool MultiExpirations(ISpread spread)
        {
            return spread.Legs.Where(l => !l.DataRow.Expiration.Empty).Select(l => l.DataRow.Expiration.Value).Distinct().Count() > 1;
        }

        public static IInstrument GetUnderlying(ISpread spread)
        {
            return spread.GetUnderlying();
        }

        #endregion
    }
}
