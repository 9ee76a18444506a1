/*
 * Builds the spreads matrix control on the sample chain, with a SpreadsManager and a
 * MarketDataSpreadCalculator. A TestPositions provider supplies both the held positions and the
 * selected order. GridInput shows the control and drives real mouse clicks, drags and context-menu
 * choices on its grid. Every event the matrix raises is written as a line into the events list,
 * and the tests compare those lines. This checks grouping by expiration, quotes, trading or
 * analyzing on click, position closing and rolling, and order-leg replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MarketDataEngine;
using OptionsCache;
using Xunit;
using static EvleLin.Tests.SampleChain;

namespace EvleLin.Tests
{
    // The spreads matrix as the host joins it, used with the mouse.
    public class SpreadsMatrixTests
    {
        private readonly InstrumentsCache cache = Build();
        private readonly string call100 = Symbol(Near, 100, OptionType.Call);
        /// <summary>
        /// A fresh list per test, filled in the order the matrix raises its events.
        /// </summary>
        private readonly List<string> events = new List<string>();

        // the analyzer's main window: receives the help requests
        private class AppWindow : Form
        {
            public readonly List<int> HelpPanels = new List<int>();

            protected override void WndProc(ref Message m)
            {
                // The help request carries the panel number in WParam. The base call still runs,
                // so the window handles every message as usual.
                if (m.Msg == HelpHelper.WM_RIGHTCLICK_HELP)
                    HelpPanels.Add((int)m.WParam);
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Each leg reads "symbol:ratio" and legs are joined with spaces, so a sold single reads
        /// "&lt;symbol&gt;:-1".
        /// </summary>
        private static string Legs(ISpread spread)
        {
            return string.Join(" ", spread.Legs.Select(l => l.DataRow.Symbol.Value + ":" + l.Ratio));
        }

        // rows 95, 100, 105 of each expiration (handles 0-2 the near ones), every event written down
        private SpreadsMartixControl Matrix(TestPositions positions, string spreadType = "Single", int expirations = 1)
        {
            var manager = new SpreadsManager(new PositionsControlDataSet(), cache);
            // The calculator is attached before Initialize, and the selected-spread provider is
            // set after it.
            var matrix = new SpreadsMartixControl { DataCalculator = new MarketDataSpreadCalculator(false) };
            matrix.Initialize(cache, null, null, positions, manager);
            matrix.SelectedSpreadProvider = positions;
            matrix.SpreadClick += (s, e) => events.Add("SpreadClick " + e.Spread.Side + " " + Legs(e.Spread));
            matrix.SendOrder += (s, e) => events.Add("SendOrder " + e.Spread.Name + " " + e.Spread.Side + " " + Legs(e.Spread) + " id " + e.Spread.SpreadID);
            matrix.ClosePosition += (s, e) => events.Add("ClosePosition " + Legs(e.Spread));
            matrix.RollPosition += (s, e) => events.Add("RollPosition " + Legs(e.Source) + " to " + (e.Destination == null ? "none" : Legs(e.Destination)));
            matrix.RemoveOrderLeg += (s, leg) => events.Add("RemoveOrderLeg " + leg.DataRow.Symbol.Value);
            // These query limits keep the strikes 95, 100 and 105 around the last price at each
            // expiration requested.
            matrix.SetSpreads(((ISpreadBuilder)manager).QuerySpreads(true, 1, spreadType, "XYZ", new EmptyFilter(), 1, 2, 1, expirations));
            // The control is shown so the grid is laid out before any hit test or click.
            GridInput.Show(matrix);
            return matrix;
        }

        [Fact]
        public void MatrixGroupsTheSpreadsByExpirationWithQuotesAndPositions()
        {
            // The near 100 call is held +2 and the far 95 put -1, so each expiration group shows
            // one position.
            var matrix = Matrix(new TestPositions(cache, (call100, 2), (Symbol(Far, 95, OptionType.Put), -1)), expirations: 2);
            GridView view = matrix.GetGridView();
            var groupTexts = new Dictionary<int, string>();
            // Group captions exist only once drawn, so they are captured while painting, which
            // Refresh and DoEvents force.
            view.CustomDrawGroupRow += (s, e) => groupTexts[e.RowHandle] = ((GridGroupRowInfo)e.Info).GroupValueText;
            view.GridControl.Refresh();
            GridInput.DoEvents();

            // a group row per expiration, the first monthly one expanded
            Assert.True(view.IsGroupRow(-1) && view.IsGroupRow(-2) && !view.IsValidRowHandle(-3));
            // The near expiration is monthly here, so only its group opens.
            Assert.Equal(new[] { true, false }, new[] { view.GetRowExpanded(-1), view.GetRowExpanded(-2) });
            // Tabs in the caption become spaces before the expiration date and day count are
            // matched.
            Assert.Contains(Near.ToString(Constants.ExpirationFormat) + " (30d)", groupTexts[-1].Replace('\t', ' '));
            Assert.Contains(Far.ToString(Constants.ExpirationFormat), groupTexts[-2]);
            // The PositionsInfo group summary shows +2 in the near group and -1 in the far group.
            var positionsSummary = view.GroupSummary["PositionsInfo"];
            Assert.Contains("+2", (string)view.GetGroupSummaryValues(-1)[positionsSummary]);
            Assert.Contains("-1", (string)view.GetGroupSummaryValues(-2)[positionsSummary]);

            // the 100 call is 1.00 / 1.20, its position +2
            Assert.Equal(6, view.RowCount);
            Assert.Equal("1.00", view.GetRowCellValue(1, "CALL_Bid").ToString());
            Assert.Equal("1.20", view.GetRowCellValue(1, "CALL_Ask").ToString());
            Assert.Contains("+2", view.GetRowCellDisplayText(1, view.Columns["CALL_Position"]));

            // An empty set of spreads clears the data rows and the group rows alike.
            matrix.SetSpreads(new IPutCallSpreads[0]);
            matrix.SetEmptyText("No spreads");
            Assert.Equal(0, view.RowCount);
            Assert.False(view.IsGroupRow(-1));
        }

        [Fact]
        public void FirstLoadExpandsTheFirstMonthlyExpirationAndLaterLoadsKeepWhatTheUserExpanded()
        {
            // With the near options weekly, the far expiration is the first monthly one, and only
            // that group opens on the first load.
            foreach (var option in cache.Instruments.Select(p => p.Value).Where(i => i.Type.Value == InstrumentType.Option && i.Expiration.Value == Near))
                option.ExpirType.Value = ExpiryType.Weekly;
            var matrix = Matrix(new TestPositions(cache), expirations: 2);
            GridView view = matrix.GetGridView();
            Assert.Equal(new[] { false, true }, new[] { view.GetRowExpanded(-1), view.GetRowExpanded(-2) });

            // After the user expands the near group and collapses the far one, a reload keeps that
            // state.
            view.SetRowExpanded(-1, true);
            view.SetRowExpanded(-2, false);
            matrix.SetSpreads(matrix.SpreadBuilder.QuerySpreads(true, 1, "Single", "XYZ", new EmptyFilter(), 1, 2, 1, 2));
            Assert.Equal(new[] { true, false }, new[] { view.GetRowExpanded(-1), view.GetRowExpanded(-2) });
        }

        [Fact]
        public void ClickingAQuoteTradesOrAnalyzesItAndClickingAPositionClosesIt()
        {
            var matrix = Matrix(new TestPositions(cache, (call100, 2)));
            GridView view = matrix.GetGridView();

            // In the default mode an ask click buys one (ratio 1), and a bid click sells one
            // (ratio -1). A click on a position cell closes the 2 held. New orders carry id -1.
            GridInput.Click(view, 1, "CALL_Ask");
            GridInput.Click(view, 1, "PUT_Bid");
            GridInput.Click(view, 1, "CALL_Position");
            Assert.Equal(new[]
            {
                "SendOrder Single Buy " + call100 + ":1 id -1",
                "SendOrder Single Sell " + Symbol(Near, 100, OptionType.Put) + ":-1 id -1",
                "ClosePosition " + call100 + ":2"
            }, events);

            // in Analyze mode the quote is analyzed, not traded
            events.Clear();
            matrix.LeftClickAction = ClickAction.Analyze;
            // In Analyze mode the click raises SpreadClick, named by the quote's side, Bid,
            // instead of sending an order.
            GridInput.Click(view, 1, "CALL_Bid");
            Assert.Equal(new[] { "SpreadClick Bid " + call100 + ":-1" }, events);
        }

        [Fact]
        public void MultiLegRowsHaveNoSymbolAndTheirBidSellsTheInvertedSpread()
        {
            GridView view = Matrix(new TestPositions(cache), "Butterfly").GetGridView();
            // A multi-leg row has no single symbol and shows "N/A".
            Assert.Equal("N/A", view.GetRowCellValue(0, "CALL_Symbol").ToString());

            // Clicking the bid sells the 95/100/105 butterfly: its 1/-2/1 legs are inverted to
            // -1/2/-1.
            GridInput.Click(view, 0, "CALL_Bid");
            Assert.Equal("SendOrder Butterfly Sell " + Symbol(Near, 95, OptionType.Call) + ":-1 " + call100 + ":2 "
                + Symbol(Near, 105, OptionType.Call) + ":-1 id -1", events.Single());
        }

        [Fact]
        public void RightClickMenuTradesTheSpreadsAroundTheOptionCopiesItsSymbolAndAsksForHelp()
        {
            var matrix = Matrix(new TestPositions(cache));
            GridView view = matrix.GetGridView();
            var app = new AppWindow();
            // Help requests are sent to this handle, and AppWindow records them.
            matrix.AppWindowHandle = app.Handle;

            // Each menu choice needs a new right-click, because choosing an item closes the menu.
            GridInput.Click(view, 1, "CALL_Bid", MouseButtons.Right);
            GridInput.Choose("Buy", "Butterfly");
            GridInput.Click(view, 1, "CALL_Bid", MouseButtons.Right);
            GridInput.Choose("Sell", "Vertical");
            Assert.Equal(2, events.Count);
            Assert.Matches("^SendOrder Butterfly .*:1 .*:-2 .*:1 ", events[0]);
            // The sold Vertical sells the clicked 100 call and buys a later leg.
            Assert.Matches("^SendOrder Vertical .*" + call100 + ":-1 .*:1 ", events[1]);

            GridInput.Click(view, 1, "CALL_Bid", MouseButtons.Right);
            GridInput.Choose("Copy Symbol");
            Assert.Equal(call100, Clipboard.GetText());

            GridInput.Click(view, 1, "CALL_Bid", MouseButtons.Right);
            GridInput.Choose("F1: Help");
            // F1 Help sends the number of the spreads options-chain panel to the main window.
            Assert.Equal(new[] { (int)HelpConstants.ActivePanelEnum.SpreadsOptionsChain }, app.HelpPanels);
        }

        [Fact]
        public void SpreadMenusEnableTheTypesThatCanBeBuiltAroundTheOption()
        {
            GridView view = Matrix(new TestPositions(cache)).GetGridView();
            GridInput.Click(view, 1, "CALL_Ask", MouseButtons.Right);

            // Every type that can be built around the 100 call is enabled in the Analyze Buy
            // submenu.
            foreach (string type in new[] { "Single", "Vertical", "Calendar", "Straddle", "Butterfly", "Condor" })
                Assert.True(GridInput.MenuItem("Analyze Buy", type).Enabled, type);
            Assert.True(GridInput.MenuItem("Sell", "Ratios", "Ratio 1x2").Enabled);
            // around an option there is no equity or future spread
            Assert.False(GridInput.MenuItem("Buy", "Equity").Enabled);
            Assert.False(GridInput.MenuItem("Buy", "Future").Enabled);
            // Analyzing a bought straddle raises one SpreadClick, in which the clicked call has
            // ratio 1.
            GridInput.Choose("Analyze Buy", "Straddle");
            Assert.Matches("^SpreadClick .*" + call100 + ":1 ", events.Single());
        }

        [Fact]
        public void WithoutAPositionProviderThePositionCellsAreEmptyAndOfferNoPositionAction()
        {
            // Without a provider, the position cells show blank text.
            GridView view = Matrix(null).GetGridView();
            Assert.Equal("", view.GetRowCellDisplayText(1, view.Columns["CALL_Position"]).Trim());

            // Neither click on a position cell may throw. The menu opened by the right-click must
            // have no Close Position item.
            GridInput.Click(view, 1, "CALL_Position");
            GridInput.Click(view, 1, "CALL_Position", MouseButtons.Right);
            ToolStrip menu = GridInput.MenuItem("Buy").Owner;
            Assert.DoesNotContain("Close Position", menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            // The menu is hidden so it does not stay open after the test.
            menu.Hide();
        }

        [Fact]
        public void PositionCellMenuClosesRollsAndAnalyzesThePosition()
        {
            GridView view = Matrix(new TestPositions(cache, (call100, 2))).GetGridView();
            // A held position offers exactly these four items, in this order.
            GridInput.Click(view, 1, "CALL_Position", MouseButtons.Right);
            Assert.Equal(new[] { "Close Position", "Roll Position", "Analyze Closing Trade", "Analyze Duplicate Trade" },
                GridInput.MenuItem("Close Position").Owner.Items.Cast<ToolStripItem>().Select(i => i.Text));

            // Roll from the menu raises RollPosition with no destination. Analyze Closing Trade
            // sells the 2 held, and Analyze Duplicate Trade buys 2 more.
            foreach (string item in new[] { "Roll Position", "Analyze Closing Trade", "Analyze Duplicate Trade" })
            {
                GridInput.Click(view, 1, "CALL_Position", MouseButtons.Right);
                GridInput.Choose(item);
            }
            Assert.Equal(new[]
            {
                "RollPosition " + call100 + ":2 to none",
                "SpreadClick Sell " + call100 + ":-2",
                "SpreadClick Buy " + call100 + ":2"
            }, events);
        }

        [Fact]
        public void DraggingAPositionRollsItAndDraggingAnOrderLegReplacesThatLeg()
        {
            string call105 = Symbol(Near, 105, OptionType.Call);
            var positions = new TestPositions(cache, (call100, 2));
            GridView view = Matrix(positions).GetGridView();
            // The order, a 100/105 call vertical, is made the provider's selected spread for the
            // leg drag and for Remove Leg.
            var order = new Spread("Vertical");
            order.Legs.Add(new Spread.Leg(cache.Instruments.BySymbol(call100), 1));
            order.Legs.Add(new Spread.Leg(cache.Instruments.BySymbol(call105), -1));
            positions.Spread = order;

            // onto the 105 call's position: a roll to the 105 call, as many sold as held
            GridInput.Drag(view, 1, "CALL_Position", 2, "CALL_Position");
            // the order's 105 call leg onto the 95 call: the order with the 95 call in its place
            GridInput.Drag(view, 2, "CALL_Bid", 0, "CALL_Bid");
            // Remove Leg on the 100 call's cell drops that leg from the selected order.
            GridInput.Click(view, 1, "CALL_Ask", MouseButtons.Right);
            GridInput.Choose("Remove Leg");
            Assert.Equal(new[]
            {
                "RollPosition " + call100 + ":2 to " + call105 + ":-2",
                "SendOrder Vertical Sell " + call100 + ":1 " + Symbol(Near, 95, OptionType.Call) + ":-1 id -1",
                "RemoveOrderLeg " + call100
            }, events);
        }
    }
}
