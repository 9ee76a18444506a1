/*
 * Edits and builds two-leg verticals. In the positions grid, CanEditValue and GetValueChoiceList
 * limit what can be edited, and OnValueChanged makes the second leg mirror the first. BuildSpread
 * pairs a clicked option with one a strike width away, and QuerySpreads pairs put and call
 * verticals within each expiration group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using AnalyzerInterface;

namespace EvleLin
{
    /// <summary>
    /// Vertical spread: one type and expiration at two strikes, opposite quantities.
    /// Long buys the lower call or the higher put (a debit).
    /// </summary>
    public class Vertical : SpreadHandlerBase
    {
        public Vertical(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet) : base(ds, instrumentDataSet)
        {
            _stspread = new MarketDataEngine.StandardSpreads.Vertical();
        }

        public static readonly string Name = MarketDataEngine.StandardSpreads.Vertical.Name;

        // the strike on every leg, the other columns on the first leg only
        public override bool CanEditValue(DataRow Row, DataColumn col)
        {
            if (Row.Table == dataSet.Legs)
            {
                // The strike stays editable on every leg, because it is the only value the two
                // legs don't share.
                if (col == dataSet.Legs.STRIKEColumn)
                    return true;
                int index = dataSet.GetLegIndex(Row as PositionsControlDataSet.LegsRow);
                // A row that is not among its position's legs gets no edits, and every leg after
                // the first is read-only, so the first leg drives OnValueChanged.
                if (index == -1)
                    return false;
                if (index > 0)
                    return false;
            }
            return true;
        }

        public override object[] GetValueChoiceList(DataRow Row, DataColumn col)
        {
            if (col == dataSet.Legs.STRIKEColumn)
            {
                var rows = dataSet.GetPositionLegRows(Row);
                // A position with the wrong leg count gets no list. Otherwise the other leg's
                // strike is dropped from the choices, so a leg can't be given the strike the other
                // leg already has.
                if (rows.Length != NumLegs)
                    return null;
                var cr = Row as PositionsControlDataSet.LegsRow;
                var other = rows[0] == cr ? rows[1] : rows[0];
                var strikes = GetStrikes(cr);
                strikes.Remove(other.STRIKE);
                return strikes.ToArray();
            }
            return base.GetValueChoiceList(Row, col);
        }

        protected override void OnValueChanged(DataRow Row, DataColumn col)
        {
            var rows = dataSet.GetPositionLegRows(Row);
            if (rows.Length != NumLegs)
                return;
            // Expiration and option type are copied from the edited leg to the other legs.
            if (col == dataSet.Legs.EXPIRATIONColumn || col == dataSet.Legs.OTYPEColumn)
            {
                foreach (var row in rows)
                    if (row != Row)
                        row[col] = Row[col];
            }
            else if (col == dataSet.Legs.SIDEColumn)
            {
                // Side and quantity follow the first leg. For example, with QTY 3 and SIDE set to
                // -1, the first leg gets QTY -3 and the second leg gets QTY 3 and SIDE 1.
                rows[0].QTY = Math.Abs(rows[0].QTY) * Math.Sign(rows[0].SIDE);
                rows[1].QTY = -rows[0].QTY;
                rows[1].SIDE = -rows[0].SIDE;
            }
            else if (col == dataSet.Legs.QTYColumn)
            {
                // The sides follow the sign of the quantity: QTY 2 gives sides 1 and -1, and QTY 0
                // gives both legs side 0.
                rows[1].QTY = -rows[0].QTY;
                rows[0].SIDE = Math.Sign(rows[0].QTY);
                rows[1].SIDE = -rows[0].SIDE;
            }
        }

        public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth)
        {
            var cache = SortedCache[GroupIndex];
            // the option is the bought leg: sell the higher call or the lower put
            int other = cache[LegIndex].OptType.Value == OptionType.Call ? LegIndex + 2 * StrikeWidth : LegIndex - 2 * StrikeWidth;
            if (!cache.IsValidIndex(other))
                return null;

            var spread = new Spread(SpreadName);
            spread.Legs.Add(new Spread.Leg(cache[LegIndex], bLong ? 1 : -1));
            spread.Legs.Add(new Spread.Leg(cache[other], bLong ? -1 : 1));
            spread.Side = bLong ? Side.Debit : Side.Credit;
            return spread;
        }

        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
        {
            int sign = bLong ? 1 : -1;
            var spreads = new List<IPutCallSpreads>();
            foreach (var group in QueryOptionsInExpirationsGroups(underlier, filter))
            {
                var data = group.ToArray();
                // Each group is read as put, call pairs in rising strike order. With SpreadWidth 1
                // and six entries, i takes 0 and 2, which gives the strike pairs 1-2 and 2-3.
                for (int i = 0; i + 2 * SpreadWidth + 1 < data.Length; i += 2)
                {
                    var spr = new PutCallSpreads();
                    spr.Put.Legs.Add(new Spread.Leg(data[i], -sign));
                    spr.Call.Legs.Add(new Spread.Leg(data[i + 1], sign));
                    spr.Put.Legs.Add(new Spread.Leg(data[i + 2 * SpreadWidth], sign));
                    spr.Call.Legs.Add(new Spread.Leg(data[i + 2 * SpreadWidth + 1], -sign));
                    spr.Put.Name = spr.Call.Name = SpreadName;
                    spr.Put.Side = spr.Call.Side = bLong ? Side.Debit : Side.Credit;
                    spreads.Add(spr);
                }
            }
            return spreads;
        }
    }
}
