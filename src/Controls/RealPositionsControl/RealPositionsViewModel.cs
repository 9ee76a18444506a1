using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using log4net;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;

using AnalyzerInterface;
using OXDoc;
using MarketDataEngine;

using EvleLin.Utils;
using EvleLin.Controls.FormatIndicatorControl;

namespace EvleLin.Controls.RealPositionsControl
{
    /// <summary>
    /// View model shared by the spreads view and its legs detail view; it owns no grid itself and
    /// works only through the GridView instances and data set passed to the constructor.
    /// </summary>
    public class RealPositionsViewModel
    {
        /// <summary>
        /// Signature of PositionListDataChanged; FireDataChange always passes null as the event
        /// args, so handlers cannot rely on e.
        /// </summary>
        public delegate void PositionListDataChangeEventHandler(object sender, DataColumnChangeEventArgs e);

        #region Events
        /// <summary>
        /// Raised only by FireDataChange, and only while the Positions table events are not
        /// blocked.
        /// </summary>
        public event PositionListDataChangeEventHandler PositionListDataChanged;

        /// <summary>
        /// Raised by AnalyzeOpposite and AnalyzeDuplicateTrade with a spread whose SpreadID has
        /// been set to -1.
        /// </summary>
        public event SpreadClickEventHandler AnalyzeSpread;
        /// <summary>
        /// Raised by RollPosition with the selected spread or single-leg spread; the command
        /// returns early when nothing is subscribed.
        /// </summary>
        public event RollPositionEventHandler OnRollPosition;
        /// <summary>
        /// Raised by ClosePosition, or forwarded as is by RaiseClosePosition.
        /// </summary>
        public event RealPositionEventHandler OnClosePosition;
        /// <summary>
        /// ExerciseLeg and ExercisePosition both raise this event with identical arguments.
        /// </summary>
        public event SendOrderEventHandler OnExercisePosition;
        /// <summary>
        /// Raised by LoadChain with the spread built from the clicked spread or leg row.
        /// </summary>
        public event SendOrderEventHandler OnLoadChain;
        #endregion

        #region Fields and Properties

        /// <summary>
        /// Reads the global flag on every access instead of keeping a copy.
        /// </summary>
        internal bool IsExerciseOptionEnabled { get { return Constants.IsExerciseOptionEnabled; } }

        /// <summary>
        /// RemoveColumn calls ShowColumn on this manager, so it has to be assigned from outside
        /// before RemoveColumn is used.
        /// </summary>
        public GridColumnManager ColumnManager;

        /// <summary>
        /// Created on SpreadsView in the constructor; SetFilter and the spread-merge handlers use
        /// it to save and restore expanded rows around data source changes, and
        /// DeleteFlatSpreadLegs uses it for master rows.
        /// </summary>
        protected readonly GridViewExpansionStateHelper ExpansionHelper;

        /// <summary>
        /// Master view bound to the positions rows; its DataRowCount and GetDataRow define which
        /// spreads count as visible.
        /// </summary>
        protected readonly GridView SpreadsView;
        /// <summary>
        /// Detail view for legs; its value-changing and display-text events and the drag-and-drop
        /// helper are attached to it.
        /// </summary>
        protected readonly GridView LegsView;
        
        /// <summary>
        /// Set only through SetConnected; many Can* checks return false while this is false.
        /// </summary>
        public bool Connected { get { return _connected; } }
        
        /// <summary>
        /// Replaced only through AttachDataSet, which moves the table event handlers to the new
        /// set.
        /// </summary>
        protected PositionsControlDataSet PosDataSet;

        /// <summary>
        /// Lock icon drawn on light row indicators; made transparent using its top-left pixel.
        /// </summary>
        protected readonly Bitmap _bmpLockSmall;
        /// <summary>
        /// Inverted copy of the lock icon, drawn when the indicator background brightness is 0.5 or
        /// less.
        /// </summary>
        protected Bitmap _bmpLockSmallInverted;

        /// <summary>
        /// Created by the PositionsFile setter; ReadRealPositions and SavePositions call it, so
        /// PositionsFile has to be set before either runs.
        /// </summary>
        protected RealPositionsFileManager _rpfm;
        /// <summary>
        /// The value "ALL" (or null) turns off the account condition in CreateFilteredDataView.
        /// </summary>
        protected string _accountFilter = "ALL"; 
        /// <summary>
        /// Together with _isSimEnvironment this forms the key returned by GetFDCNKey; both go back
        /// to their defaults on disconnect.
        /// </summary>
        private string _customerId = "";
        private bool _isSimEnvironment = true;
        /// <summary>
        /// True once saved positions were read and reconciled for the current customer and
        /// environment; it gates SavePositions and DefaultView_ListChanged and makes
        /// TryProcessRealPositionsData return early.
        /// </summary>
        protected bool _bSpreadsInitialized;
        
        public PositionsControlDataSet PositionsDataSet { get { return PosDataSet; } }
        
        /// <summary>
        /// Returned by GetFDCNKey when no customer id is set, so leg and spread lookups use a key
        /// without the customer:flag form.
        /// </summary>
        private const string InvalidFDCNFilterString = "---------";

        /// <summary>
        /// Created in initDragDrop; DeleteLegRow and merge2Legs call it, so Initialize has to run
        /// before those.
        /// </summary>
        private DragDropHelper _dragDropHelper;
        protected bool _connected;

        /// <summary>
        /// Stores the connection state and identity and always ends with SetFilter. On connect, a
        /// change of customer id or of environment clears _bSpreadsInitialized so the next
        /// TryProcessRealPositionsData reloads from file; for example moving from customer C1 in
        /// simulation to C1 live differs only in the flag and still forces a reload. The reload is
        /// not started here; it happens on the next OnDataReady or Initialize. On disconnect,
        /// loaded positions are saved first and the identity is reset.
        /// </summary>
        public void SetConnected(bool connected, string CustomerId, bool isSimEnvironment)
        {
            _connected = connected;
            if (connected)
            {
                // Comparing before the assignment keeps the loaded set when the same identity
                // reconnects.
                if (_customerId != CustomerId || _isSimEnvironment != isSimEnvironment)
                    _bSpreadsInitialized = false;
                _customerId = CustomerId;
                _isSimEnvironment = isSimEnvironment;
            }
            else
            {
                // Must run before _customerId is cleared, because SavePositions passes the current
                // customer id and environment to the file manager.
                if (_bSpreadsInitialized)
                    SavePositions();
                _customerId = "";
                _isSimEnvironment = true;
            }
            // Rebuilds the grid source and re-evaluates leg info for the new identity.
            SetFilter();
        }
        
        public string CurrentUnderlying { get; protected set; }
        /// <summary>
        /// Refreshes side and instrument info of every leg, not only legs of the given symbol, with
        /// table events blocked, then stores the symbol.
        /// </summary>
        public virtual void SetCurrentUnderlying(string symbol)
        {
            try
            {
                BlockEvents();
                PosDataSet.Legs.ToList().ForEach(lr => FillLegInfoFromSymbol(lr));
            }
            finally
            {
                UnBlockEvents();
            }
            CurrentUnderlying = symbol;
        }

        public OXDataSet OxDataSet { get; set; }

        public IInstrumentsDataSet InstrumentsSet { get; set; }
        
        /// <summary>
        /// Write-only; each assignment replaces the file manager used for reading and saving.
        /// </summary>
        public string PositionsFile 
        {
            set 
            {
                _rpfm = new RealPositionsFileManager(value);
            }
        }

        public SpreadsManager SpreadsManager { get; protected set; }

        public MarketDataSpreadCalculator SpreadDataCalculator { get; set; }
        public MarketDataSpreadCalculator LegDataCalculator { get; set; }
        #endregion

        #region Constructor and Init
        /// <summary>
        /// The view fields are assigned before AttachDataSet because AttachDataSet binds
        /// SpreadsView's grid control to the new data set. Grid events are wired once here, while
        /// market-data and data-set subscriptions wait for Initialize.
        /// </summary>
        public RealPositionsViewModel(GridView spreadsView, GridView legsView, PositionsControlDataSet pds)
        {
            SpreadsView = spreadsView;
            LegsView = legsView;
            AttachDataSet(pds);
            ExpansionHelper = new GridViewExpansionStateHelper(SpreadsView);
                        
            LegsView.CellValueChanging += new CellValueChangedEventHandler(LegsView_CellValueChanging);
            SpreadsView.CellValueChanging += new CellValueChangedEventHandler(SpreadsView_CellValueChanging);
            SpreadsView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(SpreadsView_CustomDrawRowIndicator);
            SpreadsView.ColumnFilterChanged += new EventHandler(SpreadsView_ColumnFilterChanged);
            SpreadsView.CustomColumnSort += new CustomColumnSortEventHandler(SpreadsView_CustomColumnSort);
            LegsView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(LegsView_CustomColumnDisplayText);

            _bmpLockSmall = Properties.Resources.LockedSmall;
            _bmpLockSmall.MakeTransparent(_bmpLockSmall.GetPixel(0, 0));
            // The inverted copy gets its own transparency pass because inversion changes the
            // colour of the key pixel.
            _bmpLockSmallInverted = Utils.GridCellDrawHelper.Invert(_bmpLockSmall);
            _bmpLockSmallInverted.MakeTransparent(_bmpLockSmallInverted.GetPixel(0, 0));
        }

        /// <summary>
        /// Requires OxDataSet and InstrumentsSet to be set first. Grid painting and data updates
        /// are suspended for the whole setup and resumed in finally even if a step throws. The
        /// first load attempt may fail when not yet connected or the OXDataSet is not ready; the
        /// OnDataReady subscription retries later.
        /// </summary>
        public virtual void Initialize()
        {
            try
            {
                SpreadsView.BeginUpdate();
                SpreadsView.BeginDataUpdate();

                // Built here and not in the constructor because it needs InstrumentsSet, which is
                // assigned after construction.
                this.SpreadsManager   = new SpreadsManager(PosDataSet, InstrumentsSet);

                // Changes in the real-position rows are fed to DefaultView_ListChanged, which
                // ignores them until positions are loaded.
                OxDataSet.RealPositions.DefaultView.ListChanged += new ListChangedEventHandler(DefaultView_ListChanged);
                SetColumnMapping();
                SetFilter();
                InitCalculators();
                
                // Returns true only when all load preconditions hold; otherwise the flag stays
                // false and rpDataSet_OnDataReady tries again.
                _bSpreadsInitialized = TryProcessRealPositionsData();
                OxDataSet.DataEvents.OnDataReady += rpDataSet_OnDataReady;
                initDragDrop(LegsView);
            }
            finally
            {
                SpreadsView.EndDataUpdate();
                SpreadsView.EndUpdate();
            }
        }
        #endregion

        /// <summary>
        /// Treats both a null reference and DBNull.Value as empty, as ADO.NET cells use DBNull for
        /// missing values.
        /// </summary>
        public bool IsNull(object val) { return (val == null || val == System.DBNull.Value); }

        public void RemoveColumn(GridColumn col)
        {
            ColumnManager.ShowColumn(col.FieldName, false);
        }

        /// <summary>
        /// Custom ordering for three columns; any other column is left to the grid's default sort.
        /// For VisiblePosition, a real-stock row is placed first (when both rows are stock, the
        /// first one wins), then real positions come before other rows, and rows of the same kind
        /// are ordered by their integer value, e.g. 3 before 5.
        /// </summary>
        protected virtual void SpreadsView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column.FieldName == PosDataSet.Positions.VisiblePositionColumn.ColumnName)
            {
                // special case when we sort by the VisiblePositions
                if (!(e.RowObject1 is DataRowView) || !(e.RowObject2 is DataRowView)) return;
                PositionsControlDataSet.PositionsRow spread1 = ((DataRowView)e.RowObject1).Row as PositionsControlDataSet.PositionsRow;
                PositionsControlDataSet.PositionsRow spread2 = ((DataRowView)e.RowObject2).Row as PositionsControlDataSet.PositionsRow;
                if (spread1 == null || spread2 == null) return;
                if (RealPositionsControlHelper.IsRealStock(spread1))
                {
                    e.Result = -1;
                    e.Handled = true;
                    return;
                }
                if (RealPositionsControlHelper.IsRealStock(spread2))
                {
                    e.Result = 1;
                    e.Handled = true;
                    return;
                }
                // Non-integer values leave the event unhandled, so the grid falls back to its own
                // comparison.
                if (!(e.Value1 is int) || !(e.Value2 is int)) return;
                if (RealPositionsControlHelper.IsRealPosition(spread1) && RealPositionsControlHelper.IsRealPosition(spread2))
                {
                    // sort both
                    e.Result = ((int)e.Value1).CompareTo((int)e.Value2);
                }
                else if (RealPositionsControlHelper.IsRealPosition(spread1))
                {
                    // sort position 1 first
                    e.Result = -1;
                }
                else
                if (RealPositionsControlHelper.IsRealPosition(spread2))
                {
                    // sort position 2 first
                    e.Result = 1;
                }
                else
                {
                    e.Result = ((int)e.Value1).CompareTo((int)e.Value2);
                }
                e.Handled = true;
                return;
            }      
            if (e.Column.FieldName == PosDataSet.Positions.ExpirationColumn.ColumnName)
            {
                // Empty expirations sort before any date; two empty values are equal.
                if ((IsNull(e.Value1) && IsNull(e.Value2))) e.Result = 0;
                else if (IsNull(e.Value1)) e.Result = -1;
                else if (IsNull(e.Value2)) e.Result = 1;
                else
                {
                    DateTime d1 = Convert.ToDateTime(e.Value1);
                    DateTime d2 = Convert.ToDateTime(e.Value2);
                    e.Result = DateTime.Compare(d1, d2);
                }
                e.Handled = true;
                return;
            }
            else if (e.Column.FieldName == "DTE")
            {
                // DTE cells hold NVP objects written by the market-data ticks, so they need the
                // dedicated comparison below.
                e.Result = CompareDTEColumnValue(e.Value1, e.Value2);
                e.Handled = true;
            }
            return;
        }
            
        /// <summary>
        /// Empty values sort first, non-NVP values count as equal, and an NVP holding a double
        /// sorts after one that does not. Example: NVP(12.0) against NVP("n/a") returns 1, so the
        /// numeric day count goes after the text; NVP(3.0) against NVP(12.0) returns -1.
        /// </summary>
        private int CompareDTEColumnValue(object v1, object v2)
        {
            if ((IsNull(v1) && IsNull(v2))) return 0;
            if (IsNull(v1)) return -1;
            if (IsNull(v2)) return 1;
            if (!(v1 is NVP) || !(v2 is NVP)) return 0;
            if (((NVP)v1).Value is double && ((NVP)v2).Value is double)
            {
                double d1 = (double)((NVP)v1).Value;
                double d2 = (double)((NVP)v2).Value;
                return (d1.CompareTo(d2));
            }
            if (((NVP)v1).Value is double) return 1;
            if (((NVP)v2).Value is double) return -1;
            return 0;
        }

        /// <summary>
        /// A null data set is ignored and the current one stays attached. Handlers are removed from
        /// the previous set first, so its row and column events no longer drive subscriptions. The
        /// grid is bound to the unfiltered default view here; SetFilter later replaces this with
        /// the filtered view.
        /// </summary>
        protected virtual void AttachDataSet(PositionsControlDataSet ds)
        {
            if (ds == null) return;
            if (PosDataSet != null)
            {
                PosDataSet.Positions.TableEvents.ColumnChanged -= OnColumnChanged;
                PosDataSet.Legs.TableEvents.ColumnChanged -= OnColumnChanged;

                PosDataSet.Positions.TableEvents.RowAdded -= TableEvents_RowAdded;
                PosDataSet.Positions.TableEvents.RowDeleting -= TableEvents_RowDeleting;
                PosDataSet.Positions.TableEvents.ManualRowModified -= TableEvents_ManualRowModified;
                PosDataSet.Positions.TableEvents.ManualAllRowsModified -= TableEvents_ManualAllRowsModified;
            }
            PosDataSet = ds;
            PosDataSet.Positions.TableEvents.ColumnChanged += OnColumnChanged;
            PosDataSet.Legs.TableEvents.ColumnChanged += OnColumnChanged;

            PosDataSet.Positions.TableEvents.RowAdded += TableEvents_RowAdded;
            PosDataSet.Positions.TableEvents.RowDeleting += TableEvents_RowDeleting;
            PosDataSet.Positions.TableEvents.ManualRowModified += TableEvents_ManualRowModified;
            PosDataSet.Positions.TableEvents.ManualAllRowsModified += TableEvents_ManualAllRowsModified;
            
            // DataMember is cleared before DataSource changes so the grid does not resolve an old
            // member name against the new source.
            SpreadsView.GridControl.DataMember = "";
            SpreadsView.GridControl.DataSource = PosDataSet.Positions.DefaultView;
        }

        /// <summary>
        /// A bulk "all rows modified" notification rebuilds every market-data subscription for the
        /// visible spreads.
        /// </summary>
        void TableEvents_ManualAllRowsModified(object sender)
        {
            SubscribeAllVisibleSpreads();
        }

        /// <summary>
        /// A single modified spread is revalidated and resubscribed; leg rows are ignored.
        /// </summary>
        void TableEvents_ManualRowModified(object sender, DataRow row)
        {
            PositionsControlDataSet.PositionsRow spread = row as PositionsControlDataSet.PositionsRow;
            if (spread == null) return;
            ValidateAndSubscribeSpread(spread);
        }

        /// <summary>
        /// Runs while the spread row still exists, so UnsubscribeSpread can still find it and
        /// unsubscribe its legs.
        /// </summary>
        void TableEvents_RowDeleting(object sender, DataRow row)
        {
            PositionsControlDataSet.PositionsRow spread = row as PositionsControlDataSet.PositionsRow;
            if (spread == null) return;
            UnsubscribeSpread(spread.SpreadID);
        }

        /// <summary>
        /// New spread rows are subscribed right away, but only once ValidateAndSubscribeSpread sees
        /// all legs with instrument info.
        /// </summary>
        void TableEvents_RowAdded(object sender, DataRow row)
        {
            PositionsControlDataSet.PositionsRow spread = row as PositionsControlDataSet.PositionsRow;
            if (spread == null) return;
            ValidateAndSubscribeSpread(spread);
        }

        /// <summary>
        /// Handles column changes of both tables but acts only for real positions. Only a leg QTY
        /// change does work: the side is recomputed from the new sign and the parent spread is
        /// resubscribed with the new quantity. FireDataChange runs after every real-position column
        /// change, but it does nothing while the Positions table events are still blocked by a
        /// caller.
        /// </summary>
        protected virtual void OnColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (!IsRealPosition(e.Row)) return;
            try
            {
                BlockEvents();
                if (e.Column == PosDataSet.Legs.QTYColumn)
                {
                    SetLegSide(e.Row as PositionsControlDataSet.LegsRow);
                    ValidateAndSubscribeSpread((e.Row as PositionsControlDataSet.LegsRow).PositionsRow);
                }
            }
            finally
            {
                UnBlockEvents();
                FireDataChange();
            }
        }

        /// <summary>
        /// Clears both calculators and subscribes only the spreads that pass the current grid
        /// filter, so spreads of filtered-out accounts receive no market data. Called after the
        /// account filter changes and on the all-rows-modified notification.
        /// </summary>
        protected virtual void SubscribeAllVisibleSpreads()
        {
            try
            {
                BlockEvents();
                SpreadDataCalculator.RemoveAllSpreads();
                LegDataCalculator.RemoveAllSpreads();
                for (int i = 0; i < SpreadsView.DataRowCount; i++)
                {
                    PositionsControlDataSet.PositionsRow spread = SpreadsView.GetDataRow(i) as PositionsControlDataSet.PositionsRow;
                    if (spread == null) continue;
                    ValidateAndSubscribeSpread(spread);
                }
            }
            finally
            {
                UnBlockEvents();
                FireDataChange();
            }
        }

        /// <summary>
        /// Column filter changes alter which spreads count as visible, so listeners are told to
        /// refresh.
        /// </summary>
        protected virtual void SpreadsView_ColumnFilterChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// SIDE and OTYPE are stored as integers; they are shown as the description of the Side and
        /// OptionType enum values. Empty cells keep the grid's own text.
        /// </summary>
        protected virtual void LegsView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Value == null || e.Value == DBNull.Value) return;
            if (e.Column.FieldName == PosDataSet.Legs.SIDEColumn.ColumnName)
            {
                e.DisplayText = Enums.GetDescription((Side)e.Value);
                return;
            }
            if (e.Column.FieldName == PosDataSet.Legs.OTYPEColumn.ColumnName)
            {
                e.DisplayText = Enums.GetDescription((OptionType)e.Value);
                return;
            }
        }

        /// <summary>
        /// Only spread rows are handled; the indicator image is cleared for every spread row.
        /// Locked spreads get the default indicator background first and then the lock icon inside
        /// a rectangle shrunk by one pixel per side, with the plain or inverted icon chosen by
        /// background brightness. Handled is set only in that case, so unlocked rows are painted
        /// normally.
        /// </summary>
        protected virtual void SpreadsView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            var view = sender as GridView;
            if (e.Info.IsRowIndicator && view != null)
            {
                var spread = view.GetDataRow(e.RowHandle) as PositionsControlDataSet.PositionsRow;
                if (spread == null) return;
                e.Info.ImageIndex = -1;
                if (spread.Locked)
                {
                    e.Painter.DrawObject(e.Info);                    
                    Rectangle r = e.Bounds;
                    r.Inflate(-1,-1);
                    if (e.Appearance.BackColor.GetBrightness() > 0.5f)
                        GridCellDrawHelper.DrawBitmap(_bmpLockSmall, e.Graphics, r);
                    else
                        GridCellDrawHelper.DrawBitmap(_bmpLockSmallInverted, e.Graphics, r);
                    e.Handled = true;
                }
            }
        }      

        /// <summary>
        /// Pushes the editor value into the data row while the user is still typing, for any column
        /// that exists in the positions table. Custom name and note are left out so they commit
        /// only when editing ends. Errors from the write are logged and swallowed.
        /// </summary>
        protected virtual void SpreadsView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == PosDataSet.Positions.CustomNameColumn.ColumnName ||
                e.Column.FieldName == PosDataSet.Positions.CustomNoteColumn.ColumnName)
                return;
            GridView view = sender as GridView;


            DataRow row = view.GetDataRow(e.RowHandle);
            try
            {
                if (row != null && row.Table.Columns.Contains(e.Column.FieldName))
                    view.SetRowCellValue(e.RowHandle, e.Column, e.Value);
            }
            catch (Exception exp)
            {
                LogHelper.For(this).Error("Exception", exp);
            }
        }

        /// <summary>
        /// For QTY, an empty editor text and any value that CanAllowQuantityValue rejects leave the
        /// stored quantity unchanged. MaintainTotalQty runs before the new value is written because
        /// it computes its delta from the leg's current QTY. Example: two legs of one symbol hold 5
        /// and 3; editing 5 to 2 gives a delta of 3, the other leg becomes 6, and the symbol total
        /// stays 8.
        /// </summary>
        protected virtual void LegsView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.Column.FieldName == PosDataSet.Legs.QTYColumn.ColumnName)
            {
                if (e.Value is string && ((string)e.Value == string.Empty))
                {
                    // no value leave it alone
                    return;
                }
                int value = Convert.ToInt32(e.Value);
                if (!CanAllowQuantityValue(view, e.RowHandle, value))
                {
                    // leave the quantity as it is
                    return;
                }
                MaintainTotalQty(view, e.RowHandle, value);
                view.SetRowCellValue(e.RowHandle, e.Column, e.Value);
                view.RefreshRow(e.RowHandle);
                return;
            }
            // Columns other than QTY are written straight through without checks.
            view.SetRowCellValue(e.RowHandle, e.Column, e.Value);
        }


        /// <summary>
        /// Calculators assigned from outside are kept; only missing ones are created. Handlers are
        /// added on every call. Only the spread calculator's batch event is used, so summary
        /// refresh batching applies to spread ticks only.
        /// </summary>
        protected virtual void InitCalculators()
        {
            if (this.SpreadDataCalculator == null)
                this.SpreadDataCalculator = new MarketDataSpreadCalculator(true, null);
            SpreadDataCalculator.SpreadTick += SpreadDataCalculator_SpreadTick;
            SpreadDataCalculator.OnBatch += SpreadDataCalculator_OnBatch;
            if (this.LegDataCalculator == null)
                this.LegDataCalculator = new MarketDataSpreadCalculator(true, null);
            LegDataCalculator.SpreadTick += LegDataCalculator_SpreadTick;
        }

        /// <summary>
        /// Mirrors the spread calculator's batch state; set by SpreadDataCalculator_OnBatch.
        /// </summary>
        public bool InBatchUpdate;
        /// <summary>
        /// Set by every spread tick; cleared only when a batch ends after at least one tick.
        /// </summary>
        private bool AnyValueChangedDuringBatch;

        /// <summary>
        /// Stores the batch state and, when a batch ends after at least one tick, refreshes the
        /// grid summaries once.
        /// </summary>
        void SpreadDataCalculator_OnBatch(object sender, bool begin)
        {
            InBatchUpdate = begin;
            if (!begin && AnyValueChangedDuringBatch)
            {
                // do not process value changed inside the batch, because there can be many such notifications
                // at the end of the batch the summaries are updated once, so they show the correct values. 
                SpreadsView.UpdateSummary();
                AnyValueChangedDuringBatch = false;
            }
        }

        /// <summary>
        /// The tick's Tag is cast to the spread ID. MktPrice is stored as a plain double and a null
        /// price keeps the previous one; every other field that matches a positions column stores
        /// the whole NVP object, which is why DTE values are compared as NVP. Fields without a
        /// matching column are skipped. BeginEdit/EndEdit groups the writes into one row change,
        /// and exceptions are logged at debug level only.
        /// </summary>
        protected virtual void SpreadDataCalculator_SpreadTick(DataTickEventArgs e)
        {
            int SpreadID = (int)e.Tag;
            PositionsControlDataSet.PositionsRow spread = PosDataSet.Positions.FindBySpreadID(SpreadID);
            if (spread == null) return;
            try
            {
                BlockEvents();
                spread.BeginEdit();
                foreach (NVP values in e.Values)
                {
                    if (values.Field == PosDataSet.Positions.MktPriceColumn.ColumnName)
                    {
                        if (values.Value != null)
                            spread.MktPrice = (double)values.Value;
                        continue;
                    }
                    if (PosDataSet.Positions.Columns.Contains(values.Field))
                    {
                        // to reevaluate custom depending on column values
                        spread[values.Field] = values;
                    }
                }
            }
            catch (Exception exp)
            {
                LogHelper.For(this).Debug("Exception", exp);
            }
            finally
            {
                if (spread != null) spread.EndEdit();
                UnBlockEvents();
                // Set even when the tick failed, so the next batch end refreshes summaries.
                AnyValueChangedDuringBatch = true;
            }
        }
        
        /// <summary>
        /// The tick's Tag is the leg ID, because SubscribeLeg registers each leg as a one-leg
        /// spread under its LegID. Matching fields store the NVP object as in the spread handler.
        /// The early return for an unknown leg still passes through finally, so events are
        /// unblocked.
        /// </summary>
        protected virtual void LegDataCalculator_SpreadTick(DataTickEventArgs e)
        {
            try
            {
                int LegId = (int)e.Tag;
                BlockEvents();
                PositionsControlDataSet.LegsRow leg = PosDataSet.Legs.FindByLegID(LegId);
                if (leg == null) return;
                foreach (NVP values in e.Values)
                {
                    if (leg.Table.Columns.Contains(values.Field))
                    {
                        leg[values.Field] = values; // to reevaluate custom depending on column values
                    }
                        
                }
            }
            catch (Exception exp)
            {
                LogHelper.For(this).Debug("Exception", exp);
            }
            finally
            {
                UnBlockEvents();
            }
        }        

        /// <summary>
        /// The ready flag passed in is not used; TryProcessRealPositionsData checks DataReady
        /// itself.
        /// </summary>
        protected virtual void rpDataSet_OnDataReady(object sender, bool ready)
        {
            _bSpreadsInitialized = TryProcessRealPositionsData();
        }

        /// <summary>
        /// Returns true at once when already loaded. Otherwise it needs a connection, a customer
        /// id, an OXDataSet and its DataReady flag. Row events are blocked during reading and
        /// processing so each added spread does not subscribe on its own. The single
        /// RaiseAllRowsModified afterwards reaches TableEvents_ManualAllRowsModified and subscribes
        /// all visible spreads in one pass.
        /// </summary>
        protected virtual bool TryProcessRealPositionsData()
        {
            if (_bSpreadsInitialized) return true;
            if (!_connected) return false;
            if (string.IsNullOrEmpty(_customerId)) return false;
            if (OxDataSet == null) return false;
            if (!OxDataSet.DataEvents.DataReady) return false;

            PosDataSet.Positions.TableEvents.BlockRowEvents(true);
            ReadRealPositions();
            ProcessRealPositions();
            PosDataSet.Positions.TableEvents.BlockRowEvents(false);
            PosDataSet.Positions.TableEvents.RaiseAllRowsModified();

            return true;
        }

        /// <summary>
        /// For each real-position row, the quantity is allocated over the legs with the same
        /// symbol, account and FDCN key, and the matching legs then get instrument info. The legs
        /// are queried again after allocation because allocation can create a new spread or delete
        /// flat legs, which leaves the first array stale. BeginLoadData suspends notifications,
        /// index maintenance and constraints on the positions table until EndLoadData. Both
        /// calculators are refreshed in finally even when processing throws.
        /// </summary>
        protected virtual void ProcessRealPositions()
        {
            if (!_connected) return;
            try
            {
                BlockEvents();
                PosDataSet.Positions.BeginLoadData();
                foreach (OXDataSet.RealPositionsRow row in OxDataSet.RealPositions)
                {
                    IEnumerable<PositionsControlDataSet.LegsRow> lrows = RealPositionsControlHelper.QueryLegsContainingSymbol(PosDataSet, row.RP_Symbol, row.RP_Account, GetFDCNKey()).ToArray();
                    MaintainRealPositionsQuantityAllocation(lrows, row);

                    lrows = RealPositionsControlHelper.QueryLegsContainingSymbol(PosDataSet, row.RP_Symbol, row.RP_Account, GetFDCNKey()).ToArray();
                    FillSymbolInstrumentInfo(lrows, row);
                }
                // sort initial view of position
                SortViewPositions(SpreadsView);
            }
            finally
            {
                PosDataSet.Positions.EndLoadData();
                SpreadDataCalculator.Refresh(true);
                LegDataCalculator.Refresh(true);
                UnBlockEvents();
            }
        }

        /// <summary>
        /// Blocks event delivery on both tables; a no-op before a data set is attached. Callers
        /// pair it with UnBlockEvents, mostly in a finally block.
        /// </summary>
        public virtual void BlockEvents()
        {
            if (PosDataSet == null) return;
            PosDataSet.Positions.TableEvents.BlockEvents();
            PosDataSet.Legs.TableEvents.BlockEvents();
        }

        /// <summary>
        /// Counterpart of BlockEvents; FireDataChange stays silent until the Positions table events
        /// are unblocked.
        /// </summary>
        public virtual void UnBlockEvents()
        {
            if (PosDataSet == null) return;
            PosDataSet.Positions.TableEvents.UnBlockEvents();
            PosDataSet.Legs.TableEvents.UnBlockEvents();
        }

        /// <summary>
        /// Builds "customerId:flag" with flag 1 for simulation and 0 otherwise, e.g. customer C1
        /// gives "C1:1" in simulation and "C1:0" live; without a customer id the fixed invalid key
        /// is returned.
        /// </summary>
        private string GetFDCNKey()
        {
            if (string.IsNullOrEmpty(_customerId))
                return InvalidFDCNFilterString;
            else
                return string.Format("{0}:{1}", _customerId, _isSimEnvironment ? 1 : 0);
        }

        /// <summary>
        /// Setting the same account again does nothing. A new account rebuilds the filtered view
        /// and then resubscribes so that only spreads of that account get market data.
        /// </summary>
        public virtual void SetDisplayAccountFilter(string account)
        {
            if (_accountFilter != account)
            {
                _accountFilter = account;
                SetFilter();
                SubscribeAllVisibleSpreads();
            }
        }

        /// <summary>
        /// Leg info is refreshed first, then expanded rows are saved, the grid is bound to a newly
        /// built filtered view, and expansion state is restored in finally even if building the
        /// view fails.
        /// </summary>
        protected virtual void SetFilter()
        {
            if (PosDataSet == null) return;
            try
            {
                BlockEvents();
                // force to re-evaluate FDCN key
                PosDataSet.Legs.ToList().ForEach(lr => FillLegInfoFromSymbol(lr));

                SaveExpansionViewInfo();
                SpreadsView.GridControl.DataMember = "";
                DataView dv = CreateFilteredDataView();
                SpreadsView.GridControl.DataSource = dv;
            }
            finally
            {
                LoadExpansionViewInfo();
                UnBlockEvents();
            }
        }

        private void LegsView_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (e.PropertyDescriptor != null)
                {
                    if (e.PropertyDescriptor.Name == PosDataSet.Legs.PARENTIDColumn.ColumnName ||
                        e.PropertyDescriptor.Name == PosDataSet.Legs.QTYColumn.ColumnName ||
                        e.PropertyDescriptor.Name == PosDataSet.Legs.EXPIRATIONColumn.ColumnName ||
                        e.PropertyDescriptor.Name == PosDataSet.Legs.STRIKEColumn.ColumnName ||
                        e.PropertyDescriptor.Name == PosDataSet.Legs.OTYPEColumn.ColumnName
                        )
                    {
                        return;
                    }
                }
            }
        }

        protected void SpreadsView_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset ||
                e.ListChangedType == ListChangedType.ItemDeleted ||
                e.ListChangedType == ListChangedType.ItemChanged ||
                e.ListChangedType == ListChangedType.ItemMoved
            )
            {
            }
        }

        /// <summary>
        /// Keeps only real-position spreads and, unless the filter is null or "ALL", only those
        /// whose ACCOUNT equals the filter text exactly. AsDataView turns the LINQ query into a
        /// DataView the grid can bind to.
        /// </summary>
        protected virtual DataView CreateFilteredDataView()
        {
            EnumerableRowCollection<PositionsControlDataSet.PositionsRow> query = PosDataSet.Positions.AsEnumerable();
            query = query.Where(pr => RealPositionsControlHelper.IsRealPosition(pr));
            if (_accountFilter != null && _accountFilter != "ALL")
                query = query.Where(pr => pr.ACCOUNT == _accountFilter);
            return query.AsDataView();
        }

        /// <summary>
        /// Returns the spreads in the grid's current row order, after filtering.
        /// </summary>
        protected virtual List<PositionsControlDataSet.PositionsRow> GetVisibleSpreadRows()
        {
            List<PositionsControlDataSet.PositionsRow> list = new List<PositionsControlDataSet.PositionsRow>();
            for (int i = 0; i < SpreadsView.DataRowCount; i++)
            {
                PositionsControlDataSet.PositionsRow spread = SpreadsView.GetDataRow(i) as PositionsControlDataSet.PositionsRow;
                if (spread == null) continue;
                list.Add(spread);
            }
            return list;
        }

        /// <summary>
        /// Maps the NewIndex of a list change to the real-position row at that index in the sending
        /// DataView. An index of -1, a sender that is not a DataView, or a row of another type
        /// gives null.
        /// </summary>
        private OXDataSet.RealPositionsRow GetRow(object sender, ListChangedEventArgs e)
        {
            if (e.NewIndex == -1) return null;
            DataView dv = sender as DataView;
            if (dv == null) return null;
            OXDataSet.RealPositionsRow row = dv[e.NewIndex].Row as OXDataSet.RealPositionsRow;
            if (row == null) return null;
            return row;
        }


        /// <summary>
        /// Ignored until connected and positions are loaded; reset and delete notifications are
        /// ignored too. A new real-position row is allocated over matching legs, those legs get
        /// instrument info, and each affected spread gets a RowModified notification, which
        /// resubscribes it. A change of RP_Quantity is allocated and notified the same way but
        /// skips instrument info; any other column change does nothing.
        /// </summary>
        private void DefaultView_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (!_connected || !_bSpreadsInitialized) return;
            if (e.ListChangedType == ListChangedType.Reset) return;
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                return;
            }

            OXDataSet.RealPositionsRow row = GetRow(sender, e);
            if (row == null) return;
            
            var lrows = RealPositionsControlHelper.QueryLegsContainingSymbol(PosDataSet, row.RP_Symbol, row.RP_Account, GetFDCNKey()).ToArray();
            var spreads = lrows.Select(lr => lr.PositionsRow).Distinct();
            
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                if (row != null)
                {
                    MaintainRealPositionsQuantityAllocation(lrows, row);

                    // Queried again because the allocation may have created a spread or deleted
                    // flat legs.
                    lrows = RealPositionsControlHelper.QueryLegsContainingSymbol(PosDataSet, row.RP_Symbol, row.RP_Account, GetFDCNKey()).ToArray();
                    var sprds = lrows.Select(lr => lr.PositionsRow).Distinct();

                    FillSymbolInstrumentInfo(lrows, row);

                    sprds.ToList().ForEach(prow => PosDataSet.Positions.TableEvents.RaiseRowModified(prow));
                    
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null && e.PropertyDescriptor.Name == OxDataSet.RealPositions.RP_QuantityColumn.ColumnName)
            {
                if (row != null)
                {
                    MaintainRealPositionsQuantityAllocation(lrows, row);

                    lrows = RealPositionsControlHelper.QueryLegsContainingSymbol(PosDataSet, row.RP_Symbol, row.RP_Account, GetFDCNKey()).ToArray();
                    var sprds = lrows.Select(lr => lr.PositionsRow).Distinct();
                    sprds.ToList().ForEach(prow => PosDataSet.Positions.TableEvents.RaiseRowModified(prow));
                }
            }
        }

        /// <summary>
        /// The RealPosition from the back office system has the account and the quantity.
        /// The allocation of the quantity should go to the legs of the Position, matching the symbol and the account.
        /// Make sure that if the TM marks The Position for example as Coverted Long, and then decides to Close the position,
        /// We do not create NEW LEGS in the qty allocation.
        /// The sign is the best indicator.
        /// if sign change from + to - that we set all legs with the OLD sign to zero and create a legs to that defined the new qty.
        /// If we have relevant legs and QTY(new) > QTY(old), the difference is added to the first unlocked leg.
        /// </summary>
        /// <param name="allLegsForThisSymbol"></param>
        /// <param name="rprow"></param>
        private void MaintainRealPositionsQuantityAllocation(IEnumerable<PositionsControlDataSet.LegsRow> allLegsForThisSymbol, OXDataSet.RealPositionsRow rprow)
        {
            // Rows without an underlying symbol are skipped until later notifications fill them
            // in. Example for growth: qty 10 with an unlocked leg of 4 and a locked leg of 3 gives
            // total 7, so the unlocked leg becomes 7; for shorts, -10 against -7 adds -3 the same
            // way. Example for shrinking: qty 2 against the same legs needs 5 removed; the
            // unlocked leg of 4 goes to 0 and is deleted, and the remaining 1 comes off the locked
            // leg, leaving 2.
            if (rprow.IsRP_USYMBOLNull()) return; // not yet properly populated
            string acct = rprow.RP_Account;
            string sym = rprow.RP_Symbol;
            string usym = rprow.RP_USYMBOL;
            int qty = rprow.RP_Quantity;
            Side side = ((Side)rprow.RP_SIDE);
            IInstrument instr = InstrumentsSet.Instruments.BySymbol(sym);

            // Net quantity already allocated to legs of this symbol, account and key. With no legs
            // it is 0, and both the sign branch and the growth branch then end by creating one
            // spread that holds the full quantity.
            int totalQty = allLegsForThisSymbol.Select(l => l.QTY).Sum();
            // On a sign change the old allocation no longer applies: every leg is zeroed, its
            // spread is unlocked, and one new spread takes the whole quantity.
            if (!RealPositionsControlHelper.SameSign(qty, totalQty))
            {
                // the old legs, that we had need ot be changed, and even the existing ones does not apply anymore
                foreach (PositionsControlDataSet.LegsRow leg in allLegsForThisSymbol)
                {
                    SetLegQuantity(leg, 0);
                    leg.PositionsRow.Locked = false;
                }
                RealPositionsControlHelper.CreateSingleSpread(PosDataSet, qty, acct, GetFDCNKey(), rprow, instr);
            }
            else if (Math.Abs(qty) > Math.Abs(totalQty))
            {
                // need to add more legs 
                int val = qty - totalQty;
                // Locked spreads are skipped, so added quantity goes to the first unlocked leg or,
                // when all are locked, into a new spread.
                var lrows = allLegsForThisSymbol.Where(lrow => !lrow.PositionsRow.Locked);
                if (lrows.Count() > 0)
                {
                    // add to the first one
                    PositionsControlDataSet.LegsRow fR = lrows.First();
                    int oldQty = fR.QTY;
                    SetLegQuantity(fR, oldQty + val);
                }
                else
                    RealPositionsControlHelper.CreateSingleSpread(PosDataSet, val, acct, GetFDCNKey(), rprow, instr);
            }
            else if (Math.Abs(qty) < Math.Abs(totalQty))
            {
                // need to remove sum from legs
                int val = totalQty - qty;
                // Unlocked legs are reduced first; SubtractQty returns what it could not remove.
                var lrows = allLegsForThisSymbol.Where(lrow => !lrow.PositionsRow.Locked);
                val = SubtractQty(lrows.ToArray(), val);
                if (val != 0)
                {
                    // need to subtract from locked, if there are no more, 
                    allLegsForThisSymbol = RealPositionsControlHelper.QueryLegsContainingSymbol(PosDataSet, sym, acct, GetFDCNKey());
                    var lrows2 = allLegsForThisSymbol.Where(lrow => lrow.PositionsRow.Locked);
                    val = SubtractQty(lrows2.ToArray(), val);
                }

            }
        }

        /// <summary>
        /// Passes the leg and spread columns the helper needs to move, merge and number rows, then
        /// wires Begin/End pairs so events are blocked during an operation and spreads are
        /// refreshed and re-recognized after it. Called once from Initialize with LegsView.
        /// </summary>
        public void initDragDrop(GridView legsView)
        {
            _dragDropHelper = new DragDropHelper(legsView, PosDataSet.Legs.LegSymbolColumn, PosDataSet.Legs.PARENTIDColumn, PosDataSet.Legs.QTYColumn, PosDataSet.Legs.LegNumColumn, PosDataSet.Positions.SpreadIDColumn, PosDataSet.Positions.VisiblePositionColumn);
            _dragDropHelper.BeginDeletePosition +=  _dragDropHelper_BeginDeletePosition;
            _dragDropHelper.EndDeletePosition += _dragDropHelper_EndDeletePosition;

            _dragDropHelper.BeginDeleteLeg += _dragDropHelper_BeginDeleteLeg;
            _dragDropHelper.EndDeleteLeg += _dragDropHelper_EndDeleteLeg;


            _dragDropHelper.BeginLegMove += _dragDropHelper_BeginLegMove;
            _dragDropHelper.EndLegMove += _dragDropHelper_EndLegMove;

            _dragDropHelper.CanDragFrom += _dragDropHelper_CanDragFrom;
            _dragDropHelper.CanDropOver += _dragDropHelper_CanDropOver;

            _dragDropHelper.BeginSpreadMerge += _dragDropHelper_BeginSpreadMerge;
            _dragDropHelper.EndSpreadMerge += _dragDropHelper_EndSpreadMerge;
            _dragDropHelper.BeginSpreadMove += _dragDropHelper_BeginSpreadMove;
            _dragDropHelper.EndSpreadMove += _dragDropHelper_EndSpreadMove;
        }

        /// <summary>
        /// Skipped until positions have been loaded for the current identity; the set is saved
        /// under the current customer id and environment.
        /// </summary>
        public void SavePositions()
        {
            if (!_bSpreadsInitialized) return;
            _rpfm.SavePositions(_customerId, _isSimEnvironment, PosDataSet);
        }

        #region Positions deserialization and validation
        /// <summary>
        /// Empties both tables and the spread calculator, then reads the saved set. A read error is
        /// logged and processing continues with whatever was loaded. The steps then run in order:
        /// leg info is refreshed, rows missing required data are removed, expired legs and spreads
        /// left empty are removed, and finally the remaining legs are checked against the live
        /// real-position rows and accounts.
        /// </summary>
        public virtual void ReadRealPositions()
        {
            Clear();
            try
            {
                BlockEvents();
                try { _rpfm.ReadPositions(_customerId, _isSimEnvironment, PosDataSet); }
                catch (Exception e)
                {
                    LogHelper.For(this).Error("Exception reading real positions", e);
                }

                // make the Instrument part of legs into "removed mode" if we dont have this symbol, its ok, we will try to connect later, 
                // as soon as we have connected we update the info.
                PosDataSet.Legs.ToList().ForEach(lr => FillLegInfoFromSymbol(lr));
                CheckRealPositionsDataIntegrity();
                CleanUpExpiredRealPositionLegs();
                ValidateDeserializedSet();
                return;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                UnBlockEvents();
            }
        }

        /// <summary>
        /// Fill leg with instrument info if instrument is known. Set to "Inactive", if instrument is null
        /// </summary>
        /// <param name="lr"></param>
        protected void FillLegInfoFromSymbol(PositionsControlDataSet.LegsRow lr)
        {
            if (!lr.IsQTYNull()) lr.SIDE = (int)RealPositionsControlHelper.GetLegSide(lr);
            IInstrument instr = InstrumentsSet.Instruments.BySymbol(lr.LegSymbol);
            if (instr != null)
            {
                RealPositionsControlHelper.FillLegInfoFromInstrument(lr, instr);
                return;
            }
            lr.Status = (int)ActivityStatus.RemovedMode;
        }

        /// <summary>
        /// ColumnMapping controls how DataSet XML serialization writes each column: every column is
        /// first set to Hidden, which omits it, and only the listed identity, layout and instrument
        /// columns are written as elements.
        /// </summary>
        protected virtual void SetColumnMapping()
        {
            foreach (DataColumn col in PosDataSet.Positions.Columns) col.ColumnMapping = MappingType.Hidden;
            PosDataSet.Positions.SpreadIDColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Positions.USYMBOLColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Positions.SELColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Positions.SPREADTYPEColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Positions.SideColumn.ColumnMapping = MappingType.Element;
            
            PosDataSet.Positions.CustomNameColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Positions.VisiblePositionColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Positions.UserPriceColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Positions.UserPriceLockedColumn.ColumnMapping = MappingType.Element;
            
            PosDataSet.Positions.ACCOUNTColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Positions.LockedColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Positions.FDCNKeyColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Positions.ExpirationColumn.ColumnMapping = MappingType.Element;

            foreach (DataColumn col in PosDataSet.Legs.Columns) col.ColumnMapping = MappingType.Hidden;

            PosDataSet.Legs.PARENTIDColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Legs.LegSymbolColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Legs.QTYColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Legs.LegIDColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Legs.INSTRUMENTColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Legs.EXPIRATIONColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Legs.STRIKEColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Legs.OTYPEColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Legs.CNTRSIZEColumn.ColumnMapping = MappingType.Element;
            PosDataSet.Legs.LegNumColumn.ColumnMapping = MappingType.Element;
        }

        /// <summary>
        /// Looks up each leg's instrument and passes it on even when the lookup returns null.
        /// </summary>
        private void FillSymbolInstrumentInfo(IEnumerable<PositionsControlDataSet.LegsRow> lrows, OXDataSet.RealPositionsRow rpr)
        {
            foreach (PositionsControlDataSet.LegsRow lrow in lrows)
            {
                IInstrument instr = InstrumentsSet.Instruments.BySymbol(lrow.LegSymbol);
                RealPositionsControlHelper.FillLegInfoFromInstrument(lrow, instr);
            }
        }

        /// <summary>
        /// Removes, in three passes, real-position legs and spreads that fail the integrity check
        /// and legs whose parent spread is missing. AcceptChanges after each pass removes the
        /// deleted rows, since reading columns of a row in Deleted state throws. Any exception is
        /// logged and the remaining passes are skipped.
        /// </summary>
        private void CheckRealPositionsDataIntegrity()
        {
            try
            {
                // cleanup saved data from items lacking integrity data 
                var badLegs = PosDataSet.Legs.Where(r => RealPositionsControlHelper.IsRealPosition(r.PositionsRow) && !RealPositionsControlHelper.CheckDataIntegrity(r)).ToList();
                if (LogHelper.For(this).IsDebugEnabled && badLegs.Count > 0)
                    LogHelper.For(this).DebugFormat("The {0} of saved legs are missing info and removed from the set", badLegs.Count);
                badLegs.ForEach(r => r.Delete());
                PosDataSet.AcceptChanges();
                var badSpreads = PosDataSet.Positions.Where(r => RealPositionsControlHelper.IsRealPosition(r) && !RealPositionsControlHelper.CheckDataIntegrity(r)).ToList();
                if (LogHelper.For(this).IsDebugEnabled && badSpreads.Count > 0)
                    LogHelper.For(this).DebugFormat("The {0} of saved spreads are missing info and removed from the set", badSpreads.Count);
                badSpreads.ForEach(r => r.Delete());
                PosDataSet.AcceptChanges();

                // remove all legs without positions
                var badLegs2 = PosDataSet.Legs.Where(r => RealPositionsControlHelper.IsRealPosition(r.PositionsRow) && PosDataSet.Positions.FindBySpreadID(r.PARENTID) == null).ToList();
                if (LogHelper.For(this).IsDebugEnabled && badLegs2.Count > 0)
                    LogHelper.For(this).DebugFormat("The {0} of saved legs are missing parent spreads and removed from the set", badLegs2.Count);
                badLegs2.ForEach(r => r.Delete());
                PosDataSet.AcceptChanges();
            }
            catch (Exception e)
            {
                LogHelper.For(this).Error("Exception checking integrity of saved real positions: ", e);
            }
        }

        /// <summary>
        /// Deletes expired legs of real positions, then real-position spreads left with no legs;
        /// the debug log lists the affected symbols. AcceptChanges after each step removes the
        /// deleted rows before the next query reads columns.
        /// </summary>
        private void CleanUpExpiredRealPositionLegs()
        {
            try
            {
                BlockEvents();
                var toDelete = PosDataSet.Legs.Where(lr => RealPositionsControlHelper.IsRealPosition(lr.PositionsRow) && RealPositionsControlHelper.Expired(lr)).ToList();
                if (LogHelper.For(this).IsDebugEnabled && toDelete.Count > 0)
                    LogHelper.For(this).DebugFormat("The {0} of options expired and removed from the set: {1}", toDelete.Count, string.Join(",", toDelete.Select(l => l.LegSymbol)));
                toDelete.ForEach(l => l.Delete());
                PosDataSet.AcceptChanges();
                var toDelete2 = PosDataSet.Positions.Where(pr => RealPositionsControlHelper.IsRealPosition(pr) && pr.GetLegsRows().Count() == 0).ToList();
                if (LogHelper.For(this).IsDebugEnabled && toDelete2.Count > 0)
                    LogHelper.For(this).DebugFormat("The {0} of saved spreads are empty and removed from the set: {1}", toDelete2.Count, string.Join(",", toDelete2.Select(p => p.USYMBOL)));
                toDelete2.ForEach(p => p.Delete());
                PosDataSet.AcceptChanges();
                return;
            }
            catch (Exception e)
            {
                LogHelper.For(this).Error("Exception trying to cleanup expired legs: ", e);
            }
            finally
            {
                UnBlockEvents();
            }
        }

        /// <summary>
        /// This method should be called after deserializing the positions from the file.
        /// It performs a validation step on the data and updates everything that needs to be updated.
        /// <remarks>The method is only called once after the initial load.</remarks>
        /// </summary>
        private void ValidateDeserializedSet()
        {
            // go through all spreads, check that symbols and account existd in the current RealPositions set, remove non-existant
            var spreads = RealPositionsControlHelper.GetAllSpreads(PosDataSet, GetFDCNKey()).ToArray();
            for (int i = 0; i < spreads.Length; i++)
            {
                var spreadrow = spreads[i];
                var legs = spreadrow.GetLegsRows();
                for (int j = 0; j < legs.Length; j++)
                {
                    var legrow = legs[j];
                    // ensure that there are no empty lots
                    if(legrow.QTY == 0)
                    {
                        legrow.Table.Rows.Remove(legrow);
                        continue;
                    }
                    else if (OxDataSet.RealPositions.Where(r => r.RP_Symbol == legrow.LegSymbol && r.RP_Account == spreadrow.ACCOUNT && r.RP_Quantity != 0).Count() == 0)
                    {
                        // also if the leg do not exist with positive / negative quantity -> remove it
                        legrow.Table.Rows.Remove(legrow);
                        continue;
                    }
                    // fill in the missing legrow info if it the instrument is known
                    IInstrument instr = InstrumentsSet.Instruments.BySymbol(legrow.LegSymbol);
                    RealPositionsControlHelper.FillLegInfoFromInstrument(legrow, instr);
                }
                if (spreadrow.GetLegsRows().Length == 0)
                {
                    spreadrow.Table.Rows.Remove(spreadrow);
                    continue;
                }
                // if the account do not exist anymore -> remove it
                if (OxDataSet.Accounts.Where(r => r.AC_AccountName == spreadrow.ACCOUNT).Count() == 0)
                {
                    spreadrow.Table.Rows.Remove(spreadrow);
                    continue;
                }
            }
            // sort the spreads after removing
            SortViewPositions(SpreadsView);
        }

        #endregion

        #region Spreads and legs management

        /// <summary>
        /// Spreads that are not real positions are ignored. A spread is not subscribed while any
        /// leg lacks instrument info; the RowModified notification that follows filling that info
        /// retries it. The expiration is set and the spread recognized before subscribing.
        /// </summary>
        protected virtual void ValidateAndSubscribeSpread(PositionsControlDataSet.PositionsRow sr)
        {
            if (!RealPositionsControlHelper.IsRealPosition(sr)) return;
            PositionsControlDataSet.LegsRow[] lrows = sr.GetLegsRows();
            if (lrows.Any(lr => lr.IsINSTRUMENTNull())) return;
            RealPositionsControlHelper.SetSpreadExpiration(sr);
            SpreadsManager.RecognizeSpread(sr.SpreadID);
            SubscribeSpread(sr);
        }

        /// <summary>
        /// A spread that is not active is removed from both calculators, and its calculated fields
        /// and those of its legs are reset to DBNull so stale values are not shown. An active
        /// spread is removed and added again so the calculator gets the current legs and
        /// quantities; if GetSpread returns null (a leg symbol is empty or unknown), it stays
        /// unsubscribed and its legs are left untouched.
        /// </summary>
        protected void SubscribeSpread(PositionsControlDataSet.PositionsRow prow)
        {
            if (prow.Status != (int)ActivityStatus.Active)
            {
                SpreadDataCalculator.RemoveSpread(prow.SpreadID);
                // if this is a removed symbol, return data row to default values for calc fields, that was calculated runtime, to prevent flickering
                SpreadDataCalculator.GetActiveFields().ForEach(cdo => prow[cdo.Item1] = System.DBNull.Value);

                var legrows = PosDataSet.GetPositionLegRows(prow); // dont subscribe legs for this spread
                for (int i = 0; i < legrows.Length; i++)
                {
                    var lr = legrows[i];
                    UnsubscribeLeg(lr);
                    // if this is a removed symbol, return data row to default values for calc fields, that was calculated runtime, to prevent flickering
                    LegDataCalculator.GetActiveFields().ForEach(cdo => lr[cdo.Item1] = System.DBNull.Value);
                }
                return;
            }

            SpreadDataCalculator.RemoveSpread(prow.SpreadID);
            var spread = GetSpread(prow);
            if (spread == null) return;
            SpreadDataCalculator.AddSpread(spread);
            // SPREAD legs (single legs for the spread, subscribe spreads)
            var legrows2 = PosDataSet.GetPositionLegRows(prow);
            for (int i = 0; i < legrows2.Length; i++)
            {
                var lr = legrows2[i];
                UnsubscribeLeg(lr);
                SubscribeLeg(lr);
            }
        }

        /// <summary>
        /// Registers the leg as a one-leg spread keyed by LegID with the leg's quantity. A leg
        /// already registered is left as is, so callers unsubscribe first when the quantity
        /// changed.
        /// </summary>
        protected void SubscribeLeg(PositionsControlDataSet.LegsRow lr)
        {
            IInstrument instr = InstrumentsSet.Instruments.BySymbol(lr.LegSymbol);
            if (instr == null) return;
            var sprd = new AnalyzerInterface.Spread(lr.LegID);
            sprd.Legs.Add(new AnalyzerInterface.Spread.Leg(instr, lr.QTY));
            if (LegDataCalculator.GetSpread(sprd.SpreadID) == null)
                LegDataCalculator.AddSpread(sprd);
        }

        protected void UnsubscribeLeg(PositionsControlDataSet.LegsRow lr)
        {
            LegDataCalculator.RemoveSpread(lr.LegID);
        }

        /// <summary>
        /// Remove spread itself, then remove all legs
        /// </summary>
        /// <param name="SpreadId"></param>
        protected void UnsubscribeSpread(int SpreadId)
        {
            SpreadDataCalculator.RemoveSpread(SpreadId);
            PositionsControlDataSet.PositionsRow spread = PosDataSet.Positions.FindBySpreadID(SpreadId);
            if (spread == null) return;
            Array.ForEach<PositionsControlDataSet.LegsRow>(PosDataSet.GetPositionLegRows(spread), lr => UnsubscribeLeg(lr));
        }
        #endregion

        #region GridView menus logic
        /// <summary>
        /// Check if the quantity value can be set on this row, and if it will not result
        /// in the conflict of quantity with others spreads
        /// </summary>
        /// <param name="view"></param>
        /// <param name="RowHandle"></param>
        /// <param name="NewQty"></param>
        /// <returns></returns>
        public bool CanAllowQuantityValue(GridView view, int RowHandle, int NewQty)
        {
            PositionsControlDataSet.LegsRow lrow = view.GetDataRow(RowHandle) as PositionsControlDataSet.LegsRow;

            if (lrow == null) return false;
            // the quantity can be changed, but only in the same sign and not more than the total qty of the legs in the spread, with the same symbol
            if (NewQty != 0 && !RealPositionsControlHelper.SameSign(lrow.QTY, NewQty)) return false;
            int totalQtyForSymbol = RealPositionsControlHelper.GetTotalQuantityForSymbol(PosDataSet, lrow.PositionsRow, lrow.LegSymbol);
            if (totalQtyForSymbol == 0) return false;
            if (!RealPositionsControlHelper.SameSign(NewQty, totalQtyForSymbol)) return false;
            return (Math.Abs(NewQty) <= Math.Abs(totalQtyForSymbol));
        }

        /// <summary>
        /// Check if the quantity change on this row can be maintained by the change on other rows
        /// in the same spread with the same symbol, to prevent the total quatitiy breaking
        /// </summary>
        /// <param name="view"></param>
        /// <param name="RowHandle"></param>
        /// <param name="NewQty"></param>
        public void MaintainTotalQty(GridView view, int RowHandle, int NewQty)
        {
            PositionsControlDataSet.LegsRow lrow = view.GetDataRow(RowHandle) as PositionsControlDataSet.LegsRow;
            if (lrow == null) return;
            int delta = lrow.QTY - NewQty; // if positive delta need to add and if negative delta need to substract 
            if (delta == 0) return;
            
            PositionsControlDataSet.LegsRow[] rows = RealPositionsControlHelper.FindLegRows(PosDataSet, lrow.PositionsRow.SpreadID, lrow.LegSymbol);

            if (rows.Length <= 1) return;
            // try to change qty on other row that has the matching sign
            foreach (PositionsControlDataSet.LegsRow lr in rows)
            {
                if (lr == lrow) continue;
                if (RealPositionsControlHelper.SameSign(lr.QTY + delta, lrow.QTY))
                {
                    lr.QTY = lr.QTY + delta;
                    
                    return;
                }
            }
        }

        /// <summary>
        /// Resetting needs an unlocked spread that is not in RemovedMode and has at least two legs.
        /// </summary>
        public bool CanResetSpread(GridView view, int RowHandle)
        {
            PositionsControlDataSet.PositionsRow spreadrow = view.GetDataRow(RowHandle) as PositionsControlDataSet.PositionsRow;
            if (spreadrow == null) return false;
            if (RealPositionsControlHelper.IsSpreadLocked(view, RowHandle)) return false;
            if (spreadrow.Status == (int)ActivityStatus.RemovedMode) return false;
            // if there is only one row we can't reset anything
            if (spreadrow.GetLegsRows().Length <= 1) return false;
            return true;
        }

        /// <summary>
        /// Only an unlocked, non-removed spread with no legs can be deleted.
        /// </summary>
        public bool CanDeleteSpread(GridView view, int RowHandle)
        {
            PositionsControlDataSet.PositionsRow spreadrow = view.GetDataRow(RowHandle) as PositionsControlDataSet.PositionsRow;
            if (spreadrow == null) return false;
            if (RealPositionsControlHelper.IsSpreadLocked(view, RowHandle)) return false;
            if (spreadrow.Status == (int)ActivityStatus.RemovedMode) return false;
            // can delete only empty spreads
            if (spreadrow.GetLegsRows().Length != 0) return false;
            return true;
        }

        /// <summary>
        /// Requires a connection; a leg can be deleted when its quantity is editable or when its
        /// side is Covert.
        /// </summary>
        public virtual bool CanDeleteLeg(GridView view, int RowHandle)
        {
            if (!_connected) return false;

            PositionsControlDataSet.LegsRow lrow = view.GetDataRow(RowHandle) as PositionsControlDataSet.LegsRow;
            if (lrow == null) return false;

            return (CanEditLegQty(view, RowHandle) || lrow.SIDE == (int)Side.Covert);
        }

        /// <summary>
        /// Quantity is editable only in an unlocked spread that holds more than one lot of the same
        /// symbol, so the amount can move between those lots.
        /// </summary>
        public bool CanEditLegQty(GridView view, int RowHandle)
        {
            // can edit quantity if the spread, the leg belongs to is not locked
            if (RealPositionsControlHelper.IsSpreadLocked(view, RowHandle)) return false;

            PositionsControlDataSet.LegsRow lrow = view.GetDataRow(RowHandle) as PositionsControlDataSet.LegsRow;
            if (lrow == null) return false;

            // only if teher is more than one lot in a spread for a specific symbol
            if (RealPositionsControlHelper.FindLegRows(PosDataSet, lrow.PositionsRow.SpreadID, lrow.LegSymbol).Length > 1) return true;
            return false;
        }

        /// <summary>
        /// For a spread: it must be tradeable, every leg needs instrument info and none may be the
        /// underlying, and it may span at most two distinct symbols. For a leg: instrument info,
        /// not the underlying, and tradeable. Any other row cannot be rolled.
        /// </summary>
        public bool CanRollPosition(GridView view, int RowHandle)
        {
            DataRow row = view.GetDataRow(RowHandle);
            if (row is PositionsControlDataSet.PositionsRow)
            {
                if (!CanTradeSpread(view, RowHandle)) return false;
                PositionsControlDataSet.LegsRow[] lrows = (row as PositionsControlDataSet.PositionsRow).GetLegsRows();
                if (lrows.Any(lr => lr.IsINSTRUMENTNull() || lr.IsUnderlying()))
                    return false;
                var rr = lrows.GroupBy(lr => lr.LegSymbol).ToArray();
                if (rr.Length > 2)
                    return false;
            }
            else if (row is PositionsControlDataSet.LegsRow)
            {
                PositionsControlDataSet.LegsRow lrow = row as PositionsControlDataSet.LegsRow;
                if (lrow.IsINSTRUMENTNull() || lrow.IsUnderlying())
                    return false;
                if (!CanTradeLeg(view, RowHandle)) return false;
            }
            else
                return false;
            return true;
        }


        /// <summary>
        /// Requires an active spread with one to four distinct symbols, a nonzero net quantity per
        /// symbol, and, when spread trading is disabled, a single symbol. Example: legs of +2 and
        /// -2 in one symbol net to 0, so the spread is refused. This overload does not check the
        /// connection.
        /// </summary>
        public virtual bool CanTradeSpread(GridView view, PositionsControlDataSet.PositionsRow pr)
        {
            if (pr == null) return false;
            if (pr.Status != (int)ActivityStatus.Active) return false;
            var symbolGroups = pr.GetLegsRows().GroupBy(lr => lr.LegSymbol).ToArray();
            if (symbolGroups.Length == 0) return false;
            if (symbolGroups.Length > 4) return false;
            if (symbolGroups.Any(g => g.Sum(l => l.QTY) == 0)) return false;
            if ((symbolGroups.Length > 1) && Constants.DisableSpreadsTrading) return false;

            return true;
        }

        /// <summary>
        /// Adds the connection check and resolves the row handle before the row-based check.
        /// </summary>
        public virtual bool CanTradeSpread(GridView view, int RowHandle)
        {
            if (!_connected) return false;
            PositionsControlDataSet.PositionsRow pr = view.GetDataRow(RowHandle) as PositionsControlDataSet.PositionsRow;
            if (pr == null) return false;

            return CanTradeSpread(view, pr);
        }


        /// <summary>
        /// A leg is tradeable only when connected, attached to a spread, active, and its side is
        /// set and is neither None nor Covert.
        /// </summary>
        public virtual bool CanTradeLeg(GridView view, int RowHandle)
        {
            if (!_connected) return false;
            PositionsControlDataSet.LegsRow lrow = view.GetDataRow(RowHandle) as PositionsControlDataSet.LegsRow;
            if (lrow == null) return false;
            if (lrow.PositionsRow == null) return false;
            if (lrow.Status != (int)ActivityStatus.Active) return false;
            if (lrow.IsSIDENull() || lrow.SIDE == (int)Side.None || lrow.SIDE == (int)Side.Covert) return false;
            return true;
        }

        /// <summary>
        /// Only spread rows can be exercised: the spread must be tradeable, on the Sell side, and
        /// have a leg expiring on today's local date. Leg rows always give false.
        /// </summary>
        public bool CanExercisePosition(GridView view, int rowHandle)
        {
            if (!_connected) return false;
            DataRow row = view.GetDataRow(rowHandle);
            if (row is PositionsControlDataSet.PositionsRow)
            {
                if (!CanTradeSpread(view, rowHandle)) return false;
                PositionsControlDataSet.PositionsRow sp = row as PositionsControlDataSet.PositionsRow;
                PositionsControlDataSet.LegsRow[] lrows = (row as PositionsControlDataSet.PositionsRow).GetLegsRows();
                if (sp.Side == (int)Side.Sell)
                {
                    if (lrows.Any(lr => !lr.IsEXPIRATIONNull() && lr.EXPIRATION.Date == DateTime.Now.Date))
                        return true;
                }
            }
            return false;
        }
        


        /// <summary>
        /// The colLegAction column is editable for any valid row, even in a locked spread;
        /// otherwise only the QTY column is, when the column allows editing and CanEditLegQty
        /// agrees.
        /// </summary>
        public virtual bool IsCellEditable(GridView view, int rowHandle, GridColumn c)
        {
            if (c == null) return false;
            if (rowHandle < 0) return false;
            if (c.FieldName == "colLegAction") return true;
            if (RealPositionsControlHelper.IsSpreadLocked(view, rowHandle)) return false;
            if (!c.OptionsColumn.AllowEdit) return false;
            return (c.FieldName == PosDataSet.Legs.QTYColumn.ColumnName && CanEditLegQty(view, rowHandle));
        }

        /// <summary>
        /// QTY is assigned before events are blocked, so OnColumnChanged still sees this change;
        /// the side update and the RowModified notification for the parent spread follow under the
        /// block.
        /// </summary>
        private void SetLegQuantity(PositionsControlDataSet.LegsRow lrow, int qty)
        {
            lrow.QTY = qty;
            BlockEvents();
            SetLegSide(lrow);
            PosDataSet.Positions.TableEvents.RaiseRowModified(lrow.PositionsRow); // to update LegsData into Spread
            UnBlockEvents();
        }

        /// <summary>
        /// Legs of real positions get a long/short side from the sign of QTY; other legs get
        /// buy/sell.
        /// </summary>
        private void SetLegSide(PositionsControlDataSet.LegsRow lrow)
        {
            if (lrow == null) return;
            // setting sides depends on row type
            if (RealPositionsControlHelper.IsRealPosition(lrow.PositionsRow))
            {
                lrow.SIDE = (int)RealPositionsControlHelper.GetSideLongShort(lrow.QTY);
            }
            else
            {
                lrow.SIDE = (int)RealPositionsControlHelper.GetSideBuySell(lrow.QTY);
            }
        }

        /// <summary>
        /// Rows can always be dragged by their indicator, otherwise only from non-editable cells so
        /// a drag does not start while editing a quantity.
        /// </summary>
        protected virtual bool _dragDropHelper_CanDragFrom(GridView view, GridHitInfo hi)
        {
            if (hi.RowHandle < 0)
                return false;
            if (hi.HitTest == GridHitTest.RowIndicator)
                return true;
            return !IsCellEditable(view, hi.RowHandle, hi.Column);
        }

        /// <summary>
        /// Drops are limited to this grid, to rows whose spreads are unlocked, and to rows sharing
        /// FDCN key, account and underlying symbol; leg and spread rows can be combined in any of
        /// the four pairings. Any other pairing returns false.
        /// </summary>
        protected virtual bool _dragDropHelper_CanDropOver(GridView sourceView, DataRow sourceRow, DataRow targetRow)
        {
            if (sourceView == null) return false;
            if (sourceRow == null || targetRow == null) return false;
            if (sourceView.GridControl != SpreadsView.GridControl) return false; // cannot drop outside of our gridview
            if (RealPositionsControlHelper.IsSpreadLocked(sourceRow)) return false;
            if (RealPositionsControlHelper.IsSpreadLocked(targetRow)) return false;

            if (sourceRow is PositionsControlDataSet.LegsRow && targetRow is PositionsControlDataSet.LegsRow)
            {
                // can only merge legs of the same row and account, and same symbol
                string sourceFDCNKey = (sourceRow as PositionsControlDataSet.LegsRow).PositionsRow.FDCNKey;
                string sourceAccount = (sourceRow as PositionsControlDataSet.LegsRow).PositionsRow.ACCOUNT;
                string sourceSymbol = (sourceRow as PositionsControlDataSet.LegsRow).PositionsRow.USYMBOL;
                string targetFDCNKey = (targetRow as PositionsControlDataSet.LegsRow).PositionsRow.FDCNKey;
                string targetAccount = (targetRow as PositionsControlDataSet.LegsRow).PositionsRow.ACCOUNT;
                string targetSymbol = (targetRow as PositionsControlDataSet.LegsRow).PositionsRow.USYMBOL;
                return (sourceFDCNKey == targetFDCNKey && sourceAccount == targetAccount && sourceSymbol == targetSymbol);
            }

            if (sourceRow is PositionsControlDataSet.LegsRow && targetRow is PositionsControlDataSet.PositionsRow)
            {
                string sourceFDCNKey = (sourceRow as PositionsControlDataSet.LegsRow).PositionsRow.FDCNKey;
                string sourceAccount = (sourceRow as PositionsControlDataSet.LegsRow).PositionsRow.ACCOUNT;
                string sourceSymbol = (sourceRow as PositionsControlDataSet.LegsRow).PositionsRow.USYMBOL;
                string targetFDCNKey = (targetRow as PositionsControlDataSet.PositionsRow).FDCNKey;
                string targetAccount = (targetRow as PositionsControlDataSet.PositionsRow).ACCOUNT;
                string targetSymbol = (targetRow as PositionsControlDataSet.PositionsRow).USYMBOL;
                return (sourceFDCNKey == targetFDCNKey && sourceAccount == targetAccount && sourceSymbol == targetSymbol);
            }

            if (sourceRow is PositionsControlDataSet.PositionsRow && targetRow is PositionsControlDataSet.PositionsRow)
            {
                // merging spreads only in the individual columns
                string sourceFDCNKey = (sourceRow as PositionsControlDataSet.PositionsRow).FDCNKey;
                string sourceAccount = (sourceRow as PositionsControlDataSet.PositionsRow).ACCOUNT;
                string sourceSymbol = (sourceRow as PositionsControlDataSet.PositionsRow).USYMBOL;
                string targetFDCNKey = (targetRow as PositionsControlDataSet.PositionsRow).FDCNKey;
                string targetAccount = (targetRow as PositionsControlDataSet.PositionsRow).ACCOUNT;
                string targetSymbol = (targetRow as PositionsControlDataSet.PositionsRow).USYMBOL;
                return (sourceFDCNKey == targetFDCNKey && sourceAccount == targetAccount && sourceSymbol == targetSymbol);
            }

            if (sourceRow is PositionsControlDataSet.PositionsRow && targetRow is PositionsControlDataSet.LegsRow)
            {
                string sourceFDCNKey = (sourceRow as PositionsControlDataSet.PositionsRow).FDCNKey;
                string sourceAccount = (sourceRow as PositionsControlDataSet.PositionsRow).ACCOUNT;
                string sourceSymbol = (sourceRow as PositionsControlDataSet.PositionsRow).USYMBOL;
                string targetFDCNKey = (targetRow as PositionsControlDataSet.LegsRow).PositionsRow.FDCNKey;
                string targetAccount = (targetRow as PositionsControlDataSet.LegsRow).PositionsRow.ACCOUNT;
                string targetSymbol = (targetRow as PositionsControlDataSet.LegsRow).PositionsRow.USYMBOL;
                return (sourceFDCNKey == targetFDCNKey && sourceAccount == targetAccount && sourceSymbol == targetSymbol);
            }
            
            CheckContractSize(sourceRow, targetRow);
            return false;
        }

        /// <summary>
        /// Will return TRUE if the Option leg can be placed in this position
        /// </summary>
        /// <param name="sourceRow"></param>
        /// <param name="targetRow"></param>
        /// <returns></returns>
        protected virtual bool CheckContractSize(DataRow sourceRow, DataRow targetRow)
        {
            // Check contract size
            var tlRows = PosDataSet.GetPositionLegRows(targetRow); // target
            if (tlRows.Length == 0) return true;
            // quick check - if no options in target - target can accept anything
            int index = Array.FindIndex<PositionsControlDataSet.LegsRow>(tlRows, l => l.IsOption());
            if (index == -1) return true;
            int targetContractSize = tlRows[index].CNTRSIZE; // contract size in target
            int cs = 0; // contract size of source

            // which row is dragged ?
            if (sourceRow is PositionsControlDataSet.LegsRow)
            {
                var instr = (sourceRow as PositionsControlDataSet.LegsRow).INSTRUMENT;
                // if underlying - contract size does not matter
                if ((sourceRow as PositionsControlDataSet.LegsRow).IsUnderlying()) return true;
                cs = (sourceRow as PositionsControlDataSet.LegsRow).CNTRSIZE;
            }
            else if (sourceRow is PositionsControlDataSet.PositionsRow)
            {
                // this is a spread, check contract sizes of all options
                tlRows = PosDataSet.GetPositionLegRows(targetRow);
                if (tlRows.Length == 0) return true;
                // quick check - if no options in target - target can accept anything 
                index = Array.FindIndex<PositionsControlDataSet.LegsRow>(tlRows, l => l.IsOption());
                if (index == -1) return true;
                cs = tlRows[index].CNTRSIZE;
            }

            return (cs == targetContractSize);
        }

        /// <summary>
        /// Silent while the Positions table events are blocked.
        /// </summary>
        public virtual void FireDataChange()
        {
            if (PosDataSet.Positions.TableEvents.IsBlocked) return;
            if (PositionListDataChanged != null)
                PositionListDataChanged(this, null);
        }

        /// <summary>
        /// Expansion state is keyed on the USYMBOL column and skipped when that column is not in
        /// the view.
        /// </summary>
        protected void SaveExpansionViewInfo()
        {
            if (PosDataSet == null) return;
            GridColumn col = SpreadsView.Columns.ColumnByFieldName(PosDataSet.Positions.USYMBOLColumn.ColumnName);
            if (col != null)
                ExpansionHelper.SaveExpansionViewInfo(col);
        }

        protected void LoadExpansionViewInfo()
        {
            if (PosDataSet == null) return;
            GridColumn col = SpreadsView.Columns.ColumnByFieldName(PosDataSet.Positions.USYMBOLColumn.ColumnName);
            if (col != null)
                ExpansionHelper.LoadExpansionViewInfo(col);
        }

        /// <summary>
        /// Blocks events and saves expansion state; EndSpreadMerge restores both.
        /// </summary>
        protected virtual void _dragDropHelper_BeginSpreadMerge(int idFrom, int idTo)
        {
            BlockEvents();
            SaveExpansionViewInfo();
        }

        /// <summary>
        /// After the merge the target spread is refreshed and recognized again, since its legs
        /// changed, and only then are events unblocked and listeners told.
        /// </summary>
        protected virtual void _dragDropHelper_EndSpreadMerge(int idTo)
        {
            LoadExpansionViewInfo();
            PositionsControlDataSet.PositionsRow spRow = PosDataSet.Positions.FindBySpreadID(idTo);
            if (spRow != null) PosDataSet.Positions.TableEvents.RaiseRowModified(spRow); // to update LegsData into Spread

            // we have changed the spreadID in the legs, that we want to check for strategies ID
            this.SpreadsManager.RecognizeSpread(idTo);

            UnBlockEvents();

            FireDataChange();
        }
        /// <summary>
        /// Paired with EndSpreadMove, which unblocks.
        /// </summary>
        protected virtual void _dragDropHelper_BeginSpreadMove(DataRow row, int PositionFrom, int PositionTo)
        {
            BlockEvents();
        }

        protected virtual void _dragDropHelper_EndSpreadMove(DataRow row, int PositionFrom, int PositionTo)
        {
            UnBlockEvents();
        }

        /// <summary>
        /// Paired with EndLegMove, which unblocks after the spreads are refreshed.
        /// </summary>
        protected virtual void _dragDropHelper_BeginLegMove(DataRow row, int SpreadIdFrom, int SpreadIdTo)
        {
            BlockEvents();
        }

        /// <summary>
        /// The moved leg's side is recomputed for its new spread, and both the source and the
        /// target spreads are refreshed and recognized again because both sets of legs changed.
        /// </summary>
        protected virtual void _dragDropHelper_EndLegMove(DataRow row, int SpreadIdFrom, int SpreadIdTo)
        {
            PositionsControlDataSet.LegsRow lrow = row as PositionsControlDataSet.LegsRow;
            if (lrow != null) SetLegSide(lrow);

            PositionsControlDataSet.PositionsRow spRow = PosDataSet.Positions.FindBySpreadID(SpreadIdFrom);
            if (spRow != null) PosDataSet.Positions.TableEvents.RaiseRowModified(spRow); // to update LegsData into Spread
            spRow = PosDataSet.Positions.FindBySpreadID(SpreadIdTo);
            if (spRow != null) PosDataSet.Positions.TableEvents.RaiseRowModified(spRow); // to update LegsData into Spread

            // we have changed the spreadID in the legs, that we want to check for strategies ID
            this.SpreadsManager.RecognizeSpread(SpreadIdFrom);
            this.SpreadsManager.RecognizeSpread(SpreadIdTo);

            UnBlockEvents();
            FireDataChange();
        }

        /// <summary>
        /// Paired with EndDeleteLeg.
        /// </summary>
        protected virtual void _dragDropHelper_BeginDeleteLeg(DataRow row)
        {
            BlockEvents();
        }

        /// <summary>
        /// Refreshes the spread that lost the leg before unblocking and notifying.
        /// </summary>
        protected virtual void _dragDropHelper_EndDeleteLeg(int SpreadID)
        {
            PositionsControlDataSet.PositionsRow row = PosDataSet.Positions.FindBySpreadID(SpreadID);
            if (row != null) PosDataSet.Positions.TableEvents.RaiseRowModified(row); // to update LegsData into Spread

            UnBlockEvents();
            FireDataChange();
        }

        /// <summary>
        /// Blocks events only when a spread row is being deleted.
        /// </summary>
        protected virtual void _dragDropHelper_BeginDeletePosition(DataRow row)
        {
            if (!(row is PositionsControlDataSet.PositionsRow)) return;
            BlockEvents();
        }

        protected virtual void _dragDropHelper_EndDeletePosition()
        {
            UnBlockEvents();
            FireDataChange();
        }

        /// <summary>
        /// Collects only spread rows in the view, in row order; leg rows are skipped.
        /// </summary>
        protected virtual IEnumerable<PositionsControlDataSet.PositionsRow> GetVisibleSpreads(GridView view)
        {
            IList<PositionsControlDataSet.PositionsRow> list = new List<PositionsControlDataSet.PositionsRow>();
            for (int i = 0; i < view.DataRowCount; i++)
            {
                DataRow row = view.GetDataRow(i);
                // we only want spreads now (the legs dont count)
                if (row != null && row is PositionsControlDataSet.PositionsRow)
                    list.Add(row as PositionsControlDataSet.PositionsRow);
            }
            return list;
        }

        public virtual int VisileSpreadsCount(GridView view) { return GetVisibleSpreads(view).Count(); }

        /// <summary>
        /// Asks for confirmation, then resets every real-position spread in the view that passes
        /// CanResetSpread, with grid painting and events suspended; the positions are renumbered at
        /// the end.
        /// </summary>
        public virtual void ResetAllSpreads(GridView view)
        {
            if (XtraMessageBox.Show(view.GridControl, Properties.Resources.ResetAllSpreadsQuestion,
                Properties.Resources.ConfirmReset,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            try
            {
                BlockEvents();
                view.BeginUpdate();
                // enumerate all spread rows. 
                for (int i = 0; i < view.DataRowCount; i++)
                {
                    PositionsControlDataSet.PositionsRow spreadrow = view.GetDataRow(i) as PositionsControlDataSet.PositionsRow;
                    if (spreadrow == null) continue;
                    if (!RealPositionsControlHelper.IsRealPosition(spreadrow)) continue;
                    if (!CanResetSpread(view, i)) continue;
                    ResetSpread(view, i);
                }
                SortViewPositions(view);
            }
            finally
            {
                view.EndUpdate();
                UnBlockEvents();
                FireDataChange();
            }
        }

        /// <summary>
        /// Same-symbol legs are merged first, then each leg moves into a new spread of the same
        /// symbol, account, type, side and key, placed after the original. The loop stops when one
        /// leg is left, so the original spread keeps it. Row events are blocked, and each new
        /// spread gets an explicit RowModified notification; final positions come from
        /// SortViewPositions.
        /// </summary>
        public virtual void ResetSpread(GridView view, int rowHandle)
        {
            if (!CanResetSpread(view, rowHandle)) return;
            PositionsControlDataSet.PositionsRow spreadrow = view.GetDataRow(rowHandle) as PositionsControlDataSet.PositionsRow;
            if (spreadrow == null) return;
            try
            {
                BlockEvents();
                PosDataSet.Positions.TableEvents.BlockRowEvents(true);
                view.BeginUpdate();

                MergeCommonLegs(view, rowHandle);

                // The merge expanded the row to reach its legs; collapsing it again before rows
                // are added keeps the view steady.
                view.CollapseMasterRow(rowHandle);
                PositionsControlDataSet.LegsRow[] legrows = spreadrow.GetLegsRows();
                SpreadDataCalculator.RemoveSpread(spreadrow.SpreadID);
                int visiblePosition = spreadrow.VisiblePosition;
                foreach (PositionsControlDataSet.LegsRow lrow in legrows)
                {
                    for (int i = 0; i < view.RowCount; i++)
                    {
                        PositionsControlDataSet.PositionsRow sr = view.GetDataRow(i) as PositionsControlDataSet.PositionsRow;
                        if (sr == null) continue;
                        if (sr.VisiblePosition >= visiblePosition) sr.VisiblePosition++;
                    }    
                    PositionsControlDataSet.PositionsRow newspread = RealPositionsControlHelper.AddRealPosSpreadRow(PosDataSet, spreadrow.USYMBOL, spreadrow.ACCOUNT, spreadrow.SPREADTYPE, (Side)spreadrow.Side, spreadrow.FDCNKey);
                    newspread.VisiblePosition = ++visiblePosition; 
                    lrow.PARENTID = newspread.SpreadID;
                    PosDataSet.Positions.TableEvents.RaiseRowModified(newspread); // to update LegsData into Spread
                    // The original spread keeps its last leg and gets its notification after the
                    // loop.
                    if (spreadrow.GetLegsRows().Count() == 1) break; // only one row left
                }
                PosDataSet.Positions.TableEvents.RaiseRowModified(spreadrow); // to update LegsData into Spread, since the omit the last one in loop
                SortViewPositions(view);
            }
            finally
            {
                view.EndUpdate();
                PosDataSet.Positions.TableEvents.BlockRowEvents(false);
                UnBlockEvents();
                FireDataChange();
            }
        }

        /// <summary>
        /// Renumbers VisiblePosition sequentially in the grid's current row order, with events and
        /// painting suspended.
        /// </summary>
        protected virtual void SortViewPositions(GridView view)
        {
            try
            {
                BlockEvents();
                view.BeginUpdate();
                DragDropHelper.MakeSequentialRowPositions(view, PosDataSet.Positions.VisiblePositionColumn);
            }
            finally
            {
                view.EndUpdate();
                UnBlockEvents();
            }
        }

        /// <summary>
        /// Delete all legs, that has qty = 0 (Usually coverted)
        /// </summary>
        /// <param name="view"></param>
        public void DeleteFlatLegs(GridView view)
        {
            try
            {
                BlockEvents();
                view.BeginUpdate();
                foreach (PositionsControlDataSet.PositionsRow prow in GetVisibleSpreads(view).ToArray())
                {
                    DeleteFlatSpreadLegs(prow);
                }
            }
            finally
            {
                view.EndUpdate();
                view.GridControl.Invalidate();
                UnBlockEvents();
                FireDataChange();
            }
        }

        /// <summary>
        /// Deletes active legs with QTY 0, removes the spread if no legs remain, and commits the
        /// deletions. Expanded master rows are saved and restored around the change.
        /// </summary>
        private void DeleteFlatSpreadLegs(PositionsControlDataSet.PositionsRow prow)
        {
            if (prow == null) return;
            // to prevent the flickering
            ExpansionHelper.SaveExpandedMasterRows();
            var rows = prow.GetLegsRows().Where(r =>RealPositionsControlHelper.ActiveRow(r) && r.QTY == 0).ToList();
            if (rows.Count > 0)
            {
                rows.ForEach(r => r.Delete());
                if (prow.GetLegsRows().Length == 0)
                {
                    prow.Table.Rows.Remove(prow);
                }
                PosDataSet.AcceptChanges();
            }
            ExpansionHelper.LoadExpandedMasterRows();
        }

        /// <summary>
        /// Locks or unlocks only spreads visible under the current filter; unlike LockSpread it
        /// does not invalidate the grid.
        /// </summary>
        public void LockAllSpreads(GridView view, bool bLock)
        {
            foreach (PositionsControlDataSet.PositionsRow prow in GetVisibleSpreads(view))
            {
                prow.Locked = bLock;
            }
        }

        /// <summary>
        /// The spread leaves the calculator before its row is deleted, and the positions are
        /// renumbered afterwards.
        /// </summary>
        public virtual void DeleteSpread(GridView view, PositionsControlDataSet.PositionsRow prow)
        {
            if (prow == null) return;
            SpreadDataCalculator.RemoveSpread(prow.SpreadID);
            try
            {
                BlockEvents();
                view.BeginUpdate();
                prow.Delete();
                PosDataSet.AcceptChanges();
            }
            finally
            {
                view.EndUpdate();
                UnBlockEvents();
                SortViewPositions(view);
            }
            FireDataChange();
        }

        public virtual void DeleteSpread(GridView view, int rowHandle)
        {
            PositionsControlDataSet.PositionsRow prow = view.GetDataRow(rowHandle) as PositionsControlDataSet.PositionsRow;
            DeleteSpread(view, prow);
        }

        /// <summary>
        /// The leg's quantity is first moved to another lot of the same symbol, so the symbol total
        /// is kept, and then the helper deletes the row.
        /// </summary>
        public virtual void DeleteLegRow(GridView view, int rowHandle)
        {
            if (!(view.GetDataRow(rowHandle) is PositionsControlDataSet.LegsRow)) return;
            if (!CanDeleteLeg(view, rowHandle)) return;
            MaintainTotalQty(view, rowHandle, 0);               // for a real positions that should not make difference
            _dragDropHelper.DeleteLegRow(view, rowHandle);
        }

        /// <summary>
        /// Allows user to split the quantity of already SELECTED legs into two rows
        /// The values can not be split across spreads, only in the same spread
        /// The minimum quantity to split should be checked BEFORE calling this method
        /// #NO QUANTITY IS CHECKED ON THIS METHOD
        /// </summary>
        /// <param name="view"></param>
        /// <param name="rowHandle"></param>
        public void SplitLegRow(GridView view, int rowHandle)
        {
            PositionsControlDataSet.LegsRow lrow = view.GetDataRow(rowHandle) as PositionsControlDataSet.LegsRow;
            if (lrow == null) return;
            // there is not enough quantity for splitting
            if (1 >= Math.Abs(lrow.QTY)) return;
            // - or + value
            int val = lrow.QTY / Math.Abs(lrow.QTY);
            PositionsControlDataSet.LegsRow newRow = RealPositionsControlHelper.DuplicateLegRow(PosDataSet, lrow.PARENTID, val, lrow); // this call will select the new leg from the right spread
            if (newRow != null)
            {
                lrow.QTY = lrow.QTY - val;
                newRow.LegNum = lrow.LegNum;
            }
            return;
        }

        /// <summary>
        /// Adds an empty "Custom" spread with no side for the same underlying and account; its
        /// position is the count of spreads for that pair, a count that already includes the new
        /// spread.
        /// </summary>
        public void CreateNewSpread(GridView view, int rowHandle)
        {
            PositionsControlDataSet.PositionsRow prow = view.GetDataRow(rowHandle) as PositionsControlDataSet.PositionsRow;
            if (prow == null) return;
            if (prow.IsACCOUNTNull() || prow.IsUSYMBOLNull()) return;
            string account = prow.ACCOUNT;
            string symbol = prow.USYMBOL;
            if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(symbol)) return;
            PositionsControlDataSet.PositionsRow spread = RealPositionsControlHelper.AddRealPosSpreadRow(PosDataSet, symbol, account, "Custom", Side.None, GetFDCNKey());
            int maxVisPos = RealPositionsControlHelper.GetAllSpreadsForUnderlyingAcoount(PosDataSet, symbol, account, GetFDCNKey()).Count();
            spread.VisiblePosition = maxVisPos;
        }
        #endregion

        /// <summary>
        /// Subtract qty from the rows in order.
        /// Set row qty to 0 if subtractQty is greater than row's qty and carry the rest on to the next row.
        /// If subtractQty is smaller, set row's qty to row's qty - subtractqty and stop.
        /// Returns the quantity that could not be subtracted.
        /// </summary>
        /// <param name="lrows"></param>
        /// <param name="subtractQty"></param>
        private int SubtractQty(PositionsControlDataSet.LegsRow[] lrows, int subtractQty, bool DeleteFlatLegs = true)
        {
            foreach (PositionsControlDataSet.LegsRow lrow in lrows)
            {
                if (Math.Abs(lrow.QTY) >= Math.Abs(subtractQty))
                {
                    SetLegQuantity(lrow, lrow.QTY - subtractQty);
                    subtractQty = 0;
                    break;
                }
                else
                {
                    subtractQty -= lrow.QTY;
                    SetLegQuantity(lrow, 0);
                    continue;
                }
            }
            // delete flat legs?
            if (DeleteFlatLegs)
            {
                foreach (PositionsControlDataSet.PositionsRow prow in lrows.Select(lr => lr.PositionsRow).Distinct().ToArray())
                    {
                        DeleteFlatSpreadLegs(prow);
                    }
            }
            return subtractQty;
        }

        /// <summary>
        /// Constraints are off while clearing so removing spreads before their legs does not
        /// violate the relation. Only the spread calculator is emptied here.
        /// </summary>
        private void Clear()
        {
            PosDataSet.EnforceConstraints = false;
            PosDataSet.Positions.Clear();
            PosDataSet.Legs.Clear();
            PosDataSet.EnforceConstraints = true;
            SpreadDataCalculator.RemoveAllSpreads();
        }

        /// <summary>
        /// Resolves the row handle and delegates to the row-based check.
        /// </summary>
        public virtual bool IsRealPosition(GridView view, int RowHandle)
        {
            return IsRealPosition(view.GetDataRow(RowHandle));
        }

        /// <summary>
        /// Legs count as real positions when their parent spread does; other rows never do.
        /// </summary>
        public virtual bool IsRealPosition(DataRow dr)
        {
            if (dr == null) return false;
            if (dr is PositionsControlDataSet.PositionsRow) return RealPositionsControlHelper.IsRealPosition(dr as PositionsControlDataSet.PositionsRow);
            if (dr is PositionsControlDataSet.LegsRow) return RealPositionsControlHelper.IsRealPosition((dr as PositionsControlDataSet.LegsRow).PositionsRow);
            return false;
        }

        /// <summary>
        /// Builds a one-leg spread with the parent's type, ID and account and the leg's ID, plus
        /// cost and open P/L taken from the OXDataSet. Returns null for an empty or unknown symbol.
        /// </summary>
        public virtual ISpread GetSingleLegSpread(PositionsControlDataSet.LegsRow lrow)
        {
            if (lrow == null) return null;
            if (lrow.IsLegSymbolNull()) return null;
            if (lrow.LegSymbol.Length == 0) return null;
            PositionsControlDataSet.PositionsRow prow = lrow.PositionsRow;
            
            RealPositionSpread spread = new RealPositionSpread(prow.SPREADTYPE);
            spread.SpreadID = prow.SpreadID;
            IInstrument instr = InstrumentsSet.Instruments.BySymbol(lrow.LegSymbol);
            if (instr == null) return null;

            Spread.Leg leg = new RealPositionLeg(instr, lrow.QTY);
            leg.Id = lrow.LegID;
            spread.Legs.Add(leg);
            spread.Side = SpreadHelper.GetSpreadSide(spread);
            spread.Description = SpreadHelper.GetDescription(spread);
            spread.Account = prow.ACCOUNT;
            spread.TradeCost = RealSpreadHelper.GetTradeCost(OxDataSet, spread);
            spread.TradeOpenPL = RealSpreadHelper.GetTradeOpenPL(OxDataSet, spread);
            return spread;
        }

        /// <summary>
        /// All or nothing: any leg with an empty or unknown symbol makes the whole result null. A
        /// spread with no legs gives a spread with an empty leg list.
        /// </summary>
        public virtual ISpread GetSpread(PositionsControlDataSet.PositionsRow prow)
        {
            if (prow == null) return null;
            RealPositionSpread spread = new RealPositionSpread(prow.SPREADTYPE);
            spread.SpreadID = prow.SpreadID;
            foreach (PositionsControlDataSet.LegsRow lrow in PosDataSet.GetPositionLegRows(prow))
            {
                if (lrow.IsLegSymbolNull()) return null;
                if (lrow.LegSymbol.Length == 0) return null;
                IInstrument instr = InstrumentsSet.Instruments.BySymbol(lrow.LegSymbol);
                if (instr == null) return null;

                Spread.Leg leg = new RealPositionLeg(instr, lrow.QTY);
                leg.Id = lrow.LegID;
                spread.Legs.Add(leg);
            }
            spread.Side = SpreadHelper.GetSpreadSide(spread);
            spread.Description = SpreadHelper.GetDescription(spread);
            spread.Account = prow.ACCOUNT;
            spread.TradeCost = RealSpreadHelper.GetTradeCost(OxDataSet, spread);
            spread.TradeOpenPL = RealSpreadHelper.GetTradeOpenPL(OxDataSet, spread);
            return spread;
        }

        /// <summary>
        /// A spread row copies its leg symbols joined by commas, a leg row its own symbol; a spread
        /// with no legs copies nothing.
        /// </summary>
        public virtual void CopySymbolToClipboard(GridView View, int RowHandle)
        {
            if (View == null || !View.IsValidRowHandle(RowHandle)) return;
            string symbols = "";
            DataRow dr = View.GetDataRow(RowHandle);
            if (dr == null) return;
            if (dr is PositionsControlDataSet.PositionsRow)
            {
                var sp = PosDataSet.GetPositionLegRows(dr).Select(lr => lr.LegSymbol).ToArray();
                if (sp.Length == 0) return;
                symbols = string.Join(",", sp);
            }
            else if (dr is PositionsControlDataSet.LegsRow)
            {
                symbols = (dr as PositionsControlDataSet.LegsRow).LegSymbol;
            }
            Clipboard.SetText(symbols);
        }

        /// <summary>
        /// Locking a leg row locks its parent spread; the grid is invalidated so the indicator icon
        /// is redrawn.
        /// </summary>
        public void LockSpread(GridView view, int rowHandle, bool bLock)
        {
            if (view == null || rowHandle == -1) return;
            DataRow dr = view.GetDataRow(rowHandle);
            PositionsControlDataSet.PositionsRow prow = null;
            if (dr is PositionsControlDataSet.PositionsRow)
            {
                prow = (PositionsControlDataSet.PositionsRow)dr;
            }
            else if (dr is PositionsControlDataSet.LegsRow)
            {
                prow = ((PositionsControlDataSet.LegsRow)dr).PositionsRow;
            }
            if (prow == null) return;
            prow.Locked = bLock;
            view.GridControl.Invalidate();
        }

        #region Merge

        /// <summary>
        /// Merges the first two legs of the first symbol that has more than one, one merge per
        /// call; returns false once no symbol has duplicates, which ends the caller's loop.
        /// </summary>
        private bool merge2Legs(GridView view, PositionsControlDataSet.PositionsRow prow)
        {
            // merge 2 legs for the same symbol, if any, otherwise - nothing
            bool bMerged = false;
            var gg = prow.GetLegsRows().GroupBy(x => new Key<string>(x.LegSymbol));
            foreach (var g in gg)
            {
                PositionsControlDataSet.LegsRow[] larr = g.ToArray();
                if (larr.Length > 1)
                {
                    _dragDropHelper.MergeLegRows(view, larr[0], view, larr[1]);
                    bMerged = true;
                    break;
                }
            }
            return bMerged;
        }

        /// <summary>
        /// The detail view exists only for an expanded master row, so the row is expanded to reach
        /// it and collapsed again afterwards if it was collapsed. Calls on a detail view are
        /// ignored. Legs are merged pairwise until every symbol has one leg.
        /// </summary>
        public void MergeCommonLegs(GridView view, int rowHandle)
        {
            if (view == null || rowHandle == -1) return;
            PositionsControlDataSet.PositionsRow prow = view.GetDataRow(rowHandle) as PositionsControlDataSet.PositionsRow;
            if (prow == null) return;
            if (view.IsDetailView) return;

            bool bExpanded = view.GetMasterRowExpanded(rowHandle);
            view.SetMasterRowExpanded(rowHandle, true);
            GridView childview = view.GetDetailView(rowHandle, 0) as GridView;
            if (childview == null) return;

            do { } while (merge2Legs(childview, prow));

            if (!bExpanded) view.CollapseMasterRow(rowHandle);
        }

        #endregion

        #region Gridview Commands implementation
        /// <summary>
        /// Works on a spread row or a single leg; nothing is raised when the spread cannot be
        /// built.
        /// </summary>
        public void ClosePosition(GridView view, int rowHandle)
        {
            if (OnClosePosition == null) return;
            if (view == null || rowHandle == -1) return;
            DataRow dr = view.GetDataRow(rowHandle);
            RealPositionSpread spread = null;
            if (dr is PositionsControlDataSet.PositionsRow)
                spread = GetSpread(dr as PositionsControlDataSet.PositionsRow) as RealPositionSpread;
            else if (dr is PositionsControlDataSet.LegsRow)
                spread = GetSingleLegSpread(dr as PositionsControlDataSet.LegsRow) as RealPositionSpread;

            if (spread == null) return;
            OnClosePosition(this, new RealPositionEventArgs(spread, Keys.None));
            return;
        }

        /// <summary>
        /// Forwards arguments built elsewhere to the same OnClosePosition subscribers.
        /// </summary>
        public void RaiseClosePosition(object sender, RealPositionEventArgs e)
        {
            if (OnClosePosition != null) OnClosePosition(sender, e);
        }

        /// <summary>
        /// Rolls either the whole spread or one leg as a one-leg spread.
        /// </summary>
        public void RollPosition(GridView view, int rowHandle)
        {
            if (OnRollPosition == null) return;
            if (view == null || rowHandle == -1) return;
            RealPositionSpread spread = null;
            DataRow dr = view.GetDataRow(rowHandle);
            if (dr is PositionsControlDataSet.PositionsRow)
                spread = GetSpread(dr as PositionsControlDataSet.PositionsRow) as RealPositionSpread;
            else if (dr is PositionsControlDataSet.LegsRow)
                spread = GetSingleLegSpread(dr as PositionsControlDataSet.LegsRow) as RealPositionSpread;
            if (spread == null) return;
            OnRollPosition(this, new RollPositionEventArgs(spread, null, Keys.None));
        }

        /// <summary>
        /// Builds the same arguments as ExercisePosition for a spread or leg row.
        /// </summary>
        public void ExerciseLeg(GridView gridView, int rowHandle)
        {
            if (OnExercisePosition == null) return;
            if (gridView == null || rowHandle == -1) return;
            RealPositionSpread spread = null;
            DataRow dr = gridView.GetDataRow(rowHandle);
            if (dr is PositionsControlDataSet.PositionsRow)
                spread = GetSpread(dr as PositionsControlDataSet.PositionsRow) as RealPositionSpread;
            else if (dr is PositionsControlDataSet.LegsRow)
                spread = GetSingleLegSpread(dr as PositionsControlDataSet.LegsRow) as RealPositionSpread;
            if (spread == null) return;
            SpreadClickEventArgs e = new SpreadClickEventArgs(spread, Keys.None, true);
            OnExercisePosition(this, e);
        }

        /// <summary>
        /// Can-checks are not applied here; the caller is expected to consult CanExercisePosition.
        /// </summary>
        public void ExercisePosition(GridView gridView, int rowHandle)
        {
            if (OnExercisePosition == null) return;
            if (gridView == null || rowHandle == -1) return;
            RealPositionSpread spread = null;
            DataRow dr = gridView.GetDataRow(rowHandle);
            if (dr is PositionsControlDataSet.PositionsRow)
                spread = GetSpread(dr as PositionsControlDataSet.PositionsRow) as RealPositionSpread;
            else if (dr is PositionsControlDataSet.LegsRow)
                spread = GetSingleLegSpread(dr as PositionsControlDataSet.LegsRow) as RealPositionSpread;
            if (spread == null) return;
            SpreadClickEventArgs e = new SpreadClickEventArgs(spread, Keys.None, true);
            OnExercisePosition(this, e);
            return;
        }

        /// <summary>
        /// Sends the clicked spread or leg to OnLoadChain subscribers.
        /// </summary>
        public void LoadChain(GridView gridView, int rowHandle)
        {
            if (OnLoadChain == null) return;
            if (gridView == null) return;
            RealPositionSpread spread = null;
            DataRow dr = gridView.GetDataRow(rowHandle);
            if (dr is PositionsControlDataSet.PositionsRow)
                spread = GetSpread(dr as PositionsControlDataSet.PositionsRow) as RealPositionSpread;
            else if (dr is PositionsControlDataSet.LegsRow)
                spread = GetSingleLegSpread(dr as PositionsControlDataSet.LegsRow) as RealPositionSpread;
            if (spread == null) return;
            SpreadClickEventArgs e = new SpreadClickEventArgs(spread, Keys.None, true);
            OnLoadChain(this, e);
            return;
        }

        /// <summary>
        /// Uses the grouping level of the USYMBOL column: cells match one level below its group,
        /// previews at the group level. Example: USYMBOL grouped at index 0 allows cells in level-1
        /// rows; when ungrouped its GroupIndex is -1, so cells in level-0 rows match.
        /// </summary>
        public bool CanShowLoadChain(GridView view, GridHitInfo hitInfo)
        {
            int rowLevel = view.GetRowLevel(hitInfo.RowHandle);
            GridColumn colSymbol = view.Columns["USYMBOL"];
            switch (hitInfo.HitTest)
            {
                case GridHitTest.RowCell:
                    if (colSymbol != null)
                        if (colSymbol.GroupIndex + 1 == rowLevel)
                            return true;
                    break;
                case GridHitTest.RowPreview:
                    if (colSymbol != null)
                        if (colSymbol.GroupIndex == rowLevel)
                            return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Edits the calculator handler that owns this field; on OK the column caption follows the
        /// handler and the calculator settings are serialized. The dialog still opens when no
        /// handler matches, but then nothing is applied.
        /// </summary>
        public virtual void ShowColumnProperties(GridColumn col)
        {
            if (col == null) return;
            FormatIndicatorForm form = new FormatIndicatorForm();
            AnalyzerInterface.HandlerBase h = SpreadDataCalculator.Handlers.FirstOrDefault(x => x.FieldName == col.FieldName);
            if (h != null) form.SelectedObject = h;
            if (form.ShowDialog() == DialogResult.OK && h != null)
            {
                col.Caption = h.Caption;
                SpreadDataCalculator.Serialize();
            }
        }

        /// <summary>
        /// Editable only when a calculator handler owns the column and reports editable properties.
        /// </summary>
        public virtual bool ColumnHasEditableProperties(GridColumn col)
        {
            if (col == null) return false;
            AnalyzerInterface.HandlerBase h = SpreadDataCalculator.Handlers.FirstOrDefault(x => x.FieldName == col.FieldName);
            return (h != null && h.HasEditableProperties());
        }


        /// <summary>
        /// A detail row is mapped to its master row handle. The spread is sent inverted, renamed
        /// and re-sided, with its ID reset to -1.
        /// </summary>
        private void AnalyzeOpposite(GridView view, int RowHandle)
        {
            if (AnalyzeSpread == null) return;
            if (view == null) return;
            if (view.IsDetailView) RowHandle = view.SourceRowHandle;
            PositionsControlDataSet.PositionsRow spreadrow = view.GetDataRow(RowHandle) as PositionsControlDataSet.PositionsRow;
            if (spreadrow == null) return;
            ISpread spread = SpreadHelper.GetInvertedCopy(GetSpread(spreadrow));
            if (spread == null) return;
            spread.Name = SpreadHelper.GetSpreadName(spread);
            spread.Side = SpreadHelper.GetSpreadSide(spread);
            // the right action should be defined in the analyzing form
            spread.SpreadID = -1;
            AnalyzeSpread(this, new SpreadClickEventArgs(spread, System.Windows.Forms.Control.ModifierKeys, false));
        }

        /// <summary>
        /// Sends a copy of the spread rather than the original, with its ID reset to -1.
        /// </summary>
        private void AnalyzeDuplicateTrade(GridView view, int RowHandle)
        {
            if (AnalyzeSpread == null) return;
            if (view == null) return;
            if (view.IsDetailView) RowHandle = view.SourceRowHandle;
            PositionsControlDataSet.PositionsRow spreadrow = view.GetDataRow(RowHandle) as PositionsControlDataSet.PositionsRow;
            if (spreadrow == null) return;
            ISpread spread = new Spread(GetSpread(spreadrow));
            if (spread == null) return;
            spread.Name = SpreadHelper.GetSpreadName(spread);
            spread.Side = SpreadHelper.GetSpreadSide(spread);
            // the right action should be defined in the analyzing form
            spread.SpreadID = -1;
            AnalyzeSpread(this, new SpreadClickEventArgs(spread, System.Windows.Forms.Control.ModifierKeys, false));
        }

        public void AnalyzeClose(GridView view, int RowHandle)
        {
            this.AnalyzeOpposite(view, RowHandle);
        }

        public void AnalyzeDuplicate(GridView view, int RowHandle)
        {
            this.AnalyzeDuplicateTrade(view, RowHandle);
        }

        public void AnalyzeRoll(GridView view, int RowHandle)
        {
            MessageBox.Show("this was not implemented yet!");
        }

        #endregion
    }
}
