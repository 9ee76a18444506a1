/*
 * KEEPS A FOUR-LEG CONDOR POSITION CONSISTENT WHILE ITS LEGS ARE EDITED, AND GENERATES CONDOR
 * CANDIDATES FROM OPTIONS GROUPED BY EXPIRATION. CanEditValue DECIDES WHICH LEG CELLS MAY CHANGE,
 * AND OnValueChanged CARRIES A CHANGE ON ONE LEG TO THE OTHER THREE. AFTER A SIDE OR QUANTITY
 * EDIT, THE OUTER PAIR SHARES ONE SIGN AND THE INNER PAIR TAKES THE OPPOSITE SIGN WITH THE SAME
 * SIZE. GetValueChoiceList KEEPS THE LEGS IN ASCENDING STRIKE ORDER. BuildSpread AND QuerySpreads
 * WALK STRIKE-SORTED INSTRUMENT ARRAYS IN STEPS OF TWO ENTRIES PER STRIKE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;
using System.Data;

// CONDORS CANDIDATES QUERIED FROM THE OPTION PRICE MODEL
//
// THIS IMPLEMENTATION IS COMPLETE

namespace EvleLin
{
    public class Condor : SpreadHandlerBase
    {
        public Condor(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
            _stspread = new MarketDataEngine.StandardSpreads.Condor();
        }
        public static readonly string Name = MarketDataEngine.StandardSpreads.Condor.Name;

        /// <summary>
        /// STRIKE IS EDITABLE ON EVERY LEG, BUT OTHER LEG COLUMNS ARE EDITABLE ONLY ON THE FIRST
        /// LEG; ROWS OF OTHER TABLES ARE ALWAYS EDITABLE.
        /// </summary>
        public override bool CanEditValue(DataRow Row, DataColumn col)
        {
            if (Row.Table == dataSet.Legs)
            {
                if (col == dataSet.Legs.STRIKEColumn)
                    return true;

                int index = dataSet.GetLegIndex(Row as PositionsControlDataSet.LegsRow);
                if (index == -1)        // RETURNS FALSE IF THE ROW IS NOT A CONDOR LEG
                    return false;
                if (index > 0)      // RETURNS FALSE IF THE ROW IS NOT THE FIRST LEG
                    return false;
            }
            return true;
        }
        protected override void OnValueChanged(DataRow Row, DataColumn col)
        {
            // EXPIRATION AND OPTION TYPE ARE COPIED FROM THE EDITED LEG TO EVERY OTHER LEG OF THE
            // POSITION, BUT ONLY WHEN IT HAS EXACTLY NumLegs ROWS.
            if (col == dataSet.Legs.EXPIRATIONColumn || col == dataSet.Legs.OTYPEColumn)
            {
                PositionsControlDataSet.LegsRow[] rows = dataSet.GetPositionLegRows(Row as PositionsControlDataSet.LegsRow);
                if (rows.Length != NumLegs)
                    return;
                foreach (PositionsControlDataSet.LegsRow item in rows)
                {
                    if (item == Row)
                        continue;
                    item[col] = Row[col];
                }
                return;
            }
            if (col == dataSet.Legs.SIDEColumn)
            {
                PositionsControlDataSet.LegsRow[] sortedLegs;
                // generatorLegIndex IS THE EDITED LEG'S PLACE IN ASCENDING STRIKE ORDER, WHICH
                // TELLS THE SWITCH WHETHER IT IS AN OUTER LEG (0 OR 3) OR AN INNER LEG (1 OR 2).
                int generatorLegIndex = GetLegsSortedByStrikeAsc(Row as PositionsControlDataSet.LegsRow, out sortedLegs);
                Side side = (Side)sortedLegs[generatorLegIndex].SIDE;

                // THE EDITED LEG'S PAIR PARTNER COPIES ITS SIDE AND THE OTHER PAIR TAKES THE
                // NEGATION. EXAMPLE: SORTED LEG 1 SET TO -1 GIVES LEG 2 = -1 AND LEGS 0 AND 3 = 1.
                switch (generatorLegIndex)
                {
                    case 0:
                        sortedLegs[3].SIDE = (int)side;
                        sortedLegs[1].SIDE = sortedLegs[2].SIDE = -(int)side;
                        break;
                    case 1:
                        sortedLegs[2].SIDE = (int)side;
                        sortedLegs[0].SIDE = sortedLegs[3].SIDE = -(int)side;
                        break;
                    case 2:
                        sortedLegs[1].SIDE = (int)side;
                        sortedLegs[0].SIDE = sortedLegs[3].SIDE = -(int)side;
                        break;
                    case 3:
                        sortedLegs[0].SIDE = (int)side;
                        sortedLegs[1].SIDE = sortedLegs[2].SIDE = -(int)side;
                        break;
                }

                // THE QUANTITY MAGNITUDE ALWAYS COMES FROM LEG 0, WHICHEVER LEG WAS EDITED, AND IS
                // SIGNED BY LEG 0'S NEW SIDE. EXAMPLE: LEG 0 QTY -5 WITH SIDE 1 GIVES OUTER LEGS 5
                // AND INNER LEGS -5.
                sortedLegs[3].QTY = sortedLegs[0].QTY = Math.Abs(sortedLegs[0].QTY) * Math.Sign(sortedLegs[0].SIDE);
                sortedLegs[2].QTY = sortedLegs[1].QTY = -sortedLegs[0].QTY;
                return;
            }
            if (col == dataSet.Legs.QTYColumn)
            {
                PositionsControlDataSet.LegsRow[] sortedLegs;
                int generatorLegIndex = GetLegsSortedByStrikeAsc(Row as PositionsControlDataSet.LegsRow, out sortedLegs);
                int qty = sortedLegs[generatorLegIndex].QTY;

                // THE EDITED QUANTITY IS MIRRORED IN THE SAME WAY. EXAMPLE: SORTED LEG 3 SET TO 2
                // GIVES LEG 0 = 2 AND LEGS 1 AND 2 = -2.
                switch (generatorLegIndex)
                {
                    case 0:
                        sortedLegs[3].QTY = qty;
                        sortedLegs[1].QTY = sortedLegs[2].QTY = -qty;
                        break;
                    case 1:
                        sortedLegs[2].QTY = qty;
                        sortedLegs[0].QTY = sortedLegs[3].QTY = -qty;
                        break;
                    case 2:
                        sortedLegs[1].QTY = qty;
                        sortedLegs[0].QTY = sortedLegs[3].QTY = -qty;
                        break;
                    case 3:
                        sortedLegs[0].QTY = qty;
                        sortedLegs[1].QTY = sortedLegs[2].QTY = -qty;
                        break;
                }
                // SIDES FOLLOW THE SIGN OF LEG 0'S QUANTITY; A ZERO QUANTITY SETS ALL FOUR SIDES
                // TO 0.
                if (sortedLegs[0].QTY != 0)
                {
                    sortedLegs[3].SIDE = sortedLegs[0].SIDE = Math.Sign(sortedLegs[0].QTY);
                    sortedLegs[2].SIDE = sortedLegs[1].SIDE = -sortedLegs[0].SIDE;
                }
                else
                    sortedLegs[3].SIDE = sortedLegs[2].SIDE = sortedLegs[1].SIDE = sortedLegs[0].SIDE = 0;
            }
        }
        public override object[] GetValueChoiceList(DataRow Row, DataColumn col)
        {
            // A LEG MAY ONLY PICK A STRIKE STRICTLY BETWEEN ITS NEIGHBOURS' STRIKES, SO THE
            // ASCENDING ORDER CANNOT BREAK. EXAMPLE: WITH STRIKES 90, 95, 100 AND 105, EDITING
            // SORTED LEG 1 LEAVES CHOICES ABOVE 90 AND BELOW 100. THE LAMBDAS CAST EACH CHOICE TO
            // double, SO GetStrikes MUST RETURN BOXED DOUBLES.
            if (col == dataSet.Legs.STRIKEColumn)
            {
                PositionsControlDataSet.LegsRow legRow = Row as PositionsControlDataSet.LegsRow;
                PositionsControlDataSet.LegsRow[] rows;
                int generatorLegIndex = GetLegsSortedByStrikeAsc(legRow, out rows);

                List<object> strikes = GetStrikes(rows[generatorLegIndex]);
                if (generatorLegIndex == 0)
                {
                    strikes.RemoveAll((object s) => (double)s >= rows[1].STRIKE);
                }
                else if (generatorLegIndex == 1)
                {
                    strikes.RemoveAll((object s) => (double)s <= rows[0].STRIKE || (double)s >= rows[2].STRIKE);
                }
                else if (generatorLegIndex == 2)
                {
                    strikes.RemoveAll((object s) => (double)s <= rows[1].STRIKE || (double)s >= rows[3].STRIKE);
                }
                else if (generatorLegIndex == 3)
                {
                    strikes.RemoveAll((object s) => (double)s <= rows[2].STRIKE);
                }
                return strikes.ToArray();
            }
            return base.GetValueChoiceList(Row, col);
        }
        /// <summary>
        /// BUILDS ONE CONDOR AROUND THE SELECTED INSTRUMENT WITHIN ONE EXPIRATION GROUP. OFFSETS OF
        /// 2 * StrikeWidth MATCH THE PUT-THEN-CALL PAIRING OF ENTRIES USED IN QuerySpreads. A
        /// NEGATIVE INDEX ANYWHERE MEANS THE CONDOR DOES NOT FIT, AND NULL IS RETURNED.
        /// </summary>
        public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth)
        {
            IInstrument[] leg = SortedCache[GroupIndex];
            int par1 = -1;
            int par2 = -1;
            int par3 = -1;
            int par4 = -1;

            // A SELECTED CALL BECOMES THE SECOND LEG. THE FIRST LEG LIES 2 * StrikeWidth ENTRIES
            // BELOW IT, AND THE THIRD AND FOURTH LEGS ARE FOUND UPWARD. EXAMPLE: LegIndex 7 WITH
            // StrikeWidth 1 GIVES par1 = 5.
            if ((int)leg[LegIndex].OptType.Value == (int)OptionType.Call)
            {
                par2 = LegIndex;
                par1 = par2 - 2 * StrikeWidth;
                if (par1 < 0)
                    return null;

                par3 = FindNextLeg(leg, par1, par2);
                if (par3 < 0)
                    return null;

                par4 = FindNextLeg(leg, par2, par3);
                if (par4 < 0)
                    return null;
            }
            else
            {
                // ANY OTHER OPTION TYPE BECOMES THE THIRD LEG. THE SECOND LEG LIES 2 * StrikeWidth
                // ENTRIES BELOW IT, THE FIRST IS FOUND BELOW THAT WITH FindPrevLeg, AND THE FOURTH
                // IS FOUND WITH FindNextLeg.
                par3 = LegIndex;
                par2 = par3 - 2 * StrikeWidth;
                if (par2 < 0)
                    return null;

                par1 = FindPrevLeg(leg, par2, par3);
                if (par1 < 0)
                    return null;
                par4 = FindNextLeg(leg, par2, par3);
                if (par4 < 0)
                    return null;
            }


            // A LONG CONDOR BUYS THE OUTER LEGS (+1) AND SELLS THE INNER ONES (-1); A SHORT CONDOR
            // FLIPS EVERY SIGN.
            Spread spread = new Spread(SpreadName);
            spread.Legs.Add(new Spread.Leg(leg[par1], bLong ? 1 : -1));
            spread.Legs.Add(new Spread.Leg(leg[par2], bLong ? -1 : 1));
            spread.Legs.Add(new Spread.Leg(leg[par3], bLong ? -1 : 1));
            spread.Legs.Add(new Spread.Leg(leg[par4], bLong ? 1 : -1));
            spread.Side = bLong ? Side.Buy : Side.Sell;

            return spread;
        }
        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
        {
            int SkewLong = bLong ? 1 : -1;

            IEnumerable<IEnumerable<IInstrument>> SortedGroups = QueryOptionsInExpirationsGroups(underlier, filter);
            List<IPutCallSpreads> spreads = new List<IPutCallSpreads>();

            int p1, p2, p3, p4;
            int c1, c2, c3, c4;

            foreach (IEnumerable<IInstrument> sortedLeg in SortedGroups)
            {
                IInstrument[] sortedLegArr = sortedLeg.ToArray();
                // EACH EVEN INDEX i IS TAKEN AS A PUT AND i + 1 AS ITS CALL, AND i + 1 < LENGTH
                // KEEPS c1 IN RANGE. EXAMPLE: SpreadWidth 1 AND i = 0 GIVE p1 = 0, p2 = 2, c1 = 1,
                // c2 = 3.
                for (int i = 0; i + 1 < sortedLegArr.Length; i += 2)
                {
                    p1 = i;
                    p2 = i + 2 * SpreadWidth;

                    c1 = p1 + 1;
                    c2 = p2 + 1;

                    p3 = FindNextLeg(sortedLegArr, p1, p2);
                    // REQUIRING p3 BELOW LENGTH - 1 KEEPS c3 = p3 + 1 INSIDE THE ARRAY, AND THE
                    // SAME CHECK ON p4 GUARDS c4. A START THAT FAILS IS SKIPPED WITHOUT ENDING THE
                    // SCAN.
                    if (p3 == -1 || p3 >= sortedLegArr.Length - 1)
                        continue;
                    c3 = p3 + 1;

                    p4 = FindNextLeg(sortedLegArr, p2, p3);
                    if (p4 == -1 || p4 >= sortedLegArr.Length - 1)
                        continue;
                    c4 = p4 + 1;

                    // EACH RESULT HOLDS A PUT CONDOR AND A CALL CONDOR AT THE PAIRED INDEXES. THE
                    // OUTER LEGS GET SkewLong AND THE INNER LEGS ITS NEGATION.
                    IPutCallSpreads PCS = new PutCallSpreads();
                    // PUT      [1]  [2] -  [3]  [4]
                    PCS.Put.Legs.Add(new Spread.Leg(sortedLegArr[p1], 1 * SkewLong));
                    PCS.Put.Legs.Add(new Spread.Leg(sortedLegArr[p2], -1 * SkewLong));
                    PCS.Put.Legs.Add(new Spread.Leg(sortedLegArr[p3], -1 * SkewLong));
                    PCS.Put.Legs.Add(new Spread.Leg(sortedLegArr[p4], 1 * SkewLong));
                    // CALL     [1]  [2] -  [3]  [4]
                    PCS.Call.Legs.Add(new Spread.Leg(sortedLegArr[c1], 1 * SkewLong));
                    PCS.Call.Legs.Add(new Spread.Leg(sortedLegArr[c2], -1 * SkewLong));
                    PCS.Call.Legs.Add(new Spread.Leg(sortedLegArr[c3], -1 * SkewLong));
                    PCS.Call.Legs.Add(new Spread.Leg(sortedLegArr[c4], 1 * SkewLong));

                    PCS.Put.Name = PCS.Call.Name = SpreadName;
                    PCS.Put.Side = PCS.Call.Side = bLong ? Side.Buy : Side.Sell;

                    spreads.Add(PCS);
                }
            }
            return spreads;
        }
    } // end class Condor
}
