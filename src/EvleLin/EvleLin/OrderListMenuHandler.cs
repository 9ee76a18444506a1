/*
 * Builds the right-click and button popup menus for an order grid and passes each chosen action to
 * the owning OrderListControl. DoShowMenu picks a column header menu when a header is hit, or an
 * order action menu when the hit is on a valid row. ShowPopup and ShowAllButtonPopup open order
 * menus at a given point. Before each menu is shown, its hit info is stored in _hi and passed to
 * Init, and the column handlers later read _hi.Column, so the most recent menu decides which
 * column they act on. Row actions read a RowInfo from the clicked item's Tag and pass its row
 * handle on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using AnalyzerInterface;
using OptionsCache;
using OptionsComplex2010;


namespace EvleLin 
{
    /// <summary>
    /// Implements IColumnMenuHandler so the menus it creates can call back into it for column
    /// checks and order actions.
    /// </summary>
    public class OrderListMenuHandler : GridCustomization, IColumnMenuHandler
    {
        private readonly OrderListControl _owner;

        /// <summary>
        /// Hit info of the latest menu request, replaced by DoShowMenu, ShowPopup and
        /// ShowAllButtonPopup and read by ColumnEventHandler.
        /// </summary>
        private GridHitInfo _hi = null;

        public OrderListMenuHandler(GridView v, OrderListControl owner) : base(v, HelpConstants.ActivePanelEnum.Default)
        {
            _owner = owner;
        }

        protected override void DoShowMenu(GridHitInfo hi)
        {
            _hi = hi;
            _clickedCol = hi.Column;
            DevExpress.XtraGrid.Menu.GridViewMenu menu = null;
            // A header hit with a column takes priority; otherwise only a valid row handle gives a
            // menu, and any other hit leaves menu null so nothing is shown.
            if (_hi.HitTest == GridHitTest.Column && _hi.Column != null)
            {
                menu = new GridViewColumnHeaderMenu(View, _hi.Column, this);
            }
            else if (View.IsValidRowHandle(_hi.RowHandle))
            {
                menu = new OrderActionButtonMenu(this, View, hi.RowHandle);
            }
            if (menu != null)
            {
                menu.Init(_hi);
                menu.Show(_hi.HitPoint);
            }
        }

        public override void OnItemClick(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null || item.Tag == null)
                return;
            // The best-fit item is recognised by its Tag text and handled by the owner for the
            // clicked column; every other item goes to the base handling.
            if (item.Tag.ToString() == "Best Fit (All Columns)")
            {
                _owner.ProcessBestFit(View, _clickedCol);
                return;
            }
            base.OnItemClick(sender, e);
        }

        public void ShowPopup(GridView view, Point pt, int rowHandle) 
        {
            _hi = view.CalcHitInfo(pt);
            var menu = new OrderActionButtonMenu(this, view, rowHandle);
            _hi = view.CalcHitInfo(pt);
            // The hit info comes from the point, while the menu targets the rowHandle argument
            // rather than whatever row lies under that point.
            menu.Init(_hi);
            menu.Show(pt);
        }

        public void ShowAllButtonPopup(GridView view, Point pt)
        {
            // Menu for actions over the whole list, so no row handle is involved.
            var menu = new OrderListAllButtonMenu(this, view);
            _hi = view.CalcHitInfo(pt);
            menu.Init(_hi);
            menu.Show(pt);
        }

        #region IColumnMenuHandler

        /// <summary>
        /// False when no owner is set; otherwise the owner decides for the given row.
        /// </summary>
        public bool CanCancel(int rowHandle)
        {
            return _owner != null && _owner.CanCancelOrder(rowHandle);
        }
        
        public void OnCancelOrder(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null)
                return;
            // The row handle travels in the item's Tag as a RowInfo set when the menu was built.
            RowInfo ri = item.Tag as RowInfo;
            if (_owner != null)
                _owner.CancelOrder(ri.RowHandle);
        }

        /// <summary>
        /// Same owner call as OnCancelAllOrders except for the false flag, whose meaning the owner
        /// defines.
        /// </summary>
        public void OnCancelAllDayOrders(object sender, EventArgs e)
        {
            if (_owner != null)
                _owner.CancelAllOrders(false);
        }

        public void OnCancelAllOrders(object sender, EventArgs e)
        {
            if (_owner != null)
                _owner.CancelAllOrders(true);
        }

        internal void OnCancelExercise(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null)
                return;
            RowInfo ri = item.Tag as RowInfo;
            if (_owner != null)
                _owner.CancelExercise(ri.RowHandle);
        }

        public void OnCustomizeOrder(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null)
                return;
            RowInfo ri = item.Tag as RowInfo;
            _owner.CustomizeOrder(ri.RowHandle);
        }

        public void OnCreateDuplicateOrder(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null)
                return;
            RowInfo ri = item.Tag as RowInfo;
            _owner.CreateDuplicateOrder(ri.RowHandle);
        }

        public void OnCreateOppositeOrder(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null)
                return;
            RowInfo ri = item.Tag as RowInfo;
            _owner.CreateOppositeOrder(ri.RowHandle);
        }
        public void OnCopySymbol(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null)
                return;
            RowInfo ri = item.Tag as RowInfo;
            if (_owner != null)
                _owner.CopySymbolToClipboard(View, ri.RowHandle);
        }
        public void OnCopyOrderNumber(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null)
                return;
            RowInfo ri = item.Tag as RowInfo;
            if (_owner != null)
                _owner.CopyOrderNumber(View, ri.RowHandle);
        }
        /// <summary>
        /// False when no owner is set; otherwise the owner decides whether the row's order can be
        /// replaced.
        /// </summary>
        public bool CanReplace(int rowHandle)
        {
            return _owner != null && _owner.CanReplaceOrder(rowHandle);
        }

        internal OrderListControl Owner
        {
            get { return _owner; }
        }

        /// <summary>
        /// Forwards the underlier to the owner and returns its session end time unchanged.
        /// </summary>
        internal DateTime GetSessionEndTime(string underlier)
        {
            return _owner.GetSessionEndTime(underlier);
        }
        #endregion

        bool IColumnMenuHandler.ColumnHasEditableProperties(GridColumn col)
        {
            return _owner.ColumnHasEditableProperties(col);            
        }

        bool IColumnMenuHandler.CanRemoveColumn(GridColumn col)
        {
            // A column can be removed only when it is both listed in the customization form and
            // allowed to be hidden.
            return col.OptionsColumn.ShowInCustomizationForm && col.OptionsColumn.AllowShowHide;
        }

        bool IColumnMenuHandler.CanReplaceColumn(GridColumn col)
        {
            // Replacing is never offered here, which is why the ReplaceColumnTag case below does
            // nothing.
            return false;
        }

        void IColumnMenuHandler.ColumnEventHandler(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null) return;
            // The Tag holds a ColumnMenuAction; the column acted on comes from _hi, not from the
            // item.
            switch ((GridViewColumnHeaderMenu.ColumnMenuAction)item.Tag)
            {
                case GridViewColumnHeaderMenu.ColumnMenuAction.ColumnPropertiesTag:
                    _owner.ShowColumnProperties(_hi.Column);
                    break;
                case GridViewColumnHeaderMenu.ColumnMenuAction.RemoveColumnTag:
                    _owner.RemoveColumn(_hi.Column);
                    break;
                case GridViewColumnHeaderMenu.ColumnMenuAction.ReplaceColumnTag:
                    break;
            }
        }
    }

    /// <summary>
    /// Pairs a grid view with a row handle; the action handlers above get it from a menu item's Tag
    /// and use only RowHandle.
    /// </summary>
    internal class RowInfo
    {
        public GridView View;
        public int RowHandle;
        public RowInfo(GridView view, int rowHandle)
        {
            RowHandle = rowHandle;
            View = view;
        }
    }
}
