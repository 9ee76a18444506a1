/*
 * Handles single-option positions, in which the side and quantity of each leg are kept in
 * agreement. An edit to SIDE re-signs every leg's quantity, and an edit to QTY resets every leg's
 * side from its sign. BuildSpread wraps one chosen instrument as a one-lot leg. QuerySpreads pairs
 * consecutive instruments in each expiration group into put/call candidates.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;

using AnalyzerInterface;
using StandardSpreads = MarketDataEngine.StandardSpreads;
using OptionsCache;

namespace EvleLin
{
    public class Single : SpreadHandlerBase
    {
        public static readonly string Name = StandardSpreads.Single.Name;

        public Single(
            PositionsControlDataSet ds,
            IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
            this._stspread = new StandardSpreads.Single();
        }

        public override bool CanEditValue(System.Data.DataRow Row, System.Data.DataColumn col)
        {
            // Every column of every row may be edited, unlike Ratios.
            return true;
        }

        protected override void OnValueChanged(System.Data.DataRow Row, System.Data.DataColumn col)
        {
            PositionsControlDataSet.LegsRow[] l = dataSet.GetPositionLegRows(Row);
            if (l.Length != NumLegs)
                return;

            // The edit is applied to every leg of the position, not only the edited row.
            foreach (PositionsControlDataSet.LegsRow r in l)
            {
                if (col == dataSet.Legs.SIDEColumn)
                {
                    // Keeps the size and takes the sign from SIDE. A side of 0 makes the quantity
                    // 0, and a side of -1 turns 3 into -3.
                    r.QTY = Math.Abs(r.QTY) * Math.Sign(r.SIDE);
                }
                else if (col == dataSet.Legs.QTYColumn)
                {
                    // A zero quantity clears the side to 0; otherwise the side is +1 or -1.
                    if (r.QTY != 0)
                        r.SIDE = Math.Sign(r.QTY);
                    else
                        r.SIDE = 0;
                }
            }
        }

        public override ISpread BuildSpread(
            IInstrument[][] SortedCache,
            int GroupIndex,
            int LegIndex,
            bool bLong,
            int ExpWidth,
            int StrikeWidth)
        {
            // Uses the selected instrument as is, with a quantity of +1 for long or -1 for short.
            var inst = SortedCache[GroupIndex][LegIndex];
            var res = new Spread(SpreadName);
            res.Legs.Add(new Spread.Leg(inst, bLong ? 1 : -1));
            res.Side = bLong ? AnalyzerInterface.Side.Debit : AnalyzerInterface.Side.Credit;

            return res;
        }

        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
        {
            int sign = bLong ? 1 : -1;
            var expGroups = QueryOptionsInExpirationsGroups(underlier, filter);
            var candidates = new List<IPutCallSpreads>();
            var pcs = new PutCallSpreads();

            // Instruments are taken in the group's own order without sorting. Even positions go to
            // the Put spread and the following odd one to the Call spread.
            foreach (var l in expGroups)
            {
                int i = 0;
                foreach (var t in l)
                {
                    if (i % 2 == 0)
                    {
                        pcs.Put.Legs.Add(new Spread.Leg(t, sign));
                    }
                    else
                    {
                        pcs.Call.Legs.Add(new Spread.Leg(t, sign));
                        pcs.Put.Name = pcs.Call.Name = SpreadName;
                        pcs.Put.Side = pcs.Call.Side = bLong ? AnalyzerInterface.Side.Debit : AnalyzerInterface.Side.Credit;
                        // A candidate is stored only once its odd-position leg is added, and a
                        // fresh PutCallSpreads starts the next pair.
                        candidates.Add(pcs);
                        pcs = new PutCallSpreads();
                    }
                    ++i;
                }
            }

            return candidates;
        }
    }
}
