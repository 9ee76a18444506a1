/*
 * Exercises the real and the theoretical position lists through their view models, with clicks,
 * dialog answers and menu choices simulated by GridInput. Each test gets its own cache, whose
 * options stop trading 16 hours after their expiration, and most tests build a theoretical list
 * through TheoList holding one spread from the spread builder. The tests then edit legs in cell
 * editors, pick items from the row or header menus, or change quantities in the back-office data
 * set. They read the results back as strings of spread types and leg quantities, built by Legs and
 * Quantities.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvleLin.Controls.PositionsControl;
using EvleLin.Controls.RealPositionsControl;
using MarketDataEngine;
using OptionsCache;
using OXDoc;
using Xunit;
using static EvleLin.Tests.SampleChain;

namespace EvleLin.Tests
{
    // The real and the theoretical positions through the lists' view models.
    public class PositionListsTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so instruments removed and times changed in
        /// one test do not carry into another.
        /// </summary>
        private readonly InstrumentsCache cache = Build();

        public PositionListsTests()
        {
            // options stop trading on their expiration day (expired otherwise)
            foreach (var option in cache.Instruments.Select(p => p.Value).Where(i => i.Type.Value == InstrumentType.Option))
                option.EndTradingTime.Value = option.Expiration.Value.AddHours(16);
        }

        private static string Legs(PositionsControlDataSet ds, string symbol)
        {
            // Lists a symbol's legs as SpreadType:Qty joined by commas, in the data set's leg
            // order, for example "Single:0,Single:-1" when the symbol sits in two spreads.
            return string.Join(",", ds.Legs.Where(l => l.LegSymbol == symbol).Select(l => l.PositionsRow.SPREADTYPE + ":" + l.QTY));
        }

        /// <summary>
        /// Every position is a buy in account A1 under XYZ, and the quantity's sign is stored as
        /// given.
        /// </summary>
        private static OXDataSet.RealPositionsRow AddPosition(OXDataSet ox, string symbol, InstrumentType type, int qty)
        {
            var row = (OXDataSet.RealPositionsRow)ox.RealPositions.NewRow();
            row.RP_Account = "A1";
            row.RP_Symbol = symbol;
            row.RP_USYMBOL = "XYZ";
            row.RP_InstrumentType = (int)type;
            row.RP_SIDE = (int)Side.Buy;
            row.RP_Quantity = qty;
            ox.RealPositions.Rows.Add(row);
            return row;
        }

        [Fact]
        public void BackOfficePositionsBecomeSpreadsAndQuantityChangesAreReallocated()
        {
            var ox = new OXDataSet();
            var account = ox.Accounts.NewRow();
            account["AC_AccountName"] = "A1";
            ox.Accounts.Rows.Add(account);
            string call = Symbol(Near, 100, OptionType.Call);
            AddPosition(ox, "XYZ", InstrumentType.Stock, 200);
            var option = AddPosition(ox, call, InstrumentType.Option, 2);
            var control = new RealPositionsListControl();
            var vm = control.ViewModel;
            vm.OxDataSet = ox;
            vm.InstrumentsSet = cache;
            // A new random file name under the temp folder, so the positions file does not exist
            // when the test starts.
            vm.PositionsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            vm.SpreadDataCalculator = new MarketDataSpreadCalculator(false);
            vm.LegDataCalculator = new MarketDataSpreadCalculator(false);
            control.Initialize();
            vm.SetConnected(true, "C1", true);
            ox.DataEvents.SetDataReady(true);

            Assert.Equal("Equity:200", Legs(vm.PositionsDataSet, "XYZ"));
            Assert.Equal("Single:2", Legs(vm.PositionsDataSet, call));
            Assert.All(vm.PositionsDataSet.Positions, p => Assert.Equal("A1", p.ACCOUNT));

            // more: added to the unlocked leg
            option.RP_Quantity = 5;
            Assert.Equal("Single:5", Legs(vm.PositionsDataSet, call));

            // the sign turns: the old leg goes flat and unlocked, a new Single spread holds the new quantity
            vm.PositionsDataSet.Legs.First(l => l.LegSymbol == call).PositionsRow.Locked = true;
            option.RP_Quantity = -1;
            Assert.Equal("Single:0,Single:-1", Legs(vm.PositionsDataSet, call));
            Assert.All(vm.PositionsDataSet.Positions, p => Assert.False(p.Locked));
        }

        /// <summary>
        /// Builds a theoretical list on the given cache, filtered to XYZ, and adds one spread of
        /// the given type from the builder, the one whose first call leg has strike 95. The out row
        /// is that spread's positions row; for a butterfly, the tests below treat its legs as
        /// sitting at 95, 100 and 105.
        /// </summary>
        private static PositionListControl TheoList(IInstrumentsDataSet cache, out PositionsControlDataSet.PositionsRow butterfly, string type = "Butterfly")
        {
            var control = new PositionListControl();
            var vm = control.ViewModel;
            vm.PositionsDataSet = new PositionsControlDataSet();
            vm.OxDataSet = new OXDataSet();
            vm.InstrumentsSet = cache;
            vm.SpreadDataCalculator = new MarketDataSpreadCalculator(false);
            vm.LegDataCalculator = new MarketDataSpreadCalculator(false);
            control.Initialize();
            vm.SetSymbolsFilter(new[] { "XYZ" });
            vm.SetCurrentUnderlying("XYZ");
            var spread = vm.SpreadBuilder.QuerySpreads(true, 1, type, "XYZ", new EmptyFilter(), 1, 10, 10, 1)
                .Single(s => s.Call.Legs[0].DataRow.Strike.Value == 95).Call;
            butterfly = vm.PositionsDataSet.Positions.FindBySpreadID(vm.AddSpread(spread));
            return control;
        }

        private static GridView Spreads(PositionListControl control)
        {
            // The positions grid's main view, where spreads are rows and their legs appear in
            // detail views.
            return (GridView)control.Controls.OfType<GridControl>().Single().MainView;
        }

        // The spread shows expanded with its legs under the real positions; a leg edited in its cell editor carries
        // the linked legs along
        [Fact]
        public void TheoreticalSpreadShowsItsLegsAndALegEditCarriesTheOthers()
        {
            // Without the far 105 call, the 105 wing has nothing to map to once the legs move to
            // the far expiration below.
            cache.Instruments.Remove(Symbol(Far, 105, OptionType.Call));
            var control = TheoList(cache, out var butterfly);
            var ds = control.ViewModel.PositionsDataSet;
            // A real equity spread of 100 shares; it shows above the theoretical butterfly, which
            // makes the butterfly row 1.
            var real = ds.AddRealPosSpreadRow("XYZ", "A1", "Equity", Side.Buy, "C1:1");
            ds.AddRealPosLegRow(real.SpreadID, 100, cache.Instruments.BySymbol("XYZ"));
            using (GridInput.Show(control))
            {
                Assert.Equal(real, Spreads(control).GetDataRow(0));
                // Detail view 0 of row 1, which holds the butterfly's legs.
                var legsView = (GridView)Spreads(control).GetDetailView(1, 0);
                var legs = butterfly.GetLegsRows();
                GridInput.Click(legsView, 0, "QTY");
                // Setting the first leg's QTY to 3 scales the linked legs with it, so 1,-2,1
                // becomes 3,-6,3 and the description starts with the new count.
                legsView.ActiveEditor.EditValue = 3;
                legsView.CloseEditor();
                Assert.Equal(new[] { 3, -6, 3 }, legs.Select(l => l.QTY));
                Assert.StartsWith("3 XYZ", butterfly.Description);

                // the spread type editor offers the types the legs make
                GridInput.Click(Spreads(control), 1, "SPREADTYPE");
                // The items are compared as objects; legs of 3,-6,3 offer only Butterfly, plus
                // Custom.
                Assert.Equal(new[] { "Butterfly", "Custom" }, ((ComboBoxEdit)Spreads(control).ActiveEditor).Properties.Items.Cast<object>());

                // an expiration picked from the list: the legs follow it; the 105 wing has no option there
                GridInput.Click(legsView, 0, "EXPIRATION");
                var expirations = (LookUpEdit)legsView.ActiveEditor;
                // The look-up's data source is an object array of expiration containers, and the
                // one at Far is picked; Single throws unless exactly one container matches.
                expirations.EditValue = ((object[])expirations.Properties.DataSource).Cast<Queries.ExpirationContainer>().Single(e => e.ExpirationDate == Far);
                legsView.CloseEditor();
                Assert.All(legs, l => Assert.Equal(Far, l.EXPIRATION));
                // Row 2 is the 105 leg, which has no option at Far, so its strike shows "???", the
                // spread gets a row error and is unselected.
                Assert.Equal("???", legsView.GetRowCellDisplayText(2, legsView.Columns["STRIKE"]));
                Assert.NotEmpty(butterfly.RowError);
                Assert.False(butterfly.SEL);
            }
        }

        // After a leg edit the spread reads as its legs now are: its type changed, or a strike picked for a leg left "???"
        [Fact]
        public void ALegEditLeavesTheSpreadAsItsLegsNowAre()
        {
            // With no 95 put at Far, the leg is left without an option after the expiration edit
            // below, until another strike is picked.
            cache.Instruments.Remove(Symbol(Far, 95, OptionType.Put));
            var control = TheoList(cache, out var vertical, "Vertical");
            using (GridInput.Show(control))
            {
                var legsView = (GridView)Spreads(control).GetDetailView(0, 0);
                // Clicks the first leg's cell in the given field, sets a value computed from the
                // active editor, and commits it by closing the editor.
                void Edit(string field, Func<object, object> value)
                {
                    GridInput.Click(legsView, 0, field);
                    legsView.ActiveEditor.EditValue = value(legsView.ActiveEditor);
                    legsView.CloseEditor();
                }
                Assert.EndsWith("95/100 Call Vertical", vertical.Description);
                // Changing only the first leg to a put makes the whole spread read as a put
                // vertical.
                Edit("OTYPE", editor => (int)OptionType.Put);
                Assert.EndsWith("95/100 Put Vertical", vertical.Description);
                Edit("EXPIRATION", editor => ((object[])((LookUpEdit)editor).Properties.DataSource).Cast<Queries.ExpirationContainer>().Single(e => e.ExpirationDate == Far));
                // After the move to Far, the 95 strike has no put, so it shows "???".
                Assert.Equal("???", legsView.GetRowCellDisplayText(0, legsView.Columns["STRIKE"]));
                // A strike that has a put at Far resolves the "???" leg, and the description and
                // side are read again from the legs.
                Edit("STRIKE", editor => 90d);
                Assert.EndsWith("90/100 Put Vertical", vertical.Description);
                Assert.Equal((int)Side.Sell, vertical.Side);
            }
        }

        private static string Quantities(PositionsControlDataSet.PositionsRow row)
        {
            // One spread's leg quantities joined by commas, for example "1,-2,1".
            return string.Join(",", row.GetLegsRows().Select(l => l.QTY));
        }

        // A theoretical spread's row menu (its action button's): Trade, Analyze Duplicate / Opposite, Delete Spread
        [Fact]
        public void RowMenuTradesAnalyzesAndDeletesTheSpread()
        {
            var control = TheoList(cache, out _);
            var vm = control.ViewModel;
            vm.SetConnected(true, "C1", true);
            ISpread order = null;
            vm.OnSendOrder += (sender, e) => order = e.Spread;
            // Builds the row menu for row 0 on the view model's menu handler, as the action button
            // would, and picks the item by caption; each call makes a new menu, always on row 0.
            void Choose(string caption)
            {
                var menu = new PositionActionMenu((PositionListMenuHandler)vm.ColumnManager.GridCustomization, Spreads(control), 0);
                menu.Init(null);
                menu.Show(Point.Empty);
                GridInput.Choose(caption);
            }
            // Every shown spread's quantities in row order, separated by spaces.
            string Shown()
            {
                var view = Spreads(control);
                return string.Join(" ", Enumerable.Range(0, view.RowCount).Select(i => Quantities((PositionsControlDataSet.PositionsRow)view.GetDataRow(i))));
            }

            Choose("Trade");
            Assert.Equal("Butterfly 1,-2,1", order.Name + " " + string.Join(",", order.Legs.Select(l => l.Ratio)));
            // The duplicate copies 1,-2,1 and the opposite reverses it to -1,2,-1; both appear
            // after the original.
            Choose("Analyze Duplicate Trade");
            Choose("Analyze Opposite Trade");
            Assert.Equal("1,-2,1 1,-2,1 -1,2,-1", Shown());
            // Deletes the spread at row 0, which leaves one 1,-2,1 spread and the opposite.
            Choose("Delete Spread");
            Assert.Equal("1,-2,1 -1,2,-1", Shown());
        }

        // the locked price stays against the market's ticks; the volatility adjustment shifts the legs' volatilities
        [Fact]
        public void LockedPriceStaysAndTheVolatilityAdjustmentShiftsTheLegs()
        {
            // Every option is set to 0.25 with a success status, so the leg volatilities start
            // from a known value.
            foreach (var option in cache.Instruments.Values.Where(i => i.IsOption()))
                option.Volatility.Value = new DataWithStatus<double, IVStatus>(0.25, IVStatus.Success);
            var control = TheoList(cache, out var butterfly);
            var vm = control.ViewModel;
            // Locked before UserPrice is set, so the refresh that follows must keep 2.5 rather
            // than take the market price.
            vm.LockSpreadPrice(butterfly, true);
            butterfly.UserPrice = 2.5;
            vm.SpreadDataCalculator.Refresh(true);
            Assert.Equal(2.5, ((UserPricedSpread)vm.GetSpread(butterfly)).UserPrice);
            // Unlocking copies the market price into UserPrice, and for this butterfly that price
            // is not 2.5.
            vm.LockSpreadPrice(butterfly, false);
            Assert.Equal(butterfly.MktPrice, butterfly.UserPrice);
            Assert.NotEqual(2.5, butterfly.UserPrice);

            vm.LegDataCalculator.Refresh(true);
            // 0.25 plus the 0.05 adjustment gives 0.30 on every leg, compared to 6 decimal places
            // to absorb floating-point error.
            vm.VolatilityAdjustment = 0.05;
            Assert.All(butterfly.GetLegsRows(), l => Assert.Equal(0.30, (double)((NVP)l.LegVolatility).Value, 6));
        }

        // a leg's status as the validator reads it, and the spread's row error
        [Fact]
        public void ValidatorMarksEachLegsStatus()
        {
            TheoList(cache, out var butterfly);
            var body = butterfly.GetLegsRows()[1];
            // The body leg's status is read right after each strike change, so the validator runs
            // on the change itself.
            body.STRIKE = 97;
            Assert.Equal(2, body.Status); // NotLoaded: no such option
            body.STRIKE = 0;
            Assert.Equal(4, body.Status); // InvalidStrike
            Assert.NotEmpty(butterfly.RowError);
            // Back at 100 the butterfly is whole again: every leg's status is 0 and the row error
            // is cleared.
            body.STRIKE = 100;
            Assert.All(butterfly.GetLegsRows(), l => Assert.Equal(0, l.Status));
            Assert.Empty(butterfly.RowError);
        }

        // shows the header's "All" menu, as its button does
        private static void HeaderMenu(PositionListControl control)
        {
            // Each call builds a new menu on the view model's menu handler and the spreads view.
            var menu = new PositionListHeaderButtonMenu((PositionListMenuHandler)control.ViewModel.ColumnManager.GridCustomization, Spreads(control));
            menu.Init(null);
            menu.Show(Point.Empty);
        }

        // Delete All, once confirmed, deletes every spread shown
        [Fact]
        public void HeaderMenuDeletesAllTheoreticalSpreadsOnceConfirmed()
        {
            var control = TheoList(cache, out _);
            var vm = control.ViewModel;
            // The confirmation is answered with Cancel, so Delete All leaves the one spread in
            // place.
            GridInput.Answer(DialogResult.Cancel);
            HeaderMenu(control);
            GridInput.Choose("Delete All Spreads");
            Assert.Single(vm.PositionsDataSet.Positions);

            // a spread deleted before, legs and all, leaves the others to go
            vm.AddSpread(vm.GetSpread(vm.PositionsDataSet.Positions[0]));
            vm.DeleteSpread(Spreads(control), 0);
            // Answered with OK this time, so both the positions and the legs tables end up empty.
            GridInput.Answer(DialogResult.OK);
            HeaderMenu(control);
            GridInput.Choose("Delete All Spreads");
            Assert.Empty(vm.PositionsDataSet.Positions);
            Assert.Empty(vm.PositionsDataSet.Legs);
        }

        // expired theoretical legs go, and a spread left without legs with them; the others are recognized again
        [Fact]
        public void RemoveExpiredLegsDropsThemAndTheSpreadsLeftEmpty()
        {
            var expired = cache.Instruments.BySymbol(Symbol(Near, 95, OptionType.Call));
            // The near 95 call stopped trading an hour ago, so the butterfly's first leg is
            // expired while its other legs still trade.
            expired.EndTradingTime.Value = DateTime.Now.AddHours(-1);
            var control = TheoList(cache, out var butterfly);
            var vm = control.ViewModel;
            // A Single spread on that call alone; once its only leg goes, the spread is left with
            // none and is removed.
            var single = new Spread(Single.Name);
            single.Legs.Add(new Spread.Leg(expired, 1));
            var singleRow = vm.PositionsDataSet.Positions.FindBySpreadID(vm.AddSpread(single));
            Assert.Equal((int)PositionStatus.Expired, butterfly.GetLegsRows()[0].Status);

            HeaderMenu(control);
            GridInput.Choose("Remove Expired Legs");
            // Detached means the row has left its table.
            Assert.Equal(DataRowState.Detached, singleRow.RowState);
            // With the expired 95 leg gone, the butterfly keeps -2,1 and is recognized again as a
            // 1x2 ratio.
            Assert.Equal("Ratio 1x2 -2,1", butterfly.SPREADTYPE + " " + Quantities(butterfly));
        }

        // The header menu closes, or analyzes closing, the real positions selected
        [Fact]
        public void HeaderMenuClosesOrAnalyzesClosingTheSelectedRealPositions()
        {
            var control = TheoList(cache, out _);
            var vm = control.ViewModel;
            var ds = vm.PositionsDataSet;
            // Two real positions, 100 shares and one short near 100 call, both marked as selected.
            foreach (var (symbol, qty) in new[] { ("XYZ", 100), (Symbol(Near, 100, OptionType.Call), -1) })
            {
                var real = ds.AddRealPosSpreadRow("XYZ", "A1", "Custom", Side.Buy, "C1:1");
                ds.AddRealPosLegRow(real.SpreadID, qty, cache.Instruments.BySymbol(symbol));
                real.SEL = true;
            }
            RealPositionSpread closed = null;
            // The handler keeps only the last spread raised; the assertion finds both positions'
            // legs in it, so one close covers all the selected positions.
            vm.OnClosePosition += (sender, e) => closed = e.Spread;

            HeaderMenu(control);
            GridInput.Choose("Close Selected Positions");
            Assert.Equal("A1 100,-1", closed.Account + " " + string.Join(",", closed.Legs.Select(l => l.Ratio)));
            HeaderMenu(control);
            GridInput.Choose("Analyze Closing Selected Positions");
            // Closing is analyzed as a new theoretical spread with the quantities reversed, so
            // 100,-1 becomes -100,1; it is found as the last position that is not real.
            Assert.Equal("-100,1", Quantities(ds.Positions.Last(p => !p.IsRealPosition())));
        }
    }
}
