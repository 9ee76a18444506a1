using AnalyzerInterface;

namespace MarketDataEngine.StandardSpreads
{
    /// <summary>Three rising strikes of one type and expiration, quantities q, -2q, q.</summary>
    public class Butterfly : SpreadDescriptor
    {
        public static readonly string Name = "Butterfly";

        public Butterfly() : base(Name, 3, true, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            var legs = OptionsByStrike(spread, 3);
            return legs != null && OneType(legs) && Rising(legs)
                && Alike(legs[0], legs[2]) && legs[1].Ratio == -2 * legs[0].Ratio;
        }
    }

    /// <summary>Four rising strikes of one type and expiration, quantities q, -q, -q, q.</summary>
    public class Condor : SpreadDescriptor
    {
        public static readonly string Name = "Condor";

        public Condor() : base(Name, 4, true, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            var legs = OptionsByStrike(spread, 4);
            return legs != null && OneType(legs) && Rising(legs) && Wings(legs);
        }
    }

    /// <summary>Puts at the two lower strikes, calls at the two upper ones, the inner strikes one and the same;
    /// quantities q, -q, -q, q: long buys the inner put and call.</summary>
    public class IronButterfly : SpreadDescriptor
    {
        public static readonly string Name = "Iron Butterfly";

        public IronButterfly() : base(Name, 4, true, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            var legs = OptionsByStrike(spread, 4);
            return legs != null && IronTypes(legs) && Strike(legs[0]) < Strike(legs[1]) && Strike(legs[1]) == Strike(legs[2])
                && Strike(legs[2]) < Strike(legs[3]) && Wings(legs);
        }

        protected override ISpreadLeg ReferenceLeg(ISpread spread)
        {
            return InnerPut(spread);
        }
    }

    /// <summary>Puts at the two lower strikes, calls at the two upper ones, quantities q, -q, -q, q:
    /// long buys the inner put and call.</summary>
    public class IronCondor : SpreadDescriptor
    {
        public static readonly string Name = "Iron Condor";

        public IronCondor() : base(Name, 4, true, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            var legs = OptionsByStrike(spread, 4);
            return legs != null && IronTypes(legs) && Rising(legs) && Wings(legs);
        }

        protected override ISpreadLeg ReferenceLeg(ISpread spread)
        {
            return InnerPut(spread);
        }
    }
}
