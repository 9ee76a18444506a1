using System.Linq;
using AnalyzerInterface;

namespace MarketDataEngine.StandardSpreads
{
    /// <summary>Two strikes of one type and expiration, one bought, one sold: long buys the lower call or the higher put.</summary>
    public class Vertical : SpreadDescriptor
    {
        public static readonly string Name = "Vertical";

        public Vertical() : base(Name, 2, true, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            return AreOptions(spread, 2) && OneExpiration(spread.Legs) && OneType(spread.Legs)
                && Strike(spread.Legs[0]) != Strike(spread.Legs[1]) && Opposite(spread.Legs[0], spread.Legs[1]);
        }

        protected override ISpreadLeg ReferenceLeg(ISpread spread)
        {
            var legs = SpreadHelper.LegsByStrikeAsc(spread);
            return IsCall(legs[0]) ? legs[0] : legs[legs.Count - 1];
        }
    }

    /// <summary>One type at two expirations, one bought, one sold: long buys the later one.</summary>
    public abstract class ExpirationsDescriptor : SpreadDescriptor
    {
        protected ExpirationsDescriptor(string name, bool multiStrike) : base(name, 2, multiStrike, true) { }

        public override bool IsValidSpread(ISpread spread)
        {
            return AreOptions(spread, 2) && OneType(spread.Legs) && !OneExpiration(spread.Legs)
                && (Strike(spread.Legs[0]) != Strike(spread.Legs[1])) == IsMultiStrike && Opposite(spread.Legs[0], spread.Legs[1]);
        }

        protected override ISpreadLeg ReferenceLeg(ISpread spread)
        {
            return spread.Legs.OrderBy(l => l.DataRow.Expiration.Value).Last();
        }
    }

    /// <summary>One strike at two expirations.</summary>
    public class Calendar : ExpirationsDescriptor
    {
        public static readonly string Name = "Calendar";

        public Calendar() : base(Name, false) { }
    }

    /// <summary>Two strikes at two expirations.</summary>
    public class Diagonal : ExpirationsDescriptor
    {
        public static readonly string Name = "Diagonal";

        public Diagonal() : base(Name, true) { }
    }

    /// <summary>A put and a call of one strike, both bought or both sold.</summary>
    public class Straddle : SpreadDescriptor
    {
        public static readonly string Name = "Straddle";

        public Straddle() : base(Name, 2, false, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            return PutAndCall(spread) && Strike(spread.Legs[0]) == Strike(spread.Legs[1]) && Alike(spread.Legs[0], spread.Legs[1]);
        }
    }

    /// <summary>A put and a higher call, both bought or both sold.</summary>
    public class Strangle : SpreadDescriptor
    {
        public static readonly string Name = "Strangle";

        public Strangle() : base(Name, 2, true, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            if (!PutAndCall(spread))
                return false;
            var legs = SpreadHelper.LegsByStrikeAsc(spread);
            return !IsCall(legs[0]) && Strike(legs[0]) < Strike(legs[1]) && Alike(legs[0], legs[1]);
        }
    }

    /// <summary>A put and a call, one bought, one sold: long buys the call.</summary>
    public class Combo : SpreadDescriptor
    {
        public static readonly string Name = "Combo";

        public Combo() : base(Name, 2, false, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            return PutAndCall(spread) && Opposite(spread.Legs[0], spread.Legs[1]);
        }

        protected override ISpreadLeg ReferenceLeg(ISpread spread)
        {
            return spread.Legs.FirstOrDefault(IsCall);
        }
    }
}
