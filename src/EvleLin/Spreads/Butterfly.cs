/*
 * Manages a three-leg butterfly position. It decides which leg cells can be edited, keeps the
 * three legs consistent after an edit, offers strike and quantity choices, and builds butterfly
 * spreads from sorted instrument caches. OnValueChanged uses GetLegsSortedByStrikeAsc to find
 * where the edited leg sits: lower wing, body or upper wing. It then rewrites the other legs so
 * both wings share one side and quantity, and the body carries minus twice the wing quantity.
 * BuildSpread makes one spread around a given index. QuerySpreads walks every expiration group and
 * makes a put and a call variant for each starting pair of instruments.
 */
using StandardSpreads = MarketDataEngine.StandardSpreads;
using OptionsCache;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using AnalyzerInterface;

namespace EvleLin
{
    public class Butterfly : SpreadHandlerBase
    {
        public Butterfly(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet) : base(ds, instrumentDataSet)
        {
            _stspread = new StandardSpreads.Butterfly();
        }
        
        public static readonly string Name = StandardSpreads.Butterfly.Name;
                
        /// <summary>
        /// Strike is editable on every leg. Other columns are editable only on the leg at index 0
        /// of its position, and a leg whose index is not found is locked. Rows outside the Legs
        /// table are always editable.
        /// </summary>
        public override bool CanEditValue(DataRow Row, DataColumn col)
        {
            if (Row.Table == dataSet.Legs)
            {
                if (col == dataSet.Legs.STRIKEColumn)
                    return true;
                int index = dataSet.GetLegIndex(Row as PositionsControlDataSet.LegsRow);
                if (index == -1)
                    return false;
                if (index > 0)
                    return false;
            }
            return true;
        }

        protected override void OnValueChanged(DataRow Row, DataColumn col)
        {
            // Expiration and option type are shared by the whole position. The edited value is
            // copied onto every other leg row of that position, skipping the edited row itself.
            if (col == dataSet.Legs.EXPIRATIONColumn ||
                col == dataSet.Legs.OTYPEColumn)
            {
                var rows = dataSet.GetPositionLegRows(Row);
                for (int i = 0; i < rows.Length; ++i)
                {
                    var rw = rows[i];
                    if (rw == Row)
                        continue;
                    rw[col] = Row[col];
                }
            }
            else if (col == dataSet.Legs.SIDEColumn)
            {
                PositionsControlDataSet.LegsRow[] Legs;
                // The legs come back ordered by strike, so indices 0 and 2 are the wings and 1 is
                // the body. The edited leg's new side is the reference that the other two follow,
                // with the sign of its int value negated for the opposite legs.
                int index = GetLegsSortedByStrikeAsc(Row as PositionsControlDataSet.LegsRow, out Legs);
                Side main = (Side)Legs[index].SIDE;
                switch (index)
                {
                    case 0:
                        Legs[1].SIDE = -(int)main;
                        Legs[2].SIDE = (int)main;
                        break;
                    case 1:
                        Legs[0].SIDE = Legs[2].SIDE = -(int)main;
                        break;
                    case 2:
                        Legs[0].SIDE = (int)main;
                        Legs[1].SIDE = -(int)main;
                        break;
                }
                // Quantities are rebuilt from the lower wing's magnitude and its new side. For
                // example, a lower-wing quantity of 3 with side -1 gives wings of -3 and a body of
                // 6.
                Legs[0].QTY = Legs[2].QTY = Math.Abs(Legs[0].QTY) * Math.Sign(Legs[0].SIDE);
                Legs[1].QTY = -Legs[0].QTY * 2;
            }
            else if (col == dataSet.Legs.QTYColumn)
            {
                PositionsControlDataSet.LegsRow[] Legs;
                int index = GetLegsSortedByStrikeAsc(Row as PositionsControlDataSet.LegsRow, out Legs);
                int val = Legs[index].QTY;
                switch (index)
                {
                    case 0:
                        Legs[2].QTY = val;
                        Legs[1].QTY = -val * 2;
                        break;
                    case 1:
                        // Editing the body splits it into the wings with the opposite sign using
                        // integer division, then recomputes the body from the wings so it stays
                        // even. A body of 5 gives wings of -2 and a body of 4.
                        Legs[0].QTY = Legs[2].QTY = -val / 2;
                        Legs[1].QTY = -Legs[0].QTY * 2;
                        break;
                    case 2:
                        Legs[0].QTY = val;
                        Legs[1].QTY = -val * 2;
                        break;
                }
                // Sides follow the sign of the lower wing's quantity, and the body takes the
                // opposite sign. A zero quantity clears all three sides.
                if (Legs[0].QTY != 0)
                {
                    Legs[0].SIDE = Legs[2].SIDE = Math.Sign(Legs[0].QTY);
                    Legs[1].SIDE = -Legs[0].SIDE;
                }
                else
                {
                    Legs[0].SIDE = Legs[1].SIDE = Legs[2].SIDE = 0;
                }
            }
        }

        public override object[] GetValueChoiceList(DataRow Row, DataColumn col)
        {
            if (col == dataSet.Legs.QTYColumn)
            {
                PositionsControlDataSet.LegsRow[] Legs;
                int index = GetLegsSortedByStrikeAsc(Row as PositionsControlDataSet.LegsRow, out Legs);
                // The quantity choice is a triple of minimum, maximum and step. Both bounds are 0
                // here, and the body steps by 2 to match the twice-the-wing rule.
                int increment = 1;
                int maxValue = 0;
                int minValue = 0;
                if (index == 1)
                    increment = 2;
                return new object[] {minValue,maxValue,increment};
            }

            if (col == dataSet.Legs.STRIKEColumn)
            {
                PositionsControlDataSet.LegsRow[] rows;
                var cr = Row as PositionsControlDataSet.LegsRow;
                int index = GetLegsSortedByStrikeAsc(cr, out rows);
                // Strike choices are cut so the leg stays strictly between its neighbours and the
                // legs keep ascending strike order. With strikes 90/100/110, the body may only
                // pick strikes above 90 and below 110.
                var strikes = GetStrikes(rows[index]);
                if (index == 0)
                {
                    strikes.RemoveAll(s => (double)s >= rows[1].STRIKE);
                }
                else if (index == 1)
                {
                    strikes.RemoveAll(s => (double)s <= rows[0].STRIKE || (double)s >= rows[2].STRIKE);
                }
                else if (index == 2)
                {
                    strikes.RemoveAll(s => (double)s <= rows[1].STRIKE);
                }
                return strikes.ToArray();
            }
            return base.GetValueChoiceList(Row, col);
        }

        public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth)
        {
            var cache = SortedCache[GroupIndex];
            var leg = LegIndex;

            // The body sits at LegIndex and the lower wing 2*StrikeWidth entries earlier, so index
            // 10 with width 2 puts the wing at 6. FindNextLeg picks the upper wing from those two
            // indices, and either wing being out of reach yields null.
            var put = leg - StrikeWidth * 2;
            if (put < 0) return null;
            var call = leg;
            var put1 = FindNextLeg(cache, put, call);
            if (put1 < 0) return null;

            var spread = new Spread(SpreadName);
            // A long spread weights the legs +1/-2/+1, and a short spread uses the negation.
            spread.Legs.Add(new Spread.Leg(cache[put], bLong ? 1 : -1));
            spread.Legs.Add(new Spread.Leg(cache[call], bLong ? -2 : 2));
            spread.Legs.Add(new Spread.Leg(cache[put1], bLong ? 1 : -1));
            spread.Side = bLong ? Side.Long : Side.Short;
            return spread;
        }

        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
        {
            int mul = bLong ? 1 : -1;
            var groups = QueryOptionsInExpirationsGroups(underlier, filter);
            List<IPutCallSpreads> spreads = new List<IPutCallSpreads>();
            foreach (var oneGroup in groups)
            {
                var data = oneGroup.ToArray();
                // Each group is read as put/call pairs at neighbouring positions, and i advances
                // one pair per pass.
                for (int i = 0; i + 1 < data.Length; i += 2)
                {
                    var PutL1 = i;
                    var CallL1 = PutL1 + 1;
                    // The body pair starts SpreadWidth pairs above the lower pair. The upper-wing
                    // check also keeps the call at PutL3 + 1 inside the array.
                    var PutL2 = i + 2 * SpreadWidth;
                    var CallL2 = PutL2 + 1;
                    var PutL3 = FindNextLeg(data, PutL1, PutL2);
                    if (PutL3 == -1 || PutL3 >= data.Length - 1)
                        continue;
                    var CallL3 = PutL3 + 1;
                    // The put and call variants both get weights mul, -2*mul, mul, taken from the
                    // puts and the calls of the three pairs.
                    var spr = new PutCallSpreads();
                    spr.Put.Legs.Add(new Spread.Leg(data[PutL1], mul));
                    spr.Call.Legs.Add(new Spread.Leg(data[CallL1], mul));
                    spr.Put.Legs.Add(new Spread.Leg(data[PutL2], -2 * mul));
                    spr.Call.Legs.Add(new Spread.Leg(data[CallL2], -2 * mul));
                    spr.Put.Legs.Add(new Spread.Leg(data[PutL3], mul));
                    spr.Call.Legs.Add(new Spread.Leg(data[CallL3], mul));
                    spr.Put.Name = spr.Call.Name = SpreadName;
                    spr.Put.Side = spr.Call.Side = bLong ? Side.Long : Side.Short;
                    spreads.Add(spr);
                }
            }
            return spreads;
        }
    }
}
