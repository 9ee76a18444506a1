/*
 * Builds the context menus for an orders grid and custom-draws the summaries on its group rows.
 * OrderActionButtonMenu fills its items from one orders row. Each item is enabled from the owner's
 * CanReplace and CanCancel checks and an exercised-option test, and a click goes to the owner's
 * handler for that item. OrderListAllButtonMenu offers two bulk-cancel actions. GroupSummayHandler
 * hooks the view's CustomDrawGroupRow in its constructor. For group rows that have summary items,
 * it paints the background itself and places summary text either under the matching column headers
 * or packed right to left from the row's right edge.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OXDoc;
using System.Drawing;

namespace EvleLin
{

    /// <summary>
    /// Context menu for a single grid row; the row handle is fixed when the menu is constructed,
    /// and items are built from that row only.
    /// </summary>
    public class OrderActionButtonMenu : GridViewMenu
    {
        readonly OrderListMenuHandler _owner;
        readonly int _rowHandle;

        public OrderActionButtonMenu(OrderListMenuHandler owner, GridView view, int rowHandle)
            : base(view)
        {
            _owner = owner;
            _rowHandle = rowHandle;
        }

        void AddMenuItem(string caption, EventHandler eh, Image image, bool enable, bool beginGroup = false)
        {
            // Each item carries a RowInfo holding this view and row handle, so whoever handles the
            // click can find the row the menu was built for.
            var item = new DXMenuItem(caption, eh, image) { Tag = new RowInfo(View, _rowHandle) };
            item.Enabled = enable;
            item.BeginGroup = beginGroup;
            Items.Add(item);
        }

        protected void CreateOrderMenu(OXDataSet.OrdersRow row)
        {
            // An exercised option disables Modify and Cancel, and it is the only case where Cancel
            // Exercise is enabled.
            bool isExercised = IsExercisedOption(row);

            bool canReplace = _owner.CanReplace(_rowHandle) && !isExercised;

            AddMenuItem(Properties.Resources.ModifyOrder, _owner.OnCustomizeOrder, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Properties.Resources.replace), canReplace);
            AddMenuItem(Properties.Resources.CreateDuplicateOrder, _owner.OnCreateDuplicateOrder, null, true);
            AddMenuItem(Properties.Resources.CreateOppositeOrder, _owner.OnCreateOppositeOrder, null, true);
            var canCancel = _owner.CanCancel(_rowHandle) && !isExercised;
            AddMenuItem(Properties.Resources.CancelOrder, _owner.OnCancelOrder, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Properties.Resources.Delete), canCancel);
            // The Cancel Exercise item exists only when exercising options is switched on, so the
            // number of items varies with that flag.
            if (AnalyzerInterface.Constants.IsExerciseOptionEnabled)
                AddMenuItem(Properties.Resources.CancelExercise, _owner.OnCancelExercise, null, isExercised);
            // beginGroup starts a separate group for the two copy items.
            AddMenuItem(Properties.Resources.CopyOrderNumber, _owner.OnCopyOrderNumber, null, true, true);
            AddMenuItem(Properties.Resources.CopySymbol, _owner.OnCopySymbol, null, true);
        }

        protected override void CreateItems()
        {
            // Clearing first keeps a rebuilt menu from holding duplicate items.
            Items.Clear();
            var row = View.GetDataRow(_rowHandle);
            // If the handle does not resolve to an OrdersRow, the menu is left with no items.
            if (!(row is OXDataSet.OrdersRow))
                return;

            CreateOrderMenu(row as OXDataSet.OrdersRow);
        }

        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            // Each item already holds its own handler from construction; this override only raises
            // the menu's click event.
            RaiseClickEvent(sender, e);
        }   


        /// <summary>
        /// Returns true only when Advanced contains "EXO=1", the expiration date is today and the
        /// current time of day is before the underlier's session end plus 30 minutes. For example,
        /// with a 16:00 session end the cutoff is 16:30, so 16:15 on expiry day gives true and
        /// 16:31 gives false. A null expiration date gives false.
        /// </summary>
        bool IsExercisedOption(OXDataSet.OrdersRow row)
        {
            var isOption = row.Advanced.Contains("EXO=1");
            var isDayEnd = false;
            if (isOption)
            {
                var endTime = _owner.GetSessionEndTime(row.Underlier).AddMinutes(30);

                isDayEnd = !row.IsExpirationDateNull() ? row.ExpirationDate.Date == DateTime.Now.Date && DateTime.Now.TimeOfDay < endTime.TimeOfDay : false;
                
                isOption = true;
            }

            return isOption && isDayEnd;
        }

    }

    /// <summary>
    /// Menu of bulk actions that does not depend on any row; both cancel items are always enabled.
    /// </summary>
    public class OrderListAllButtonMenu : GridViewMenu
    {
        readonly OrderListMenuHandler _owner;

        public OrderListAllButtonMenu(OrderListMenuHandler owner, GridView view)
            : base(view)
        {
            _owner = owner;
        }

        void AddMenuItem(string caption, EventHandler eh, Image image, bool enable)
        {
            var item = new DXMenuItem(caption, eh, image);
            item.Enabled = enable;
            Items.Add(item);
        }


        protected override void CreateItems()
        {
            Items.Clear();

            AddMenuItem(Properties.Resources.CancelAllDayOrders, _owner.OnCancelAllDayOrders, null, true);
            AddMenuItem(Properties.Resources.CancelAllOpenOrders, _owner.OnCancelAllOrders, null, true);


        }

        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            RaiseClickEvent(sender, e);
        }
    }

    /// <summary>
    /// Custom group-row summary painter. With allColumns true, each summary is aligned under its
    /// column. Otherwise, summaries sit side by side at the row's right end, using widths cached in
    /// _sumWidthMap.
    /// </summary>
    class GroupSummayHandler
    {
        readonly StringFormat _stringFormat;

        /// <summary>
        /// Holds the widest display-text width found for each summary item across all group rows,
        /// so that every group row in the right-packed layout lines up the same way.
        /// </summary>
        Dictionary<GridGroupSummaryItem, int> _sumWidthMap = new Dictionary<GridGroupSummaryItem, int>();
        readonly GridView _gridView;
        readonly bool _allColumns;

        internal GroupSummayHandler(GridView gridView, bool allColumns)
        {
            _allColumns = allColumns;
            _gridView = gridView;

            _stringFormat = new StringFormat()
                {
                    Alignment = StringAlignment.Far
                };
            SubscribeToEvents();
        }

        GridView View
        {
            get { return _gridView; }
        }

        void SubscribeToEvents()
        {
            _gridView.CustomDrawGroupRow += gridView_CustomDrawGroupRow;
        }

        void UnSubscribeToEvents()
        {
            _gridView.CustomDrawGroupRow -= gridView_CustomDrawGroupRow;
        }

        /// <summary>
        /// If the view has no active group summaries, the row is left to default drawing. Otherwise
        /// Handled is set so the grid does not paint the row again over the custom output.
        /// </summary>
        void gridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            var gridView = sender as GridView;
            ArrayList items = ExtractSummaryItems(gridView);
            if (items.Count == 0)
                return;

            DrawBackground(e, gridView);

            if (_allColumns)
            {
            DrawSummaryValues(e, gridView, items);
            }
            else
            {
                DrawSummaryValues2(e, gridView, items);
            }
                
            e.Handled = true;
        }

        ArrayList ExtractSummaryItems(GridView view)
        {
            ArrayList result = new ArrayList();
            foreach (GridSummaryItem item in view.GroupSummary)
            {
                // Only group-summary items with a real summary type count; items of type None are
                // skipped.
                if (item is GridGroupSummaryItem && item.SummaryType != DevExpress.Data.SummaryItemType.None)
                    result.Add(item);
            }
            return result;
        }

        void DrawBackground(RowObjectCustomDrawEventArgs e, GridView view)
        {
            GridGroupRowPainter painter = e.Painter as GridGroupRowPainter;
            var info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            // In the right-packed layout the row's text is cut down to the group value text before
            // the row is painted.
            if (!_allColumns)
            {
                info.GroupText = info.GroupValueText;
            }
            e.Appearance.DrawBackground(e.Cache, info.Bounds);
            painter.ElementsPainter.GroupRow.DrawObject(info);
        }


        /// <summary>
        /// Rebuilds the whole width cache: each item gets the largest width its display text
        /// reaches on any group row.
        /// </summary>
        void CalculateSumWidth(RowObjectCustomDrawEventArgs e, GridView view, ArrayList items)
        {
            _sumWidthMap.Clear();
            Hashtable table = view.GetGroupSummaryValues(e.RowHandle);
            int eventWidth = e.Bounds.Width;
            foreach (GridGroupSummaryItem item in items)
            {
                int max = GetMaxTextWidthEx(view, item, e);
                eventWidth -= max + 10;
                var st = item.GetDisplayText(table[item], false);
                _sumWidthMap.Add(item, max);
            }
        }


        void DrawSummaryValues2(RowObjectCustomDrawEventArgs e, GridView view, ArrayList items)
        {
            // Widths are recomputed whenever group row -1 is drawn or any current item has no
            // cached entry, so added summaries get measured.
            if (e.RowHandle == -1 || items.Cast<GridGroupSummaryItem>().Any(i => !_sumWidthMap.ContainsKey(i)))
                CalculateSumWidth(e, view, items);
            Hashtable table = view.GetGroupSummaryValues(e.RowHandle);
            int eventWidth = e.Bounds.Width;
            // Items are laid out right to left, and each one takes its width plus 10 from the
            // remaining width. With bounds width 500 and widths 60 then 40, the first rectangle
            // gets X 430 and width 70, and the second gets X 380 and width 50.
            foreach (GridGroupSummaryItem item in items)
            {
                int width = _sumWidthMap[item];
                eventWidth -= width + 10;
                Rectangle rect;
                string text = item.GetDisplayText(table[item], false);
                rect = CalcSummaryRect2(eventWidth, width + 10, e);
                DevExpress.Utils.Text.StringPainter.Default.DrawString(e.Cache, e.Appearance, text, rect);
            }
        }

        /// <summary>
        /// Each summary is drawn under its column's header bounds; a summary whose field has no
        /// column header bounds gets an empty rectangle and is skipped.
        /// </summary>
        void DrawSummaryValues(RowObjectCustomDrawEventArgs e, GridView view, ArrayList items)
        {
            Hashtable table = view.GetGroupSummaryValues(e.RowHandle);
            foreach (GridGroupSummaryItem item in items)
            {
                Rectangle rect = GetColumnBounds(view, item);
                if (!rect.IsEmpty)
                {

                    string text = item.GetDisplayText(table[item], false);
                    rect = CalcSummaryRect(text, e, view.Columns[item.FieldName]);
                    DevExpress.Utils.Text.StringPainter.Default.DrawString(e.Cache, e.Appearance, text, rect);
                }
            }
        }


        Rectangle GetColumnBounds(GridView view, GridGroupSummaryItem item)
        {
            GridColumn column = view.Columns[item.FieldName];
            return GetColumnBounds(column);
        }
        /// <summary>
        /// Reads the header bounds from the view's current layout info; a null column or a column
        /// with no entry yields Rectangle.Empty.
        /// </summary>
        Rectangle GetColumnBounds(GridColumn column)
        {
            if (column == null) return Rectangle.Empty;
            DevExpress.XtraGrid.Drawing.GridColumnInfoArgs cell = ((DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)column.View.GetViewInfo()).ColumnsInfo[column];
            if (cell != null)
                return cell.Bounds;
            return Rectangle.Empty;
        }

        /// <summary>
        /// x is the left edge worked out by DrawSummaryValues2. Height is reduced by 2 so the text
        /// stays off the row's bottom edge.
        /// </summary>
        Rectangle CalcSummaryRect2(int x, int textWidth, RowObjectCustomDrawEventArgs e)
        {
            Rectangle rect = e.Bounds;
            rect.X = x;
            rect.Width = textWidth;
            rect = FixLeftEdge(textWidth, rect);
            rect.Y = e.Bounds.Y;
            rect.Height = e.Bounds.Height - 2;
            return rect;
        }
        /// <summary>
        /// Measures the text (plus 1 pixel), then right-aligns it inside the column bounds and
        /// trims it from the left wherever it would cover the group row's own text.
        /// </summary>
        Rectangle CalcSummaryRect(string text, RowObjectCustomDrawEventArgs e, GridColumn column)
        {
            SizeF size = DevExpress.Utils.Text.StringPainter.Default.Calculate(e.Graphics, e.Appearance, text, int.MaxValue).Bounds.Size;
            int textWidth = Convert.ToInt32(size.Width) + 1;
            Rectangle rect = GetColumnBounds(column);
            rect = FixLeftEdge(textWidth, rect);
            rect.Width = rect.Width;
            rect.Y = e.Bounds.Y;
            rect.Height = e.Bounds.Height - 2;
            rect = PreventSummaryTextOverlapping(e, rect);
            return rect;
        }

        /// <summary>
        /// Group rows have negative handles, so the loop walks -1, -2, … until the handle is no
        /// longer valid, measuring every group row's text for this item.
        /// </summary>
        int GetMaxTextWidth(GridView view, GridGroupSummaryItem item, RowObjectCustomDrawEventArgs e)
        {
            int result = 0;
            for (int i = -1; view.IsValidRowHandle(i); i--)
            {
                Hashtable table = view.GetGroupSummaryValues(i);
                string text = item.GetDisplayText(table[item], false);
                Size size = DevExpress.Utils.Text.StringPainter.Default.Calculate(e.Graphics, e.Appearance, text, int.MaxValue).Bounds.Size;
                result = Math.Max(result, Convert.ToInt32(size.Width));
            }
            return result;
        }

        /// <summary>
        /// Walks the group rows the same way, but skips empty text. The first non-empty text
        /// decides once whether to measure with the HTML-aware string painter or with
        /// Graphics.MeasureString, and that choice is then used for every row.
        /// </summary>
        int GetMaxTextWidthEx(GridView view, GridGroupSummaryItem item, RowObjectCustomDrawEventArgs e)
        {
            int result = 0;

            bool? hasHtml = null;

            for (int i = -1; view.IsValidRowHandle(i); i--)
            {
                Hashtable table = view.GetGroupSummaryValues(i);
                var text = item.GetDisplayText(table[item], false);
                if (!string.IsNullOrEmpty(text))
                {
                    if (hasHtml == null)
                        hasHtml = AnalyzerInterface.Utils.StringHelper.ContainsHtml(text);

                    if (hasHtml.Value)
                    {
                        SizeF size = DevExpress.Utils.Text.StringPainter.Default.Calculate(e.Graphics, e.Appearance, text, int.MaxValue).Bounds.Size;
                        result = Math.Max(result, Convert.ToInt32(size.Width));
                    }
                    else
                    {
                        var size = e.Graphics.MeasureString(text, e.Appearance.Font);
                        result = Math.Max(result, Convert.ToInt32(size.Width));
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Moves the left edge right so that the rectangle is the text width plus 2. A width of 100
        /// with text 40 gives a gap of 58, so X grows by 58 and the width becomes 42. A rectangle
        /// already that narrow or narrower is unchanged.
        /// </summary>
        Rectangle FixLeftEdge(int width, Rectangle result)
        {
            int gap = result.Width - width - 2;
            if (gap > 0)
            {
                result.X += gap;
                result.Width -= gap;
            }
            return result;
        }

        /// <summary>
        /// The group text is assumed to start 10 pixels right of the expand button. If its right
        /// end passes rect.X, the rectangle starts there instead. Text ending at 250 against a
        /// rectangle at X 200 with width 100 gives X 250 and width 50. If the text passes the
        /// rectangle's right edge, the width becomes 0.
        /// </summary>
        Rectangle PreventSummaryTextOverlapping(RowObjectCustomDrawEventArgs e, Rectangle rect)
        {
            var info = (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo)e.Info;
            int textLeft = info.ButtonBounds.Right + 10;
            int textWidth = DevExpress.Utils.Text.TextUtils.GetStringSize(e.Graphics, info.GroupText, e.Appearance.Font).Width;
            Rectangle textBounds = new Rectangle(textLeft, 0, textWidth, e.Info.Bounds.Height);
            if (textBounds.Right > rect.X)
            {
                if (textBounds.Right > rect.Right)
                {
                    rect.Width = 0;
                }
                else
                {
                    rect.Width -= textBounds.Right - rect.X;
                    rect.X = textBounds.Right;
                }
            }
            return rect;
        }

    }

}
