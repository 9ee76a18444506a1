/*
 * Drives the orders blotter through simulated clicks on its grid and choices in its menus. Blotter
 * builds an orders data set from short arrays, binds it with a sample chain, shows the control and
 * hands back its main grid view. Each test then clicks a row or a header, picks a menu item by its
 * caption, and checks the raised events, the items' enabled state or the detail view's columns.
 * Each test closes the form it showed at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvleLin.Controls.OrderControl;
using MarketDataEngine;
using OXDoc;
using Xunit;

namespace EvleLin.Tests
{
    // The orders blotter's action menu raises the order's events; its items follow the order's status. The legs'
    // columns follow the orders' columns.
    public class OrderListTests
    {
        /// <summary>
        /// Each order array holds an id, a status number and the Advanced text, with an optional
        /// expiration date at index 3; every other field is fixed, so orders differ only in these.
        /// </summary>
        private static OrderListControl Blotter(out GridView view, params object[][] orders)
        {
            var ox = new OXDataSet();
            foreach (object[] o in orders)
            {
                var row = (OXDataSet.OrdersRow)ox.Orders.NewRow();
                row.OrderID = (string)o[0];
                row.Status = (int)o[1];
                row.Advanced = (string)o[2];
                row.Account = "A1";
                row.Symbol = row.Underlier = "XYZ";
                row.Category = "Stock";
                row.OrderType = "MKT";
                row.Duration = "DAY";
                row.Route = "AUTO";
                // The row count before the add, so the rows get 0, 1, 2 and so on in the order
                // given.
                row.UniqueID = ox.Orders.Rows.Count;
                row.SideInt = 1;
                row.Quantity = 100;
                row["EnteredTime"] = DateTime.Today;
                if (o.Length > 3)
                    row.ExpirationDate = (DateTime)o[3];
                ox.Orders.Rows.Add(row);
            }
            var blotter = new OrderListControl { DataCalculator = new MarketDataSpreadCalculator(false) };
            var chain = SampleChain.Build(false);
            // the session, with the half hour after it, lasts the whole day, so an order expiring today is in it
            chain.Instruments["XYZ"].Session1Close.Value = DateTime.Today.AddDays(1).AddMinutes(-30).AddTicks(-1);
            blotter.Initialize(chain, ox);
            GridInput.Show(blotter, 1400);
            // Single throws unless the blotter has exactly one GridControl among its direct child
            // controls.
            view = (GridView)blotter.Controls.OfType<GridControl>().Single().MainView;
            return blotter;
        }

        private static int RowOf(GridView view, string orderId)
        {
            // Maps an order id to its row handle by scanning handles 0 to RowCount-1; Single
            // throws if no row, or more than one row, carries the id, so ids in one blotter must
            // be distinct.
            return Enumerable.Range(0, view.RowCount).Single(h => ((OXDataSet.OrdersRow)view.GetDataRow(h)).OrderID == orderId);
        }

        [Fact]
        public void CancelOrderFromTheActionMenuRaisesOnCancelOrderWithItsId()
        {
            OrderListControl blotter = Blotter(out GridView view, new object[] { "1001", (int)OrderStatusId.Sent, "" });
            var cancelled = new List<string>();
            blotter.OnCancelOrder += (s, e) => cancelled.Add(e.OrderId);

            // Clicking row 0 opens the action menu that the following Choose picks from by
            // caption.
            GridInput.Click(view, 0, "");
            GridInput.Choose("Cancel Order");
            Assert.Equal(new[] { "1001" }, cancelled);
            blotter.FindForm().Close();
        }

        [Fact]
        public void DuplicateOrderKeepsTheActivationWindowAndCopySymbolCopiesASingleLegOrdersSymbol()
        {
            OrderListControl blotter = Blotter(out GridView view, new object[] { "1001", (int)OrderStatusId.Sent, "" });
            var order = (OXDataSet.OrdersRow)view.GetDataRow(0);
            order.ActivationTime = DateTime.Today.AddHours(10);
            order.ActivationEndTime = DateTime.Today.AddHours(11);
            // Set by the handler; it stays null, and the asserts below throw, if the event is not
            // raised.
            CancelReplaceEventArg duplicate = null;
            blotter.OnCreateDuplicateOrder += (s, e) => duplicate = e;

            GridInput.Click(view, 0, "");
            GridInput.Choose("Create Duplicate Order");
            Assert.Equal(DateTime.Today.AddHours(10), duplicate.ActivationTime);
            Assert.Equal(DateTime.Today.AddHours(11), duplicate.ActivationEndTime);

            // Cleared first, so the assertion can only see text that the Copy Symbol item put
            // there.
            Clipboard.Clear();
            GridInput.Click(view, 0, "");
            GridInput.Choose("Copy Symbol");
            Assert.Equal("XYZ", Clipboard.GetText());
            blotter.FindForm().Close();
        }

        [Fact]
        public void ActionMenuEnablesModifyCancelAndCancelExercisePerOrder()
        {
            // A static flag that stays on for the rest of the run; the Cancel Exercise item is
            // checked with it on.
            Constants.IsExerciseOptionEnabled = true;
            // The two exercise orders differ only by expiration: today, which falls within the
            // session set in Blotter, and yesterday.
            OrderListControl blotter = Blotter(out GridView view,
                new object[] { "sent", (int)OrderStatusId.Sent, "" },
                new object[] { "filled", (int)OrderStatusId.Filled, "" },
                new object[] { "exercise", (int)OrderStatusId.Received, "EXO=1", DateTime.Today },
                new object[] { "expired exercise", (int)OrderStatusId.Received, "EXO=1", DateTime.Today.AddDays(-1) });
            blotter.OnCancelOrder += (s, e) => { };
            // OnCanReplace answers true for every order, so a disabled Modify Order comes from the
            // order itself and not from the handler.
            blotter.OnCanReplace += (s, id) => true;
            string[] items = { "Modify Order", "Cancel Order", "Cancel Exercise" };

            // Clicks the order's row, reads the three items' Enabled flags in the order of items,
            // then hides the menu through the first item's owner so the next click opens a fresh
            // one.
            Func<string, bool[]> enabled = id =>
            {
                GridInput.Click(view, RowOf(view, id), "");
                bool[] result = items.Select(text => GridInput.MenuItem(text).Enabled).ToArray();
                GridInput.MenuItem(items[0]).Owner.Hide();
                return result;
            };
            Assert.Equal(new[] { true, true, false }, enabled("sent"));
            // a filled order can't be cancelled; an exercise is cancelled only as an exercise
            Assert.Equal(new[] { true, false, false }, enabled("filled"));
            Assert.Equal(new[] { false, false, true }, enabled("exercise"));
            // past its expiration day it is an order as any other
            Assert.Equal(new[] { true, true, false }, enabled("expired exercise"));
            blotter.FindForm().Close();
        }

        [Fact]
        public void LegColumnsFollowTheOrderColumns()
        {
            OrderListControl blotter = Blotter(out GridView view, new object[] { "1001", (int)OrderStatusId.Sent, "" });
            // The level template of the first detail level, which the leg rows use.
            var legs = (GridView)view.GridControl.LevelTree.Nodes[0].LevelTemplate;

            GridInput.ClickHeader(view, view.Columns["Symbol"], MouseButtons.Right);
            GridInput.Choose("Remove Column");
            // The width is set on the orders view only; the assertion expects the legs view's
            // column to take the same 120.
            view.Columns["Quantity"].Width = 120;
            Assert.False(view.Columns["Symbol"].Visible);
            Assert.False(legs.Columns["Symbol"].Visible);
            Assert.Equal(120, legs.Columns["Quantity"].Width);
            blotter.FindForm().Close();
        }
    }
}
