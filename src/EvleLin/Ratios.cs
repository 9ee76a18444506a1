/*
 * Handles two-leg ratio option spreads, whose leg quantities follow the LegRatios pair a subclass
 * supplies. The editing hooks keep a position's legs consistent: most of them first sort the legs
 * by strike (puts ascending, calls descending), so legs[0] is the lowest-strike put or
 * highest-strike call and pairs with LegRatios[0]. OnValueChanged spreads an edit of expiration,
 * option type or quantity across both legs. GetValueChoiceList offers quantities and strikes that
 * keep that ordering. BuildSpread and QuerySpreads build the same two-leg shape from strike-sorted
 * instrument groups, multiplying each ratio by +1 for long or -1 for short.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using AnalyzerInterface;
using StandardSpreads = MarketDataEngine.StandardSpreads;
using OptionsCache;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace EvleLin
{
    public abstract class Ratios : SpreadHandlerBase
    {
        /// <summary>
        /// Signed multipliers for the two legs: index 0 goes with the leg sorted first by strike,
        /// index 1 with the second. OnValueChanged divides by both entries.
        /// </summary>
        protected abstract int[] LegRatios { get; }

        public Ratios(
            PositionsControlDataSet ds,
            IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
        }

        /// <summary>
        /// Divides both quantities by what MathHelper.GCD returns for them. It returns early when
        /// either quantity is zero, so no division happens then.
        /// </summary>
        private static void toRatio(ref int[] qts)
        {
            // this routine converts array of two leg quantities to ratio
            if (qts[0] == 0 || qts[1] == 0) return;

            int iGCD = MathHelper.GCD(qts[0], qts[1]);

            qts[0] /= iGCD;
            qts[1] /= iGCD;
        }

        public override bool CanEditValue(System.Data.DataRow Row, System.Data.DataColumn col)
        {
            // Only leg rows are restricted; any other row is editable.
            if (Row.Table == dataSet.Legs)
            {
                // SIDE is never edited directly, because OnValueChanged derives it from the sign
                // of QTY.
                if (col == dataSet.Legs.SIDEColumn)
                    return false;

                if (col == dataSet.Legs.STRIKEColumn)
                    return true;

                // Quantity, expiration and option type can be edited only on the leg at index 0.
                // OnValueChanged then copies or scales the edit onto the other leg.
                var index = dataSet.GetLegIndex(Row as PositionsControlDataSet.LegsRow);
                if (col == dataSet.Legs.QTYColumn ||
                    col == dataSet.Legs.EXPIRATIONColumn ||
                    col == dataSet.Legs.OTYPEColumn)
                    return index == 0;
            }

            return true;
        }

        public override object[] GetValueChoiceList(DataRow Row, DataColumn col)
        {
            // The leg's ratio comes from its place after the strike sort. Legs that are neither
            // legs[0] nor legs[1] keep the value 1.
            if (col == dataSet.Legs.QTYColumn)
            {
                var leg = Row as PositionsControlDataSet.LegsRow;
                OptionType type = (OptionType) leg.OTYPE;

                var legs = dataSet.GetPositionLegRows(Row);
                if (type == OptionType.Put)
                    SortByStrikeAsc(legs);
                else if (type == OptionType.Call)
                    SortByStrikeDsc(legs);

                int quantity1 = 1;

                if (leg == legs[0])
                    quantity1 = Math.Abs(LegRatios[0]);
                else if (leg == legs[1])
                    quantity1 = Math.Abs(LegRatios[1]);

                return
                    new object[]
                    {
                        0,
                        0,
                        quantity1
                    };
            }
            else if (col == dataSet.Legs.STRIKEColumn)
            {
                var leg = Row as PositionsControlDataSet.LegsRow;
                var type = leg.OTYPE;

                var legs = dataSet.GetPositionLegRows(Row);
                var strikes = GetStrikes(leg);

                // The strike list is trimmed so the two put legs cannot cross. With puts at 100
                // and 110, the 100 leg may not choose 110 or above, and the 110 leg may not choose
                // 100 or below.
                if (type == (int)OptionType.Put)
                {
                    SortByStrikeAsc(legs);
                    if (leg == legs[0])
                        strikes.RemoveAll(s => (double)s >= legs[1].STRIKE);
                    else if (leg == legs[1])
                        strikes.RemoveAll(s => (double)s <= legs[0].STRIKE);
                }
                // For calls the order is reversed: legs[0] holds the higher strike and must stay
                // above legs[1].
                if (type == (int)OptionType.Call)
                {
                    SortByStrikeDsc(legs);
                    if (leg == legs[0])
                        strikes.RemoveAll(s => (double)s <= legs[1].STRIKE);
                    else if (leg == legs[1])
                        strikes.RemoveAll(s => (double)s >= legs[0].STRIKE);
                }

                return strikes.ToArray();
            }

            return base.GetValueChoiceList(Row, col);
        }

        protected override void OnValueChanged(System.Data.DataRow Row, System.Data.DataColumn col)
        {
            var legs = dataSet.GetPositionLegRows(Row);
            // Positions that do not yet have the full set of legs are left alone.
            if (legs.Length != NumLegs)
                return;

            if (col == dataSet.Legs.EXPIRATIONColumn)
            {
                foreach (var l in legs)
                    if (l != Row)
                        l[col] = Row[col];
            }
            else if (col == dataSet.Legs.OTYPEColumn)
            {
                foreach (var l in legs)
                    if (l != Row)
                        l[col] = Row[col];

                // After an option type change, the two existing strikes are reassigned so legs[0]
                // gets the lower strike for puts or the higher one for calls. These legs are in
                // GetPositionLegRows order, not sorted.
                var strikes = (legs[0].OTYPE == (int)OptionType.Put) ?
                    legs.Select(r => r.STRIKE).OrderBy(s => s).ToArray() :
                    legs.Select(r => r.STRIKE).OrderByDescending(s => s).ToArray();

                legs[0].STRIKE = strikes[0];
                legs[1].STRIKE = strikes[1];
            }
            else if (col == dataSet.Legs.QTYColumn)
            {
                var leg = Row as PositionsControlDataSet.LegsRow;
                OptionType type = (OptionType) leg.OTYPE;

                // sort by strike
                if (type == OptionType.Put)
                    SortByStrikeAsc(legs);
                else if (type == OptionType.Call)
                    SortByStrikeDsc(legs);

                // The edited leg sets the other leg, and the second line scales back, so the
                // edited leg snaps to a multiple its ratio allows. With ratios 1 and -2, entering
                // -5 on legs[1] gives legs[0] = -5*1/-2 = 2 (integer division truncates) and then
                // legs[1] = 2*-2/1 = -4.
                if (leg == legs[0])
                {
                    legs[1].QTY = (legs[0].QTY * LegRatios[1]) / LegRatios[0];
                    legs[0].QTY = (legs[1].QTY * LegRatios[0]) / LegRatios[1];
                }
                else if (leg == legs[1])
                {
                    legs[0].QTY = (legs[1].QTY * LegRatios[0]) / LegRatios[1];
                    legs[1].QTY = (legs[0].QTY * LegRatios[1]) / LegRatios[0];
                }

                // Sides follow the quantity signs only when legs[0] is nonzero; otherwise both
                // sides are cleared to 0.
                if (legs[0].QTY != 0)
                {
                    legs[0].SIDE = Math.Sign(legs[0].QTY);
                    legs[1].SIDE = Math.Sign(legs[1].QTY);

                    PositionsControlDataSet.PositionsRow pos = legs[0].PositionsRow;
                    int[] qt = { legs[0].QTY, legs[1].QTY };

                    toRatio(ref qt);
                    pos.SPREADTYPE = SpreadName;
                }
                else
                {
                    legs[0].SIDE = 0;
                    legs[1].SIDE = 0;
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
            var optionsGroup = SortedCache[GroupIndex];
            int sel = LegIndex;
            int other = -1;

            // Moving by 2*StrikeWidth keeps to the same option type when each group alternates put
            // and call per strike, as QuerySpreads' even/odd indexing treats them. Calls step to
            // lower indexes and puts to higher ones.
            if (optionsGroup[sel].OptType.Value == OptionType.Call)
            {
                other = sel - 2 * StrikeWidth;
            }
            else if (optionsGroup[sel].OptType.Value == OptionType.Put)
            {
                other = sel + 2 * StrikeWidth;
            }
            // Returns null when the partner index is out of range. That includes an option type
            // that is neither call nor put, which leaves other at -1.
            if (optionsGroup.IsValidIndex(other) == false) return null;
            int first = sel;
            int sign = bLong ? 1 : -1;

            var res = new Spread(SpreadName);
            res.Legs.Add(new Spread.Leg(optionsGroup[first], LegRatios[0] * sign));
            res.Legs.Add(new Spread.Leg(optionsGroup[other], LegRatios[1] * sign));
            res.Side = bLong ? AnalyzerInterface.Side.Debit : AnalyzerInterface.Side.Credit;

            return res;
        }

        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
        {
            int sign = bLong ? 1 : -1;
            var expGroups = QueryOptionsInExpirationsGroups(underlier, filter);
            var candidates = new List<IPutCallSpreads>();

            foreach (var l in expGroups)
            {
                var optArray = l.OrderBy(x => x, new StrikeComparer()).ToArray();

                // The bound keeps the highest index used, i + 2*SpreadWidth + 1, inside the array,
                // and stepping by 2 keeps i on the even (put) slot. With SpreadWidth 1, a group
                // needs at least 4 options for one candidate.
                for (int i = 0; i + 2 * SpreadWidth + 1 < optArray.Length; i += 2)
                {
                    var pcs = new PutCallSpreads();

                    // With SpreadWidth 1 and i = 0, the put gets index 2 with LegRatios[0] and
                    // index 0 with LegRatios[1]. The call gets index 1 with LegRatios[0] and index
                    // 3 with LegRatios[1].
                    int i4pWing = i + 2 * SpreadWidth;
                    int i4pBody = i;
                    int i4cBody = i4pBody + 1;
                    int i4cWing = i4pWing + 1;

                    pcs.Put.Legs.Add(new Spread.Leg(optArray[i4pWing], LegRatios[0] * sign));
                    pcs.Call.Legs.Add(new Spread.Leg(optArray[i4cBody], LegRatios[0] * sign));
                    pcs.Put.Legs.Add(new Spread.Leg(optArray[i4pBody], LegRatios[1] * sign));
                    pcs.Call.Legs.Add(new Spread.Leg(optArray[i4cWing], LegRatios[1] * sign));

                    pcs.Put.Name = pcs.Call.Name = SpreadName;
                    pcs.Put.Side = pcs.Call.Side = bLong ? AnalyzerInterface.Side.Debit : AnalyzerInterface.Side.Credit;

                    candidates.Add(pcs);
                }
            }

            return candidates;
        }

        public override string HandlerName
        {
            // Combines the standard Ratios name with this subclass's SpreadName, separated by a
            // semicolon.
            get { return string.Format("{0};{1}", StandardSpreads.Ratios.Name, SpreadName); }
        }
    }
}
