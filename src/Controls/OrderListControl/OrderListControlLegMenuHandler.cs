using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace EvleLin.Controls.OrderControl
{
    /// <summary>
    /// The right-click menu of an order's legs: the action menu of their order.
    /// </summary>
    public class OrderListControlLegMenuHandler : OrderListMenuHandler
    {
        public OrderListControlLegMenuHandler(GridView legsView, OrderListControl owner)
            : base(legsView, owner)
        {
        }

        protected override void DoShowMenu(GridHitInfo hi)
        {
            GridView legsView = hi.View;
            GridView ordersView = legsView == null ? null : legsView.ParentView as GridView;
            if (ordersView == null || !legsView.IsValidRowHandle(hi.RowHandle))
            {
                return;
            }
            // the order list's commands read the focused view's row, Copy reads this handler's view: both the leg's order
            ordersView.FocusedRowHandle = legsView.SourceRowHandle;
            ordersView.GridControl.FocusedView = ordersView;
            View = ordersView;
            ShowPopup(ordersView, hi.HitPoint, legsView.SourceRowHandle);
        }
    }
}
