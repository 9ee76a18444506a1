/*
 * HANDLES FREE-FORM POSITIONS WITH ANY NUMBER OF LEGS. IT KEEPS EACH LEG'S SIDE AND QUANTITY SIGN
 * IN AGREEMENT AND BLOCKS OPTION-ONLY FIELDS ON STOCK LEGS. IT REPORTS ITSELF AS NOT A STANDARD
 * SPREAD AND GENERATES NO CANDIDATES.
 */
using System;
using System.Collections.Generic;
using AnalyzerInterface;
using System.Data;

// DUMMY HANDLER FOR A CUSTOM USER-CREATED SPREADS
//

namespace EvleLin
{
    class Custom : SpreadHandlerBase
    {
        public Custom(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
            _stspread = new MarketDataEngine.StandardSpreads.Custom();
        }

        public static readonly string Name = MarketDataEngine.StandardSpreads.Custom.Name;

        public override bool StandardSpread { get { return false; } }

        /// <summary>
        /// STOCK LEGS CANNOT TAKE AN EXPIRATION, OPTION TYPE OR STRIKE; EVERY OTHER CELL IS
        /// EDITABLE.
        /// </summary>
        public override bool CanEditValue(DataRow Row, DataColumn col)
        {
            if (Row.Table == dataSet.Legs)
            {
                PositionsControlDataSet.LegsRow leg = (PositionsControlDataSet.LegsRow)Row;
                if ((int)PositionsControlDataSet.INSTRUMENT.STOCK == leg.INSTRUMENT)
                {
                    if ((col == dataSet.Legs.EXPIRATIONColumn) ||
                        (col == dataSet.Legs.OTYPEColumn) ||
                        (col == dataSet.Legs.STRIKEColumn))
                        return false;
                }
            }
            return true;
        }
        protected override void OnValueChanged(DataRow Row, DataColumn col)
        {
            PositionsControlDataSet.LegsRow[] leg = dataSet.GetPositionLegRows(Row as PositionsControlDataSet.LegsRow);
            if (leg.Length == 0)
                return;

            // EVERY LEG OF THE POSITION IS RE-SYNCED, NOT ONLY THE EDITED ONE. A SIDE EDIT
            // RE-SIGNS EACH QTY TO ITS OWN SIDE, AND A QTY EDIT SETS EACH SIDE FROM ITS QTY SIGN,
            // OR CLOSE AT ZERO. EXAMPLE: QTY -3 GIVES SIDE -1. OTHER COLUMNS CHANGE NOTHING.
            foreach (PositionsControlDataSet.LegsRow l in leg)
            {
                if (col == dataSet.Legs.SIDEColumn)
                {
                    l.QTY = Math.Abs(l.QTY) * Math.Sign(l.SIDE);
                }
                else if (col == dataSet.Legs.QTYColumn)
                {
                    if (l.QTY != 0)
                    {
                        l.SIDE = Math.Sign(l.QTY);
                    }
                    else
                        l.SIDE = (int)PositionsControlDataSet.SIDE.CLOSE;
                }
            }
        }
        /// <summary>
        /// NO CANDIDATES ARE GENERATED: BuildSpread AND QuerySpreads BOTH RETURN NULL RATHER THAN
        /// AN EMPTY SPREAD OR LIST.
        /// </summary>
        public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth)
        {
            return null;
        }
        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
        {
            return null;
        }
    } 
}
