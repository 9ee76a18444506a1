/*
 * Manages a positions grid that mixes real positions with theoretical spreads. Theoretical rows
 * are handled here, and real ones are passed to the base view model. Grid edits, dataset column
 * changes and ticks from the spread and leg calculators are written into PositionsRow and LegsRow
 * records. Most of these writes sit between BlockEvents and UnBlockEvents, followed by
 * FireDataChange, so listeners see one change per batch. GetSpread builds spreads from rows for
 * orders and analysis, and AddSpread writes spreads back as new rows. A volatility adjustment is
 * added to leg market volatilities, and symbol, position-type and account filters decide which
 * spread rows the view shows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AnalyzerInterface;
using log4net;
using EvleLin.Controls.RealPositionsControl;
using EvleLin.Controls.PositionsControl.SpreadClickHandling;
using static OptionsCache.Queries;
using OXDoc;
using EvleLin.Properties;
using DevExpress.XtraEditors;
using MarketDataEngine;

namespace EvleLin.Controls.PositionsControl
{
    public class TheoPositionsViewModel : RealPositionsViewModel
    {
        /// <summary>
        /// Setting the dataset goes through AttachDataSet in the base class instead of storing the
        /// reference directly.
        /// </summary>
        public PositionsControlDataSet PositionsDataSet
        {
            get { return this.PosDataSet; }
            set { this.AttachDataSet(value); }
        }

        public ISpreadBuilder SpreadBuilder
        {
            get { return this.SpreadsManager; }
        }

        #region membervariables

        /// <summary>
        /// Drives the checkbox selection column; its BeginSelection and EndSelection events wrap
        /// bulk selection changes in blocked events and one data change.
        /// </summary>
        private PositionGridSelectionHandler selHandler;
        /// <summary>
        /// Becomes true once SelectSomethingFirstTime has found visible rows, so its automatic
        /// choice of a selection runs only once per view model.
        /// </summary>
        private bool _firstTimeSelectedSomething;

        /// <summary>
        /// Underlying symbols whose spreads are shown; when null or empty, only rows whose USYMBOL
        /// is "-" pass the filter.
        /// </summary>
        private string[] _symbolsFilter;
        private AnalyzerInterface.ShowPositionsType _posTypeFilter;

        #endregion


        /// <summary>
        /// Raised by SendOrder with the spread built from the clicked row.
        /// </summary>
        public event SendOrderEventHandler OnSendOrder;

        public TheoPositionsViewModel(GridView spreadsView, GridView legsView, PositionsControlDataSet pds)
            : base(spreadsView, legsView, pds)
        {
        }

        /// <summary>
        /// The selection handler and validator read the spreads view and dataset, so they are
        /// created only after base.Initialize has run.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitSelectionHandler();
            this.validator = new PositionListSpreadsValidator(this.SpreadsView, this.PosDataSet, this.InstrumentsSet);
        }

        /// <summary>
        /// The header checkbox is shown only while an underlying is set; SetCurrentUnderlying
        /// updates this visibility again later.
        /// </summary>
        protected void InitSelectionHandler()
        {
            this.selHandler = new PositionGridSelectionHandler(
                this.SpreadsView.Columns.ColumnByFieldName(this.PosDataSet.Positions.SELColumn.ColumnName),
                this.PosDataSet.Positions.SELColumn,
                this.PosDataSet.Legs.SelColumn,
                this.PosDataSet.Relations["Positions_Legs"]
                );
            this.selHandler.BeginSelection += this.selHandler_BeginSelection;
            this.selHandler.EndSelection += this.selHandler_EndSelection;
            this.selHandler.ChkHeader.Visible = !string.IsNullOrEmpty(this.CurrentUnderlying);
        }

        /// <summary>
        /// Real-position data counts as processed only once the spreads have been initialized.
        /// </summary>
        protected override bool TryProcessRealPositionsData()
        {
            return this._bSpreadsInitialized;
        }

        /// <summary>
        /// Dates use the column's format string, and a strike of -1 is shown as "???". Other values
        /// use the base formatting, and null or DBNull cells keep their default text.
        /// </summary>
        protected override void LegsView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Value == null || e.Value == DBNull.Value)
                return;
            
            if (e.Value.GetType() == typeof(DateTime))
                e.DisplayText = ((DateTime)e.Value).ToString(e.Column.DisplayFormat.FormatString);
            else if (e.Column.FieldName == this.PosDataSet.Legs.STRIKEColumn.ColumnName && (double)e.Value == -1d)
                e.DisplayText = "???";
            else 
                base.LegsView_CustomColumnDisplayText(sender, e);
        }

        /// <summary>
        /// Real-position rows go to the base handler. On theoretical rows, volatility is typed as a
        /// percent and stored as a fraction, so 25 becomes 0.25. Negative or unparsable
        /// volatilities are dropped, and other bound columns are written through the view.
        /// </summary>
        protected override void LegsView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            var view = sender as GridView;
            var dr = view.GetDataRow(e.RowHandle);

            if (this.IsRealPosition(dr))
            {
                base.LegsView_CellValueChanging(sender, e);
            }

            else
            {
                try
                {
                    // Edits on unbound columns, or where no data row exists, are ignored.
                    if (dr != null && dr.Table.Columns.Contains(e.Column.FieldName))
                    {
                        if (e.Column.Name == this.PosDataSet.Legs.LegVolatilityColumn.ColumnName)
                        {
                            if (this.IsValidVolatilityValue(e.Value))
                                dr[e.Column.FieldName] = Convert.ToDouble(e.Value) / 100d;
                        }
                        else if (e.Column.FieldName == this.PosDataSet.Legs.EXPIRATIONColumn.ColumnName) // expiration is a complex column
                        {
                            var lr = dr as PositionsControlDataSet.LegsRow;
                            var val = e.Value as ExpirationContainer;
                            if (lr != null && val != null)
                            {
                                // The expiration type is copied from the container with events
                                // blocked, so the type change alone does not trigger recalculation
                                // before the expiration cell itself is set.
                                this.BlockEvents();
                                lr.ExpType = (int)val.ExpirType;
                                this.UnBlockEvents();
                                view.SetRowCellValue(e.RowHandle, e.Column, e.Value);
                            }
                        }
                        else
                        {
                            view.SetRowCellValue(e.RowHandle, e.Column, e.Value);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // A failed edit is logged and swallowed, and the cell keeps its previous
                    // value.
                    LogHelper.For(this).Error("Exception", ex);
                }
            }
        }

        /// <summary>
        /// Only rows that resolve to a position are handled, and real ones go to the base class.
        /// For theoretical rows the spreads manager reacts first, then validation runs, then the
        /// spread's description and side are refreshed. After that the spread is validated and
        /// subscribed again.
        /// </summary>
        protected override void OnColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            var pr = this.PosDataSet.GetPositionRow(e.Row);
            if (pr == null)
                return;

            if (this.IsRealPosition(e.Row))
            {
                base.OnColumnChanged(sender, e);
                return;
            }

            try
            {
                this.BlockEvents();
                this.SpreadsManager.OnColumnChanged(sender, e);
                this.validator.ValidateOnColumnChanged(e.Row, e.Column);
                // the description and side from the legs' options as now resolved
                this.SpreadsManager.FindHandlerBySpreadName(pr.SPREADTYPE)?.UpdateCalculatedValues(pr);
                this.ValidateAndSubscribeSpread(pr);
            }
            finally
            {
                // Runs even if a step throws, so events are never left blocked, and one data
                // change is fired for the whole update.
                this.UnBlockEvents();
                this.FireDataChange();
            }
        }
        
        /// <summary>
        /// Reapplies the current adjustment to every leg of every visible spread whose market
        /// volatility is an NVP; other legs keep their volatility.
        /// </summary>
        private void RecalculateVolatilities()
        {
            if (this.PosDataSet == null)
                return;

            try
            {
                this.BlockEvents();
                for (int i = 0; i < this.SpreadsView.DataRowCount; i++)
                {
                    var pr = this.SpreadsView.GetDataRow(i) as PositionsControlDataSet.PositionsRow;
                    if (pr != null)
                    {
                        foreach (var lr in pr.GetLegsRows())
                        {
                            if (lr.LegMktVolatility is NVP)
                            {
                                var nvp = (NVP)lr.LegMktVolatility;
                                SetLegVolatilityAdjusted(lr, nvp);
                            }
                        }
                    }
                }
            }
            finally
            {
                this.UnBlockEvents();
                this.FireDataChange();
            }
        }

        private void SetLegVolatilityAdjusted(PositionsControlDataSet.LegsRow lr, NVP nvp)
        {
            // Adds the adjustment to a numeric value, so 0.20 with an adjustment of 0.02 becomes
            // 0.22, shown as 22.00 %. A non-numeric NVP is stored unchanged.
            if (nvp.Value != null && nvp.Value is double)
                nvp = new NVP(nvp.Field, (double)nvp.Value + this._volAdj, "0.00 %" );
            lr.LegVolatility = nvp;
        }

        /// <summary>
        /// Parses with the current culture and any number style. Zero is accepted, while null,
        /// DBNull, unparsable text and negative numbers are rejected.
        /// </summary>
        public bool IsValidVolatilityValue(object o)
        {
            if (o == null || o == DBNull.Value)
                return false;
            double val;
            if (!double.TryParse(o.ToString(), NumberStyles.Any,
                                       CultureInfo.CurrentCulture.NumberFormat, out val))
                return false;
            if (val < 0d)
                return false;
            return true;
        }

        #region SpreadPriceLocking

        internal bool IsSpreadPriceLocked(GridView view, int rowHandle)
        {
            // Negative handles and rows that are not spread rows count as unlocked.
            if (rowHandle < 0)
                return false;
            var pr = view.GetDataRow(rowHandle) as PositionsControlDataSet.PositionsRow;
            if (pr == null)
                return false;
            return IsSpreadPriceLocked(pr);
        }

        internal bool IsSpreadPriceLocked(PositionsControlDataSet.PositionsRow pr)
        {
            return pr.UserPriceLocked;
        }

        public void LockSpreadPrice(GridView view, int RowHandle, bool bLock)
        {
            var pr = view.GetDataRow(RowHandle) as PositionsControlDataSet.PositionsRow;
            if (pr == null)
                return;
            LockSpreadPrice(pr, bLock);
        }

        /// <summary>
        /// Locking keeps the current user price, and SpreadTick then stops overwriting it.
        /// Unlocking resets the user price to the market price, or 0 when none is known.
        /// </summary>
        public void LockSpreadPrice(PositionsControlDataSet.PositionsRow pr, bool bLock)
        {
            pr.UserPriceLocked = bLock;
            if (!bLock)
                pr.UserPrice = pr.IsMktPriceNull() ? 0d : pr.MktPrice;
        }

        #endregion

        /// <summary>
        /// Checks run in order. Missing columns, negative handles and columns that don't allow
        /// editing are refused. Handles without a data row are allowed, and old legs are refused.
        /// Unbound columns, selection checkboxes, custom names and notes are allowed. Anything else
        /// is decided by the base class for real positions and by the spreads manager for
        /// theoretical ones.
        /// </summary>
        public override bool IsCellEditable(GridView view, int rowHandle, GridColumn c)
        {
            if (c == null || rowHandle < 0)
                return false; // can't edit a column that doesn't exist or a new row

            if (!c.OptionsColumn.AllowEdit)
                return false;

            var dr = view.GetDataRow(rowHandle);
            if (dr == null) 
                return true;

            // can't edit a Leg that's old/outdated
            if (dr is PositionsControlDataSet.LegsRow && ((PositionsControlDataSet.LegsRow)dr).Status == (int)AnalyzerInterface.PositionStatus.Old)
                return false;

            // Column from dataset is null... (unbound column)
            var dc = dr.Table.Columns[c.FieldName];
            if (dc == null)
                return true;

            // allow selections and edit custom name
            if (dc == this.PosDataSet.Legs.SelColumn || dc == this.PosDataSet.Positions.SELColumn || dc == this.PosDataSet.Positions.CustomNameColumn || dc == this.PosDataSet.Positions.CustomNoteColumn)
                return true;

            if (dr != null)
            {
                if (this.IsRealPosition(dr))
                    return base.IsCellEditable(view, rowHandle, c);

                if (dr != null && dc != null)
                    return this.SpreadsManager.CanEditValue(dr, dc);
            }

            return false;
        }

        /// <summary>
        /// Creates the spread row from the first leg's underlying, then one leg row per leg,
        /// numbered from 0. Row events stay blocked until the spread is complete, so nothing reacts
        /// to a partly built spread. The new row's ID is written into the passed spread and
        /// returned.
        /// </summary>
        public int AddSpread(ISpread spread)
        {
            try
            {
                this.BlockEvents();
                this.PosDataSet.Positions.TableEvents.BlockRowEvents(true);

                for (int i = 0; i < spread.Legs.Count; i++)
                {
                    var leg = spread.Legs[i];
                    if (i == 0)
                    {
                        var inst = this.InstrumentsSet.Instruments.BySymbol(leg.DataRow.UnderlyingSymbol.Value);
                        var prow = RealPositionsControlHelper.AddTheoPosSpreadRow(this.PosDataSet, inst, true, spread.Name, spread.Side);
                        spread.SpreadID = prow.SpreadID;
                        // Counts the existing rows of the current underlying, so the new row goes
                        // after them; with three rows already there it gets position 3.
                        prow.VisiblePosition = this.PosDataSet.Positions.Where(r => r.USYMBOL == this.CurrentUnderlying).Count();
                    }
                    var lr = RealPositionsControlHelper.AddTheoPosLegRow(this.PosDataSet, spread.SpreadID, leg.Ratio, leg.DataRow);
                    lr.LegNum = i;
                }

                var pr = this.PosDataSet.Positions.FindBySpreadID(spread.SpreadID);
                if (pr != null)
                {
                    // Name, side and description are recomputed from the legs that were written,
                    // not taken from the passed spread.
                    pr.SPREADTYPE = SpreadHelper.GetSpreadName(spread);
                    pr.Side = (int)SpreadHelper.GetSpreadSide(spread);
                    pr.Description = SpreadHelper.GetDescription(spread);

                    // A user-priced spread is locked before its price is set, so market ticks
                    // cannot replace that price.
                    if (spread is UserPricedSpread)
                    {
                        this.LockSpreadPrice(pr, true);
                        pr.UserPrice = (spread as UserPricedSpread).UserPrice;
                    }

                    this.ValidateAndSubscribeSpread(pr);
                }
            }
            finally
            {
                this.UnBlockEvents();
                this.PosDataSet.Positions.TableEvents.BlockRowEvents(false);
            }
            return spread.SpreadID;
        }

        /// <summary>
        /// Does nothing without subscribers, without a view or for handle -1. Spread rows give the
        /// full spread, and leg rows give a single-leg spread. If the row is neither, or no spread
        /// can be built, no event is raised.
        /// </summary>
        public void SendOrder(GridView view, int rowHandle)
        {
            if (this.OnSendOrder == null)
                return;

            if (view == null || rowHandle == -1)
                return;

            ISpread spread = null;
            var row = view.GetDataRow(rowHandle);
            if (row is PositionsControlDataSet.PositionsRow)
                spread = this.GetSpread((PositionsControlDataSet.PositionsRow)row);
            else if (row is PositionsControlDataSet.LegsRow)
                spread = this.GetSingleLegSpread((PositionsControlDataSet.LegsRow)row);

            if (spread == null)
                return;

            // Keys.None means no modifier keys are attached to the click.
            var e = new SpreadClickEventArgs(spread, Keys.None, false);
            this.OnSendOrder(this, e);
        }

        /// <summary>
        /// Adds a copy of the spread as a new theoretical spread. The ID is reset to -1, and
        /// AddSpread then replaces it with the new row's ID.
        /// </summary>
        public void AnalyzeDuplicate(int RowHandle)
        {
            var pr = this.SpreadsView.GetDataRow(RowHandle) as PositionsControlDataSet.PositionsRow;
            if (pr == null) return;
            var spread = new Spread(this.GetSpread(pr));
            if (spread == null)
                return;
            spread.Name = SpreadHelper.GetSpreadName(spread);
            spread.Side = SpreadHelper.GetSpreadSide(spread);
            spread.SpreadID = -1;
            this.AddSpread(spread);
            this.FireDataChange();
        }

        /// <summary>
        /// Adds an inverted copy of the spread, which offsets the original, as a new theoretical
        /// spread; nothing is added if no copy can be made.
        /// </summary>
        public void AnalyzeOpposite(int RowHandle)
        {
            var pr = this.SpreadsView.GetDataRow(RowHandle) as PositionsControlDataSet.PositionsRow;
            if (pr == null) return;
            var spread = SpreadHelper.GetInvertedCopy(this.GetSpread(pr));
            if (spread == null)
                return;
            spread.Name = SpreadHelper.GetSpreadName(spread);
            spread.Side = SpreadHelper.GetSpreadSide(spread);
            spread.SpreadID = -1;
            this.AddSpread(spread);
            this.FireDataChange();
        }

        /// <summary>
        /// Closing a spread is analysed as adding its opposite.
        /// </summary>
        public void AnalyzeClose(int RowHandle)
        {
            this.AnalyzeOpposite(RowHandle);
        }

        /// <summary>
        /// Gathers the legs of every selected visible real-position spread into one spread under
        /// the first spread's account, then raises the close-position event. With nothing selected,
        /// the spread has no legs and no account.
        /// </summary>
        public void CloseSelectedPositions()
        {
            var selectedSpreads = this.GetSelectedVisibleRealPositionSpreads();
            var spread = new RealPositionSpread();
            if (selectedSpreads.Length > 0)
                spread.Account = selectedSpreads[0].Account;
            var legs = selectedSpreads.SelectMany(sp => sp.Legs);
            spread.Legs.AddRange(legs);
            spread.Name = SpreadHelper.GetSpreadName(spread);
            spread.Side = SpreadHelper.GetSpreadSide(spread);
            spread.SpreadID = -1;
            this.RaiseClosePosition(this, new RealPositionEventArgs(spread, Keys.None));
        }

        public void AnalyzeClosingSelectedPositions()
        {
            // Merges the selected real-position spreads, inverts the result and adds it as a
            // theoretical spread, so closing them can be analysed.
            var sp = SpreadHelper.GetInvertedCopy(SpreadHelper.Merge(this.GetSelectedVisibleRealPositionSpreads()));
            sp.Name = SpreadHelper.GetSpreadName(sp);
            sp.Side = SpreadHelper.GetSpreadSide(sp);
            sp.SpreadID = -1;
            this.AddSpread(sp);
            this.FireDataChange();
        }

        public void DeleteAllSpreads()
        {
            // Only a confirmed OK clears the theoretical positions.
            if (XtraMessageBox.Show(this.SpreadsView.GridControl, Resources.DeleteAllPositionsQuestion, Resources.ConfirmDelete, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            this.ClearTheoPositions();
            this.FireDataChange();
        }

        /// <summary>
        /// Removes expired and old legs from visible theoretical spreads. A spread with no legs
        /// left is deleted. Otherwise it is recognized again, since its shape changed, and then
        /// validated and subscribed again.
        /// </summary>
        public void DeleteExpiredTheoLegs(GridView view)
        {
            try
            {
                this.BlockEvents();
                view.BeginUpdate();
                var PRs = this.GetVisibleSpreads(view).Where(pr => !RealPositionsControlHelper.IsRealPosition(pr)).ToArray();
                foreach (var spr in PRs)
                {
                    var LRs = this.PosDataSet.GetPositionLegRows(spr).Where(r => r.Status == (int)PositionStatus.Expired || r.Status == (int)PositionStatus.Old).ToList();
                    LRs.ForEach(r => r.Delete());

                    if (this.PosDataSet.GetPositionLegRows(spr).Count() == 0) // remove whole spread if no legs left
                    {
                        spr.Delete();
                    }
                    else
                    {
                        this.SpreadsManager.RecognizeSpread(spr.SpreadID);
                        this.ValidateAndSubscribeSpread(spr);
                    }
                }

                // Commits the deletions so the deleted rows leave the tables before the view is
                // redrawn.
                this.PosDataSet.AcceptChanges();
            }
            finally
            {
                view.EndUpdate();
                view.GridControl.Invalidate();
                this.UnBlockEvents();
                this.FireDataChange();
            }
        }

        public void OnAllButtonMenu(PositionListHeaderButtonMenu.MenuAction ma)
        {
            // Menu actions without a case are ignored.
            switch(ma)
            {
                case PositionListHeaderButtonMenu.MenuAction.DeleteAllSpreads:
                    this.DeleteAllSpreads();
                    break;
                case PositionListHeaderButtonMenu.MenuAction.RemoveExpiredLegs:
                    this.DeleteExpiredTheoLegs(this.SpreadsView);
                    break;
                case PositionListHeaderButtonMenu.MenuAction.CloseSelectedPositions:
                    this.CloseSelectedPositions();
                    break;
                case PositionListHeaderButtonMenu.MenuAction.AnalyzeClosingSelectedPositions:
                    this.AnalyzeClosingSelectedPositions();
                    break;
            }
        }

        /// <summary>
        /// Returns all the spreads to be analyzed: the selected visible spreads of the current underlying that have legs.
        /// </summary>
        public ISpread[] GetSelectedVisibleSpreads()
        {
            var outSpreads = new List<AnalyzerInterface.ISpread>();
            // Only spreads of the current underlying with a non-null symbol are considered.
            var unds = from CurrentUndPR in this.GetVisibleSpreads(this.SpreadsView) where (!CurrentUndPR.IsUSYMBOLNull()) && CurrentUndPR.USYMBOL == this.CurrentUnderlying select CurrentUndPR;
            foreach (var pr in unds)
            {
                // A null SEL counts as selected, so spreads never ticked or unticked are included.
                if (pr != null && (pr.IsSELNull() || pr.SEL))
                {
                    var spread = this.GetSpread(pr);
                    // Spreads that cannot be built, or that have no counted legs because all are
                    // zero-quantity or old, are left out.
                    if (spread == null)
                        continue;
                    if (spread.Legs.Count == 0)
                        continue;
                    outSpreads.Add(spread);
                }
            }
            return outSpreads.ToArray();
        }

        public RealPositionSpread[] GetSelectedVisibleRealPositionSpreads()
        {
            // Keeps only the spreads that GetSpread built as RealPositionSpread.
            return this.GetSelectedVisibleSpreads().Where(s => s is RealPositionSpread).Cast<RealPositionSpread>().ToArray();
        }

        protected virtual IEnumerable<PositionsControlDataSet.PositionsRow> GetVisibleRealPositions(GridView view)
        {
            return this.GetVisibleSpreads(view).Where(r => r.IsRealPosition());
        }

        protected virtual IEnumerable<PositionsControlDataSet.PositionsRow> GetVisibleTheoPositions(GridView view)
        {
            return this.GetVisibleSpreads(view).Where(r => !r.IsRealPosition());
        }

        public virtual int GetVisibleRealPositionsCount(GridView view)
        {
            return this.GetVisibleRealPositions(view).Count();
        }

        public virtual int GetVisibleTheoPositionsCount(GridView view)
        {
            return this.GetVisibleTheoPositions(view).Count();
        }

        /// <summary>
        /// Deletes every theoretical leg and spread row in any underlying, not only the visible
        /// ones.
        /// </summary>
        public virtual void ClearTheoPositions()
        {
            try
            {
                this.BlockEvents();
                this.PosDataSet.Positions.BeginLoadData();
                this.PosDataSet.Legs.BeginLoadData();

                // Legs go first because each deletion reads its spread's ID through PositionsRow
                // to unsubscribe. A spread with three legs is unsubscribed three times.
                this.PosDataSet.Legs.
                    Where(lr => !lr.PositionsRow.IsRealPosition()).
                    ToList().
                    ForEach(r => { this.UnsubscribeSpread(r.PositionsRow.SpreadID); r.Delete(); });

                this.PosDataSet.Positions.
                    Where(pr => !pr.IsRealPosition()).
                    ToList().
                    ForEach(r => { r.Delete(); });


                // Commits the deletions so removed rows are dropped from the tables.
                this.PosDataSet.AcceptChanges();
            }
            finally
            {
                this.PosDataSet.Legs.EndLoadData();
                this.PosDataSet.Positions.EndLoadData();
                this.UnBlockEvents();
            }
        }

        /// <summary>
        /// Expanded master rows are saved and restored around the deletion so other spreads keep
        /// their expansion state.
        /// </summary>
        public override void DeleteSpread(GridView view, int RowHandle)
        {
            ExpansionHelper.SaveExpandedMasterRows();
            base.DeleteSpread(view, RowHandle);
            ExpansionHelper.LoadExpandedMasterRows();
        }

        /// <summary>
        /// Theoretical spreads are validated and then subscribed for market data; real positions
        /// use the base handling.
        /// </summary>
        protected override void ValidateAndSubscribeSpread(PositionsControlDataSet.PositionsRow sr)
        {
            if (RealPositionsControlHelper.IsRealPosition(sr))
            {
                base.ValidateAndSubscribeSpread(sr);
                return;
            }

            this.validator.ValidateSpread(sr);
            this.SubscribeSpread(sr);
        }

        /// <summary>
        /// Real positions are built by the base class. A theoretical spread takes its user price
        /// when locked. Zero-quantity and old legs are skipped, and a counted leg with no symbol or
        /// an unknown instrument makes the whole result null. The side is derived from the legs.
        /// </summary>
        public override ISpread GetSpread(PositionsControlDataSet.PositionsRow prow)
        {
            if (prow == null)
                return null;
            if (RealPositionsControlHelper.IsRealPosition(prow))
                return base.GetSpread(prow);

            ISpread sp;
            if (this.IsSpreadPriceLocked(prow))
                sp = new UserPricedSpread(prow.SPREADTYPE, prow.UserPrice);
            else
                sp = new Spread(prow.SPREADTYPE);

            sp.SpreadID = prow.SpreadID;

            foreach(var lr in this.PosDataSet.GetPositionLegRows(prow))
            {
                if (lr.QTY != 0 && lr.Status != (int)PositionStatus.Old)
                {
                    if (lr.IsLegSymbolNull() || lr.LegSymbol.Length == 0)
                        return null;

                    var dataInst = this.InstrumentsSet.Instruments.BySymbol(lr.LegSymbol);
                    if (dataInst == null)
                        return null;

                    ISpreadLeg leg;
                    // With a non-zero adjustment, each leg carries its adjusted volatility as a
                    // user value instead of using the market volatility.
                    if (this._volAdj != 0d)
                        leg = new UserPricedLeg(dataInst, lr.QTY, UserPricedLeg.UserValue.Volatility, this.GetLegVolatility(lr));
                    else
                        leg = new Spread.Leg(dataInst, lr.QTY);

                    sp.Legs.Add(leg);
                    leg.Id = lr.LegID;
                }
            }

            sp.Side = SpreadHelper.GetSpreadSide(sp);

            return sp;
        }

        /// <summary>
        /// The spread ID is the leg's own ID. Option legs are named Single and underlying legs
        /// Equity, while other legs keep the parent's spread type. A locked parent price is carried
        /// over.
        /// </summary>
        public override ISpread GetSingleLegSpread(PositionsControlDataSet.LegsRow lrow)
        {
            if (lrow == null || lrow.IsLegSymbolNull() || lrow.LegSymbol.Length == 0)
                return null;

            if (RealPositionsControlHelper.IsRealPosition(lrow.PositionsRow))
                return base.GetSingleLegSpread(lrow);

            var dataInst = this.InstrumentsSet.Instruments.BySymbol(lrow.LegSymbol);
            if (dataInst == null)
                return null;

            ISpread sp;
            if (this.IsSpreadPriceLocked(lrow.PositionsRow))
                sp = new UserPricedSpread(lrow.PositionsRow.SPREADTYPE, lrow.PositionsRow.UserPrice);
            else
                sp = new Spread(lrow.PositionsRow.SPREADTYPE);

            sp.SpreadID = lrow.LegID;

            ISpreadLeg leg;
            if (this._volAdj != 0d)
                leg = new UserPricedLeg(dataInst, lrow.QTY, UserPricedLeg.UserValue.Volatility, this.GetLegVolatility(lrow));
            else
                leg = new Spread.Leg(dataInst, lrow.QTY);

            if (PositionsControlDataSetHelper.IsOption(lrow))
                sp.Name = Single.Name;
            else if (PositionsControlDataSetHelper.IsUnderlying(lrow))
                sp.Name = Equity.Name;
            sp.Legs.Add(leg);
            leg.Id = lrow.LegID;
            sp.Side = SpreadHelper.GetSide(leg);
            sp.Description = SpreadHelper.GetDescription(leg);

            return sp;
        }

        /// <summary>
        /// Returns a numeric NVP value, or converts a non-NVP value. An NVP holding a non-double,
        /// or a conversion failure, gives 0.
        /// </summary>
        private double GetLegVolatility(PositionsControlDataSet.LegsRow lr)
        {
            double vol = 0d;
            try
            {
                if (lr.LegVolatility is NVP)
                {
                    var nvp = (NVP)lr.LegVolatility;
                    if (nvp.Value != null && nvp.Value is double)
                        return (double)nvp.Value;
                }
                else
                    vol = Convert.ToDouble(lr.LegVolatility);
            }
            catch (Exception) { }

            return vol;
        }

        /// <summary>
        /// Setting the current underlying again after filtering recognizes the visible theoretical
        /// spreads again and refreshes the header checkbox.
        /// </summary>
        public void SetPositionsTypeFilter(AnalyzerInterface.ShowPositionsType st)
        {
            this._posTypeFilter = st;
            this.SetFilter();
            if (!string.IsNullOrEmpty(this.CurrentUnderlying))
                this.SetCurrentUnderlying(this.CurrentUnderlying);
        }

        public void SetSymbolsFilter(string[] symbols)
        {
            this._symbolsFilter = symbols;
            this.SetFilter();
        }

        /// <summary>
        /// Runs once, on the first call that finds visible rows. If none of them is selected, it
        /// selects the first visible theoretical spread, or every visible spread when there are no
        /// theoretical ones.
        /// </summary>
        protected void SelectSomethingFirstTime()
        {
            try
            {
                this.BlockEvents();
                this.SpreadsView.BeginUpdate();
                if (this._firstTimeSelectedSomething)
                    return;

                var visibleRows = this.GetVisibleSpreadRows();

                if (visibleRows.Count() == 0)
                    return;

                this._firstTimeSelectedSomething = true;

                if (visibleRows.Exists(r => r.IsSELNull() == false && r.SEL == true))
                    return;

                var visibleTheoSpreadRows = visibleRows.Where(r => !this.IsRealPosition(r));
                if (visibleTheoSpreadRows.Count() > 0)
                    visibleTheoSpreadRows.First().SEL = true;
                else
                    visibleRows.ForEach(r => r.SEL = true);
            }
            finally
            {
                this.SpreadsView.EndUpdate();
                this.UnBlockEvents();
            }
        }
        
        /// <summary>
        /// After the base filter is applied, theoretical spreads are expanded. The first-time
        /// selection runs only when a symbols filter is set.
        /// </summary>
        protected override void SetFilter()
        {
            if (this.PosDataSet == null)
                return;

            base.SetFilter();
            this.ExpandAllTheoPositions();
            if (this._symbolsFilter != null && this._symbolsFilter.Length != 0)
                this.SelectSomethingFirstTime();
        }

        protected override System.Data.DataView CreateFilteredDataView()
        {
            EnumerableRowCollection<PositionsControlDataSet.PositionsRow> rows;
            
            // Filters are chained by symbol, then by position type, then by account.
            if (this._symbolsFilter == null || this._symbolsFilter.Length == 0)
                rows = this.PosDataSet.Positions.AsEnumerable().Where(pr => pr.USYMBOL == "-");
            else
                rows = this.PosDataSet.Positions.AsEnumerable().Where(pr => this._symbolsFilter.Contains(pr.USYMBOL));

            if (this._posTypeFilter == AnalyzerInterface.ShowPositionsType.RealPositions)
                rows = rows.Where(pr => pr.IsRealPosition());
            else if (this._posTypeFilter == AnalyzerInterface.ShowPositionsType.TheoreticalPositions)
                rows = rows.Where(pr => !pr.IsRealPosition());

            // The account filter applies only to real positions; theoretical rows pass for any
            // account, and "ALL" or null shows every account.
            if (this._accountFilter != null && this._accountFilter != "ALL")
            {
                rows = rows.Where(pr => !pr.IsRealPosition() || pr.ACCOUNT == this._accountFilter);
            }

            return rows.AsDataView();
        }

        /// <summary>
        /// Expands only theoretical spreads, looping over visible row indexes inside a single
        /// BeginUpdate and EndUpdate.
        /// </summary>
        public void ExpandAllTheoPositions()
        {
            var view = this.SpreadsView;
            view.BeginUpdate();
            try
            {
                int count = view.DataRowCount;
                for (int i = 0; i < count; i++)
                {
                    if (!this.IsRealPosition(view, i))
                        view.SetMasterRowExpanded(i, true);
                }
            }
            finally
            {
                view.EndUpdate();
            }
        }

        public override void SetCurrentUnderlying(string symbol)
        {
            base.SetCurrentUnderlying(symbol);
            try
            {
                this.BlockEvents();
                this.RecognizeAllVisibleTheoSpreads();
                // Marking all rows modified makes row listeners refresh after the spreads are
                // recognized again.
                this.PosDataSet.Positions.TableEvents.RaiseAllRowsModified();
                this.CurrentUnderlying = symbol;
                this.selHandler.ChkHeader.Visible = !string.IsNullOrEmpty(this.CurrentUnderlying);
            }
            finally
            {
                this.UnBlockEvents();
                this.FireDataChange();
            }

        }

        /// <summary>
        /// Recognizes only the theoretical spreads among the visible rows; real positions are left
        /// to the base class.
        /// </summary>
        private void RecognizeAllVisibleTheoSpreads()
        {
            try
            {
                this.BlockEvents();
                for (int i = 0; i < this.SpreadsView.DataRowCount; i++)
                {
                    var pr = this.SpreadsView.GetDataRow(i) as PositionsControlDataSet.PositionsRow;
                    if (pr != null && !pr.IsRealPosition())
                        this.SpreadsManager.RecognizeSpread(pr.SpreadID);
                }
            }
            finally
            {
                this.UnBlockEvents();
            }
        }

        /// <summary>
        /// Activates spread market price and leg market price and volatility on top of the base
        /// fields, so ticks arrive for them.
        /// </summary>
        protected override void InitCalculators()
        {
            base.InitCalculators();
            this.SpreadDataCalculator.ActivateField(this.PosDataSet.Positions.MktPriceColumn.ColumnName, true);
            this.LegDataCalculator.ActivateField(this.PosDataSet.Legs.LegMktPriceColumn.ColumnName, true);
            this.LegDataCalculator.ActivateField(this.PosDataSet.Legs.LegMktVolatilityColumn.ColumnName, true);
        }

        /// <summary>
        /// Events stay blocked from the start of a selection until EndSelection.
        /// </summary>
        protected void selHandler_BeginSelection()
        {
            this.BlockEvents();
        }

        /// <summary>
        /// Fires a single data change for the whole selection change.
        /// </summary>
        protected void selHandler_EndSelection()
        {
            this.UnBlockEvents();
            this.FireDataChange();
        }

        /// <summary>
        /// The tick's Tag holds the spread ID, and unknown IDs are ignored. A non-null market price
        /// also becomes the user price unless the spread is locked. Other fields found in the table
        /// store the NVP itself.
        /// </summary>
        protected override void SpreadDataCalculator_SpreadTick(DataTickEventArgs e)
        {
            try
            {
                var spreadID = (int)e.Tag;
                this.BlockEvents();
                var pr = this.PosDataSet.Positions.FindBySpreadID(spreadID);
                if (pr == null)
                    return;

                foreach (NVP val in e.Values)
                {
                    if (pr.Table.Columns.Contains(val.Field))
                    {
                        if (val.Field == this.PosDataSet.Positions.MktPriceColumn.ColumnName)
                        {
                            if (val.Value != null)
                            {
                                pr.MktPrice = (double)val.Value;
                                if (!this.IsSpreadPriceLocked(pr))
                                    pr.UserPrice = (double)val.Value;
                            }
                        }
                        else
                            pr[val.Field] = val;
                    }
                }
            }
            finally
            {
                this.UnBlockEvents();
            }
        }

        /// <summary>
        /// Only dirty values are applied, and each is marked clean afterwards. Prices are stored as
        /// absolute values in both market and leg price, so -1.25 becomes 1.25. Market volatility
        /// is stored, and its adjusted copy goes into the leg volatility. Failures are logged at
        /// debug level.
        /// </summary>
        protected override void LegDataCalculator_SpreadTick(DataTickEventArgs e)
        {
            try
            {
                var legID = (int)e.Tag;
                this.BlockEvents();
                var lr = this.PosDataSet.Legs.FindByLegID(legID);
                if (lr == null)
                    return;

                foreach (NVP val in e.Values)
                {
                    if (val.Dirty)
                    {
                        if (lr.Table.Columns.Contains(val.Field))
                        {
                            if (val.Field == this.PosDataSet.Legs.LegMktPriceColumn.ColumnName)
                            {
                                if (val.Value != null)
                                {
                                    lr.LegMktPrice = Math.Abs((double)val.Value);
                                    lr.LegPrice = Math.Abs((double)val.Value);
                                }
                            }
                            else if (val.Field == this.PosDataSet.Legs.LegMktVolatilityColumn.ColumnName)
                            {
                                if (val.Value != null)
                                {
                                    lr.LegMktVolatility = val;
                                    this.SetLegVolatilityAdjusted(lr, val);
                                }
                            }
                            else
                                lr[val.Field] = val;
                        }

                        val.Dirty = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.For(this).Debug("Exception", ex);
            }
            finally
            {
                this.UnBlockEvents();
            }
        }
        #region DragnDrop

        /// <summary>
        /// Spreads can only be dropped onto spreads of the same kind within the same grid.
        /// </summary>
        protected override bool _dragDropHelper_CanDropOver(GridView sourceView, DataRow sourceRow, DataRow targetRow)
        {
            // Prevents dragging of rows from one PositionsControl instance to another.
            if (sourceView.GridControl != this.SpreadsView.GridControl)
                return false;
            
            // Dropping between real positions is decided by the base class.
            if (this.IsRealPosition(sourceRow) && this.IsRealPosition(targetRow))
                return base._dragDropHelper_CanDropOver(sourceView, sourceRow, targetRow);
            // You can drag and drop between theoretical spread positions only if they have the same contract size.
            else if(!this.IsRealPosition(sourceRow) && !this.IsRealPosition(targetRow))
            {
                // Two theoretical spreads accept a drop only when their contract sizes match; a
                // real and a theoretical row never do.
                if(!this.CheckContractSize(sourceRow, targetRow))
                    return false;

                return true;
            }
            return false;
        }
        #endregion
        
        #region membervariables
        /// <summary>
        /// Created in Initialize, so it must not be used before that call.
        /// </summary>
        private PositionListSpreadsValidator validator;
        /// <summary>
        /// Added to each leg's market volatility as a fraction, so 0.02 adds two percentage points.
        /// </summary>
        private double _volAdj;
        #endregion
        /// <summary>
        /// Setting a new value immediately recalculates the volatility of every leg in the visible
        /// spreads.
        /// </summary>
        public double VolatilityAdjustment
        {
            get { return this._volAdj; }
            set { this._volAdj = value; this.RecalculateVolatilities(); }
        }
    }
}
