/*
 * Builds the instrument cache the spread tests share and names its option symbols, so tests can
 * look up instruments by symbol and add more of the same shape. Symbol gives the name that Option
 * uses for a new instrument with fixed quotes. AddSpread builds a theoretical XYZ spread from
 * (symbol, quantity) pairs, and each symbol must be in the given cache.
 */
using System;
using AnalyzerInterface;
using EvleLin.Controls.RealPositionsControl;
using OptionsCache;

namespace EvleLin.Tests
{
    // The chain the spread tests run on: XYZ at 100, puts and calls 90-110 step 5 at two monthly expirations.
    internal static class SampleChain
    {
        /// <summary>
        /// Set relative to today, so both expirations are always in the future.
        /// </summary>
        public static readonly DateTime Near = DateTime.Today.AddDays(30);
        public static readonly DateTime Far = DateTime.Today.AddDays(60);

        public static InstrumentsCache Build(bool withOptions = true)
        {
            var cache = new InstrumentsCache();
            var xyz = new Instrument("XYZ", InstrumentType.Stock);
            xyz.Last.Value = 100;
            cache.Add(xyz);
            // Without options the cache holds only XYZ, as the file manager test needs.
            if (!withOptions)
                return cache;
            // Five strikes, two types and two expirations give 20 options.
            foreach (var expiration in new[] { Near, Far })
                for (double strike = 90; strike <= 110; strike += 5)
                    foreach (var type in new[] { OptionType.Put, OptionType.Call })
                        cache.Add(Option(expiration, strike, type));
            return cache;
        }

        public static string Symbol(DateTime expiration, double strike, OptionType type)
        {
            // Month and day as four digits, then C or P, then the strike in default format; a 100
            // call gives a name ending in C100.
            return string.Format("XYZ{0:MMdd}{1}{2}", expiration, type == OptionType.Call ? 'C' : 'P', strike);
        }

        public static Instrument Option(DateTime expiration, double strike, OptionType type)
        {
            var option = new Instrument(Symbol(expiration, strike, type), InstrumentType.Option);
            option.UnderlyingSymbol.Value = option.Root.Value = "XYZ";
            option.OptType.Value = type;
            option.Strike.Value = strike;
            option.Expiration.Value = expiration;
            option.ExpirType.Value = ExpiryType.Monthly;
            option.ContractSize.Value = 100;
            option.Deliverable.Value = "";
            option.ExpirStyle.Value = "AM";
            // Quotes are the intrinsic value against the stock's 100 plus a fixed extra: the 90
            // call bids 11 and asks 11.2, and the 110 call bids 1 and asks 1.2.
            double intrinsic = Math.Max(type == OptionType.Call ? 100 - strike : strike - 100, 0);
            option.Bid.Value = intrinsic + 1;
            option.Ask.Value = intrinsic + 1.2;
            return option;
        }

        // a theoretical spread row of XYZ with legs (symbol, quantity)
        public static PositionsControlDataSet.PositionsRow AddSpread(this PositionsControlDataSet ds, IInstrumentsDataSet cache, string spreadType,
            params (string Symbol, int Qty)[] legs)
        {
            // Each leg row is tied to the new spread by its SpreadID.
            var prow = ds.AddTheoPosSpreadRow(cache.Instruments.BySymbol("XYZ"), false, spreadType, Side.None);
            foreach (var leg in legs)
                ds.AddTheoPosLegRow(prow.SpreadID, leg.Qty, cache.Instruments.BySymbol(leg.Symbol));
            return prow;
        }
    }
}
