/*
 * Builds the right-click menu for one order row. CreateItems looks up the data row for the stored
 * handle and, only for an OrdersRow, adds a replace submenu followed by three cancel items. Every
 * handler lives on the OrderListMenuHandler owner. Cancel items carry the row handle as their Tag,
 * while replace items carry a ReplaceMenuTag holding the order description and the one new value
 * they propose. Clicks are passed on through RaiseClickEvent.
 */
using System;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Menu.Implementation;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using AnalyzerInterface;
using DevExpress.Utils.Menu;
using System.Drawing;
using OXDoc;

namespace EvleLin
{
    public class CancelOrderButtonMenu : GridViewMenu
    {
        private readonly OrderListMenuHandler _owner;
        /// <summary>
        /// Grid row handle of the order the menu was opened on. It is stored in each cancel item's
        /// Tag and passed to the owner's increment lookups.
        /// </summary>
        private readonly int _rowHandle;

        public CancelOrderButtonMenu(OrderListMenuHandler owner, GridView view, int rowHandle)
            : base(view)
        {
            _owner = owner;
            _rowHandle = rowHandle;
        }

        /// <summary>
        /// Appends a plain item tagged with the row handle, so the shared owner handlers can tell
        /// which row the click belongs to.
        /// </summary>
        private void AddMenuItem(string caption, EventHandler eh, Image image, bool enable)
        {
            var itemAdd = new DXMenuItem(caption, eh, null) { Tag = _rowHandle };
            itemAdd.Enabled = enable;
            Items.Add(itemAdd);
        }
        /// <summary>
        /// Items appear in a fixed order: the replace submenu, then cancel this order, cancel all
        /// day orders, and cancel all open orders. The first caption wraps the row's symbol between
        /// two resource strings.
        /// </summary>
        protected void CreateCancelOrderMenu(OXDataSet.OrdersRow row)
        {
            var replMenu = CreateReplaceMenu(row);
            Items.Add(replMenu);
            var text= Properties.Resources.CancelThis;
            text += row.Symbol;
            text += Properties.Resources.Order;
            AddMenuItem(text, _owner.OnCancelOrder, null, true);
             text= Properties.Resources.CancelAllDayOrders;
            AddMenuItem(text, _owner.OnCancelAllDayOrders, null, true);
            text = Properties.Resources.CancelAllOpenOrders;
            AddMenuItem(text, _owner.OnCancelAllOrders, null, true);
        }

        /// <summary>
        /// A submenu is returned in every case. When the owner disallows replacing, it comes back
        /// disabled and empty. Otherwise the market, stop and limit entries are added only as the
        /// owner permits, and the quantity submenu is added every time.
        /// </summary>
        private DXSubMenuItem  CreateReplaceMenu(OXDataSet.OrdersRow row)
        {
            DXSubMenuItem res = new DXSubMenuItem(Properties.Resources.CancelRep);

            if (!_owner.CanReplace())
            {
                res.Enabled = false;
                return res;
            }
            if (_owner.CanReplaceAsMarket())
            {
                string order = _owner.GetOrderString();
                // The order description is read once, when the menu is built, and copied into the
                // tag.
                res.Items.Add(new DXMenuItem("Replace with Market Order- " + order, _owner.OnReplaceAsMarket) { Tag = new ReplaceMenuTag(){OrderDesc = order} });
            }
            if (_owner.CanReplaceStop())
                res.Items.Add(CreateStopPriceMenu(row, _rowHandle));
            if (_owner.CanReplaceLimit())
                res.Items.Add(CreateReplacePriceMenu(row, _rowHandle));
            res.Items.Add(CreateReplaceQuantityMenu(row, _rowHandle));
            return res;
        }

        /// <summary>
        /// Offers up to 20 quantities, stepping down by the owner's quantity increment from ten
        /// increments above the current quantity. It skips the current quantity and any value that
        /// is not positive. Example: cur 5 and inc 1 give 15 down to 6, then 4 down to 1, and 4
        /// begins a new group below the current size. An increment of 0 makes every candidate equal
        /// to cur, so the submenu is empty.
        /// </summary>
        private DXSubMenuItem  CreateReplaceQuantityMenu(OXDataSet.OrdersRow row, int rowHandle)
        {
            if (row == null)
                return null;
            DXSubMenuItem res = new DXSubMenuItem("Replace with Quantity");
            int inc = _owner.Owner.GetCurrentQtyInc(rowHandle);
            int cur = row.Quantity;
            int start = cur + 10 * inc;
            for (int i = 0; i < 20; i++)
            {
                int qty = start - i * inc;
                if (qty != cur && qty > 0)
                {
                    DXMenuItem m = new DXMenuItem(qty.ToString(), _owner.OnReplaceOrderQuantity) { Tag = new ReplaceMenuTag(){OrderDesc = _owner.GetOrderString(), NewQty=qty} };
                    if (qty == (cur - inc))
                        m.BeginGroup = true;
                    res.Items.Add(m);
                }
            }
            return res;
        }
        /// <summary>
        /// Uses the same stepping as the quantity menu, but over the stop price with the owner's
        /// price increment. Each candidate is rounded to two decimals and shown in "N" format.
        /// Example: cur 1.50 and inc 0.05 give 2.00 down to 1.05, leaving out 1.50 itself and any
        /// non-positive price.
        /// </summary>
        private DXSubMenuItem  CreateStopPriceMenu(OXDataSet.OrdersRow row, int rowHandle)
        {
            if (row == null)
                return null;
            DXSubMenuItem res = new DXSubMenuItem("Replace with Stop Price");
            double inc = _owner.Owner.GetCurrentPriceInc(rowHandle);
            double cur = row.StopPrice;
            double start = cur + 10.0 * inc;
            for (int i = 0; i < 20; i++)
            {
                double price = Math.Round(start - i * inc,2);
                if(Math.Abs(price - cur) >= double.Epsilon && price > 0)
                {
                    DXMenuItem m = new DXMenuItem(price.ToString("N"), _owner.OnReplaceOrderStop) { Tag = new ReplaceMenuTag(){OrderDesc = _owner.GetOrderString(), NewStop=price} };
                    // The entry one increment below the current value begins a group, separating
                    // raises from lowers.
                    if (Math.Abs(price - (cur - inc)) < double.Epsilon)
                        m.BeginGroup = true;
                    res.Items.Add(m);
                }
            }
            return res;
        }
        /// <summary>
        /// Mirrors the stop price menu for the limit price, setting NewPrice in the tag instead of
        /// NewStop.
        /// </summary>
        private DXSubMenuItem  CreateReplacePriceMenu(OXDataSet.OrdersRow row, int rowHandle)
        {
            if (row == null)
                return null;
            DXSubMenuItem res = new DXSubMenuItem("Replace with Limit Price");
            double inc = _owner.Owner.GetCurrentPriceInc(rowHandle);
            double cur = row.LimitPrice;
            double start = cur + 10.0 * inc;
            for (int i = 0; i < 20; i++)
            {
                double price = Math.Round(start - i * inc, 2);
                if (Math.Abs(price - cur) >= double.Epsilon && price > 0)
                {
                    DXMenuItem m = new DXMenuItem(price.ToString("N"), _owner.OnReplaceOrderPrice) { Tag = new ReplaceMenuTag(){OrderDesc = _owner.GetOrderString(), NewPrice=price} };
                    if (Math.Abs(price - (cur - inc)) < double.Epsilon)
                        m.BeginGroup = true;
                    res.Items.Add(m);
                }
            }
            return res;
        }

        protected override void CreateItems()
        {
            // Clearing first keeps the items from piling up when the menu is rebuilt.
            Items.Clear();
            var row = View.GetDataRow(_rowHandle);
            // Any row that is not an order row leaves the menu empty.
            if (!(row is OXDataSet.OrdersRow))
                return;
            CreateCancelOrderMenu(row as OXDataSet.OrdersRow);
        }

        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            RaiseClickEvent(sender, e);
        }
    }

    /// <summary>
    /// Payload stored in a replace item's Tag. Each item sets OrderDesc plus at most one of the new
    /// values, and the other numeric fields stay at 0.
    /// </summary>
    class ReplaceMenuTag
    {
        public ReplaceMenuTag()
        {
        }
        public string OrderDesc { get; set; }
        public int NewQty { get; set; }
        public double NewPrice { get; set; }
        public double NewStop { get; set; }
    }
}
