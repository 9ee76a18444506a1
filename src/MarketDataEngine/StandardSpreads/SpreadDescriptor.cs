using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;

namespace MarketDataEngine.StandardSpreads
{
    /// <summary>
    /// Base of the standard strategy descriptors: name, leg count, and the leg tests they share.
    /// </summary>
    public abstract class SpreadDescriptor : IStandardSpread
    {
        protected SpreadDescriptor(string spreadName, int numLegs, bool multiStrike, bool multiExpiration)
        {
            SpreadName = spreadName;
            NumLegs = numLegs;
            IsMultiStrike = multiStrike;
            IsMultiExpiration = multiExpiration;
        }

        public string SpreadName { get; private set; }
        public int NumLegs { get; private set; }
        public bool IsMultiStrike { get; private set; }
        public bool IsMultiExpiration { get; private set; }
        public virtual bool StandardSpread { get { return true; } }

        public abstract bool IsValidSpread(ISpread spread);

        public Side GetSpreadSide(ISpread spread)
        {
            ISpreadLeg leg = spread.Legs.Count == 0 ? null : ReferenceLeg(spread);
            if (leg == null || leg.Ratio == 0)
                return Side.None;
            return leg.Ratio > 0 ? Side.Buy : Side.Sell;
        }

        /// <summary>
        /// The leg a long spread of the strategy buys (null if none): by default the lowest strike.
        /// </summary>
        protected virtual ISpreadLeg ReferenceLeg(ISpread spread)
        {
            return SpreadHelper.LegsByStrikeAsc(spread)[0];
        }

        #region Leg tests

        protected static bool AreOptions(ISpread spread, int count)
        {
            return spread.Legs.Count == count && spread.Legs.All(l => l.DataRow.IsOption());
        }

        protected static bool OneExpiration(IEnumerable<ISpreadLeg> legs)
        {
            return legs.Select(l => l.DataRow.Expiration.Value).Distinct().Count() == 1;
        }

        protected static bool OneType(IEnumerable<ISpreadLeg> legs)
        {
            return legs.Select(l => l.DataRow.OptType.Value).Distinct().Count() == 1;
        }

        protected static bool IsCall(ISpreadLeg leg)
        {
            return leg.DataRow.OptType.Value == OptionType.Call;
        }

        protected static double Strike(ISpreadLeg leg)
        {
            return leg.DataRow.Strike.Value;
        }

        /// <summary>one long and one short leg of the same size</summary>
        protected static bool Opposite(ISpreadLeg a, ISpreadLeg b)
        {
            return a.Ratio != 0 && a.Ratio == -b.Ratio;
        }

        /// <summary>two legs of the same size and side</summary>
        protected static bool Alike(ISpreadLeg a, ISpreadLeg b)
        {
            return a.Ratio != 0 && a.Ratio == b.Ratio;
        }

        /// <summary>a put and a call of one expiration</summary>
        protected static bool PutAndCall(ISpread spread)
        {
            return AreOptions(spread, 2) && OneExpiration(spread.Legs) && !OneType(spread.Legs);
        }

        /// <summary>the legs sorted by strike when they are options of one expiration, else null</summary>
        protected static IList<ISpreadLeg> OptionsByStrike(ISpread spread, int count)
        {
            if (!AreOptions(spread, count) || !OneExpiration(spread.Legs))
                return null;
            return SpreadHelper.LegsByStrikeAsc(spread);
        }

        /// <summary>strikes strictly rising</summary>
        protected static bool Rising(IList<ISpreadLeg> legs)
        {
            for (int i = 1; i < legs.Count; i++)
            {
                if (Strike(legs[i - 1]) >= Strike(legs[i]))
                    return false;
            }
            return true;
        }

        /// <summary>four legs by strike: outer ones q, inner ones -q</summary>
        protected static bool Wings(IList<ISpreadLeg> legs)
        {
            return Alike(legs[0], legs[3]) && Alike(legs[1], legs[2]) && legs[1].Ratio == -legs[0].Ratio;
        }

        /// <summary>four legs by strike: two puts, then two calls</summary>
        protected static bool IronTypes(IList<ISpreadLeg> legs)
        {
            return !IsCall(legs[0]) && !IsCall(legs[1]) && IsCall(legs[2]) && IsCall(legs[3]);
        }

        protected static ISpreadLeg InnerPut(ISpread spread)
        {
            var legs = SpreadHelper.LegsByStrikeAsc(spread);
            return legs.Count > 1 ? legs[1] : null;
        }

        protected static ISpreadLeg UnderlyingLeg(ISpread spread)
        {
            return spread.Legs.FirstOrDefault(l => InstrumentHelper.IsUnderlying(l.DataRow));
        }

        #endregion
    }
}
