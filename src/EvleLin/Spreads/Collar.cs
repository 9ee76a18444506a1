/*
 * Manages a collar position made of a stock leg, a put and a call. It decides which leg cells can
 * be edited, keeps the three legs matched after an edit, offers strike choices that keep the put
 * below the call, and builds collars from sorted instrument caches. The handlers locate the legs
 * with getStockRow and getOptionRow, and they refuse or ignore an edit unless the position has
 * NumLegs rows and both options are found. After an edit the call quantity is the negated put
 * quantity, the stock quantity is the put quantity times the contract size, and the sides match
 * the signs. BuildSpread and QuerySpreads pair a put with the entry 2*width+1 positions above it
 * and add stock sized by the call's contract size.
 */
using AnalyzerInterface;
using StandardSpreads = MarketDataEngine.StandardSpreads;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvleLin
{
    class Collar : SpreadHandlerBase
    {
        public Collar(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet) : base(ds, instrumentDataSet)
        {
            _stspread = new StandardSpreads.Collar();
        }
        
        public static readonly string Name = StandardSpreads.Collar.Name;
        
        /// <summary>
        /// A stock leg is never editable, and neither is any leg when the position lacks NumLegs
        /// rows or a put or call. After those checks, strike is open on both options, while other
        /// columns are open only on whichever option has the lower LegNum. Rows outside Legs stay
        /// editable.
        /// </summary>
        public override bool CanEditValue(DataRow row, DataColumn col)
        {
            if (row.Table == dataSet.Legs)
            {
                var leg = (PositionsControlDataSet.LegsRow)row;
                if (leg.INSTRUMENT == (int)PositionsControlDataSet.INSTRUMENT.STOCK)
                    return false;

                var legrows = dataSet.GetPositionLegRows(row);
                if (legrows.Length != NumLegs)
                    return false;
                var PutLeg = getOptionRow(legrows, OptionType.Put);
                var CallLeg = getOptionRow(legrows, OptionType.Call);
                if (PutLeg == null || CallLeg == null)
                    return false;
                if (col == dataSet.Legs.STRIKEColumn)
                    return true;
                if (row == PutLeg && PutLeg.LegNum > CallLeg.LegNum)
                    return false;
                if (row == CallLeg && CallLeg.LegNum > PutLeg.LegNum)
                    return false;
            }
            return true;
        }

        public override object[] GetValueChoiceList(DataRow Row, DataColumn col)
        {
            if (col == dataSet.Legs.STRIKEColumn)
            {
                var legrows = dataSet.GetPositionLegRows(Row);
                if (legrows.Length != NumLegs)
                    return null;

                var PutLeg = getOptionRow(legrows, OptionType.Put);
                var CallLeg = getOptionRow(legrows, OptionType.Call);
                if (PutLeg == null || CallLeg == null)
                    return null;
                // The put may only pick strikes below the current call strike, and the call may
                // only pick strikes above the put strike. The stock leg or an incomplete position
                // gets null instead of a list.
                var cr = Row as PositionsControlDataSet.LegsRow;
                if (cr == PutLeg)
                {
                    var strikes = GetStrikes(cr);
                    strikes.RemoveAll(s => (double)s >= CallLeg.STRIKE);
                    return strikes.ToArray();
                }
                else if (cr == CallLeg)
                {
                    var strikes = GetStrikes(cr);
                    strikes.RemoveAll(s => (double)s <= PutLeg.STRIKE);
                    return strikes.ToArray();
                }
                return null;
            }
            return base.GetValueChoiceList(Row, col);
        }
        
        protected override void OnValueChanged(DataRow row, DataColumn col)
        {
            // Non-leg rows and positions missing a stock, put or call row are ignored, so the
            // other legs are left untouched.
            if (!(row is PositionsControlDataSet.LegsRow changingRow))
                return;
            var position = dataSet.GetPositionLegRows(changingRow);
            if (position.Length != NumLegs)
                return;
            var StockRow = getStockRow(position);
            var PutLeg = getOptionRow(position, OptionType.Put);
            var CallLeg = getOptionRow(position, OptionType.Call);
            if (StockRow == null || PutLeg == null || CallLeg == null)
                return;

            bool bSameAsStock = row == StockRow;
            bool bSameAsPut = row == PutLeg;

            // Expiration is kept equal on the two options. A change on the stock row is ignored,
            // and an edit on the call is copied to the put.
            if (col == dataSet.Legs.EXPIRATIONColumn)
            {
                if (bSameAsStock)
                    return;
                if (bSameAsPut)
                {
                    CallLeg.EXPIRATION = PutLeg.EXPIRATION;
                    return;
                }
                PutLeg.EXPIRATION = CallLeg.EXPIRATION;
            }
            else if (col == dataSet.Legs.QTYColumn)
            {
                // A zero quantity on any leg clears the quantity and side on all three legs.
                if (changingRow.QTY == 0)
                {
                    StockRow.QTY = 0;
                    PutLeg.QTY = 0;
                    CallLeg.QTY = 0;
                    CallLeg.SIDE = 0;
                    PutLeg.SIDE = 0;
                    StockRow.SIDE = 0;
                }
                else if (bSameAsStock)
                {
                    // The option count is the share count divided by the put's contract size,
                    // truncated as integers. For example, 250 shares at size 100 give a put of 2
                    // and a call of -2, while the stock row keeps 250.
                    PutLeg.QTY = changingRow.QTY / PutLeg.CNTRSIZE;
                    PutLeg.SIDE = System.Math.Sign(PutLeg.QTY);
                    StockRow.SIDE = PutLeg.SIDE;
                    CallLeg.QTY = -PutLeg.QTY;
                    CallLeg.SIDE = PutLeg.SIDE * -1;
                }
                else if (bSameAsPut)
                {
                    // Here the stock is the put quantity times the contract size, and the call is
                    // the negated put. A put of 3 at size 100 gives stock of 300 and a call of -3.
                    StockRow.QTY = PutLeg.QTY * PutLeg.CNTRSIZE;
                    CallLeg.QTY = -PutLeg.QTY;
                }
                else
                {
                    // The same rule runs through the call. A call of -2 at size 100 gives stock of
                    // 200 and a put of 2.
                    StockRow.QTY = -CallLeg.QTY * CallLeg.CNTRSIZE;
                    PutLeg.QTY = -CallLeg.QTY;
                }
                // After an option edit, every side is re-derived from the sign of its leg's
                // quantity. The stock branch has already set the sides itself.
                if (!bSameAsStock)
                {
                    PutLeg.SIDE = System.Math.Sign(PutLeg.QTY);
                    StockRow.SIDE = System.Math.Sign(StockRow.QTY);
                    CallLeg.SIDE = System.Math.Sign(CallLeg.QTY);
                }
            }
            else if (col == dataSet.Legs.SIDEColumn)
            {
                // A side edit keeps each quantity's magnitude and only changes signs. Stock and
                // put share a side, and the call takes the opposite one.
                if (bSameAsStock)
                {
                    StockRow.QTY = StockRow.SIDE * System.Math.Abs(StockRow.QTY);
                    PutLeg.QTY = System.Math.Abs(PutLeg.QTY) * System.Math.Sign(StockRow.SIDE);
                    PutLeg.SIDE = StockRow.SIDE;
                    CallLeg.SIDE = -PutLeg.SIDE;
                    CallLeg.QTY = System.Math.Abs(PutLeg.QTY) * System.Math.Sign(CallLeg.SIDE);
                }
                else if (bSameAsPut)
                {
                    StockRow.QTY = PutLeg.SIDE * System.Math.Abs(StockRow.QTY);
                    StockRow.SIDE = PutLeg.SIDE;
                    PutLeg.QTY = PutLeg.SIDE * System.Math.Abs(PutLeg.QTY);
                    CallLeg.QTY = -PutLeg.QTY;
                    CallLeg.SIDE = -PutLeg.SIDE;
                }
                else
                {
                    StockRow.QTY = -CallLeg.SIDE * System.Math.Abs(StockRow.QTY);
                    StockRow.SIDE = -CallLeg.SIDE;
                    CallLeg.QTY = CallLeg.SIDE * System.Math.Abs(CallLeg.QTY);
                    PutLeg.QTY = -CallLeg.QTY;
                    PutLeg.SIDE = -CallLeg.SIDE;
                }
            }
        }

        public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth)
        {
            var cache = SortedCache[GroupIndex];
            var leg = LegIndex;
            // The stock leg is the instrument matching the option's underlying symbol, and an
            // unknown symbol yields null.
            var stock = instrumentDataSet.Instruments.BySymbol(cache[leg].UnderlyingSymbol.Value);
            if (stock == null)
                return null;
            int putIdx = -1;
            int callIdx = -1;
            // Starting from either option, the partner is 2*StrikeWidth+1 entries away, so a put
            // at 4 with width 1 pairs with the call at 7 and the reverse. A leg that is neither
            // put nor call leaves both indices at -1 and yields null.
            if (cache[leg].OptType.Value == OptionType.Put)
            {
                putIdx = leg;
                callIdx = putIdx + StrikeWidth * 2 + 1;
            }
            else if (cache[leg].OptType.Value == OptionType.Call)
            {
                callIdx = leg;
                putIdx = callIdx - StrikeWidth * 2 - 1;
            }
            if (putIdx < 0 || putIdx >= cache.Length)
                return null;
            if (callIdx < 0 || callIdx >= cache.Length)
                return null;
            var call = cache[callIdx];
            var put = cache[putIdx];

            var spread = new Spread(SpreadName);
            // A long spread means a short call, a long put and long stock sized by the call's
            // contract size. A short spread negates all three.
            spread.Legs.Add(new Spread.Leg(call, bLong ? -1 : 1));
            spread.Legs.Add(new Spread.Leg(put, bLong ? 1 : -1));
            spread.Legs.Add(new Spread.Leg(stock, bLong ? call.ContractSize.Value : -call.ContractSize.Value));
            spread.Side = bLong ? Side.Long : Side.Short;

            return spread;
        }

        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
        {
            int mul = bLong ? 1 : -1;
            var groups = QueryOptionsInExpirationsGroups(underlier, filter);
            List<IPutCallSpreads> spreads = new List<IPutCallSpreads>();
            var spread = new PutCallSpreads();
            // The stock is looked up once from the first option seen and reused for every group.
            // If that lookup fails, the method returns the still-empty list.
            IInstrument stock = null;
            foreach (var oneGroup in groups)
            {
                var data = oneGroup.ToArray();
                // The bound keeps the call index i + 3 + 2*(SpreadWidth-1), which equals i +
                // 2*SpreadWidth + 1, inside the group. With SpreadWidth 1, the put at i pairs with
                // the entry at i+3.
                for (int i = 0; i + 3 + (SpreadWidth - 1) * 2 < data.Length; i += 2)
                {
                    if (stock == null)
                    {
                        stock = instrumentDataSet.Instruments.BySymbol(data[i].UnderlyingSymbol.Value);
                        if (stock == null)
                            return spreads;
                    }
                    IInstrument PutLeg = data[i];
                    IInstrument CallLeg = data[i + 3 + (SpreadWidth - 1) * 2];

                    // The Call and Put members of each result hold the same three legs, with the
                    // weights that BuildSpread uses.
                    spread.Call.Legs.Add(new Spread.Leg(CallLeg, -1 * mul));
                    spread.Call.Legs.Add(new Spread.Leg(PutLeg, mul));
                    spread.Call.Legs.Add(new Spread.Leg(stock, CallLeg.ContractSize.Value * mul));

                    spread.Put.Legs.Add(new Spread.Leg(CallLeg, -1 * mul));
                    spread.Put.Legs.Add(new Spread.Leg(PutLeg, mul));
                    spread.Put.Legs.Add(new Spread.Leg(stock, CallLeg.ContractSize.Value * mul));

                    spread.Put.Name = spread.Call.Name = SpreadName;
                    spread.Put.Side = spread.Call.Side = bLong ? Side.Long : Side.Short;

                    spreads.Add(spread);
                    // A fresh PutCallSpreads is started after each add, so entries already stored
                    // are not changed by the next pass.
                    spread = new PutCallSpreads();
                }
            }
            return spreads;
        }
    }
}
