/*
 * Recognises two-leg option ratio spreads. Both legs must have the same type and expiration and
 * different strikes, one leg bought and one sold, in a set small-to-big proportion.
 * RatioDescriptor checks this shape and the signs. Each subclass fixes the proportion and whether
 * the bigger leg is bought, as in a back spread, or sold. Ratios accepts any unequal quantities,
 * and the bigger leg is the reference leg.
 */
using System;
using System.Linq;
using AnalyzerInterface;

namespace MarketDataEngine.StandardSpreads
{
    /// <summary>
    /// Two strikes of one type and expiration, bought and sold in unequal quantities (small x big).
    /// A ratio spread sells the big leg, a back spread buys it; the big leg gives the side.
    /// </summary>
    public abstract class RatioDescriptor : SpreadDescriptor
    {
        private readonly int _small;
        private readonly int _big;
        private readonly bool _back;

        protected RatioDescriptor(string name, int small, int big, bool back) : base(name, 2, true, false)
        {
            _small = small;
            _big = big;
            _back = back;
        }

        public override bool IsValidSpread(ISpread spread)
        {
            if (!AreOptions(spread, 2) || !OneExpiration(spread.Legs) || !OneType(spread.Legs) || Strike(spread.Legs[0]) == Strike(spread.Legs[1]))
                return false;
            // Ordering by absolute ratio puts the smaller quantity first; with equal quantities
            // the list order is kept.
            var legs = spread.Legs.OrderBy(l => Math.Abs(l.Ratio)).ToArray();
            // A negative product means one leg is bought and the other sold.
            return legs[0].Ratio * legs[1].Ratio < 0 && IsRatio(Math.Abs(legs[0].Ratio), legs[1].Ratio);
        }

        protected virtual bool IsRatio(int small, int big)
        {
            // Cross-multiplying also matches multiples of the proportion. For 1x2, legs of 2 and
            // -4 give 2*2 == 4*1, and a sold big leg (-4) matches because _back is false.
            return small * _big == Math.Abs(big) * _small && big > 0 == _back;
        }

        protected override ISpreadLeg ReferenceLeg(ISpread spread)
        {
            // OrderBy is stable, so with equal quantities the later leg in the list is taken.
            return spread.Legs.OrderBy(l => Math.Abs(l.Ratio)).Last();
        }
    }

    /// <summary>Any ratio of unequal quantities.</summary>
    public class Ratios : RatioDescriptor
    {
        public static readonly string Name = "Ratios";

        /// <summary>
        /// The zero proportion is never read, because IsRatio is overridden.
        /// </summary>
        public Ratios() : base(Name, 0, 0, false) { }

        protected override bool IsRatio(int small, int big)
        {
            // Back spreads and ratio spreads both pass here, since the side of the big leg isn't
            // checked.
            return small != Math.Abs(big);
        }
    }

    public class RatioSprd1x2 : RatioDescriptor
    {
        public static readonly string Name = "Ratio 1x2";

        public RatioSprd1x2() : base(Name, 1, 2, false) { }
    }

    public class RatioSprd1x3 : RatioDescriptor
    {
        public static readonly string Name = "Ratio 1x3";

        public RatioSprd1x3() : base(Name, 1, 3, false) { }
    }

    public class RatioSprd2x3 : RatioDescriptor
    {
        public static readonly string Name = "Ratio 2x3";

        public RatioSprd2x3() : base(Name, 2, 3, false) { }
    }

    public class RatiosBksprd1x2 : RatioDescriptor
    {
        public static readonly string Name = "Ratio Back 1x2";

        public RatiosBksprd1x2() : base(Name, 1, 2, true) { }
    }

    public class RatiosBksprd1x3 : RatioDescriptor
    {
        public static readonly string Name = "Ratio Back 1x3";

        public RatiosBksprd1x3() : base(Name, 1, 3, true) { }
    }

    public class RatiosBksprd2x3 : RatioDescriptor
    {
        public static readonly string Name = "Ratio Back 2x3";

        public RatiosBksprd2x3() : base(Name, 2, 3, true) { }
    }
}
