using System.Linq;
using AnalyzerInterface;

namespace MarketDataEngine.StandardSpreads
{
    /// <summary>
    /// An option and its underlying, one contract size of stock per contract: with a call the stock
    /// takes the other side (covered call), with a put the same side (married put). The stock gives the side.
    /// </summary>
    public class CoveredStock : SpreadDescriptor
    {
        public static readonly string Name = "Covered Stock";

        public CoveredStock() : base(Name, 2, false, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            ISpreadLeg stock = UnderlyingLeg(spread);
            ISpreadLeg option = spread.Legs.FirstOrDefault(l => l.DataRow.IsOption());
            if (spread.Legs.Count != 2 || stock == null || option == null || option.Ratio == 0)
                return false;
            int sign = IsCall(option) ? -1 : 1;
            return stock.Ratio == sign * option.Ratio * option.DataRow.ContractSize.Value;
        }

        protected override ISpreadLeg ReferenceLeg(ISpread spread)
        {
            return UnderlyingLeg(spread);
        }
    }

    /// <summary>
    /// The underlying, a put bought and a higher call sold (long) of one expiration, one contract size of stock per contract.
    /// The stock gives the side.
    /// </summary>
    public class Collar : SpreadDescriptor
    {
        public static readonly string Name = "Collar";

        public Collar() : base(Name, 3, true, false) { }

        public override bool IsValidSpread(ISpread spread)
        {
            ISpreadLeg stock = UnderlyingLeg(spread);
            ISpreadLeg put = spread.Legs.FirstOrDefault(l => l.DataRow.IsOption() && !IsCall(l));
            ISpreadLeg call = spread.Legs.FirstOrDefault(l => l.DataRow.IsOption() && IsCall(l));
            if (spread.Legs.Count != 3 || stock == null || put == null || call == null)
                return false;
            return OneExpiration(new[] { put, call }) && Strike(put) < Strike(call) && Opposite(put, call)
                && stock.Ratio == put.Ratio * put.DataRow.ContractSize.Value;
        }

        protected override ISpreadLeg ReferenceLeg(ISpread spread)
        {
            return UnderlyingLeg(spread);
        }
    }
}
