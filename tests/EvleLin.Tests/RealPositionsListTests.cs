/*
 * Drives the real positions list control through the same wiring a host uses: an OX data set with
 * accounts A1 and A2 and their back-office positions, the sample instrument cache, and a positions
 * file in a temp folder. Connect sets the view model's inputs, initializes the control, connects
 * customer C1 and then signals data ready, after which the spread rows are read. Helpers find
 * spreads by account and symbol, expand their leg views, open row and header menus, run drops
 * through the view model's private drop members and type into grid cells. Each test then checks
 * quantities, raised events or the saved file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvleLin.Controls.RealPositionsControl;
using MarketDataEngine;
using OptionsCache;
using OXDoc;
using Xunit;
using static EvleLin.Tests.SampleChain;

namespace EvleLin.Tests
{
    // The real positions list as the host joins it: the accounts' spreads, their menus, edits and drops, the file.
    public class RealPositionsListTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so changes to this cache, such as an
        /// added option, do not carry over to other tests.
        /// </summary>
        private readonly InstrumentsCache cache = Build();
        private readonly OXDataSet ox = new OXDataSet();
        /// <summary>
        /// Temp folder for the positions file; Dispose removes it only when a test has created it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Near-month call symbols at strikes 100 and 110, named by SampleChain's format.
        /// </summary>
        private readonly string call100 = Symbol(Near, 100, OptionType.Call), call110 = Symbol(Near, 110, OptionType.Call);
        private readonly RealPositionsListControl control = new RealPositionsListControl();
        /// <summary>
        /// Set by Connect once the control is shown; it stays null when a test never connects.
        /// </summary>
        private Form form;

        public RealPositionsListTests()
        {
            // options stop trading on their expiration day
            foreach (var option in cache.Instruments.Select(p => p.Value).Where(i => i.IsOption()))
                option.EndTradingTime.Value = option.Expiration.Value.AddHours(16);
            // Two accounts, A1 and A2, so the account filter has something to narrow.
            foreach (var name in new[] { "A1", "A2" })
            {
                var account = ox.Accounts.NewRow();
                account["AC_AccountName"] = name;
                ox.Accounts.Rows.Add(account);
            }
            // A1 holds 100 shares, a long 100 call and a short 110 call; A2 holds one 100 call. At
            // 95.10 a share, the stock's cost is the 9510 checked later.
            Position("A1", "XYZ", 100, 95.10);
            Position("A1", call100, 2, 4.20);
            Position("A1", call110, -2, 1.30);
            Position("A2", call100, 1, 3.90);
        }

        public void Dispose()
        {
            form?.Dispose();
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// Adds a back-office XYZ position. The side is Long for a positive quantity and Short
        /// otherwise, so zero reads Short. The instrument type is taken from the cache, so the
        /// symbol must already be in it.
        /// </summary>
        private OXDataSet.RealPositionsRow Position(string account, string symbol, int qty, double price)
        {
            var row = (OXDataSet.RealPositionsRow)ox.RealPositions.NewRow();
            row.RP_Account = account;
            row.RP_Symbol = symbol;
            row.RP_USYMBOL = "XYZ";
            row.RP_InstrumentType = (int)cache.Instruments.BySymbol(symbol).Type.Value;
            row.RP_SIDE = (int)(qty > 0 ? Side.Long : Side.Short);
            row.RP_Quantity = qty;
            row.RP_AvgPrice = price;
            ox.RealPositions.Rows.Add(row);
            return row;
        }

        private RealPositionsViewModel Vm
        {
            get { return control.ViewModel; }
        }

        private GridView Spreads
        {
            // The control holds exactly one grid; Single throws if that changes.
            get { return (GridView)control.Controls.OfType<GridControl>().Single().MainView; }
        }

        // the list as the host joins it, shown, connected to customer C1 in simulation once the data is ready
        private void Connect()
        {
            // All inputs are set before Initialize. SetConnected then names customer C1 with the
            // simulation flag, which shows up as the .1 in the saved file's name.
            Vm.OxDataSet = ox;
            Vm.InstrumentsSet = cache;
            Vm.PositionsFile = Path.Combine(dir, "RealPos.xml");
            Vm.SpreadDataCalculator = new MarketDataSpreadCalculator(false);
            Vm.LegDataCalculator = new MarketDataSpreadCalculator(false);
            control.Initialize();
            Vm.SetConnected(true, "C1", true);
            // Data ready is signalled last, after the customer is connected; the tests read
            // spreads straight after Connect returns.
            ox.DataEvents.SetDataReady(true);
            form = GridInput.Show(control);
        }

        // the spreads holding an account's symbol
        private PositionsControlDataSet.PositionsRow[] Holding(string account, string symbol)
        {
            // Goes from each matching leg to its parent spread and drops duplicates, so a spread
            // holding two legs of the symbol counts once.
            return Vm.PositionsDataSet.Legs.Where(l => l.LegSymbol == symbol && l.PositionsRow.ACCOUNT == account).Select(l => l.PositionsRow).Distinct().ToArray();
        }

        private int Row(PositionsControlDataSet.PositionsRow spread)
        {
            // Searches the view's row handles for the one bound to the spread; Single throws
            // unless exactly one row shows it.
            return Enumerable.Range(0, Spreads.RowCount).Single(h => Spreads.GetDataRow(h) == spread);
        }

        // the legs of a spread, shown as the user opens its underlying's group and expands its row
        private GridView Legs(PositionsControlDataSet.PositionsRow spread)
        {
            // Opens the underlying's group, then focuses and expands the spread's row. DoEvents
            // lets the grid build the detail view before it is fetched.
            Spreads.SetRowExpanded(Spreads.GetParentRowHandle(Row(spread)), true);
            Spreads.FocusedRowHandle = Row(spread);
            Spreads.SetMasterRowExpanded(Row(spread), true);
            GridInput.DoEvents();
            return (GridView)Spreads.GetDetailView(Row(spread), 0);
        }

        private static string Qty(PositionsControlDataSet.PositionsRow spread)
        {
            // Leg quantities in leg order, joined by commas; for example "1,1" after a 2-lot leg
            // is split.
            return string.Join(",", spread.GetLegsRows().Select(l => l.QTY));
        }

        // shows the action menu of a spread or leg row, as its action button does
        private void Menu(GridView view, int row)
        {
            // The column manager's grid customization must be a RealPositionMenuHandler for this
            // cast. The menu is built for the row and shown at the screen origin, and GridInput
            // then picks its items.
            var menu = new RealPositionActionMenu((RealPositionMenuHandler)Vm.ColumnManager.GridCustomization, view, row);
            menu.Init(null);
            menu.Show(Point.Empty);
        }

        private void Menu(PositionsControlDataSet.PositionsRow spread)
        {
            Menu(Spreads, Row(spread));
        }

        private void HeaderMenu()
        {
            // The header button's menu holds list-wide commands such as Remove Flat Legs and Reset
            // All Spreads.
            var menu = new RealPositionListHeaderButtonMenu((RealPositionMenuHandler)Vm.ColumnManager.GridCustomization, Spreads);
            menu.Init(null);
            menu.Show(Point.Empty);
        }

        // what dropping one spread row on another does (a test can't run the system's drag loop): the view model's drop
        // rule, then the drag helper's merge
        private void Drop(PositionsControlDataSet.PositionsRow source, PositionsControlDataSet.PositionsRow target)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // Reflection reaches the private drop check and the helper field. A refused drop
            // returns without merging, which is how a drop onto a locked spread leaves both
            // spreads as they were.
            if (!(bool)typeof(RealPositionsViewModel).GetMethod("_dragDropHelper_CanDropOver", flags).Invoke(Vm, new object[] { Spreads, source, target }))
                return;
            object helper = typeof(RealPositionsViewModel).GetField("_dragDropHelper", flags).GetValue(Vm);
            // The merge takes the view and both row handles, source first.
            helper.GetType().GetMethod("MergeSpreads").Invoke(helper, new object[] { Spreads, Row(source), Row(target) });
        }

        // types a value in a cell's editor and presses Enter; false when the cell shows none
        private static bool Type(GridView view, int row, string field, string text)
        {
            // The click opens the cell's editor unless the cell can't be edited, as with a locked
            // spread's legs, in which case ActiveEditor stays null.
            GridInput.Click(view, row, field);
            if (view.ActiveEditor == null)
                return false;
            // The editor's inner TextBox is written directly, and Enter posts the value.
            TextBox box = view.ActiveEditor.Controls.OfType<TextBox>().Single();
            box.Text = text;
            GridInput.Key(box, Keys.Enter);
            return true;
        }

        [Fact]
        public void AccountsSpreadsShowTheirCostAndTheAccountFilterNarrowsThem()
        {
            Connect();
            // Refreshing the spread calculator fills the cost columns before they are read.
            Vm.SpreadDataCalculator.Refresh(true);
            // Four spreads: A1's stock, its 100 call and its 110 call, and A2's 100 call, each
            // back-office position in a spread of its own.
            Assert.Equal(4, Spreads.RowCount);

            // a stock position cost its shares at their average price; its leg's type reads Stock
            var stock = Holding("A1", "XYZ").Single();
            // 100 shares times 95.10 gives 9510.
            Assert.Equal(9510, (double)((NVP)stock["TradeCost"]).Value, 6);
            Assert.Equal("Stock", Legs(stock).GetRowCellDisplayText(0, Legs(stock).Columns["OTYPE"]));

            Vm.SetDisplayAccountFilter("A2");
            // Only A2's one spread remains.
            Assert.Equal(new[] { "A2" }, Enumerable.Range(0, Spreads.RowCount).Select(h => Spreads.GetRowCellValue(h, "ACCOUNT")));
        }

        [Fact]
        public void LessBackOfficeQuantityComesFromUnlockedLegsFirstThenFromLockedOnes()
        {
            // The back-office row is kept so its quantity can be changed after Connect; the
            // asserts below show the spreads follow each change at once.
            var position = ox.RealPositions.Single(r => r.RP_Account == "A1" && r.RP_Symbol == call100);
            Connect();
            var locked = Holding("A1", call100).Single();
            locked.Locked = true;

            // more while the only leg is locked: a new Single spread holds the difference
            position.RP_Quantity = 5;
            // The locked spread keeps its 2, so 5 back-office contracts leave 3 for the new Single
            // spread.
            var added = Holding("A1", call100).Single(s => s != locked);
            Assert.Equal("Single 3", added.SPREADTYPE + " " + Qty(added));

            // less: the unlocked leg gives all it has (its flat leg and spread go), the locked one the rest
            position.RP_Quantity = 1;
            // Going from 5 to 1 removes 4. The unlocked spread gives its 3 first, and the
            // remaining 1 comes from the locked spread, which keeps 1 of its 2.
            Assert.Equal(new[] { locked }, Holding("A1", call100));
            Assert.Equal("1", Qty(locked));
        }

        [Fact]
        public void LegsAreSplitMergedAndLockedFromTheMenus()
        {
            Connect();
            var spread = Holding("A1", call100).Single();
            GridView legs = Legs(spread);
            Menu(legs, 0);
            // Split turns the 2-lot leg into two legs of 1.
            GridInput.Choose("Leg", "Split");
            Assert.Equal("1,1", Qty(spread));

            // a locked spread's legs are neither split nor edited
            Menu(spread);
            GridInput.Choose("Lock Spread");
            Menu(legs, 0);
            Assert.False(GridInput.MenuItem("Leg", "Split").Enabled);
            Assert.False(Type(legs, 0, "QTY", "2"));
            Menu(spread);
            GridInput.Choose("Unlock Spread");

            // Merge Common Legs joins the two legs of the same symbol back into one leg of 2.
            Menu(spread);
            GridInput.Choose("Merge Common Legs");
            Assert.Equal("2", Qty(spread));

            // Create New Spread: an empty Custom spread of the row's account and underlying
            Menu(spread);
            GridInput.Choose("Create New Spread");
            // The new spread is found as the only one without legs.
            var created = Vm.PositionsDataSet.Positions.Single(p => p.GetLegsRows().Length == 0);
            Assert.Equal("Custom A1 XYZ C1:1", string.Join(" ", created.SPREADTYPE, created.ACCOUNT, created.USYMBOL, created.FDCNKey));
        }

        [Fact]
        public void EditedLegQuantityKeepsItsSignAndTheSymbolsTotal()
        {
            Connect();
            var spread = Holding("A1", call100).Single();
            GridView legs = Legs(spread);
            // Splits through the view model directly, giving legs of 1 and 1.
            Vm.SplitLegRow(legs, 0);

            // Both edits open the editor, but neither a sign change to -1 nor a value of 3, above
            // the symbol's total of 2, changes the legs.
            Assert.True(Type(legs, 0, "QTY", "-1"));
            Assert.True(Type(legs, 0, "QTY", "3"));
            Assert.Equal("1,1", Qty(spread));

            // what one leg takes the other gives; the flat leg goes with Remove Flat Legs
            Assert.True(Type(legs, 0, "QTY", "2"));
            // Typing 2 into the first leg takes 1 from the second, keeping the total at 2.
            Assert.Equal("2,0", Qty(spread));
            HeaderMenu();
            GridInput.Choose("Remove Flat Legs");
            Assert.Equal("2", Qty(spread));
        }

        // the flat legs removed are gone from the data set: switching accounts filters the list again after it
        [Fact]
        public void AfterRemoveFlatLegsTheAccountFilterStillNarrowsTheList()
        {
            Connect();
            var spread = Holding("A1", call100).Single();
            Vm.SplitLegRow(Legs(spread), 0);
            // The second leg is made flat directly rather than through the editor.
            spread.GetLegsRows()[1].QTY = 0;
            HeaderMenu();
            GridInput.Choose("Remove Flat Legs");

            Vm.SetDisplayAccountFilter("A2");
            Assert.Equal(new[] { "A2" }, Enumerable.Range(0, Spreads.RowCount).Select(h => Spreads.GetRowCellValue(h, "ACCOUNT")));
            // Choosing the underlying XYZ still leaves A2's one spread.
            Vm.SetCurrentUnderlying("XYZ");
            Assert.Equal(1, Spreads.RowCount);
        }

        [Fact]
        public void DroppedSpreadMergesIntoAnUnlockedOneAndResetAllSplitsItOnceConfirmed()
        {
            Connect();
            var longCall = Holding("A1", call100).Single();
            var shortCall = Holding("A1", call110).Single();

            // A locked target refuses the drop, so the long call stays a Single spread.
            longCall.Locked = true;
            Drop(shortCall, longCall);
            Assert.Equal("Single", longCall.SPREADTYPE);
            longCall.Locked = false;
            Drop(shortCall, longCall);
            // Once the target is unlocked, the short call's leg joins the long call's spread,
            // which becomes a Vertical of +2 and -2.
            Assert.Equal("Vertical 2,-2", longCall.SPREADTYPE + " " + Qty(longCall));

            // Answer sets the reply to the confirmation that follows; Cancel leaves the merged
            // spread as it is.
            GridInput.Answer(DialogResult.Cancel);
            HeaderMenu();
            GridInput.Choose("Reset All Spreads");
            Assert.Equal("2,-2", Qty(longCall));
            GridInput.Answer(DialogResult.OK);
            HeaderMenu();
            GridInput.Choose("Reset All Spreads");
            // After OK, each leg is back in a Single spread of its own.
            Assert.Equal(new[] { "Single 2", "Single -2" }, new[] { call100, call110 }.Select(s => Holding("A1", s).Single())
                .Select(s => s.SPREADTYPE + " " + Qty(s)));
        }

        [Fact]
        public void SpreadCommandsReachTheHostWithTheSpread()
        {
            // This is a static setting, so it stays on for later tests. The added option expires
            // today, and the test shows Exercise enabled for it but not for the near-month 110
            // call.
            Constants.IsExerciseOptionEnabled = true;
            cache.Add(Option(DateTime.Today, 105, OptionType.Call));
            string expiring = Symbol(DateTime.Today, 105, OptionType.Call);
            Position("A1", expiring, -1, 0.50);
            var events = new List<string>();
            Connect();
            // Each handler records what the host receives, so the events list follows the order of
            // the commands.
            Vm.OnClosePosition += (s, e) => events.Add(string.Join(" ", "close", e.Spread.Legs[0].Ratio, e.Spread.Account, e.Spread.TradeCost));
            Vm.OnRollPosition += (s, e) => events.Add("roll " + e.Source.Legs.Count);
            Vm.AnalyzeSpread += (s, e) => events.Add(string.Join(" ", "analyze", e.Spread.Legs[0].Ratio, e.Spread.SpreadID));
            Vm.OnLoadChain += (s, e) => events.Add("chain " + e.Spread.Legs[0].DataRow.Symbol.Value);
            Vm.OnExercisePosition += (s, e) => events.Add("exercise " + e.Spread.Legs[0].DataRow.Symbol.Value);

            var spread = Holding("A1", call110).Single();
            // Copy Symbol raises no event; it puts the leg's symbol on the clipboard, as checked
            // below.
            foreach (string command in new[] { "Close this spread", "Roll this spread", "Analyze Close", "Analyze Duplicate", "Load Chain", "Copy Symbol" })
            {
                Menu(spread);
                GridInput.Choose(command);
            }
            Menu(Legs(spread), 0);
            GridInput.Choose("Leg", "Roll Leg");
            Menu(spread);
            Assert.False(GridInput.MenuItem("Exercise Position").Enabled);
            Menu(Holding("A1", expiring).Single());
            GridInput.Choose("Exercise Position");

            // The close event carries ratio -2, account A1 and a trade cost of -2.6, which is -2
            // times the 1.30 average price. Both Analyze commands report spread ID -1; Analyze
            // Close reverses the ratio to 2, while Analyze Duplicate keeps -2. Roll Leg sends a
            // one-leg source, like the spread roll.
            Assert.Equal(new[] { "close -2 A1 -2.6", "roll 1", "analyze 2 -1", "analyze -2 -1", "chain " + call110, "roll 1", "exercise " + expiring }, events);
            Assert.Equal(call110, Clipboard.GetText());
        }

        [Fact]
        public void ArrangementIsSavedOnDisconnectAndReadBackOnTheNextConnect()
        {
            Connect();
            var spread = Holding("A1", call100).Single();
            Menu(spread);
            GridInput.Choose("Lock Spread");
            // CustomName is set straight on the row; the saved file must keep it along with the
            // lock.
            spread["CustomName"] = "hedge";
            // Disconnecting writes C1's simulation file into the RealPositions folder.
            Vm.SetConnected(false, "", true);
            Assert.True(File.Exists(Path.Combine(dir, "RealPositions", "RealPos.C1.1.xml")));

            // the legs of a symbol no longer held are dropped on reading
            ox.RealPositions.Single(r => r.RP_Symbol == call110).RP_Quantity = 0;
            // Reconnecting and signalling data ready again read the file back onto the rebuilt
            // spreads.
            Vm.SetConnected(true, "C1", true);
            ox.DataEvents.SetDataReady(true);
            spread = Holding("A1", call100).Single();
            Assert.Equal("True hedge", spread.Locked + " " + spread["CustomName"]);
            // With the 110 call at zero back-office quantity, its spread is gone.
            Assert.Empty(Holding("A1", call110));
        }
    }
}
