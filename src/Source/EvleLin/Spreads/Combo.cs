/*
 * BUILDS AND EDITS COMBO SPREADS THAT PAIR A PUT WITH A CALL. THE GRID HOOKS DECIDE WHICH LEG
 * CELLS CAN BE EDITED, OFFER STRIKE LISTS THAT KEEP THE PUT STRIKE AT OR BELOW THE CALL STRIKE,
 * AND MIRROR EXPIRATION, SIDE AND QUANTITY EDITS ONTO THE OTHER LEG SO THE LEGS HOLD OPPOSITE
 * QUANTITIES. BUILDSPREAD AND QUERYSPREADS BOTH PAIR NEIGHBOURING INSTRUMENTS FROM SORTED GROUPS,
 * GIVING THE TWO LEGS OPPOSITE UNIT QUANTITIES WHOSE SIGNS FOLLOW THE LONG OR SHORT REQUEST.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;
using System.Data;

// COMBO CANDIDATE QUERIED FROM THE OPTION PRICE MODEL
//
// THIS IMPLEMENTATION IS COMPLETE

namespace EvleLin
{
    public class Combo : SpreadHandlerBase
    {
        public Combo(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
            _stspread = new MarketDataEngine.StandardSpreads.Combo();
        }
        public static readonly string Name = MarketDataEngine.StandardSpreads.Combo.Name;

        /// <summary>
        /// FOR LEG ROWS THE OPTION TYPE IS LOCKED, THE STRIKE CAN BE EDITED ON EVERY LEG, AND ANY
        /// OTHER COLUMN ONLY ON THE FIRST LEG (INDEX 0). EXPIRATION, SIDE AND QTY EDITS THERE ARE
        /// MIRRORED TO THE OTHER LEG BY ONVALUECHANGED. ROWS OF OTHER TABLES CAN ALWAYS BE EDITED.
        /// </summary>
        public override bool CanEditValue(DataRow row, DataColumn col)
        {
            if (row.Table == dataSet.Legs)
            {
                if (col == dataSet.Legs.OTYPEColumn)
                    return false;
                // THE STRIKE CHECK COMES BEFORE THE LEG INDEX CHECK SO THE SECOND LEG CAN STILL
                // CHANGE ITS STRIKE.
                if (col == dataSet.Legs.STRIKEColumn)
                    return true;

                int index = dataSet.GetLegIndex(row as PositionsControlDataSet.LegsRow);
                if (index == -1)    // RETURNS FALSE IF THE ROW IS NOT A COMBO LEG
                    return false;
                if (index > 0)      // RETURNS FALSE IF THE ROW IS NOT THE FIRST LEG
                    return false;
            }
            return true;
        }
        public override object[] GetValueChoiceList(DataRow Row, DataColumn col)
        {
            if (col == dataSet.Legs.STRIKEColumn)
            {
                // RETURNS NULL UNLESS THE POSITION HAS EXACTLY NUMLEGS LEGS INCLUDING BOTH A PUT
                // AND A CALL.
                PositionsControlDataSet.LegsRow[] rows = dataSet.GetPositionLegRows(Row as PositionsControlDataSet.LegsRow);
                if (rows.Length != NumLegs)
                    return null;
                PositionsControlDataSet.LegsRow putRow = getOptionRow(rows, OptionType.Put),
                    callRow = getOptionRow(rows, OptionType.Call);
                if (putRow == null || callRow == null)
                    return null;

                PositionsControlDataSet.LegsRow legRow = Row as PositionsControlDataSet.LegsRow;
                // THE PUT IS OFFERED ONLY STRIKES AT OR BELOW THE CURRENT CALL STRIKE, THE CALL
                // ONLY STRIKES AT OR ABOVE THE PUT STRIKE. EXAMPLE: STRIKES 95, 100, 105, 110 WITH
                // THE CALL AT 105 GIVE THE PUT 95, 100 AND 105.
                if (legRow == putRow)
                {
                    List<object> strikes = GetStrikes(legRow);
                    strikes.RemoveAll((object s) => (double)s > callRow.STRIKE);
                    return strikes.ToArray();
                }
                if (legRow == callRow)
                {
                    List<object> strikes = GetStrikes(legRow);
                    strikes.RemoveAll((object s) => (double)s < putRow.STRIKE);
                    return strikes.ToArray();
                }
                return null;
            }
            // OTHER COLUMNS USE THE BASE HANDLER'S CHOICES.
            return base.GetValueChoiceList(Row, col);
        }
        protected override void OnValueChanged(DataRow Row, DataColumn col)
        {
            PositionsControlDataSet.LegsRow[] rows = dataSet.GetPositionLegRows(Row as PositionsControlDataSet.LegsRow);
            if (rows.Length != NumLegs)
                return;
            PositionsControlDataSet.LegsRow changingRow = Row as PositionsControlDataSet.LegsRow;
            if (changingRow == null)
                return;
            // THE OTHER LEG IS THE FIRST ROW OF THE POSITION THAT IS NOT THE EDITED ONE.
            PositionsControlDataSet.LegsRow otherRow = rows.Where((PositionsControlDataSet.LegsRow r) => r != changingRow).First();
            if (col == dataSet.Legs.EXPIRATIONColumn)
            {
                // THE EXPIRATION IS COPIED SO BOTH LEGS KEEP ONE EXPIRATION.
                otherRow[col] = Row[col];
                return;
            }
            if (col == dataSet.Legs.SIDEColumn)
            {
                // KEEPS THE QUANTITY'S SIZE AND TAKES ITS SIGN FROM THE NEW SIDE, THEN NEGATES IT
                // ONTO THE OTHER LEG. EXAMPLE: QTY 3 SET TO SIDE -1 BECOMES -3, AND THE OTHER LEG
                // GETS QTY 3 AND SIDE 1. A SIDE OF 0 ZEROES BOTH QUANTITIES.
                changingRow.QTY = Math.Abs(changingRow.QTY) * Math.Sign(changingRow.SIDE);
                otherRow.QTY = -changingRow.QTY;
                otherRow.SIDE = Math.Sign(otherRow.QTY);
                return;
            }
            if (col == dataSet.Legs.QTYColumn)
            {
                // EXAMPLE: QTY 5 GIVES THE OTHER LEG -5 AND SIDES 1 AND -1. A ZERO QUANTITY SETS
                // BOTH SIDES TO 0.
                otherRow.QTY = -changingRow.QTY;
                if (changingRow.QTY != 0)
                {
                    changingRow.SIDE = Math.Sign(changingRow.QTY);
                    otherRow.SIDE = Math.Sign(otherRow.QTY);
                }
                else
                {
                    changingRow.SIDE = 0;
                    otherRow.SIDE = 0;
                }
                return;
            }
        }
        public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth)
        {
            IInstrument[] leg = SortedCache[GroupIndex];
            // A PUT AT LEGINDEX IS PAIRED WITH THE NEXT INSTRUMENT, A CALL WITH THE PREVIOUS ONE.
            // ANY OTHER OPTION TYPE LEAVES BOTH INDICES AT -1, SO NULL IS RETURNED.
            int longIndex = LegIndex;
            int shortIndex = -1;
            int prevIndex = -1;

            // CONSIDERS ONLY SEQUENAL PUT-CALL PAIRS
            //     pattern: Put - Call
            if (leg[longIndex].OptType.Value == OptionType.Put)
            {
                prevIndex = longIndex;
                shortIndex = prevIndex + 1;
            }
            else if (leg[longIndex].OptType.Value == OptionType.Call)
            {
                shortIndex = longIndex;
                prevIndex = shortIndex - 1;
            }

            // AN INDEX OUTSIDE THE GROUP, SUCH AS A PUT AT THE LAST POSITION OR A CALL AT POSITION
            // 0, RETURNS NULL.
            if (prevIndex < 0 || prevIndex >= leg.Length)
                return null;
            if (shortIndex < 0 || shortIndex >= leg.Length)
                return null;
            IInstrument shortOption = leg[shortIndex];
            IInstrument longOption = leg[prevIndex];

            // THE LATER INSTRUMENT GETS QUANTITY +1 AND THE EARLIER ONE -1 WHEN BLONG IS TRUE; THE
            // SIGNS FLIP OTHERWISE.
            Spread comboSpread = new Spread(SpreadName);
            comboSpread.Legs.Add(new Spread.Leg(shortOption, bLong ? 1 : -1));
            comboSpread.Legs.Add(new Spread.Leg(longOption, bLong ? -1 : 1));
            comboSpread.Side = bLong ? Side.Buy : Side.Sell;

            return comboSpread;
        }
        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
        {
            int SkewLong = bLong ? 1 : -1;

            IEnumerable<IEnumerable<IInstrument>> SortedGroups = QueryOptionsInExpirationsGroups(underlier, filter);
            List<IPutCallSpreads> spreads = new List<IPutCallSpreads>();

            foreach (IEnumerable<IInstrument> sortedLeg in SortedGroups)
            {
                // EACH GROUP IS SORTED BY STRIKE AND WALKED IN NON-OVERLAPPING NEIGHBOUR PAIRS.
                // EXAMPLE: FIVE INSTRUMENTS GIVE PAIRS (0,1) AND (2,3), AND INDEX 4 IS LEFT OUT.
                IInstrument[] sortedLegArr = sortedLeg.OrderBy(x => x, new OptionsCache.StrikeComparer()).ToArray();
                for (int i = 0; i + 1 < sortedLegArr.Length; i += 2)
                {
                    // BOTH SPREADS HOLD THE SAME TWO LEGS, THE EARLIER INSTRUMENT AT -SKEWLONG AND
                    // THE LATER AT +SKEWLONG. THEY DIFFER ONLY IN LEG ORDER: THE PUT SPREAD LISTS
                    // THE EARLIER INSTRUMENT FIRST.
                    IPutCallSpreads PCS = new PutCallSpreads();
                    // PUT      [0][2]  - [1]
                    PCS.Put.Legs.Add(new Spread.Leg(sortedLegArr[i], -1 * SkewLong));
                    PCS.Call.Legs.Add(new Spread.Leg(sortedLegArr[i + 1], 1 * SkewLong));
                    // CALL     [0]   - [2][1]
                    PCS.Put.Legs.Add(new Spread.Leg(sortedLegArr[i + 1], 1 * SkewLong));
                    PCS.Call.Legs.Add(new Spread.Leg(sortedLegArr[i], -1 * SkewLong));

                    // BOTH SPREADS TAKE THE HANDLER'S SPREAD NAME AND THE REQUESTED SIDE.
                    PCS.Put.Name = PCS.Call.Name = SpreadName;
                    PCS.Put.Side = PCS.Call.Side = bLong ? Side.Buy : Side.Sell;

                    spreads.Add(PCS);
                }
            }
            return spreads;
        }
    } // end class Combo
}
