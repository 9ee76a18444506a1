/*
 * Shows orders from the Orders table of an OXDataSet in a master grid, with each order's legs in a
 * nested detail view, and turns the grid's menu and button actions into events that the host
 * handles. After construction, Initialize must supply the data sets; SetDisplayAccountFilter then
 * rebinds the grid to a filtered DataView while keeping which groups are expanded. Column width,
 * order and visibility changes in the master view are copied to the legs view through a
 * position-based column map, so the legs line up under their parent columns. Horizontal scrolling
 * is mirrored the same way. Cancel, replace, duplicate and similar actions read the focused row
 * and raise events whose handlers do the actual work.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MarketDataEngine;
using OXDoc;
using EvleLin.Controls;
using EvleLin.Controls.FormatIndicatorControl;
using EvleLin.Controls.OrderControl;
using EvleLin.Controls.RealPositionsControl;
using EvleLin.Properties;
using OrderEntryControls;
using AnalyzerInterface;
using OrdersRow = OXDoc.OXDataSet.OrdersRow;
using Order_LegsRow = OXDoc.OXDataSet.Order_LegsRow;
namespace EvleLin
{
    public partial class OrderListControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Declarations
        #region Fields
        /// <summary>
        /// When true, SyncColumns returns at once. Layout loads set it so the many column events
        /// they fire don't each trigger a partial sync; one sync follows afterwards.
        /// </summary>
        private bool _disableColumnSynch;
        /// <summary>
        /// Instrument lookup by symbol, used by GetSpread and GetSessionEndTime; it stays null
        /// until Initialize runs.
        /// </summary>
        private IInstrumentsDataSet _instrumentsDataSet;
        private GridColumnManager _columnManager;
        /// <summary>
        /// Builds the row and header popup menus for the master view; its add and remove column
        /// events lead to SyncColumns.
        /// </summary>
        private readonly OrderListMenuHandler _orderMenuHandler;
        /// <summary>
        /// Source of the Orders rows; SetFilter reads it, so Initialize must run before any account
        /// filter is applied.
        /// </summary>
        private OXDataSet _oxDataSet;
        /// <summary>
        /// Set once the Received group has been auto-expanded. Nothing here clears it, so the
        /// automatic expansion happens at most once for the control's lifetime.
        /// </summary>
        private bool _receivedRowExpanded;
        /// <summary>
        /// Saves and restores group expansion around each rebind in SetFilter, so changing the
        /// filter doesn't collapse the user's groups.
        /// </summary>
        private GridViewExpansionStateHelper _expansionHelper;
        #endregion

        /// <summary>
        /// Supplies the column handlers that ColumnHasEditableProperties and ShowColumnProperties
        /// look up by field name; it must be assigned before those are called.
        /// </summary>
        private MarketDataEngine.MarketDataSpreadCalculator _calc;
        /// <summary>
        /// Popup menu handler for the legs detail view; it is kept here only as a reference.
        /// </summary>
        private OrderListControlLegMenuHandler _legActionMenu;

        #region Methods
        /// <summary>
        /// Datasource of Spreads calculator
        /// </summary>
        public MarketDataSpreadCalculator DataCalculator
        {
            get { return _calc; }
            set
            {
                // Only the field is updated. The column manager built in the constructor got the
                // value the property had at that moment, not a later assignment.
                _calc = value;
            }
        }

        /// <summary>
        /// Hanlde of parent window.
        /// Used for Column Customization dialog to set window properties.
        /// </summary>
        public IntPtr AppWindowHandle
        {
            set
            {
                // The column manager exists from the constructor onward, so this guard only
                // matters if the property is set during construction.
                if (_columnManager != null)
                {
                    _columnManager.AppWindowHandle = value;
                }
            }
        }

        /// <summary>
        /// Applies the display formats at run time over the designer values. Both expiration
        /// columns take their format string from the shared constants rather than the hard-coded
        /// designer format.
        /// </summary>
        private void SetFormats()
        {
            this.LegExpDate.DisplayFormat.FormatString = AnalyzerInterface.Constants.ExpirationFormat;
            this.Enterted.DisplayFormat.FormatString = "G";
            this.FilledPrice.DisplayFormat.FormatString = "0.0000";
            this.ExpDate.DisplayFormat.FormatString = AnalyzerInterface.Constants.ExpirationFormat;
        }
        #endregion
        #endregion

        // main grid <-> legs grid columns relation
        private System.Collections.Generic.Dictionary<string, GridColumn> _dicCloumnRelations = new System.Collections.Generic.Dictionary<string, GridColumn>();

        /// <summary>
        /// The value "ALL" (or null) means no account filter; any other value keeps only orders
        /// whose Account equals it exactly.
        /// </summary>
        private string _accountFilter = "ALL";
        /// <summary>
        /// Order matters here. RememberColumnRelations must run before any handler that calls
        /// SyncColumns can fire, because the sync depends on the column map being filled.
        /// </summary>
        public OrderListControl()
        {
            InitializeComponent();
            // Builds a bold copy of the header font. UseFont must be set as well, or the grid
            // ignores the assigned font.
            this._orderView.Appearance.HeaderPanel.Font = new Font(this._orderView.Appearance.HeaderPanel.Font, this._orderView.Appearance.HeaderPanel.Font.Style | FontStyle.Bold);
            this._orderView.Appearance.HeaderPanel.Options.UseFont = true;

            SetFormats();

            RememberColumnRelations();

            // The menu handler is created before the column manager because the manager takes it
            // as a constructor argument.
            _orderMenuHandler = new OrderListMenuHandler(_orderView, this);
            _orderMenuHandler.OnAddColumn += _orderMenuHandler_OnAddColumn;
            _orderMenuHandler.OnRemoveColumn += _orderMenuHandler_OnRemoveColumn;
            _legActionMenu = new OrderListControlLegMenuHandler(OrderLegsView, this);
            // The column manager receives DataCalculator as it is at this point. Assigning the
            // property later doesn't pass the new value to it.
            _columnManager = new GridColumnManager(_orderView, _orderMenuHandler, DataCalculator);

            // Prepare column button
            var buttonHeader = new ColumnHeaderButton(action, new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
            {
                Image = ColorHelper.MakeTransparentByTopLeft(Resources.All1)
            });
            // Button's click event handler puts menu
            buttonHeader.ButtonClick += headerButton_ButtonClick;

            // The expansion helper must exist before SetFilter is called, since SetFilter uses it
            // on every rebind.
            _expansionHelper = new GridViewExpansionStateHelper(_orderView);
            //Button for opening orderAction menu
            ri_orderAction.ButtonClick += ri_orderAction_ButtonClick;

            // Adjusts the Id column's minimum width whenever a detail view opens, so the indented
            // leg rows still fit under it.
            _orderView.MasterRowExpanded += OrderViewMasterRowExpanded;
            _orderView.ShowFilterPopupListBox += OrderViewShowFilterPopupListBox;

            // Every change to column layout in the master view, such as width, position, grouping
            // or add/remove, ends up in SyncColumns. This keeps the legs view aligned.
            _orderView.ColumnChanged += OrderViewColumnChanged;
            _orderView.ColumnPositionChanged += OrderViewColumnPositionChanged;
            _orderView.ColumnWidthChanged += OrderViewColumnWidthChanged;
            _orderView.EndGrouping += OrderViewEndGrouping;
            _orderView.RowCellStyle += _orderView_RowCellStyle;
            _orderView.RowCountChanged += _orderView_RowCountChanged;
            // A resize can shift the master view's horizontal offset without raising
            // LeftCoordChanged; this handler catches that case.
            _gridControl1.ClientSizeChanged += GridControlClientSizeChanged;

            // Supplies the values for the unbound Advanced, Duration and OrderType columns.
            _orderView.CustomUnboundColumnData += _orderView_CustomUnboundColumnData;
        }


        /// <summary>
        /// The value is stored before SetFilter runs, so the new filter applies to this rebind and
        /// to any later one.
        /// </summary>
        public void SetDisplayAccountFilter(string account)
        {
            _accountFilter = account;

            SetFilter();

        }

        private void SetFilter()
        {
            // Expansion is saved before the data source is replaced, because replacing it rebuilds
            // the group rows.
            _expansionHelper.SaveExpansionViewInfo(this.Status);
            try
            {
                // The filter is applied with LINQ over the table rows, and AsDataView turns the
                // result back into a bindable DataView.
                var rows = _oxDataSet.Orders.AsEnumerable();

                if (_accountFilter != null && _accountFilter != "ALL")
                    rows = rows.Where(or => or.Account == _accountFilter);

                DataView dv = rows.AsDataView();
                // DataMember is cleared because the source changes from a DataSet table to a
                // standalone DataView.
                _gridControl1.DataMember = "";
                _gridControl1.DataSource = dv;
            }
            catch (Exception)
            {
            }
            // Expansion is restored even when the rebind failed. An exception in the try block,
            // for example when Initialize has not yet set _oxDataSet, is caught, and the grid
            // keeps its previous source.
            _expansionHelper.LoadExpansionViewInfo(this.Status);
        }

        #region EventHandlers
        /// <summary>
        /// Row counts change as data loads. The check repeats on each change until the Received
        /// group has appeared and been expanded once.
        /// </summary>
        void _orderView_RowCountChanged(object sender, EventArgs e)
        {
            if (!_receivedRowExpanded)
            {
                _receivedRowExpanded = ExpandReceivedGroupRow();
            }
        }

        /// <summary>
        /// Expand 'Received' Group Row.
        /// Returns true if row was found and expanded, false otherwise.
        /// </summary>
        private bool ExpandReceivedGroupRow()
        {
            // Group row handles in a GridView are negative, starting at -1 and counting down. The
            // loop walks them in order until it reaches the first handle that is not valid.
            for (int groupRowHandle = -1; groupRowHandle > Int32.MinValue; groupRowHandle--)
            {
                if (!_orderView.IsValidRowHandle(groupRowHandle)) break;

                // Only collapsed groups are tested, and expanded ones are skipped. The view is
                // grouped by its first sort column, Status, so the first data row of a group shows
                // that group's status.
                if (!_orderView.GetRowExpanded(groupRowHandle))
                {
                    // Maps the group handle to the first data row handle in that group. That row's
                    // Status stands for the whole group.
                    int rowhandle = _orderView.GetDataRowHandleByGroupRowHandle(groupRowHandle);
                    if (_orderView.IsValidRowHandle(rowhandle))
                    {
                        OrdersRow row = GetOrderRow(rowhandle);
                        if (row != null && row.Status == (int)OrderStatusId.Received)
                        {
                            _orderView.SetRowExpanded(groupRowHandle, true);
                            // Returns after expanding the first matching group. Returning true
                            // stops further attempts from RowCountChanged.
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void ShowControlSettingsMenu(Point pt, Control ctl)
        {
            if (_columnManager != null)
            {
                _columnManager.GridCustomization.ShowControlSettingsMenu(pt, ctl);
            }
        }

        /// <summary>
        /// The three unbound columns are told apart by FieldName. Rows that are not DataRowViews
        /// wrapping an OrdersRow leave e.Value unset.
        /// </summary>
        void _orderView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == colAdvanced.FieldName)
            {
                var orow = e.Row as DataRowView;
                if (orow == null) return;
                var or = orow.Row as OrdersRow;
                if (or == null) return;

                // Activation time and condition are nullable columns. Reading them without the
                // Is...Null check would throw, so null is passed when they are empty.
                DateTime? dtActiv = null;
                if (!or.IsActivationTimeNull())
                    dtActiv = or.ActivationTime;
                string condition = null;
                if (!or.IsActivationConditionNull())
                    condition = or.ActivationCondition;

                e.Value = AdvancedOrderOptionsHelper.GetAdvancedOptionsShortDesc(dtActiv,
                    condition);
                return;
            }


            if (e.Column.FieldName == colDuration.FieldName)
            {
                var orow = e.Row as DataRowView;
                if (orow == null) return;
                var or = orow.Row as OrdersRow;
                if (or == null) return;

                e.Value = DurationTag.GetDisplay(or.Duration);
                return;
            }

            if (e.Column.FieldName == colOrderType.FieldName)
            {
                var orow = e.Row as DataRowView;
                if (orow == null) return;
                var or = orow.Row as OrdersRow;
                if (or == null) return;

                e.Value = OrderTypeTag.GetDisplay(or.OrderType);
            }
        }

        /// <summary>
        /// Shows the header popup menu just below the action column's header button, using the left
        /// and bottom of the button's rectangle.
        /// </summary>
        private void headerButton_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GridView curView = _gridControl1.FocusedView as GridView;
            if (curView == null) return;

            var headerButton = (sender as ColumnHeaderButton);
            var buttonInfo = headerButton.GetButtonRect();

            Point pt = new Point(buttonInfo.Left, buttonInfo.Top + buttonInfo.Height);
            _orderMenuHandler.ShowAllButtonPopup(curView, pt);
        }

        /// <summary>
        /// Pairs columns by position: master column i maps to legs column i, keyed by the master
        /// column's FieldName. For example, index 3 pairs Qty with LegQuantity and index 5 pairs
        /// ExpDate with LegExpDate, so both column lists must stay in the same order. If the counts
        /// differ, the map stays empty and SyncColumns stops at its first lookup.
        /// </summary>
        private void RememberColumnRelations()
        {
            if (_orderView.Columns.Count != OrderLegsView.Columns.Count)
                return;

            _dicCloumnRelations.Clear();
            for (int i = 0; i < _orderView.Columns.Count; ++i)
            {
                // Dictionary.Add throws on a repeated key, so the master view's field names must
                // stay unique.
                _dicCloumnRelations.Add(_orderView.Columns[i].FieldName, OrderLegsView.Columns[i]);
            }
        }

        private void ri_orderAction_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GridView curView = _gridControl1.FocusedView as GridView;

            if (curView == null) return;

            // Only the first editor button opens the order menu.
            if (e.Button.Index == 0)
            {
                const int menuOffset = 2;

                var but = sender as ButtonEdit;
                if(but != null)
                {
                    // The menu position starts one pixel in from the button's left edge and two
                    // pixels above its bottom edge. It is converted from editor to screen
                    // coordinates and then to grid client coordinates, the space ShowPopup
                    // expects.
                    var buttonInfo = (but.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo).ButtonInfoByButton(e.Button);
                    var pt = new Point(buttonInfo.Bounds.Left + 1, buttonInfo.Bounds.Bottom - menuOffset);
                    pt = but.PointToScreen(pt);
                    pt = _gridControl1.PointToClient(pt);
                    // The menu acts on the focused row of the focused view, which can be the
                    // master view or a legs view.
                    _orderMenuHandler.ShowPopup(curView, pt, curView.FocusedRowHandle);
                }
            }
        }

        public void Initialize(IInstrumentsDataSet instrDataSet, OXDataSet oxDataSet)
        {
            _instrumentsDataSet = instrDataSet;
            _oxDataSet = oxDataSet;
            // Binds straight to the Orders table. A later SetFilter replaces this with a filtered
            // DataView.
            _gridControl1.DataSource = _oxDataSet.Orders;
            _orderView.ExpandAllGroups();
        }


        void _orderMenuHandler_OnRemoveColumn(object sender, GridCustomization.OnColumnEventArgs e)
        {
            SyncColumns();
        }

        void _orderMenuHandler_OnAddColumn(object sender, GridCustomization.OnColumnEventArgs e)
        {
            SyncColumns();
        }

        /// <summary>
        /// Syncs horiz scrolling 
        /// </summary>
        void GridControlClientSizeChanged(object sender, EventArgs e)
        {
            // Compares the master view's scroll offset with the first other grid view's offset, or
            // 0 when there is none. A mismatch after a resize triggers the same propagation as a
            // scroll.
            int left = _orderView.LeftCoord;
            int newleft = _gridControl1.Views.Cast<object>().Where(bview => bview != _orderView).OfType<GridView>().Select(view => view.LeftCoord).FirstOrDefault();
            if (left != newleft)
            {
                Debug.WriteLine($"ClientSizeChanged _orderView.LeftCoord = {left} OrderLegsView.LeftCoord{newleft}");
                OrderViewLeftCoordChanged(_orderView, new EventArgs());
            }
        }


        /// <summary>
        /// Syncs columns widths, order and visibility. (but not sorting)
        /// </summary>
        void OrderViewEndGrouping(object sender, EventArgs e)
        {
            SyncColumns();
        }

        void OrderViewColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            SyncColumns();
        }
        void OrderViewColumnPositionChanged(object sender, EventArgs e)
        {
            SyncColumns();
        }
        void OrderViewColumnChanged(object sender, EventArgs e)
        {
            SyncColumns();
        }

        /// <summary>
        /// Copies width, visible index and visibility from each master column to its paired legs
        /// column, inside Begin/EndUpdate so the grid redraws once. The finally block makes
        /// EndUpdate run even when an early return leaves the loop.
        /// </summary>
        private void SyncColumns()
        {
            if (_disableColumnSynch)
                return;
            try
            {
                _gridControl1.BeginUpdate();
                // Position-based pairing needs the two column lists to be the same length;
                // otherwise nothing is copied.
                if (_orderView.Columns.Count != OrderLegsView.Columns.Count)
                    return;

                for (int i = 0; i < _orderView.Columns.Count; ++i)
                {
                    GridColumn relColumn = null;
                    if (!_dicCloumnRelations.TryGetValue(_orderView.Columns[i].FieldName, out relColumn))
                        return;

                    // The column at the Id visible position gets a narrower width in the legs
                    // view. The leg rows are indented by the group level plus the detail level,
                    // hence GroupCount + 1. For example, with hypothetical values of a 69-pixel Id
                    // column, a level indent of 18, one group level, no indicator and a spare
                    // width of 2, the result is 69 − 36 − 0 − 2 − 4 = 27.
                    if (_orderView.Columns[i].VisibleIndex == (int)OrderEntryColumnIndex.Id)
                    {
                        var viewInfo = (GridViewInfo)OrderLegsView.GetViewInfo();
                        // The spare width is the gap between the legs view's outer bounds and its
                        // client area.
                        var spareWidth = viewInfo.ViewRects.Client.X - viewInfo.ViewRects.Bounds.X;

                        // hack
                        relColumn.Width = _orderView.VisibleColumns[(int)OrderEntryColumnIndex.Id].Width -
                                          viewInfo.LevelIndent * (_orderView.GroupCount + 1) -
                                          viewInfo.ViewRects.IndicatorWidth - spareWidth - 4;
                    }
                    else
                    {
                        // Every other column copies the master width exactly, so the columns stay
                        // lined up.
                        relColumn.Width = _orderView.Columns[i].Width;
                    }

                    // hide group column
                    if (_orderView.Columns[i].GroupIndex != -1)
                    {
                        // A grouped master column is not drawn as a column, so its partner is
                        // hidden and set to zero width. Skipping the index copy stops the leg
                        // cells from moving left out of line.
                        relColumn.Visible = false;
                        relColumn.Width = 0;
                        relColumn.VisibleIndex = -1;
                        continue;
                    }

                    // Visible index and visibility are copied last, after the width, for columns
                    // that are not grouped.
                    relColumn.VisibleIndex = _orderView.Columns[i].VisibleIndex;
                    relColumn.Visible = _orderView.Columns[i].Visible;
                }
            }
            finally
            {
                _gridControl1.EndUpdate();
            }
        }

        /// <summary>
        /// Remove counts from Status popup filter
        /// </summary>
        void OrderViewShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
        {
            FilterItem fo = null;
            FilterItem fp = null;

            // Only the Status column's filter popup is rebuilt. Other columns keep the grid's
            // default list.
            if (e.Column.FieldName == Status.FieldName)
            {
                // Keeps the default entries whose inner value is Sent or Partial. The scan stops
                // at the first entry whose value is not a nested FilterItem.
                for (int i = 0; i < e.ComboBox.Items.Count; i++)
                {
                    var item = e.ComboBox.Items[i] as FilterItem;
                    if (item != null)
                    {
                        var cnfi = item.Value as FilterItem;

                        if (cnfi == null)
                            break;

                        if ((int)cnfi.Value == (int)OrderStatusId.Sent)
                            fo = item;

                        if ((int)cnfi.Value == (int)OrderStatusId.Partial)
                            fp = item;
                    }
                }
                // The list is rebuilt as follows: the kept Sent and Partial entries, if found,
                // then three fixed entries whose filter strings and captions come from resources.
                e.ComboBox.Items.Clear();
                if (fo != null)
                    e.ComboBox.Items.Add(fo);
                if (fp != null)
                    e.ComboBox.Items.Add(fp);
                e.ComboBox.Items.Add(new FilterItem(Resources.Open_Queued_Orders, new ColumnFilterInfo(GetOpenFilter(),  Resources.Status)));
                e.ComboBox.Items.Add(new FilterItem(Resources.FilledOrders, new ColumnFilterInfo(GetFilledFilter(), Resources.StatusFilled)));
                e.ComboBox.Items.Add(new FilterItem(Resources.CancelledRejOrders, new ColumnFilterInfo(GetCancelledilter(), Resources.StatusCancelRej)));
            }
        }

        

        /// <summary>
        /// Returns the resource filter string as is; nothing here parses or checks it.
        /// </summary>
        private string GetCancelledilter()
        {
             return Resources.CancelledFilter;
        }

        private string GetFilledFilter()
        {
            return Resources.FilledFilter;
        }

        private string GetOpenFilter()
        {
            return Resources.openfilter;
        }

        /// <summary>
        /// Syncs Leg Grid coloumn width with Parent's
        /// </summary>
        void OrderViewMasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            // Sets the Id column's minimum width to the opened detail view's first column minimum
            // plus that view's level indent, indicator width and spare width. The master column
            // then can't shrink below what the indented leg column needs.
            GridView view = _orderView.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
            if (view != null)
            {
                var viewInfo = (GridViewInfo)view.GetViewInfo();
                var spareWidth = viewInfo.ViewRects.Client.X - viewInfo.ViewRects.Bounds.X;
                _orderView.VisibleColumns[(int)OrderEntryColumnIndex.Id].MinWidth = view.VisibleColumns[0].MinWidth +
                    viewInfo.LevelIndent +
                     viewInfo.ViewRects.IndicatorWidth +
                     spareWidth;
            }
        }


        /// <summary>
        /// Removes sorting.
        /// </summary>
        public void ProcessClearSort(GridView view, GridColumn column)
        {
            view.ClearSorting();
        }

        /// <summary>
        /// Resizes columns and adjusts them to the visible space.
        /// </summary>
        public void ProcessBestFit(GridView view, GridColumn column)
        {
            // BestFitColumns resizes only the master view, so a sync follows to carry the new
            // widths to the legs.
            view.BestFitColumns();
            SyncColumns();
        }

        /// <summary>
        /// Sort built-on sorting.
        /// </summary>
        public void ProcessSort(GridView view, GridColumn column, ColumnSortOrder sortOrder)
        {
            // Replaces every sort entry with a single one for the chosen column. The column is
            // looked up by field name in the given view.
            view.SortInfo.ClearAndAddRange(
                new[] { new GridColumnSortInfo(view.Columns[column.FieldName], sortOrder) });
        }

        /// <summary>
        /// Groups/ungroups a column.
        /// </summary>
        public void ProcessGroup(GridView view, GridColumn column)
        {
            // A GroupIndex of −1 means the column is not grouped, so the call toggles between
            // grouped and ungrouped.
            if (column.GroupIndex == -1)
            {
                column.Group();
            }
            else
            {
                column.UnGroup();
            }
        }

        /// <summary>
        /// Toggles visibility of groups panel.
        /// </summary>
        public void ProcessGroupByBox(GridView view, GridColumn column)
        {
            if (view != null)
            {
                view.OptionsView.ShowGroupPanel =
                    !view.OptionsView.ShowGroupPanel;
            }
        }

        /// <summary>
        /// Restores layout to default.
        /// </summary>
        public void RestoreDefaultLayout()
        {
            if (_columnManager != null)
            {
                // Sync is suppressed while the default layout loads and then run once at the end,
                // so the legs view matches the final state and not a partial one.
                _disableColumnSynch = true;
                _columnManager.LoadDefaultLayout();
                _disableColumnSynch = false;
                SyncColumns();
            }
        }
        /// <summary>
        /// Saves layout to a file.
        /// </summary>
        /// <param name="file">Path to the layout file.</param>
        public void SaveLayout(String file)
        {
            if (_columnManager != null)
            {
                _columnManager.SaveLayout(file);
            }
        }
        /// <summary>
        /// Reads layout from a file.
        /// </summary>
        public void RestoreLayout(String file)
        {
            if (_columnManager != null)
            {
                // The flag is set before the layout loads and cleared after, so the column events
                // raised during the load don't trigger syncs.
                _disableColumnSynch = true;

                // to preverse Action column width.
                int actionWidth = action.Width;

                _columnManager.RestoreLayout(file);

                // The saved action column width is put back after the load, so a stored layout
                // can't change it.
                action.Width = actionWidth;
                _disableColumnSynch = false;
                SyncColumns();
            }
        }

        /// <summary>
        /// This control decides whether an action can run and gathers its data; the subscribers
        /// perform the action. Several Can... methods return false while the matching event has no
        /// subscriber.
        /// </summary>
        public event CancelOrderEventHancler OnCancelOrder;
        public event CustomizeOrderEventHandler OnCustomizeOrder;
        public event CustomizeOrderEventHandler OnCreateDuplicateOrder;
        public event CustomizeOrderEventHandler OnCreateOppositeOrder;
        public event CanReplaceOrderEventHandler OnCanReplace;
        public event GetQuantityIncrement OnGetQuantityIncrement;
        public event IsMarketOpen OnIsMarketOpen;
        public event CancelOrderEventHancler OnCancelExercise;

        /// <summary>
        /// Finds a symbol to ask the IsMarketOpen handler about. A single-leg order uses its own
        /// Symbol; a spread uses its first leg's Symbol. A null leg symbol, an empty symbol, a
        /// missing row or no handler all give false.
        /// </summary>
        public bool CanReplaceAsMarket(int row)
        {
            OrdersRow orderRow = GetOrderRow(row);
            if (orderRow == null || OnIsMarketOpen == null) return false;

            var legs = orderRow.GetOrder_LegsRows();
            string underlier = string.Empty;
            if (legs.Length == 0) // single leg
            {
                underlier = orderRow.Symbol;
            }
            else
            {
                var focOrderLegsRow = legs[0];
                if(focOrderLegsRow.IsSymbolNull())
                    return false;
                underlier = focOrderLegsRow.Symbol;
            }

            if(string.IsNullOrEmpty(underlier))
                return false;

            return OnIsMarketOpen(this, underlier);
        }

        public bool CanReplaceLimit(int row)
        {
            OrdersRow orderRow = GetOrderRow(row);
            // STL passes both the limit and the stop checks, so that order type can have either
            // price replaced.
            return orderRow != null && (orderRow.OrderType == "LMT" || orderRow.OrderType == "STL");
        }

        public bool CanReplaceStop(int row)
        {
            OrdersRow orderRow = GetOrderRow(row);
            return orderRow != null && (orderRow.OrderType == "STP" || orderRow.OrderType == "STL");
        }

        public bool CanReplaceOrder(int row)
        {
            OrdersRow orderRow = GetOrderRow(row);
            return orderRow != null && OnCanReplace != null && OnCanReplace(this, orderRow.OrderID);
        }
        /// <summary>
        /// The row handle is read in the focused view. When a legs view has focus, GetDataRow gives
        /// an Order_LegsRow, and the cast gives null. A handle of −1 means no row.
        /// </summary>
        private OrdersRow GetOrderRow(int row)
        {
            if (row == -1) return null;

            GridView curView = _gridControl1.FocusedView as GridView;
            if (curView != null)
            {
                return curView.GetDataRow(row) as OrdersRow;
            }
            return null;
        }

        public int GetCurrentQtyInc(int row)
        {
            OrdersRow orderRow = GetOrderRow(row);
            InstrumentType type;
            // Falls back to 100 if the row, handler or category is missing, or if the category
            // text doesn't parse as an InstrumentType.
            if (orderRow != null && OnGetQuantityIncrement != null && !orderRow.IsCategoryNull() &&
                Enum.TryParse(orderRow.Category, out type))

                return OnGetQuantityIncrement(this, type);
            else return 100;
        }

        public bool CanCancelOrder(int row)
        {
            // Returns true only when a row exists, OnCancelOrder has a subscriber and OxManager
            // allows cancelling that row.
            if (row == -1) return false;

            GridView curView = _gridControl1.FocusedView as GridView;
            if (curView != null && OnCancelOrder != null)
            {
                OrdersRow orderRow = curView.GetDataRow(row) as OrdersRow;
                if (orderRow != null)
                {
                    return OXDoc.OxManager.CanCancel(orderRow);
                }
            }
            return false;
        }

        public void CancelOrder(int row)
        {
            if (row == -1) return;

            GridView curView = _gridControl1.FocusedView as GridView;

            if (curView != null && OnCancelOrder != null)
            {
                OrdersRow orderRow = curView.GetDataRow(row) as OrdersRow;
                if (orderRow != null)
                {
                    OnCancelOrder(this, new CancelOrderEventArg(orderRow.OrderID, "", false));
                }
            }
        }

        public void CancelAllOrders(bool bIncldueGtc)
        {
            GridView curView = _gridControl1.FocusedView as GridView;

            if (OnCancelOrder != null && curView != null)
            {
                // An empty order ID together with the GTC flag asks the handler to cancel all
                // orders. The call still needs a focused grid view.
                OnCancelOrder(this, new CancelOrderEventArg("", "", bIncldueGtc));

            }
        }

        internal void CancelExercise(int row)
        {
            if (row == -1) return;

            GridView curView = _gridControl1.FocusedView as GridView;

            if (curView != null && OnCancelExercise != null)
            {
                OrdersRow orderRow = curView.GetDataRow(row) as OrdersRow;
                if (orderRow != null)
                {
                    OnCancelExercise(this, new CancelOrderEventArg(orderRow.OrderID, "", false));
                }
            }

        }

        // Coloring of row cells according to row status

        void _orderView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Negative handles are group rows, which keep their default look. The action column
            // also keeps its default look so the button stays plain.
            if (e.RowHandle < 0)
            {
                return;
            }

            if (e.Column == action)
                return;

            GridView curView = sender as GridView;
            if (curView != null)
            {
                OrdersRow orderRow = curView.GetDataRow(e.RowHandle) as OrdersRow;
                if (orderRow != null)
                {
                    // GetBrightness gives an HSL lightness from 0 to 1. The factor passed to
                    // ColorHelper.Lerp is 1.0 on dark backgrounds (below 0.5) and 0.5 on light
                    // ones.
                    var brightnessFactor = e.Appearance.BackColor.GetBrightness() < 0.5 ? 1.0f : 0.5f;

                    switch ((OrderStatusId)orderRow.Status)
                    {
                        // Completed, cancelled, cancel-rejected and expired orders keep the
                        // default background. Any status not listed in this switch is also left
                        // unchanged.
                        case OrderStatusId.Completed:
                        case OrderStatusId.Cancelled:
                        case OrderStatusId.CancelRejected:
                        case OrderStatusId.Expired:
                            return;
                        case OrderStatusId.Received:
                            e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.FromArgb(48, 4, 0), brightnessFactor);
                            break;
                        case OrderStatusId.Sent:
                            e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.FromArgb(189, 114, 20), brightnessFactor);
                            break;
                        case OrderStatusId.Replaced:
                            e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.FromArgb(189, 114, 20), brightnessFactor);
                            break;
                        case OrderStatusId.DoneForDay:
                            e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.FromArgb(48, 4, 0), brightnessFactor);
                            break;
                        case OrderStatusId.PendingNew:
                            e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.FromArgb(189, 114, 20), brightnessFactor);
                            break;
                        case OrderStatusId.PendingCancel:
                            e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.FromArgb(0, 34, 38), brightnessFactor);
                            break;
                        case OrderStatusId.PendingReplace:
                            e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.FromArgb(96, 3, 0), brightnessFactor);
                            break;
                        case OrderStatusId.Filled:
                            e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.FromArgb(0, 62, 96), brightnessFactor);
                            break;
                        case OrderStatusId.New:
                            e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.FromArgb(0, 119, 191), brightnessFactor);
                            break;
                        case OrderStatusId.Hold:
                            e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.FromArgb(126, 78, 13), brightnessFactor);
                            break;
                    }
                }
            }
        }

        void OrderViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var view = sender as GridView;
            if (view != null)
            {
                var orderRow = view.GetDataRow(e.RowHandle) as OrdersRow;
                if (orderRow == null)
                {
                    return;
                }

                // The stop cell is blank for MKT and LMT orders, which have no stop price. Other
                // types format StopPrice with the formatter for the row's symbol base code.
                if (e.Column == Stop)
                {
                    switch (orderRow.OrderType)
                    {
                        case "MKT":
                        case "LMT":
                            e.DisplayText = "";
                            break;
                        default:
                            e.DisplayText = FormattersFactory.GetPriceFormatterCR((short)orderRow.SymbolBasecode).FormatPrice(orderRow.StopPrice);
                            break;
                    }
                }
                else if (e.Column == Limit)
                {
                    // For MKT and STP orders, the limit cell shows the order type's display text
                    // instead of a price. Other types show the formatted LimitPrice.
                    switch (orderRow.OrderType)
                    {
                        case "MKT":
                        case "STP":
                            e.DisplayText = OrderTypeTag.GetDisplay(orderRow.OrderType);
                            break;
                        default:
                            e.DisplayText = FormattersFactory.GetPriceFormatterCR((short)orderRow.SymbolBasecode).FormatPrice(orderRow.LimitPrice);
                            break;
                    }
                }
                else if (e.Column == FilledPrice)
                {
                    // The fill price is shown only once the status counts as filled.
                    if (!OrderStatus.IsFilled((OrderStatusId)orderRow.Status))
                    {
                        e.DisplayText = "";
                    }
                }
                else if (e.Column == AssetType)
                {
                    // The category text is parsed as an InstrumentType, falling back to NotSet,
                    // and its description is shown.
                    e.DisplayText = AnalyzerInterface.Enums.GetDescription(AnalyzerInterface.Enums.ParseEnum<InstrumentType>(orderRow.Category, InstrumentType.NotSet));
                }
            }
        }

        void _orderView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            var view = sender as GridView;
            if (view != null)
            {
                // The same AssetType and Status translations are applied here to display text that
                // is produced outside cell drawing.
                if (e.Column == AssetType)
                {
                    if (e.Value != null && e.Value != DBNull.Value)
                    {
                        e.DisplayText = AnalyzerInterface.Enums.GetDescription(AnalyzerInterface.Enums.ParseEnum<InstrumentType>(e.Value.ToString(), InstrumentType.NotSet));
                    }
                }
                else if (e.Column == Status)
                {
                    if (e.Value != null && e.Value != DBNull.Value)
                    {
                        // Status is stored as an int and cast to OrderStatusId to get its
                        // description. Null and DBNull values keep the default text.
                        e.DisplayText = AnalyzerInterface.Enums.GetDescription((OrderStatusId)e.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Syncs LeftCoord property value (sliding) of OrderLegsView with _orderView
        /// </summary>
        void OrderViewLeftCoordChanged(object sender, EventArgs e)
        {
            GridView curView = sender as GridView;

            if (curView == null) return;

            // Copies the sender's scroll offset to every other grid view, after closing any open
            // editor in each one.
            int left = curView.LeftCoord;
            foreach (var lview in _gridControl1.Views.Cast<object>().Where(bview => bview != sender).OfType<GridView>())
            {
                lview.CloseEditor();
                lview.LeftCoord = left;
            }
        }
        #endregion

        /// <summary>
        /// Builds the event argument from the focused row: the order ID, a spread rebuilt from the
        /// row and its legs, and the order settings. Nullable columns are copied only when set. A
        /// null result means the row or an instrument could not be found.
        /// </summary>
        private CancelReplaceEventArg CreateOrderEventArgument(int row, bool bUseFullQty)
        {
            OrdersRow sor = GetOrderRow(row);
            if (sor == null) return null;

            ISpread spread = GetSpread(sor, bUseFullQty);
            if (spread == null) return null;

            CancelReplaceEventArg cea = new CancelReplaceEventArg(sor.OrderID, spread);

            cea.OrderType = sor.OrderType;
            if (!sor.IsLimitPriceNull())
                cea.Limit = sor.LimitPrice;
            if (!sor.IsStopPriceNull())
                cea.Stop = sor.StopPrice;

            cea.Route = sor.Route;
            cea.Duration = sor.Duration;
            cea.Account = sor.Account;
            if (!sor.IsActivationTimeNull())
                cea.ActivationTime = sor.ActivationTime;
            if (!sor.IsActivationEndTimeNull())
                cea.ActivationEndTime = sor.ActivationEndTime;
            if (!sor.IsActivationConditionNull())
                cea.ActivationCondition = sor.ActivationCondition;


            return cea;

        }

        public void CreateDuplicateOrder(int row)
        {
            // All three callers pass true, so the spread carries the full order quantity rather
            // than the unfilled remainder.
            CancelReplaceEventArg cea = CreateOrderEventArgument(row, true);

            if (cea != null && OnCreateDuplicateOrder != null)
                OnCreateDuplicateOrder(this, cea);
        }

        public void CreateOppositeOrder(int row)
        {
            CancelReplaceEventArg cea = CreateOrderEventArgument(row, true);

            if (cea != null && OnCreateOppositeOrder != null)
                OnCreateOppositeOrder(this, cea);
        }

        public void CustomizeOrder(int row)
        {
            CancelReplaceEventArg cea = CreateOrderEventArgument(row, true);

            if (cea != null && OnCustomizeOrder != null)
                OnCustomizeOrder(this, cea);
        }

        /// <summary>
        /// Creates an ISpread instrument by the given OrdersRow.
        /// </summary>
        private ISpread GetSpread(OrdersRow or, bool bUseFullQty)
        {
            // The spread is keyed by the order's UniqueID. An order with no leg rows is treated as
            // a single instrument taken from the order's own symbol and quantity.
            ISpread spread = new AnalyzerInterface.Spread(or.UniqueID);
            var legRows = or.GetOrder_LegsRows();

            if (legRows.Length == 0) // single leg
            {
                IInstrument inst = _instrumentsDataSet.Instruments.BySymbol(or.Symbol);

                if (inst == null)
                {
                    Debug.Assert(false);
                    return null;
                }
                // The quantity is either the full amount or the amount not yet filled, and it is
                // negative for sell and sell-short sides. For example, Quantity 10 with
                // FillQuantity 4 and bUseFullQty false gives 6, which becomes −6 for a sell.
                int qty = bUseFullQty ? or.Quantity : or.Quantity - or.FillQuantity;
                if (or.SideInt == (int)AnalyzerInterface.Side.Sell || or.SideInt == (int)AnalyzerInterface.Side.SellShort)
                    qty = -Math.Abs(qty);
                ISpreadLeg leg = new AnalyzerInterface.Spread.Leg(inst, qty);
                spread.Legs.Add(leg);
            }
            else // spread
            {
                foreach (Order_LegsRow legRow in legRows)
                {
                    // If any leg symbol is unknown, the whole spread is dropped and null is
                    // returned, so no event is raised for a partial order.
                    IInstrument inst = _instrumentsDataSet.Instruments.BySymbol(legRow.Symbol);

                    if (inst == null)
                    {
                        Debug.Assert(false);
                        return null;
                    }
                    int qty = bUseFullQty ? legRow.Quantity : legRow.Quantity - legRow.QuantityFilled;
                    if (legRow.Side == (int)AnalyzerInterface.Side.Sell || legRow.Side == (int)AnalyzerInterface.Side.SellShort)
                        qty = -Math.Abs(qty);
                    ISpreadLeg leg = new AnalyzerInterface.Spread.Leg(inst, qty);
                    spread.Legs.Add(leg);
                }
            }
            return spread;
        }

        /// <summary>
        /// Copies symbol string to clipboard
        /// </summary>
        public void CopySymbolToClipboard(GridView view, int rh)
        {
            if (view == null || !view.IsValidRowHandle(rh))
                return;

            string sSymbol = "";
            var dr = view.GetDataRow(rh);
            if (dr == null) return;
            if (dr is OrdersRow)
            {
                // An order row copies all its leg symbols joined with commas, such as "A,B". With
                // no legs it copies the order's own Symbol.
                var symbols = (dr as OrdersRow).GetOrder_LegsRows().Select(lr => lr.Symbol).ToArray();
                if (symbols.Length == 0)
                    symbols = new[] { (dr as OrdersRow).Symbol };

                sSymbol = string.Join(",", symbols);
            }
            else if (dr is Order_LegsRow)
            {
                sSymbol = ((Order_LegsRow)dr).Symbol;
            }

            else
                return;

            Clipboard.SetText(sSymbol);
        }


        /// <summary>
        /// Copies order ID to clipboard
        /// </summary>
        public void CopyOrderNumber(GridView view, int rh)
        {
            if (view == null || !view.IsValidRowHandle(rh))
                return;

            int rh2 = rh;
            // In a legs view, the handle is replaced with the parent row handle in the master
            // view, so the order ID is always read from _orderView.
            if (view.IsDetailView)
            {
                rh2 = view.SourceRowHandle;
            }

            string sOrder = "";
            var dr = _orderView.GetDataRow(rh2);
            // Group rows have no data row, so nothing is copied for them.
            if (dr == null) return;

            if (dr is OrdersRow)
                sOrder = ((OrdersRow)dr).OrderID;
            else
                return;

            Clipboard.SetText(sOrder);
        }

        internal DateTime GetSessionEndTime(string underlier)
        {
            // Returns default(DateTime) when the underlier is not among the instruments.
            return _instrumentsDataSet.Instruments.ContainsKey(underlier) ? _instrumentsDataSet.Instruments[underlier].Session1Close.Value : default(DateTime);
        }

        private void OrderListControl_Load(object sender, EventArgs e)
        {

            // The initial best-fit widths apply only to the master view, so a sync follows to pass
            // them to the legs.
            _orderView.BestFitColumns();
            SyncColumns();
        }

        internal bool ColumnHasEditableProperties(GridColumn col)
        {
            if (col == null)
                return false;

            // The handler is matched to the column by FieldName. No handler, or one without
            // editable properties, gives false.
            var handler = DataCalculator.Handlers.FirstOrDefault(x => x.FieldName == col.FieldName);
            return (handler != null && handler.HasEditableProperties());
        }


        internal void ShowColumnProperties(GridColumn col)
        {
            if (col == null)
                return;

            FormatIndicatorForm propertiesForm = new FormatIndicatorForm();
            var handler = DataCalculator.Handlers.FirstOrDefault(x => x.FieldName == col.FieldName);
            if (handler != null)
            {
                propertiesForm.SelectedObject = handler;
            }

            // The new caption and settings are applied and saved only when the dialog returns OK.
            if (propertiesForm.ShowDialog() == DialogResult.OK)
            {
                col.Caption = handler.Caption;
                DataCalculator.Serialize();
            }

        }
        public void RemoveColumn(GridColumn col)
        {
            // Hides the column through the column manager by field name instead of removing it
            // from the view.
            _columnManager.ShowColumn(col.FieldName, false);

        }

        /// <summary>
        /// These delegate types define the control's events. The bool- and int-returning ones let
        /// the host answer the control's checks.
        /// </summary>
        public delegate bool CanReplaceOrderEventHandler(object sender, string orderId);
        public delegate void CancelOrderEventHancler(object sender, CancelOrderEventArg orderEvent);
        public delegate void CustomizeOrderEventHandler(object sender, CancelReplaceEventArg e);
        public delegate int GetQuantityIncrement(object sender, InstrumentType type);
        public delegate bool IsMarketOpen(object sender, string symbol);
    }
}
