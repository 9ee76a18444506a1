/*
 * Shows a grid of underlying instruments with live market fields and the held position per row,
 * and turns clicks, tooltips and menu actions on it into spread events for the host. SetSymbols
 * fills the typed table and registers one single-leg spread per row with the calculator; the
 * calculator's ticks write NVP values back into those rows, and RowCellStyle colors cells from
 * them. The host must assign DataCalculator, then call Initialize, then SetSymbols, because each
 * step uses state the previous one sets. When more than one row is shown, a radio column picks the
 * current symbol, and a row filter can narrow the grid to that symbol. Left clicks are routed by
 * LeftClickAction to SendOrder, ClosePosition or SpreadClick, and the right-click menu feeds the
 * same raisers.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using MarketDataEngine;
using MarketDataEngine.StandardSpreads;
using EvleLin.Controls.FormatIndicatorControl;

namespace EvleLin.Controls.UnderlierControl
{
    public partial class UnderlierTickerControl : XtraUserControl
    {
        /// <summary>
        /// Event arguments that carry one grid column.
        /// </summary>
        public class ViewColumnEventArgs : EventArgs
        {
            public ViewColumnEventArgs(GridColumn col)
            {
                Column = col;
            }

            public GridColumn Column { get; private set; }
        }

        public delegate void CurrentSymbolChangedDelegate(object sender, EventArgs e);
        public delegate void SwitchToSymbolDelegate(object sender, string symbol);
        public delegate void UnderlinerClickEventHandler(object sender, SpreadClickEventArgs e);

        /// <summary>
        /// Write-only from outside; the value is kept by the column manager, so a value set before
        /// Initialize creates the manager is dropped, and reads then give IntPtr.Zero.
        /// </summary>
        public IntPtr AppWindowHandle
        {
            private get
            {
                return _columnManager == null ? IntPtr.Zero : _columnManager.AppWindowHandle;
            }
            set
            {
                if (_columnManager != null)
                {
                    _columnManager.AppWindowHandle = value;
                }
            }
        }

        /// <summary>
        /// Must be assigned before Initialize, which subscribes to its SpreadTick event and hands
        /// it to the column manager.
        /// </summary>
        public MarketDataSpreadCalculator DataCalculator
        {
            get { return _calc; }
            set { _calc = value; }
        }

        public event UnderlinerClickEventHandler SpreadClick;
        public event CurrentSymbolChangedDelegate CurrentSymbolChanged;
        public event SwitchToSymbolDelegate SwitchToSymbol;

        private IInstrumentsDataSet instrumentsDataSet;

        /// <summary>
        /// Created in Initialize; the layout methods and AppWindowHandle do nothing while it is
        /// null.
        /// </summary>
        private UnderlierContolColumnManager _columnManager;
        private IPositionInformationProvider _posProvider;
        private MarketDataEngine.MarketDataSpreadCalculator _calc;
        /// <summary>
        /// Drives the unbound colSelect check column as a radio group; its CheckedRowHandle is the
        /// selected row.
        /// </summary>
        private GridRadioGroupColumnHelper _Helper;
        private EvleLin.Utils.HotTrackCellHelper _hotTrackCell;
        public event SendOrderEventHandler SendOrder;
        public event RealPositionEventHandler ClosePosition;

        public IPositionInformationProvider PositionsProvider
        {
            get { return _posProvider; }
        }

        /// <summary>
        /// Chooses what a plain left click on a cell does, and which tooltip text bid and ask cells
        /// show.
        /// </summary>
        public ClickAction LeftClickAction { get; set; }

        public UnderlierTickerControl()
        {
            InitializeComponent();
            // Makes the header font bold by adding Bold to the existing style, and sets UseFont so
            // the appearance actually applies it.
            gridView1.Appearance.HeaderPanel.Font = new Font(gridView1.Appearance.HeaderPanel.Font, gridView1.Appearance.HeaderPanel.Font.Style | FontStyle.Bold);
            gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            gridView1.RowCellStyle += UnderlyingView_RowCellStyle;
            gridView1.RowCellClick += GridView1RowCellClick;
            gridView1.MouseMove += UnderlyingViewMouseMove;
            this.gridView1.CustomColumnDisplayText += gridView1_CustomColumnDisplayText;

            // Adds one empty row so the grid shows a line before any symbols are set; its SYMBOL
            // is null, so GetSymbols skips it and GetSelectedSymbol returns an empty string for
            // it.
            _dataSet.UnderlierTicker.AddUnderlierTickerRow(_dataSet.UnderlierTicker.NewUnderlierTickerRow());

            _Helper = new GridRadioGroupColumnHelper(gridView1, "colSelect");
            _Helper.SelectedRowChanged += _Helper_SelectedRowChanged;
            _hotTrackCell = new Utils.HotTrackCellHelper(gridView1);
        }

        /// <summary>
        /// Replaces the position cell text with the markup built by GetRowPositionText;
        /// ri_bePosition has HTML drawing on, so the color tags render.
        /// </summary>
        void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            var view = (GridView)sender;
            if (e.Column.FieldName == this.colPosition.FieldName)
            {
                // The event gives a data source index, so it is turned into a row handle; invalid
                // handles keep the default text.
                int rHandle = view.GetRowHandle(e.ListSourceRowIndex);
                if (!view.IsValidRowHandle(rHandle))
                    return;

                string symbol = getSymbolAt(rHandle);
                e.DisplayText = GetRowPositionText(symbol);
            }
        }

        /// <summary>
        /// True only with several symbols while a single-symbol filter is active, which is when
        /// ShowAllSymbols has something to undo.
        /// </summary>
        public bool CanShowAllSymbols()
        {
            return GetSymbols().Length > 1 && isSymbolFilterSet();
        }

        /// <summary>
        /// Clears the filter, refreshes the radio column's visibility for the new row count and
        /// tells the host with an empty symbol.
        /// </summary>
        public void ShowAllSymbols()
        {
            setSymbolFilter("");
            SetColumnsVisibility();
            if (SwitchToSymbol != null)
            {
                SwitchToSymbol(this, "");
            }
        }

        /// <summary>
        /// Needs several symbols, no filter yet and a checked row; with one symbol there is nothing
        /// to narrow.
        /// </summary>
        public bool CanShowSelectedSymbol()
        {
            return GetSymbols().Length > 1 && !isSymbolFilterSet() && !string.IsNullOrEmpty(GetSelectedSymbol());
        }

        /// <summary>
        /// Filters to the checked symbol; after filtering one row remains, so SetColumnsVisibility
        /// hides the radio column.
        /// </summary>
        public void ShowSelectedSymbol()
        {
            setSymbolFilter(GetSelectedSymbol());
            SetColumnsVisibility();
            if (SwitchToSymbol != null)
            {
                SwitchToSymbol(this, GetSelectedSymbol());
            }
        }

        /// <summary>
        /// Stores the instruments source and position provider even when the instruments source is
        /// null, but then returns before subscribing or building the column manager.
        /// </summary>
        public void Initialize(IInstrumentsDataSet dataSet, IPositionInformationProvider posProvider)
        {
            this.instrumentsDataSet = dataSet;
            _posProvider = posProvider;
            if (instrumentsDataSet == null)
                return;

            _calc.SpreadTick += _calc_SpreadTick;
            _columnManager = new UnderlierContolColumnManager(gridView1, new UnderlierControlGridCustomization(this, gridView1, HelpConstants.ActivePanelEnum.UnderlierPanel), _calc, _dataSet);
            // The pairs give the description and position columns relative widths of 2.5 and 0.7
            // for the column manager's layout.
            _columnManager.RelativeWithList.Add(new Tuple<GridColumn, double>(colDescription, 2.5));
            _columnManager.RelativeWithList.Add(new Tuple<GridColumn, double>(colPosition, 0.7));
            _columnManager.InitDefaultLayout();
        }

        /// <summary>
        /// Sets the cursor to its own current coordinates.
        /// </summary>
        public void ApplicationKeyEvent(object sender, KeyEventArgs e)
        {
            Cursor.Position = new Point(Cursor.Position.X, Cursor.Position.Y);
        }

        /// <summary>
        /// A position cell is closable only for a real row whose symbol has a non-aggregate
        /// position; aggregate totals cannot be closed from here. Needs the provider set by
        /// Initialize.
        /// </summary>
        public bool CanClosePosition(int RowHandle, GridColumn col)
        {
            if (RowHandle < 0 || col == null) return false;
            if (col.FieldName != this.colPosition.FieldName) return false;
            string symbol = getSymbolAt(RowHandle);
            if (string.IsNullOrEmpty(symbol)) return false;
            PositionQuantity qnty = _posProvider.GetPositionQuantity(symbol);
            return qnty.HasValue && (!qnty.Aggregate);
        }

        public bool CanDoublePosition(int RowHandle, GridColumn col)
        {
            return CanClosePosition(RowHandle, col);
        }

        public bool CanAnalyzePosition(int RowHandle, GridColumn col)
        {
            return CanClosePosition(RowHandle, col);
        }

        /// <summary>
        /// Builds the position cell text from short plus long quantity. Aggregate example: short -3
        /// and long 5 give 2, shown as "+2 (total)"; zero or less shows the plain number.
        /// Non-aggregate: a negative size is shown in white bold on the sell color, a positive one
        /// with a plus sign on the buy color, and zero as " 0 ". Missing symbol or no position
        /// gives an empty string.
        /// </summary>
        private string GetRowPositionText(string symbol)
        {
            string rowPos = "";
            if (string.IsNullOrEmpty(symbol))
            {
                return rowPos;
            }

            var qnty = _posProvider.GetPositionQuantity(symbol);
            if (!qnty.HasValue)
            {
                return rowPos;
            }

            int positionSize = qnty.ShortQuantity + qnty.LongQuantity;
            if (qnty.Aggregate)
            {
                if (positionSize <= 0)
                {
                    rowPos = string.Format("{0} (total) ", positionSize);
                }
                else if (positionSize > 0)
                {
                    rowPos = string.Format("+{0} (total)", positionSize);
                }
            }
            else
            {
                if (positionSize < 0)
                {
                    rowPos = string.Format("<backcolor={0}><color=255, 255, 255><b> {1} </b></color></backcolor>", 
                        ColorTranslator.ToHtml(Constants.SellColor), positionSize);
                }
                else if (positionSize > 0)
                {
                    rowPos = string.Format("<backcolor={0}><color=255, 255, 255><b> +{1} </b></color></backcolor>", 
                        ColorTranslator.ToHtml(Constants.BuyColor), positionSize);
                }
                else
                {
                    rowPos = string.Format(" {0} ", positionSize);
                }
            }
            return rowPos;
        }

        /// <summary>
        /// Asks the view info for the height it would need with an unbounded area, so the host can
        /// size the control to fit every row; BeginUpdate and EndUpdate bracket the measurement.
        /// </summary>
        public int GetPreferredHeight()
        {
            GridViewInfo vinfo = gridView1.GetViewInfo() as GridViewInfo;
            gridControl1.BeginUpdate();
            int result = vinfo.CalcRealViewHeight(new Rectangle(0, 0, int.MaxValue, int.MaxValue), true);
            gridControl1.EndUpdate();
            return result;
        }

        /// <summary>
        /// Reads the whole table, not the filtered view, and skips rows with null or empty SYMBOL,
        /// such as the placeholder row.
        /// </summary>
        public string[] GetSymbols()
        {
            return _dataSet.UnderlierTicker
                                  .Where(r => !r.IsSYMBOLNull() && !string.IsNullOrEmpty(r.SYMBOL))
                                  .Select(r => r.SYMBOL)
                                  .ToArray();
        }

        /// <summary>
        /// Rebuilds the rows and the calculator's spreads together. Symbols the instruments source
        /// does not know are skipped, and id advances only for added rows, so spread ids match
        /// table row order: for A, an unknown X, then B, rows are A=0 and B=1, and spreads get ids
        /// 0 and 1.
        /// </summary>
        public void SetSymbols(string[] symbols)
        {
            _dataSet.UnderlierTicker.Clear();
            _calc.RemoveAllSpreads();
            int id = 0;
            foreach (var symbol in symbols)
            {
                var instrument = instrumentsDataSet.Instruments.BySymbol(symbol);
                if (instrument == null) continue;
                var r = _dataSet.UnderlierTicker.NewUnderlierTickerRow();
                // The row is added to the table before its fields are set.
                _dataSet.UnderlierTicker.AddUnderlierTickerRow(r);
                r.DISPLAYSYMBOL = InstrumentHelper.DisplaySymbol(instrument);
                r.SYMBOL = instrument.Symbol.Value;
                r.UDESCRIPTION = InstrumentHelper.DisplayDescription(instrument);
                // A null Expiration is stored as DBNull so the date column shows nothing.
                r.Expiration = instrument.Expiration.Empty ? (object)DBNull.Value : instrument.Expiration.Value;

                var spr = new Spread(id);
                ISpreadLeg leg = new Spread.Leg(instrument, 1);
                spr.Legs.Add(leg);
                _calc.AddSpread(spr);
                id++;
            }
            // New symbols always start unfiltered.
            setSymbolFilter("");
            SetColumnsVisibility();
            // With several rows nothing is checked, so the user must pick one; with one row or
            // none, handle 0 is checked.
            _Helper.CheckedRowHandle = gridView1.RowCount > 1 ? -1 : 0;
            if (CurrentSymbolChanged != null)
            {
                CurrentSymbolChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// With exactly one row that row counts as selected whatever the helper holds; otherwise -1
        /// from the helper means no selection and gives an empty string.
        /// </summary>
        public string GetSelectedSymbol()
        {
            int rowHandle = gridView1.RowCount == 1 ? 0 : (int)_Helper.CheckedRowHandle;
            if (rowHandle == -1)
            {
                return "";
            }
            else
            {
                return getSymbolAt(rowHandle);
            }
        }

        /// <summary>
        /// Symbols not among the visible rows leave the current selection as it is.
        /// </summary>
        public void SetSelectedSymbol(string symbol)
        {
            int rowHandle = getRowHandle(symbol);
            if (rowHandle == -1)
            {
                return;
            }
            else
            {
                _Helper.CheckedRowHandle = rowHandle;
            }
        }

        /// <summary>
        /// Builds a DataView row filter of the form [symbol column] = 'value', doubling single
        /// quotes so a symbol such as O'X becomes 'O''X'; an empty value clears the filter. The
        /// grid is then bound straight to the table's DefaultView instead of the data member, so
        /// the filter shows in the grid.
        /// </summary>
        private void setSymbolFilter(string underlying)
        {
            gridView1.BeginUpdate();
            try
            {
                string filter = "";
                if (!string.IsNullOrEmpty(underlying))
                {
                    filter = string.Format("[{0}] = '{1}'", _dataSet.UnderlierTicker.SYMBOLColumn.ColumnName, underlying.Replace("'", "''"));
                }
                var dview = _dataSet.UnderlierTicker.DefaultView;
                dview.RowFilter = filter;

                this.gridControl1.DataMember = "";
                this.gridControl1.DataSource = dview;
            }
            finally
            {
                gridView1.EndUpdate();
            }
        }

        /// <summary>
        /// The filter is set only through setSymbolFilter, so a non-empty RowFilter means a single
        /// symbol is shown.
        /// </summary>
        private bool isSymbolFilterSet()
        {
            return !string.IsNullOrEmpty(_dataSet.UnderlierTicker.DefaultView.RowFilter);
        }

        /// <summary>
        /// Returns an empty string for any handle without a typed row or with a null SYMBOL.
        /// </summary>
        private string getSymbolAt(int rowHandle)
        {
            var r = gridView1.GetDataRow(rowHandle) as UnderlierTickerControlDataSet.UnderlierTickerRow;
            return r == null || r.IsSYMBOLNull() ? "" : r.SYMBOL;
        }

        /// <summary>
        /// Scans visible rows 0 to RowCount-1, treating each index as a row handle, and returns the
        /// first match or -1.
        /// </summary>
        private int getRowHandle(string symbol)
        {
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                if (getSymbolAt(i) == symbol)
                {
                    return i;
                }
            }
            return -1;
        }

        void _Helper_SelectedRowChanged(object sender, EventArgs e)
        {
            if (CurrentSymbolChanged != null)
            {
                CurrentSymbolChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// The radio selection column is shown only when more than one row is visible.
        /// </summary>
        private void SetColumnsVisibility()
        {
            this._Helper.GetRadioGroupColumn().Visible = gridView1.RowCount > 1;
        }

        /// <summary>
        /// Adds one computed row height per requested row, then the group panel, the column header
        /// when shown, and the footer.
        /// </summary>
        private static int CalcBestGridHeight(GridView view, int rowNumber)
        {
            GridViewInfo info = view.GetViewInfo() as GridViewInfo;
            int rowHeights = 0;
            for (int i = 0; i < rowNumber; i++)
            {
                int rowHandle = view.GetVisibleRowHandle(i);
                rowHeights = rowHeights + info.CalcRowHeight(info.GInfo.Graphics, 0, 0, 0);
            }

            int colHeader = view.OptionsView.ShowColumnHeaders ? info.ViewRects.ColumnPanel.Height : 0;
            return rowHeights + info.ViewRects.GroupPanel.Height + colHeader + info.ViewRects.Footer.Height;
        }

        /// <summary>
        /// Re-applies radio column visibility after the manager resets columns, since the layout
        /// may have changed it.
        /// </summary>
        public void RestoreDefaultLayout()
        {
            if (_columnManager != null)
            {
                _columnManager.RestoreDefaultLayout();
            }
            SetColumnsVisibility();
        }

        public void SaveLayout(string file)
        {
            if (_columnManager != null)
            {
                _columnManager.SaveLayout(file);
            }
        }

        public void RestoreLayout(string file)
        {
            if (_columnManager != null)
            {
                _columnManager.RestoreLayout(file);
            }
            SetColumnsVisibility();
        }

        public IDXMenuManager MenuManager
        {
            get { return gridControl1.MenuManager; }
            set { gridControl1.MenuManager = value; }
        }

        /// <summary>
        /// Writes a calculator tick into the table row whose index is the tick's Tag; SetSymbols
        /// numbers spreads 0, 1, 2 in row order. The table is indexed directly, so a view filter
        /// does not shift the row. Only fields that exist as table columns are copied, and the
        /// whole NVP object is stored so RowCellStyle can read its colors. Failures are only
        /// logged.
        /// </summary>
        void _calc_SpreadTick(DataTickEventArgs e)
        {
            if (this._dataSet.UnderlierTicker.Rows.Count == 0)
                return;
            try
            {
                int row = (int)e.Tag;
                if (this._dataSet.UnderlierTicker.Rows.Count <= row)
                    return;
                var udrw = this._dataSet.UnderlierTicker[row];
                foreach (var nvp in e.Values)
                {
                    if (_dataSet.UnderlierTicker.Columns.Contains(nvp.Field))
                    {
                        udrw[nvp.Field] = nvp;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.For(this).Debug("Exception Updaiting underlying row.", ex);
            }
        }

        private void UnderlyingView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is GridView))
                return;

            // Bid text takes the sell color and ask text the buy color; an NVP cell value can then
            // override both colors.
            var brightness = e.Appearance.BackColor.GetBrightness();

            if (IsBidColumn(e.Column))
            {
                e.Appearance.ForeColor = Constants.SellColor;
            }
            else if (IsAskColumn(e.Column))
            {
                e.Appearance.ForeColor = Constants.BuyColor;
            }

            NVP nvp = e.CellValue as NVP;
            if (nvp != null)
            {
                if (nvp.UseBackColor)
                {
                    e.Appearance.BackColor = nvp.BackColor;
                }
                else
                {
                    // Turning UseBackColor off lets the cell fall back to the view's default
                    // instead of keeping the appearance color.
                    e.Appearance.Options.UseBackColor = false;
                }

                if (nvp.UseForeColor)
                {
                    e.Appearance.ForeColor = nvp.ForeColor;
                }
                else
                {
                    e.Appearance.Options.UseForeColor = false;
                }
            }

        }

        /// <summary>
        /// Updates the hot-tracked cell and shows the hint at once on every move, rather than
        /// waiting for the tooltip controller's own timing.
        /// </summary>
        private void UnderlyingViewMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            if (view == null)
                return;
            GridHitInfo hitInfo = view.CalcHitInfo(e.X, e.Y);
            SetTrack(hitInfo);
            var tip = GetToolTipInfo(hitInfo);
            // GetToolTipInfo can return null for a position cell with no real position.
            toolTipController1.ShowHint(tip);
        }

        /// <summary>
        /// Handles only left clicks on rows backed by a DataRowView. Ctrl alone always raises
        /// SpreadClick. In Trade mode a closable position cell closes, bid or ask sends an order,
        /// and anything else raises SpreadClick. In Analyze mode a closable position cell analyzes
        /// the closing trade and anything else raises SpreadClick.
        /// </summary>
        private void GridView1RowCellClick(object sender, RowCellClickEventArgs e)
        {
            var view = sender as GridView;
            if (view == null)
                return;
            var row = view.GetRow(e.RowHandle);
            if (!(row is DataRowView))
                return;

            if (e.Button != MouseButtons.Left)
                return;

            if (Control.ModifierKeys == Keys.Control)
            {
                RaiseSpreadClick(e.RowHandle, e.Column, Keys.Control);
            }
            else if (this.LeftClickAction == ClickAction.Trade)
            {
                if (this.CanClosePosition(e.RowHandle, e.Column))
                {
                    RaiseClosePosition(e.Column, e.RowHandle, Control.ModifierKeys);
                }
                else if (CanTrade(view, e.Column))
                {
                    RaiseSendOrder(e.Column, e.RowHandle, Control.ModifierKeys);
                }
                else
                {
                    RaiseSpreadClick(e.RowHandle, e.Column, Control.ModifierKeys);
                }
            }
            else if (LeftClickAction == ClickAction.Analyze)
            {
                if (CanAnalyzePosition(e.RowHandle, e.Column))
                {
                    RaiseAnalyzeClosingTrade(e.Column, e.RowHandle, Control.ModifierKeys);
                }
                else
                {
                    RaiseSpreadClick(e.RowHandle, e.Column, Control.ModifierKeys);
                }
            }
        }

        /// <summary>
        /// Starts from the long one-leg spread and, for the bid column, inverts it and marks it
        /// Sell; every other column keeps the Buy spread.
        /// </summary>
        private ISpread GetSpread(int RowHandle, GridColumn col)
	    {
		    var ret = this.GetSpreadLong(RowHandle);
		    if (ret == null)
                return null;
		    if (IsBidColumn(col))
		    {
			    SpreadHelper.Invert(ret);
                ret.Side = Side.Sell;
		    }
		    return ret;
	    }

        /// <summary>
        /// Builds a new one-leg spread of quantity 1 on the row's instrument, named as an equity
        /// spread, side Buy and id -1, apart from the numbered spreads held by the calculator.
        /// Returns null when the row, its symbol or its instrument is missing.
        /// </summary>
        private ISpread GetSpreadLong(int RowHandle)
	    {
            var row = gridView1.GetDataRow(RowHandle) as UnderlierTickerControlDataSet.UnderlierTickerRow;
            if (row == null || row.IsSYMBOLNull())
                return null;
            var instrument = instrumentsDataSet.Instruments.BySymbol(row.SYMBOL);
            if (instrument == null)
                return null;

		    var ret = new Spread();
            ret.Name = new MarketDataEngine.StandardSpreads.Equity().SpreadName;
            ret.Legs.Add(new Spread.Leg(instrument, 1));
            ret.Side = Side.Buy;
            ret.SpreadID = -1;
            return ret;
	    }

        public bool IsBidColumn(GridColumn col)
        {
            return col == null ? false : col.FieldName == _dataSet.UnderlierTicker.BidColumn.ColumnName;
        }

        public bool IsAskColumn(GridColumn col)
        {
            return col == null ? false : col.FieldName == _dataSet.UnderlierTicker.AskColumn.ColumnName;
        }

        private bool IsPositionColumn(GridColumn col)
        {
            return col == null ? false : col.FieldName == this.colPosition.FieldName;
        }

        /// <summary>
        /// Only bid and ask cells can trade, and only while at least one symbol is loaded.
        /// </summary>
        public bool CanTrade(GridView view, GridColumn col)
	    {
            return view != null && col != null && !IsEmpty() && (IsBidColumn(col) || IsAskColumn(col));
	    }

        public bool IsEmpty()
        {
            return GetSymbols().Length == 0;
        }

        /// <summary>
        /// Cells other than bid and ask send the spread with Side.None. The event arguments carry
        /// the modifier keys read at the moment of the call.
        /// </summary>
        public void RaiseSpreadClick(int RowHandle, GridColumn col, Keys keys)
        {
            if (SpreadClick == null)
                return;
            ISpread spr = GetSpread(RowHandle, col);
            if (spr == null) return;
            if (!IsBidColumn(col) && !IsAskColumn(col))
                spr.Side = Side.None;

            var args = new SpreadClickEventArgs(spr, Control.ModifierKeys, true);
		    SpreadClick(this, args);
	    }

        public void RaiseSendOrder(GridColumn col, int RowHandle, Keys keys)
	    {
		    if (this.SendOrder == null)
			    return;
		    var spr = this.GetSpread(RowHandle, col);
		    if (spr == null)
			    return;
            RaiseSendOrder(spr, keys);
	    }

        /// <summary>
        /// Sends a ready-made spread; the right-click Buy and Sell paths use this overload.
        /// </summary>
        public void RaiseSendOrder(ISpread spread, Keys keys)
        {
            if (SendOrder != null)
                SendOrder(this, new SpreadClickEventArgs(spread, keys, true));
        }

        /// <summary>
        /// Needs a ClosePosition handler and a real position spread with at least one leg.
        /// </summary>
        public void RaiseClosePosition(GridColumn col, int RowHandle, Keys keys)
	    {
		    if (this.ClosePosition == null)
			    return;
            var spr = GetRealPositionSpread(RowHandle, col);
		    if (spr == null)
			    return;
            if (spr.Legs.Count == 0)
                return;
            ClosePosition(this, new RealPositionEventArgs(spr, keys));
	    }

        /// <summary>
        /// Builds a new Spread from the real position spread and sends it as an order.
        /// </summary>
        public void RaiseDoublePosition(GridColumn col, int RowHandle, Keys keys)
        {
            if (SendOrder == null)
                return;
            RealPositionSpread spr = GetRealPositionSpread(RowHandle, col);
            if (spr == null) return;
            var newSpread = new Spread((ISpread)spr);
            SendOrder(this, new SpreadClickEventArgs(newSpread, keys, false));
        }

        /// <summary>
        /// Inverts the real position and clears its id before raising SpreadClick, so the host
        /// analyzes the trade that would close it.
        /// </summary>
        public void RaiseAnalyzeClosingTrade(GridColumn col, int RowHandle, Keys keys)
	    {
		    if (this.SpreadClick == null)
			    return;
		    var spr = GetRealPositionSpread(RowHandle, col);
		    if (spr == null)
			    return;
            spr.SpreadID = -1;
            SpreadHelper.Invert(spr);
		    SpreadClick(this, new SpreadClickEventArgs(spr, Control.ModifierKeys, false));
	    }

        /// <summary>
        /// Same as the closing-trade analysis but without inverting, so the position is analyzed as
        /// it stands.
        /// </summary>
        public void RaiseAnalyzeDuplicateTrade(GridColumn col, int RowHandle, Keys keys)
        {
            if (SpreadClick == null)
                return;
            var spr = GetRealPositionSpread(RowHandle, col);
            if (spr == null) return;
            spr.SpreadID = -1;
            SpreadClick(this, new SpreadClickEventArgs(spr, Control.ModifierKeys, false));
        }

        /// <summary>
        /// Asks the position provider to turn the cell's spread into the real held position; a bid
        /// column starts from the inverted spread. Returns null when nothing comes back or it has
        /// no legs, and otherwise sets the side from the legs.
        /// </summary>
        private RealPositionSpread GetRealPositionSpread(int RowHandle, GridColumn col)
        {
            var r = this.GetSpread(RowHandle, col);
            if (r == null) return null;
            var spr = this._posProvider.CreateRealSpread(r);
            if (spr == null) return null;
            if (spr.Legs.Count == 0) return null;
            spr.Side = SpreadHelper.GetSpreadSide(spr);
            return spr;
        }

        /// <summary>
        /// A column has a properties dialog only when a calculator handler has the same field name
        /// and reports editable properties.
        /// </summary>
        internal bool ColumnHasEditableProperties(GridColumn col)
        {
            if (col == null)
                return false;

            HandlerBase hndlr = DataCalculator.Handlers.FirstOrDefault(x => x.FieldName == col.FieldName);
            return hndlr != null && hndlr.HasEditableProperties();
        }

        internal void ShowColumnProperties(GridColumn col)
        {
            if (col == null)
                return;

            // When no handler matches, the dialog opens with nothing selected. On OK the column
            // caption is copied from the handler and the calculator's settings are serialized.
            FormatIndicatorForm dlg = new FormatIndicatorForm();
            HandlerBase hndlr = DataCalculator.Handlers.FirstOrDefault(x => x.FieldName == col.FieldName);
            if (hndlr != null)
                dlg.SelectedObject = hndlr;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                col.Caption = hndlr.Caption;
                DataCalculator.Serialize();
            }
        }
        
        /// <summary>
        /// Supplies hints only for data cells of this grid's view; empty rows and headers get none.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, 
            DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridControl1)
                return;

            var view = gridControl1.GetViewAt(e.ControlMousePosition) as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
                return;

            GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
            if (info.HitTest == GridHitTest.EmptyRow)
                return;
            if (!info.InRowCell)
                return;
            
            e.Info = this.GetToolTipInfo(info);
        }

        /// <summary>
        /// The hint object key includes the current modifier keys, so pressing or releasing a key
        /// gives a new key for the same cell. Bid and ask text depends on LeftClickAction, position
        /// cells say Close only when a real position exists and return null otherwise, and other
        /// cells get empty text.
        /// </summary>
        private ToolTipControlInfo GetToolTipInfo(GridHitInfo hitInfo)
        {
            var keys = Control.ModifierKeys;
            var ret = new ToolTipControlInfo(new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell" + keys), "");
            ret.ImmediateToolTip = true;
            ret.AllowHtmlText = DefaultBoolean.True;
            ret.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            if (IsBidColumn(hitInfo.Column))
            {
                if (this.LeftClickAction == ClickAction.Analyze)
                {
                    ret.Text = "Analyze Sell";
                }
                else if (this.LeftClickAction == ClickAction.Trade)
                {
                    ret.Text = "Sell";
                }
            }
            else if (IsAskColumn(hitInfo.Column))
            {
                if (this.LeftClickAction == ClickAction.Analyze)
                {
                    ret.Text = "Analyze Buy";
                }
                else if (this.LeftClickAction == ClickAction.Trade)
                {
                    ret.Text = "Buy";
                }
            }
            else if (IsPositionColumn(hitInfo.Column))
            {
                var spr = GetRealPositionSpread(hitInfo.RowHandle, hitInfo.Column);
                if (spr == null)
                    return null;
                ret.Text = "Close";
            }
            return ret;
        }

        /// <summary>
        /// Hot-tracks only cells a click can act on: bid, ask and closable position cells; any
        /// other spot clears the tracking.
        /// </summary>
        private void SetTrack(GridHitInfo hitInfo)
        {
            if ((hitInfo.InRowCell && IsBidColumn(hitInfo.Column)) || 
                (hitInfo.InRowCell && IsAskColumn(hitInfo.Column)) ||
                (hitInfo.InRowCell && this.CanClosePosition(hitInfo.RowHandle, hitInfo.Column)))
            {
                _hotTrackCell.TrackCell(hitInfo.RowHandle, hitInfo.Column);
            }
            else
            {
                _hotTrackCell.Reset();
            }
        }

        public void RaiseSpreadClick(ISpread spread, Keys keys)
        {
            if (SpreadClick != null)
                SpreadClick(this, new SpreadClickEventArgs(spread, Control.ModifierKeys, true));
        }

        /// <summary>
        /// Menu Buy and Sell send an order, or raise SpreadClick for analysis when Ctrl is held;
        /// Sell inverts the long spread first. The Analyze entries always raise SpreadClick.
        /// Position entries go to the same raisers as clicks, with no modifier keys.
        /// </summary>
        public void OnRightClickMenu(RightClickMenuAction a, int row, GridColumn col)
        {
            switch (a)
            {
                case RightClickMenuAction.Buy:
		            var spread_b = GetSpreadLong(row);
                    if (spread_b == null)
                        return;
                    if (Control.ModifierKeys == Keys.Control)
                        RaiseSpreadClick(spread_b, Keys.Control);
                    else
                        RaiseSendOrder(spread_b, Control.ModifierKeys);
                    break;
                case RightClickMenuAction.Sell:
		            var spread_s = GetSpreadLong(row);
                    if (spread_s == null)
                        return;
                    SpreadHelper.Invert(spread_s);
                    spread_s.Side = Side.Sell;
                    if (Control.ModifierKeys == Keys.Control)
                        RaiseSpreadClick(spread_s, Keys.Control);
                    else
                        RaiseSendOrder(spread_s, Control.ModifierKeys);
                    break;
                case RightClickMenuAction.AnalyzeBuy:
		            var aspread_b = GetSpreadLong(row);
                    if (aspread_b == null)
                        return;
				    RaiseSpreadClick(aspread_b, Keys.None);
                    break;
                case RightClickMenuAction.AnalyzeSell:
		            var aspread_s = GetSpreadLong(row);
                    if (aspread_s == null)
                        return;
                    SpreadHelper.Invert(aspread_s);
                    aspread_s.Side = Side.Sell;
				    RaiseSpreadClick(aspread_s, Keys.None);
                    break;
                case RightClickMenuAction.Help:
                    // Posts the help request to the host window without waiting for it to be
                    // handled; the handle is IntPtr.Zero when no column manager exists.
                    AnalyzerInterface.Utils.NativeInterops.PostMessage(AppWindowHandle, HelpHelper.WM_RIGHTCLICK_HELP,
                        new IntPtr(71000), IntPtr.Zero);
                    break;
                case RightClickMenuAction.ClosePosition:
                    this.RaiseClosePosition(col, row, Keys.None);
                    break;
                case RightClickMenuAction.AnalyzeClosingTrade:
                    this.RaiseAnalyzeClosingTrade(col, row, Keys.None);
                    break;
                case RightClickMenuAction.AnalyzeDuplicateTrade:
                    this.RaiseAnalyzeDuplicateTrade(col, row, Keys.None);
                    break;
            }
        }
    }
}
