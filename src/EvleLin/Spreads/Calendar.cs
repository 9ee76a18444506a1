/*
 * Handles calendar spreads in a positions editor and in spread searches: two legs with the same
 * strike and option type but different expirations, held on opposite sides. CanEditValue and
 * GetValueChoiceList limit what a user may edit and which values are offered. OnValueChanged
 * copies or mirrors each edit onto the other leg so the pair stays matched. BuildSpread and
 * QuerySpreads build spreads from option instruments grouped by expiration, pairing one group with
 * the group that GetNextExpirationGroup returns for the given expiration width.
 */
using StandardSpreads = MarketDataEngine.StandardSpreads;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using AnalyzerInterface;

namespace EvleLin
{
    public class Calendar : SpreadHandlerBase
    {
        public Calendar(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet) : base(ds, instrumentDataSet)
        {
            _stspread = new StandardSpreads.Calendar();
        }
        
        public static readonly string Name = StandardSpreads.Calendar.Name;
                
        /// <summary>
        /// Rows outside the Legs table are always editable. On a leg, the expiration is always
        /// editable, but any other column is editable only on the first leg (index 0), because
        /// OnValueChanged carries those edits over to the other leg. A row whose leg index is not
        /// found (-1) is locked.
        /// </summary>
        public override bool CanEditValue(DataRow Row, DataColumn col)
        {
            if (Row.Table == dataSet.Legs)
            {
                if (col == dataSet.Legs.EXPIRATIONColumn)
                    return true;
                int index = dataSet.GetLegIndex(Row as PositionsControlDataSet.LegsRow);
                if (index == -1)
                    return false;
                if (index > 0)
                    return false;
            }
            return true;
        }
        
        public override object[] GetValueChoiceList(DataRow Row, DataColumn col)
        {
            if (col == dataSet.Legs.EXPIRATIONColumn)
            {
                var rows = dataSet.GetPositionLegRows(Row);
                // Choices are offered only for a complete position; otherwise null is returned.
                if (rows.Length != NumLegs)
                    return null;
                var cr = Row as PositionsControlDataSet.LegsRow;
                var idx = cr.LegNum;
                // The leg is looked up by its LegNum, and the date already used by the other leg
                // is removed from its list, so the two legs cannot be offered the same expiration.
                var list = GetExpirations(rows[idx]);
                if (idx == 0)
                    list.RemoveAll(o => o.ExpirationDate == rows[1].EXPIRATION);
                else
                    list.RemoveAll(o => o.ExpirationDate == rows[0].EXPIRATION);
                return list.ToArray();
            }

            if (col == dataSet.Legs.STRIKEColumn)
            {
                var position = dataSet.GetPositionLegRows(Row);
                if (position != null && position.Count() >= 2)
                {
                    // Only strikes listed for both legs are offered, because a strike change on
                    // one leg is copied onto the other.
                    var strikes1 = GetStrikes(position[0]);
                    var strikes2 = GetStrikes(position[1]);
                    return strikes1.Intersect(strikes2).ToArray();
                }
            }

            return base.GetValueChoiceList(Row, col);
        }

        protected override void OnValueChanged(DataRow Row, DataColumn col)
        {
            var position = dataSet.GetPositionLegRows(Row);
            if (position.Length != NumLegs)
                return;
            PositionsControlDataSet.LegsRow changingRow = Row as PositionsControlDataSet.LegsRow;
            if (changingRow == null)
                return;
            // The first row of the position that is not the edited one is treated as the partner
            // leg.
            var otherRow = position.Where(r=>r != changingRow).First();

            if (col == dataSet.Legs.OTYPEColumn ||
                col == dataSet.Legs.STRIKEColumn)
            {
                // Option type and strike are copied so that both legs differ only in expiration.
                otherRow[col] = Row[col];
            }
            else if (col == dataSet.Legs.SIDEColumn)
            {
                // Quantity takes its sign from the new side, and the other leg gets the opposite
                // sign. For example, QTY -2 with SIDE changed to 1 becomes QTY 2, and the other
                // leg gets QTY -2 and SIDE -1.
                changingRow.QTY = Math.Abs(changingRow.QTY) * Math.Sign(changingRow.SIDE);
                otherRow.QTY = -changingRow.QTY;
                otherRow.SIDE = -changingRow.SIDE;
            }
            else if (col == dataSet.Legs.QTYColumn)
            {
                // Setting QTY to 3 gives the other leg -3, and sets the sides to 1 and -1.
                otherRow.QTY = -changingRow.QTY;
                if (changingRow.QTY != 0)
                {
                    changingRow.SIDE = Math.Sign(changingRow.QTY);
                    otherRow.SIDE = -changingRow.SIDE;
                }
                else
                {
                    // A zero quantity leaves both legs with no side.
                    changingRow.SIDE = otherRow.SIDE = 0;
                }
            }
        }

        public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth)
        {
            var cache = SortedCache[GroupIndex];
            var Leg1 = cache[LegIndex];

            // Returns null when no paired expiration group exists or when it has no option with
            // Leg1's strike and type.
            var LegsGroup = GetNextExpirationGroup(SortedCache, cache, ExpWidth);
            if (LegsGroup == null)
                return null;
            var cache2 = LegsGroup.ToArray();
            var idx = cache2.FindIndex(l => l.Strike.Value == Leg1.Strike.Value && l.OptType.Value == Leg1.OptType.Value);
            if (idx == -1)
                return null;
            var Leg2 = cache2[idx];

            var spread = new Spread(SpreadName);
            // For a long spread, the leg from the paired group takes +1 and Leg1 takes -1; a short
            // spread flips both signs.
            spread.Legs.Add(new Spread.Leg(Leg2, bLong ? 1 : -1));
            spread.Legs.Add(new Spread.Leg(Leg1, bLong ? -1 : 1));
            spread.Side = bLong ? Side.Long : Side.Short;
            return spread;
        }

        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
        {
            int mul = bLong ? 1 : -1;
            var be = QueryOptionsInExpirationsGroups(underlier, filter);
            List<IPutCallSpreads> spreads = new List<IPutCallSpreads>();
            var ros = be.ToArray();
            for (int i = 0; i < ros.Length; ++i)
            {
                var oneGroup = ros[i];
                if (oneGroup.Count() == 0)
                    continue;
                var oneGroup2 = GetNextExpirationGroup(ros, oneGroup, ExpWidth);
                if (oneGroup2 == null)
                    continue;
                var data = oneGroup.ToArray();
                var data2 = oneGroup2.ToArray();

                // Intersect keeps the order of strikes from the first group, so the loop below
                // walks strikes in that order.
                var intStrikes = oneGroup.Select(g=>g.Strike.Value).Intersect(oneGroup2.Select(g=>g.Strike.Value)).ToArray();

                // Search positions carry over from one strike to the next, so each lookup only
                // scans forward from the last match. This relies on both arrays being ordered like
                // intStrikes, with a strike's put before its call. Any failed lookup breaks out
                // and ends the search for that whole group, not just for the one strike.
                int idx1p1 = 0, idx2p2 = 0;
                for (int j = 0; j < intStrikes.Length; j++)
                {
                    var strike = intStrikes[j];
                    idx1p1 = Array.FindIndex(data, idx1p1, s => s.Strike.Value == strike && s.OptType.Value == OptionType.Put);
                    if (idx1p1 == -1)
                        break;
                    var bi1 = data[idx1p1];
                    idx1p1 = Array.FindIndex(data, idx1p1, s => s.Strike.Value == strike && s.OptType.Value == OptionType.Call);
                    if (idx1p1 == -1)
                        break;
                    var ni1 = data[idx1p1];

                    idx2p2 = Array.FindIndex(data2, idx2p2, s => s.Strike.Value == strike && s.OptType.Value == OptionType.Put);
                    if (idx2p2 == -1)
                        break;
                    var bi2 = data2[idx2p2];
                    idx2p2 = Array.FindIndex(data2, idx2p2, s => s.Strike.Value == strike && s.OptType.Value == OptionType.Call);
                    if (idx2p2 == -1)
                        break;
                    var ni2 = data2[idx2p2];


                    // Each result holds a put calendar and a call calendar at the same strike. The
                    // paired group's legs take mul and this group's legs take -mul, so for a short
                    // spread every sign is reversed.
                    var spr = new PutCallSpreads();
                    spr.Put.Legs.Add(new Spread.Leg(bi2, mul));
                    spr.Call.Legs.Add(new Spread.Leg(ni2, mul));
                    spr.Put.Legs.Add(new Spread.Leg(bi1, -1 * mul));
                    spr.Call.Legs.Add(new Spread.Leg(ni1, -1 * mul));
                    spr.Put.Name = spr.Call.Name = SpreadName;
                    spr.Put.Side = spr.Call.Side = bLong ? Side.Long : Side.Short;
                    spreads.Add(spr);



                }

            }
            return spreads;
        }
    }
}
