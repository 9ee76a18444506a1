/*
 * Descriptors for one-leg spreads, plus a catch-all for custom ones, each built on
 * SpreadDescriptor with a fixed name and leg count, and neither multi-strike nor multi-expiration.
 * IsValidSpread checks the leg count and what kind of instrument the lone leg holds, while Custom
 * accepts any spread.
 */
using AnalyzerInterface;

namespace MarketDataEngine.StandardSpreads
{
    /// <summary>One option.</summary>
    public class Single : SpreadDescriptor
    {
        public static readonly string Name = "Single";

        public Single() : base(Name, 1, false, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            // Only the leg count and the instrument kind are checked; the ratio is not, so a leg
            // with ratio zero still matches.
            return AreOptions(spread, 1);
        }
    }

    /// <summary>A stock or an index.</summary>
    public class Equity : SpreadDescriptor
    {
        public static readonly string Name = "Equity";

        public Equity() : base(Name, 1, false, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            return spread.Legs.Count == 1 && InstrumentHelper.IsStockOrIndex(spread.Legs[0].DataRow);
        }
    }

    /// <summary>A future.</summary>
    public class Future : SpreadDescriptor
    {
        public static readonly string Name = "Future";

        public Future() : base(Name, 1, false, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            return spread.Legs.Count == 1 && InstrumentHelper.IsFuture(spread.Legs[0].DataRow);
        }
    }

    /// <summary>Any legs the user put together: not a standard strategy.</summary>
    public class Custom : SpreadDescriptor
    {
        public static readonly string Name = "Custom";

        /// <summary>
        /// Leg count 0 because Custom fixes no number of legs, and IsValidSpread below accepts
        /// every spread, even one with no legs.
        /// </summary>
        public Custom() : base(Name, 0, false, false) { }

        public override bool StandardSpread { get { return false; } }

        public override bool IsValidSpread(ISpread spread)
        {
            return true;
        }
    }
}
