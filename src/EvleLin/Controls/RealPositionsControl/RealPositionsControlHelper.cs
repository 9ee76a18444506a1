/*
 * Extension helpers over PositionsControlDataSet that query, build and check spread rows
 * (Positions) and their leg rows (Legs). The queries skip deleted or detached rows through
 * ActiveRow. A spread counts as a real position when it has a non-empty account; otherwise it is a
 * theoretical one. New rows are added with LoadDataRow from value arrays sized to the table's
 * columns. CreateSingleSpread mutes Positions row events while it builds a spread, its single leg,
 * its expiration and its type, then raises one row-modified notification. Leg builders number each
 * leg by how many active legs its parent already has.
 */
using AnalyzerInterface;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using StandardSpreads = MarketDataEngine.StandardSpreads;
using OXDoc;
using EvleLin.Controls;
using EvleLin.Controls.RealPositionsControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvleLin.Controls.RealPositionsControl
{
    public static class RealPositionsControlHelper
    {
        /// <summary>
        /// Maps each matching leg to its parent spread; Distinct keeps a spread that holds several
        /// matching legs from appearing more than once.
        /// </summary>
        public static IEnumerable<PositionsControlDataSet.PositionsRow> QuerySpreadsContainingSymbol(this PositionsControlDataSet posDataSet, string symbol, string account, string FDCNkey)
        {
            return (from leg in posDataSet.QueryLegsContainingSymbol(symbol, account, FDCNkey) select leg.PositionsRow).Distinct();
        }


        public static IEnumerable<PositionsControlDataSet.LegsRow> QueryLegsContainingSymbol(this PositionsControlDataSet posDataSet, string symbol, string account, string FDCNkey)
        {
            // A leg matches only when it is active, has a parent spread, and that parent is a real
            // position with the given account and FDCNKey; the leg's own symbol must equal symbol.
            // The parent null check comes first so the later PositionsRow accesses cannot hit a
            // missing parent.
            return from lrow in posDataSet.Legs.AsEnumerable().Where(r => ActiveRow(r)) where (lrow.PositionsRow != null && IsRealPosition(lrow.PositionsRow) && !lrow.PositionsRow.IsACCOUNTNull() && (lrow.PositionsRow.ACCOUNT == account) && lrow.LegSymbol == symbol && lrow.PositionsRow.FDCNKey == FDCNkey) select lrow;
        }

        /// <summary>
        /// Produces SpreadRows
        /// </summary>
        public static IEnumerable<PositionsControlDataSet.PositionsRow> GetAllSpreadsForUnderlyingAcoount(this PositionsControlDataSet posDataSet, string underlying, string account, string FDCNkey)
        {
            // Unlike the leg query, this does not call IsRealPosition: it only requires a non-null
            // account equal to the argument. An empty account argument therefore matches spreads
            // stored with an empty account.
            return  from prow in posDataSet.Positions.AsEnumerable().Where(r => ActiveRow(r)) where (prow.USYMBOL == underlying && !prow.IsACCOUNTNull() && prow.ACCOUNT == account && prow.FDCNKey == FDCNkey) select prow;
        }
        public static IEnumerable<PositionsControlDataSet.PositionsRow> GetAllSpreads(this PositionsControlDataSet posDataSet, string FDCNkey)
        {
            // Returns active real spreads for one FDCNKey regardless of underlying or account.
            return posDataSet.Positions.Where(r => ActiveRow(r) && IsRealPosition(r) && r.FDCNKey == FDCNkey);
        }
        public static int GetTotalQuantityForSymbol(this PositionsControlDataSet posDataSet, PositionsControlDataSet.PositionsRow prow, string symbol)
        {
            // Looks up active legs of this spread whose LegSymbol equals symbol.
            var legRows = posDataSet.FindLegRows(prow.SpreadID, symbol);
            int total = 0;
            // Sums leg quantities with their signs and skips null QTY; for example, legs of 5 and
            // -2 give 3, and no matching legs give 0.
            foreach (var lrow in legRows)
            {
                if(!lrow.IsQTYNull())
                    total += lrow.QTY;
            }
            return total;
        }
        public static PositionsControlDataSet.PositionsRow CreateSingleSpread(this PositionsControlDataSet posDataSet, int qty, string  Account,string FDCNkey, OXDoc.OXDataSet.RealPositionsRow dr, IInstrument instr)
        {
            PositionsControlDataSet.PositionsRow newSpread = null;
            try
            {
                // Row events are blocked so the spread, its leg and its later field updates do not
                // each notify listeners; the finally block turns events back on even if a step
                // throws.
                posDataSet.Positions.TableEvents.BlockRowEvents(true);
                // The spread type starts empty and is set below from the instrument type; side
                // comes from the sign of qty, so 0 gives Unknown.
                newSpread = posDataSet.AddRealPosSpreadRow(dr.RP_USYMBOL, Account, "", GetSideLongShort(qty), FDCNkey);
                // Returns null and adds no leg when instr is null.
                posDataSet.AddRealPosLegRow(newSpread.SpreadID, qty, instr);
                // Must follow the leg insert, because expiration is taken from the spread's legs.
                SetSpreadExpiration(newSpread);
                if (InstrumentHelper.IsStockOrIndex((InstrumentType)dr.RP_InstrumentType))
                {
                    // If the instrument is none of stock/index, future or option, SPREADTYPE keeps
                    // the empty name.
                    newSpread.SPREADTYPE = StandardSpreads.Equity.Name;
                }
                else if (InstrumentHelper.IsFuture((InstrumentType)dr.RP_InstrumentType))
                {
                    newSpread.SPREADTYPE = StandardSpreads.Future.Name;
                }
                else if(InstrumentHelper.IsOption((InstrumentType)dr.RP_InstrumentType))
                {
                    newSpread.SPREADTYPE = StandardSpreads.Single.Name;
                }
            }
            finally
            {
                posDataSet.Positions.TableEvents.BlockRowEvents(false);
                // One modified notification replaces the ones blocked above.
                posDataSet.Positions.TableEvents.RaiseRowModified(newSpread);
            }
            return newSpread;
        }

        /// <summary>
        /// Sets spread expiration based on smallest of legs expirations
        /// </summary>
        public static void SetSpreadExpiration(PositionsControlDataSet.PositionsRow sr)
        {
            // set spread expiration equal to leg with smallest non-null expiration
            PositionsControlDataSet.LegsRow[] lrows = sr.GetLegsRows();
            // Legs without an expiration, such as stock legs, are ignored; if none has one, the
            // spread expiration becomes null.
            if (lrows.Where(lrow => !lrow.IsEXPIRATIONNull()).Count() == 0)
            {
                sr.SetExpirationNull();
            }
            else
            {
                // For example, an option leg expiring in 10 days, one in 40 days and a stock leg
                // give the 10-day expiration.
                sr.Expiration = lrows.Where(lrow => !lrow.IsEXPIRATIONNull()).Select(lrow => lrow.EXPIRATION).Min();
            }
        }

        public static PositionsControlDataSet.PositionsRow AddTheoPosSpreadRow(this PositionsControlDataSet PosDataSet, IInstrument ur, bool selected, string spreadName, Side side)
        {
            // Entries left null take the column's default value in LoadDataRow; passing true
            // accepts the changes, so the row is not left in the Added state.
            object[] values = new object[PosDataSet.Positions.Columns.Count];
            // No account is set, so IsRealPosition is false for these spreads.
            values[PosDataSet.Positions.USYMBOLColumn.Ordinal] = ur.Symbol.Value;
            values[PosDataSet.Positions.UDESCRIPTIONColumn.Ordinal] = ur.Description.Value;
            values[PosDataSet.Positions.SELColumn.Ordinal] = selected;
            values[PosDataSet.Positions.SPREADTYPEColumn.Ordinal] = spreadName;
            values[PosDataSet.Positions.SideColumn.Ordinal] = (int)side;
            return (PositionsControlDataSet.PositionsRow)PosDataSet.Positions.LoadDataRow(values, true);
        }
        public static PositionsControlDataSet.PositionsRow AddRealPosSpreadRow(this PositionsControlDataSet posDataSet, string usymbol, string Account, string spreadName, Side side, string FDCNkey)
        {
            // Same construction as the theoretical spread, but with account, FDCNKey and Locked
            // set, so the row counts as a real position when the account is non-empty.
            object[] values = new object[posDataSet.Positions.Columns.Count];
            values[posDataSet.Positions.USYMBOLColumn.Ordinal] = usymbol;
            values[posDataSet.Positions.ACCOUNTColumn.Ordinal] = Account;
            values[posDataSet.Positions.UDESCRIPTIONColumn.Ordinal] = "";
            values[posDataSet.Positions.SELColumn.Ordinal] = false;
            values[posDataSet.Positions.SPREADTYPEColumn.Ordinal] = spreadName;
            values[posDataSet.Positions.SideColumn.Ordinal] = (int)side;
            values[posDataSet.Positions.LockedColumn.Ordinal] = false;
            values[posDataSet.Positions.FDCNKeyColumn.Ordinal] = FDCNkey;
            return (PositionsControlDataSet.PositionsRow)posDataSet.Positions.LoadDataRow(values, true);
        }
        public static PositionsControlDataSet.LegsRow[] FindLegRows(this PositionsControlDataSet posDataSet, int spreadid, string symbol)
        {
            // Deleted and detached legs are excluded before PARENTID and LegSymbol are read.
            var legRows = from lrow in posDataSet.Legs.AsEnumerable().Where(r=>ActiveRow(r)) where (lrow.PARENTID == spreadid  && lrow.LegSymbol == symbol) select lrow;

            return legRows.ToArray();
        }
        /// <summary>
        /// Real positions use Long/Short; zero quantity gives Unknown.
        /// </summary>
        public static Side GetSideLongShort(int qty)
        {
            if (qty > 0) return Side.Long;
            if (qty < 0) return Side.Short;
            return Side.Unknown;
        }

        /// <summary>
        /// Theoretical legs use Buy/Sell; zero quantity gives Empty.
        /// </summary>
        public static Side GetSideBuySell(int qty)
        {
            if (qty > 0) return Side.Buy;
            if (qty < 0) return Side.Sell;
            return Side.Empty;
        }

        public static Side GetLegSide(this PositionsControlDataSet.LegsRow lr)
        {
            // Requires the leg to have a parent spread, because the side convention is chosen from
            // that parent.
            if (lr.PositionsRow.IsRealPosition())
            {
                return GetSideLongShort(lr.QTY);
            }
            else
            {
                return GetSideBuySell(lr.QTY);

            }
        }
        public static PositionsControlDataSet.LegsRow AddTheoPosLegRow(this PositionsControlDataSet posDataSet, int spreadid, int qty, IInstrument instr)
        {
            if (instr is null)
            {
                LogHelper.For(posDataSet).Error("Can't add simulation leg. Instrument not loaded!");
                return null;
            }
            // Builds the leg through the real-position path, then overwrites SIDE with the
            // Buy/Sell form.
            PositionsControlDataSet.LegsRow lr = posDataSet.AddRealPosLegRow(spreadid, qty, instr);
            lr.SIDE = (int)GetSideBuySell(qty);
            return lr;
        }

        public static PositionsControlDataSet.LegsRow AddRealPosLegRow(this PositionsControlDataSet posDataSet, int spreadid, int qty, IInstrument instr)
        {
            if (instr is null)
            {
                LogHelper.For(posDataSet).Error("Can't add position position leg. Instrument not loaded!");
                return null;
            }
            // LegNum equals the number of active legs already under the spread, so the first leg
            // gets 0 and the third gets 2.
            int LegNum = posDataSet.Legs.Where(l => ActiveRow(l) && l.PARENTID == spreadid).Count();
            object[] values = new object[posDataSet.Legs.Columns.Count];
            values[posDataSet.Legs.PARENTIDColumn.Ordinal] = spreadid;
            values[posDataSet.Legs.SelColumn.Ordinal] = false;
            // This side is set before the row exists; FillLegInfoFromInstrument recomputes it once
            // the parent link is in place.
            values[posDataSet.Legs.SIDEColumn.Ordinal] = GetSideLongShort(qty);
            values[posDataSet.Legs.QTYColumn.Ordinal] = qty;
            values[posDataSet.Legs.StatusColumn.Ordinal] = 0;
            values[posDataSet.Legs.LegNumColumn.Ordinal] = LegNum;
            PositionsControlDataSet.LegsRow lr = (PositionsControlDataSet.LegsRow)posDataSet.Legs.LoadDataRow(values, true);
            // Runs after the insert so that GetLegSide can reach the parent spread through
            // PARENTID.
            FillLegInfoFromInstrument(lr, instr);
            return lr;
        }
        public static void FillLegInfoFromInstrument(PositionsControlDataSet.LegsRow lr, IInstrument i)
        {
            if (i is null) return;
            lr.LegSymbol = i.Symbol.Value;
            lr.INSTRUMENT = (int)i.Type.Value;
            lr.SIDE = (int)GetLegSide(lr);
            lr.Root = i.Root.Value;

            // Stock and index legs get contract size 1, a fixed OTYPE marker and no expiration or
            // strike.
            if (InstrumentHelper.IsStockOrIndex(i))
            {
                lr.CNTRSIZE = 1;
                lr.OTYPE = -2;
            }
            else if (InstrumentHelper.IsFuture(i))
            {

                // Futures carry expiration and contract size and their own OTYPE marker.
                lr.EXPIRATION = i.Expiration.Value;
                lr.CNTRSIZE = i.ContractSize.Value;
                lr.OTYPE = -3;
            }
            else if (InstrumentHelper.IsOption(i))
            {
                // Option legs store the instrument's option type in OTYPE plus expiration, strike,
                // expiration type and contract size.
                lr.OTYPE = (int)i.OptType.Value;
                lr.EXPIRATION = i.Expiration.Value;
                lr.STRIKE = i.Strike.Value;
                lr.StandardOption = InstrumentHelper.IsStandardOption(i);
                lr.ExpType = (int)i.ExpirType.Value;
                lr.CNTRSIZE = i.ContractSize.Value;
            }
        }
        public static PositionsControlDataSet.LegsRow DuplicateLegRow(this PositionsControlDataSet posDataSet, int spreadid, int qty,PositionsControlDataSet.LegsRow sampleRow)
        {
            // Copies instrument fields from sampleRow instead of an instrument; numbering and side
            // follow the same rules as AddRealPosLegRow.
            int LegNum = posDataSet.Legs.Where(l => ActiveRow(l) && l.PARENTID == spreadid).Count();
            object[] values = new object[posDataSet.Legs.Columns.Count];
            values[posDataSet.Legs.PARENTIDColumn.Ordinal] = spreadid;
            values[posDataSet.Legs.SelColumn.Ordinal] = false;
            values[posDataSet.Legs.SIDEColumn.Ordinal] = GetSideLongShort(qty);
            values[posDataSet.Legs.QTYColumn.Ordinal] = qty;
            values[posDataSet.Legs.StatusColumn.Ordinal] = 0;
            values[posDataSet.Legs.LegNumColumn.Ordinal] = LegNum;
            // With a null sampleRow the leg gets only parent, quantity, side, status and number.
            if(sampleRow!=null)
            { 
            values[posDataSet.Legs.LegSymbolColumn.Ordinal] = sampleRow.LegSymbol;
            values[posDataSet.Legs.INSTRUMENTColumn.Ordinal] = sampleRow.INSTRUMENT;
            values[posDataSet.Legs.RootColumn.Ordinal] = sampleRow.IsRootNull()?"":sampleRow.Root;
            // Null fields on the sample are left null in the copy; StandardOption and ExpType are
            // not copied.
            if(!sampleRow.IsOTYPENull())
                values[posDataSet.Legs.OTYPEColumn.Ordinal]=sampleRow.OTYPE;
            if (!sampleRow.IsEXPIRATIONNull())
                values[posDataSet.Legs.EXPIRATIONColumn.Ordinal] = sampleRow.EXPIRATION;
            if (!sampleRow.IsSTRIKENull())
                values[posDataSet.Legs.STRIKEColumn.Ordinal] = sampleRow.STRIKE;
            if (!sampleRow.IsCNTRSIZENull())
                values[posDataSet.Legs.CNTRSIZEColumn.Ordinal] = sampleRow.CNTRSIZE;
            }
            PositionsControlDataSet.LegsRow lr = (PositionsControlDataSet.LegsRow)posDataSet.Legs.LoadDataRow(values, true);
            return lr;
        }
        /// <summary>
        /// Considers 0 to be all same signs.
        /// </summary>
        public static bool SameSign(int i1, int i2)
        {
            // Zero is treated as matching either sign, so SameSign(0, -5) is true.
            if (i1 == 0 || i2 == 0)
                return true;
            // Division is done in double so a ratio such as 1/3 is not truncated to 0; for
            // example, 3 and -2 give -1.5, which is not positive, so the result is false.
            return (((double)i1 / (double)i2)) > 0;
        }
        public static bool IsSpreadLocked(GridView view, int RowHandle)
        {
            // A handle with no data row is reported as locked.
            DataRow row = view.GetDataRow(RowHandle);
            if (row == null) return true;
            else return IsSpreadLocked(row);
        }

        public static bool IsSpreadLocked(DataRow row)
        {
            // A leg takes its lock state from its parent spread; rows of any other type are not
            // locked.
            if (row is PositionsControlDataSet.LegsRow lrow)
                return lrow.PositionsRow.Locked;
            else if (row is PositionsControlDataSet.PositionsRow prow)
                return prow.Locked;
            else
                return false;
        }
        public static bool ActiveRow(DataRow r)
        {
            // Reading fields of a deleted row throws, so the queries call this before reading
            // column values.
            return (r.RowState != DataRowState.Deleted && r.RowState!=DataRowState.Detached) ;
        }

        /// <summary>
        /// Checks row for invalid data which will prevent generation of Strategy standard positon def.
        /// </summary>
        public static bool CheckDataIntegrity(this PositionsControlDataSet.PositionsRow prow)
        {
            // Account and underlying are both required; an empty string fails the same as null.
            if (prow.IsACCOUNTNull() || String.IsNullOrEmpty(prow.ACCOUNT) )
                return false; // invalid:  acct name missing
            if (prow.IsUSYMBOLNull() || String.IsNullOrEmpty(prow.USYMBOL) )
                return false; // invalid: underlying missing
            return true; // valid
        }
        public static bool CheckDataIntegrity(this PositionsControlDataSet.LegsRow lrow)
        {
            // The null checks run before LegSymbol and the parent are read, and any missing
            // quantity, instrument, parent or symbol fails the row.
            if (lrow.IsQTYNull() || lrow.IsINSTRUMENTNull() || lrow.PositionsRow == null || lrow.IsLegSymbolNull()  || String.IsNullOrEmpty(lrow.LegSymbol) )
                return false; // invalid
            // Options also need an expiration; other instruments do not.
            if (lrow.IsOption() && lrow.IsEXPIRATIONNull())
                return false; // invalid option w/o expiration
            return true; // valid
        }


        public static bool Expired(this PositionsControlDataSet.LegsRow lrow)
        {
            if (lrow.IsOption())
            {
                // Only options can expire. An option without an expiration counts as expired, and
                // since only dates are compared, an option expiring today is not expired.
                if (lrow.IsEXPIRATIONNull() || lrow.EXPIRATION.Date < DateTime.Now.Date)
                    return true;
            }
            return false;
        }
        public static bool IsRealPosition(this PositionsControlDataSet.PositionsRow prow)
        {
            // A spread is real only when its account is set and non-empty.
            if (prow.IsACCOUNTNull() || String.IsNullOrEmpty(prow.ACCOUNT))
                return false;
            return true;
        }
        public static bool IsRealStock(this PositionsControlDataSet.PositionsRow prow)
        {
            // if spreadrow is linked with account and contains a single leg which is the underlying, then its a real stock position
            if (prow.IsRealPosition())
            {
                var lrows = prow.GetLegsRows();
                // Real stock means exactly one leg, and that leg reports itself as the underlying.
                if (lrows.Length == 1 && lrows[0].IsUnderlying())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
