/*
 * Handles the two-leg strangle position: one put and one call on the same expiration, with the put
 * strike below the call strike and equal quantity and side. It limits which grid cells can be
 * edited, filters strike choices so the two strikes cannot cross, and copies edits of expiration,
 * side and quantity across both legs. It also builds strangles from strike-sorted instrument
 * arrays, either one around a chosen leg or every candidate in each expiration group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;
using OptionsCache;
using MarketDataEngine;
using MarketDataEngine.StandardSpreads;

namespace EvleLin
{
    public class Strangle : SpreadHandlerBase
    {
        /// <summary>
        /// Reuses the name of the standard strangle definition.
        /// </summary>
        public static readonly string Name = MarketDataEngine.StandardSpreads.Strangle.Name;

        public Strangle(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet) : base(ds, instrumentDataSet)
        {
            _stspread = new MarketDataEngine.StandardSpreads.Strangle();      
        }

        /// <summary>
        /// Non-leg rows are always editable. On a leg row the option type is locked, the strike is
        /// editable on both legs, and every other column only on the first leg; a row not found in
        /// its position gives -1 and is locked.
        /// </summary>
        public override bool CanEditValue(System.Data.DataRow row, System.Data.DataColumn col)
        {
            if (row.Table == dataSet.Legs)
            {
                if(col == dataSet.Legs.OTYPEColumn)
                {
                    return false;
                }
                if (col == dataSet.Legs.STRIKEColumn)
                {
                    return true;
                }
                int index = dataSet.GetLegIndex(row as PositionsControlDataSet.LegsRow);
                if (index == -1)
                {
                    return false;
                }
                 else if (index > 0)
                {
                    return false;
                }
           }           
           return true;
        }

        public override object[] GetValueChoiceList(System.Data.DataRow Row, System.Data.DataColumn col)
        {
            if(col==dataSet.Legs.STRIKEColumn)
            {
                // A position without exactly NumLegs legs, or lacking a put or a call, gets no
                // choice list.
                var legsRows = dataSet.GetPositionLegRows(Row);
                if (legsRows.Length != NumLegs)
                {
                    return null;
                }
                var putRow = getOptionRow(legsRows, OptionType.put);
                var callRow = getOptionRow(legsRows, OptionType.call);
                if (putRow == null || callRow == null)
                {
                    return null;
                }

                var curLegRow = Row as PositionsControlDataSet.LegsRow;
                if (curLegRow == putRow)
                {
                    // The put keeps only strikes strictly below the call's: with the call at 105,
                    // strikes of 105 and above are removed.
                    var list = GetStrikes(curLegRow);
                    list.RemoveAll(s => (double)s >= callRow.STRIKE);
                    return list.ToArray();
                }
                else if(curLegRow == callRow)
                {
                    // Likewise, the call keeps only strikes strictly above the put strike.
                    var list = GetStrikes(curLegRow);
                    list.RemoveAll(s => (double)s <= putRow.STRIKE);
                    return list.ToArray();
                }
                // A leg that is neither the put row nor the call row gets no list.
                return null;
            }

            return base.GetValueChoiceList(Row, col);
        }

        protected override void OnValueChanged(System.Data.DataRow Row, System.Data.DataColumn col)
        {
            // Incomplete positions are left untouched.
            var legsRows = dataSet.GetPositionLegRows(Row);
            if (legsRows.Length != NumLegs)
            {
                return;
            }
            // An expiration edit on any leg is copied to every other leg, keeping both legs on one
            // expiration.
            if (col == dataSet.Legs.EXPIRATIONColumn)
            {
                foreach (var lr in legsRows)
                {
                    if (lr == Row)
                        continue;
                     lr[col] = Row[col];
                }
            }
            else if (col == dataSet.Legs.SIDEColumn)
            {
                // Side edit: the first leg's quantity takes the sign of its side (quantity 3 with
                // side -1 becomes -3), then the second leg copies that quantity and side. Only
                // legsRows[0] is read, which matches CanEditValue allowing side edits on the first
                // leg only.
                legsRows[0].QTY = Math.Abs(legsRows[0].QTY) * Math.Sign(legsRows[0].SIDE);
                legsRows[1].QTY = legsRows[0].QTY;
                legsRows[1].SIDE = legsRows[0].SIDE;
            }
            else if (col == dataSet.Legs.QTYColumn)
            {
                // Quantity edit: the second leg copies the first, and both sides follow the sign
                // of the quantity (-2 gives side -1); a zero quantity gives side 0.
                legsRows[1].QTY = legsRows[0].QTY;
                if (legsRows[0].QTY != 0)
                {
                    legsRows[0].SIDE = Math.Sign(legsRows[0].QTY);
                    legsRows[1].SIDE = legsRows[0].SIDE;
                }
                else
                {
                    legsRows[0].SIDE = 0;
                    legsRows[1].SIDE = 0;
                }
            }
        }

        /// <summary>
        /// Legs are found by position in SortedCache[GroupIndex]. From a put at LegIndex the call
        /// sits 2×StrikeWidth+1 slots later; from a call the put sits that many slots earlier.
        /// Example: StrikeWidth 1 and a put at 4 picks the call at 7. An instrument that is neither
        /// put nor call, or any index outside the array, yields null.
        /// </summary>
        public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth)
        {
            var arr = SortedCache[GroupIndex];
            int leg1 = LegIndex;
            int leg2 = -1;
            int insertPos = -1;
            if (arr[leg1].OptType.Value == OptionType.put)
            {
                insertPos = leg1;
                leg2 = insertPos + StrikeWidth * 2 + 1;
            }
            else if (arr[leg1].OptType.Value == OptionType.call)
            {
                leg2 = leg1;
                insertPos = leg2 - StrikeWidth * 2 - 1;
            }
            if (insertPos < 0 || insertPos >= arr.Length)
            {
                return null;
            }
            if (leg2 < 0 || leg2 >= arr.Length)
            {
                return null;
            }
            IInstrument call = arr[leg2];
            IInstrument put = arr[insertPos];

            var sp = new Spread(SpreadName);
            // Both legs carry the same ratio: +1 for long, -1 for short.
            sp.Legs.Add(new Spread.Leg(put, bLong ? 1 : -1));
            sp.Legs.Add(new Spread.Leg(call, bLong ? 1 : -1));

            sp.Side = bLong ? Side.Long : Side.Short;
            return sp;
        }

        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
        {
            int ratio = bLong ? 1 : -1;

            var groups = QueryOptionsInExpirationsGroups(underlier, filter);
            List<IPutCallSpreads> spreads = new List<IPutCallSpreads>();
            foreach(var group in groups)
            {
                var list = group.OrderBy(x => x, new StrikeComparer());
                var arr = list.ToArray();
                // Steps two slots at a time and pairs arr[i] with the slot 3 + 2×(SpreadWidth−1)
                // later; with SpreadWidth 1 the pairs are (0,3), (2,5) and so on. The loop
                // condition keeps the far index inside the array, so a group that is too short
                // yields no spreads.
                for (int i = 0; i + 3 + (SpreadWidth - 1) * 2 < arr.Length; i+=2)
                {
                   IPutCallSpreads ps = new PutCallSpreads();
                    // The same two instruments fill both the Put and the Call spread of each
                    // entry, with identical ratio, name and side.
                    ps.Put.Legs.Add(new Spread.Leg(arr[i], ratio));
                    ps.Call.Legs.Add(new Spread.Leg(arr[i], ratio));
                    ps.Put.Legs.Add(new Spread.Leg(arr[i + 3 + (SpreadWidth - 1) * 2], ratio));
                    ps.Call.Legs.Add(new Spread.Leg(arr[i + 3 + (SpreadWidth - 1) * 2], ratio));
                    ps.Put.Name  = ps.Call.Name = SpreadName;
                    ps.Put.Side = ps.Call.Side = bLong ? Side.Long : Side.Short;
                    spreads.Add(ps);
                }
            }
            
            return spreads;
        }
    }
}
