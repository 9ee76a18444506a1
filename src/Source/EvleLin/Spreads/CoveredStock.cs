/*
 * KEEPS A POSITION OF ONE OPTION AND ITS UNDERLYING STOCK CONSISTENT WHILE IT IS EDITED, AND
 * GENERATES OPTION-PLUS-STOCK CANDIDATES. OnValueChanged FINDS THE STOCK ROW AND THE OPTION ROW
 * AMONG THE FIRST TWO LEGS. IT DERIVES THE STOCK SIDE FROM THE OPTION'S SIDE AND TYPE, THEN SIZES
 * ONE LEG FROM THE OTHER THROUGH THE CONTRACT SIZE. BuildSpread AND QuerySpreads FIND THE STOCK BY
 * THE OPTION'S UNDERLYING SYMBOL AND GIVE IT ONE CONTRACT SIZE OF SHARES PER OPTION.
 */
using System;
using System.Collections.Generic;
using AnalyzerInterface;
using System.Data;

// COVERED STOCK CANDIDATE QUERIED FROM THE OPTION PRICE MODEL
//

namespace EvleLin
{
    class CoveredStock : SpreadHandlerBase
    {
        public CoveredStock(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
            _stspread = new MarketDataEngine.StandardSpreads.CoveredStock();
        }
        public static readonly string Name = MarketDataEngine.StandardSpreads.CoveredStock.Name;

        /// <summary>
        /// THE STOCK LEG IS LOCKED FOR EVERY COLUMN, BECAUSE OnValueChanged RECOMPUTES ITS SIDE AND
        /// QUANTITY FROM THE OPTION LEG. OPTION LEGS AND ROWS OF OTHER TABLES STAY EDITABLE.
        /// </summary>
        public override bool CanEditValue(DataRow Row, DataColumn col)
        {
            if (Row.Table == dataSet.Legs)
            {
                PositionsControlDataSet.LegsRow leg = (PositionsControlDataSet.LegsRow)Row;
                if ((int)PositionsControlDataSet.INSTRUMENT.STOCK == leg.INSTRUMENT)
                {
                    return false;
                }
                else
                {
                    if (col == dataSet.Legs.SIDEColumn ||
                        col == dataSet.Legs.QTYColumn ||
                        col == dataSet.Legs.EXPIRATIONColumn ||
                        col == dataSet.Legs.STRIKEColumn ||
                        col == dataSet.Legs.OTYPEColumn)
                    {
                        return true;
                    }
                }
            }
            return true;
        }

        protected override void OnValueChanged(DataRow Row, DataColumn col)
        {
            PositionsControlDataSet.LegsRow[] leg = dataSet.GetPositionLegRows(Row as PositionsControlDataSet.LegsRow);
            // NOTHING IS SYNCED UNLESS THE POSITION HAS EXACTLY NumLegs ROWS AND THE FIRST TWO
            // CONTAIN BOTH A STOCK ROW AND AN OPTION ROW.
            if (leg.Length != NumLegs)
                return;
            PositionsControlDataSet.LegsRow stockRow = getStockRow(leg);
            PositionsControlDataSet.LegsRow optionRow = getOptionRow(leg);
                
            if (stockRow == null || optionRow == null)
                return;


            // A PUT KEEPS THE STOCK ON THE OPTION'S SIDE AND A CALL PUTS IT ON THE OPPOSITE SIDE;
            // ANY OTHER TYPE LEAVES THE STOCK SIDE UNCHANGED. EXAMPLE: A CALL WITH SIDE -1, QTY -2
            // AND CNTRSIZE 100 GIVES STOCK SIDE 1 AND STOCK QTY 200.
            if (col == dataSet.Legs.OTYPEColumn)
            {
                if (PositionsControlDataSet.OTYPE.PUT == (PositionsControlDataSet.OTYPE)optionRow.OTYPE)
                {
                    stockRow.SIDE = optionRow.SIDE;
                }
                else if (PositionsControlDataSet.OTYPE.CALL == (PositionsControlDataSet.OTYPE)optionRow.OTYPE)
                {
                    stockRow.SIDE = -optionRow.SIDE;
                }
                stockRow.QTY = Math.Abs(optionRow.QTY * (int)optionRow.CNTRSIZE) * Math.Sign(stockRow.SIDE);
                return;
            }
            // AFTER THE SIDE RULE, THE OPTION QUANTITY IS RE-SIGNED TO ITS NEW SIDE BEFORE THE
            // STOCK QUANTITY IS DERIVED FROM IT.
            if (col == dataSet.Legs.SIDEColumn)
            {
                if (PositionsControlDataSet.OTYPE.PUT == (PositionsControlDataSet.OTYPE)optionRow.OTYPE)
                {
                    stockRow.SIDE = optionRow.SIDE;
                }
                else if (PositionsControlDataSet.OTYPE.CALL == (PositionsControlDataSet.OTYPE)optionRow.OTYPE)
                {
                    stockRow.SIDE = -optionRow.SIDE;
                }
                optionRow.QTY = Math.Abs(optionRow.QTY) * Math.Sign(optionRow.SIDE);
                stockRow.QTY = Math.Abs((int)optionRow.CNTRSIZE * optionRow.QTY) * Math.Sign(stockRow.SIDE);
                return;
            }
            // THE OPTION SIDE FOLLOWS THE SIGN OF THE OPTION QUANTITY, OR BECOMES CLOSE AT ZERO.
            // WHEN THE STOCK ROW WAS EDITED, THIS USES THE OPTION QUANTITY AS IT WAS BEFORE THE
            // RECOMPUTATION BELOW.
            if (col == dataSet.Legs.QTYColumn)
            {
                if (optionRow.QTY != 0)
                {
                    optionRow.SIDE = Math.Sign(optionRow.QTY);
                }
                else
                    optionRow.SIDE = (int)PositionsControlDataSet.SIDE.CLOSE;

                if (PositionsControlDataSet.OTYPE.PUT == (PositionsControlDataSet.OTYPE)optionRow.OTYPE)
                {
                    stockRow.SIDE = optionRow.SIDE;
                }
                else if (PositionsControlDataSet.OTYPE.CALL == (PositionsControlDataSet.OTYPE)optionRow.OTYPE)
                {
                    stockRow.SIDE = -optionRow.SIDE;
                }

                // THE EDITED LEG DRIVES THE OTHER LEG. A STOCK EDIT DIVIDES BY THE CONTRACT SIZE
                // TO GET THE OPTION QUANTITY, AND AN OPTION EDIT MULTIPLIES BY IT. EXAMPLE: OPTION
                // QTY 3 WITH CNTRSIZE 100 GIVES 300 SHARES, SIGNED BY THE STOCK SIDE.
                if (Row == stockRow)
                {
                    optionRow.QTY = Math.Abs(stockRow.QTY / optionRow.CNTRSIZE) * Math.Sign(optionRow.SIDE);
                }
                else if (Row == optionRow)
                {
                    stockRow.QTY = Math.Abs((int)optionRow.CNTRSIZE * optionRow.QTY) * Math.Sign(stockRow.SIDE);
                }
            }
        }

        /// <summary>
        /// IF THE UNDERLYING SYMBOL IS NOT FOUND, NO SPREAD IS BUILT. A LONG SPREAD GIVES A PUT +1
        /// OR A CALL -1, PLUS STOCK AT +CONTRACT SIZE; A SHORT SPREAD FLIPS EVERY SIGN. IF THE
        /// OPTION IS NEITHER A PUT NOR A CALL, ONLY THE STOCK LEG IS ADDED.
        /// </summary>
        public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth)
        {
            IInstrument[] leg = SortedCache[GroupIndex];
            int OptIndex = LegIndex;
            IInstrument uInstr = instrumentDataSet.Instruments.BySymbol(leg[OptIndex].UnderlyingSymbol.Value);
            if (uInstr == null)
                return null;
            
            ISpread spread = new Spread(SpreadName);
            if(leg[OptIndex].OptType.Value == OptionType.Put)
                spread.Legs.Add(new Spread.Leg(leg[OptIndex], bLong ? 1 : -1));
            else if ((int)leg[OptIndex].OptType.Value == (int)OptionType.Call)
                spread.Legs.Add(new Spread.Leg(leg[OptIndex], bLong ? -1 : 1));
            spread.Legs.Add(new Spread.Leg(uInstr, bLong ? leg[OptIndex].ContractSize.Value : -leg[OptIndex].ContractSize.Value));
            spread.Side = bLong ? Side.Buy : Side.Sell;

            return spread;
        }
        /// <summary>
        /// ENTRIES ARE READ AS ALTERNATING PUT AND CALL. EACH PUT STARTS A PutCallSpreads, AND THE
        /// NEXT CALL COMPLETES IT AND STORES IT. THE UNDERLYING IS LOOKED UP ONCE, FROM THE FIRST
        /// OPTION; IF IT IS MISSING, AN EMPTY LIST IS RETURNED.
        /// </summary>
        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
        {
            int SkewLong = bLong ? 1 : -1;

            IEnumerable<IEnumerable<IInstrument>> SortedGroups = QueryOptionsInExpirationsGroups(underlier, filter);
            List<IPutCallSpreads> spreads = new List<IPutCallSpreads>();

            IPutCallSpreads PCS = new PutCallSpreads();
            IInstrument uInstr = null;
            int cnt = 0;

            foreach (IEnumerable<IInstrument> sortedLeg in SortedGroups)
            {
                foreach (IInstrument opt in sortedLeg)
                {
                    if (uInstr == null)
                    {
                        uInstr = instrumentDataSet.Instruments.BySymbol(opt.UnderlyingSymbol.Value);
                        if (uInstr == null)
                            return spreads;
                    }
                    // cnt IS NOT RESET FOR EACH GROUP, SO THE ALTERNATION CARRIES ACROSS GROUP
                    // BOUNDARIES. A FINAL PUT WITH NO CALL AFTER IT STAYS IN PCS AND IS NOT
                    // RETURNED.
                    if (cnt % 2 == 0)
                    {
                        PCS.Put.Legs.Add(new Spread.Leg(opt, 1 * SkewLong));
                        PCS.Put.Legs.Add(new Spread.Leg(uInstr, opt.ContractSize.Value * SkewLong));
                    }
                    else
                    {
                        PCS.Call.Legs.Add(new Spread.Leg(opt, -1 * SkewLong));
                        PCS.Call.Legs.Add(new Spread.Leg(uInstr, opt.ContractSize.Value * SkewLong));

                        PCS.Put.Name = PCS.Call.Name = SpreadName;
                        PCS.Put.Side = PCS.Call.Side = bLong ? Side.Buy : Side.Sell;
                        spreads.Add(PCS);

                        PCS = new PutCallSpreads();
                    }
                    cnt++;
                }
            }

            return spreads;
        }
        /// <summary>
        /// ONLY THE FIRST TWO ROWS ARE CHECKED, AND NULL MEANS NEITHER IS A STOCK LEG; getOptionRow
        /// APPLIES THE SAME RULE TO OPTION LEGS.
        /// </summary>
        private PositionsControlDataSet.LegsRow getStockRow(PositionsControlDataSet.LegsRow[] rows)
        {
            if ((int)PositionsControlDataSet.INSTRUMENT.STOCK == rows[0].INSTRUMENT)
                return rows[0];
            else if ((int)PositionsControlDataSet.INSTRUMENT.STOCK == rows[1].INSTRUMENT)
                return rows[1];
            return null;
        }
        private PositionsControlDataSet.LegsRow getOptionRow(PositionsControlDataSet.LegsRow[] rows)
        {
            if (PositionsControlDataSetHelper.IsOption(rows[0]))
                return rows[0];
            else if (PositionsControlDataSetHelper.IsOption(rows[1]))
                return rows[1];
            return null;
        }
    } 
}
