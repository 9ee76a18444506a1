using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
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
    // J6-J7 (real positions) and J11-J12 (theoretical positions) through the lists' view models.
    public class PositionListsTests
    {
        private readonly InstrumentsCache cache = Build();

        public PositionListsTests()
        {
            // options stop trading on their expiration day (expired otherwise)
            foreach (var option in cache.Instruments.Select(p => p.Value).Where(i => i.Type.Value == InstrumentType.Option))
                option.EndTradingTime.Value = option.Expiration.Value.AddHours(16);
        }

        private static string Legs(PositionsControlDataSet ds, string symbol)
        {
            return string.Join(",", ds.Legs.Where(l => l.LegSymbol == symbol).Select(l => l.PositionsRow.SPREADTYPE + ":" + l.QTY));
        }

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

        private static PositionListControl TheoList(IInstrumentsDataSet cache, out PositionsControlDataSet.PositionsRow butterfly)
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
            var spread = vm.SpreadBuilder.QuerySpreads(true, 1, "Butterfly", "XYZ", new EmptyFilter(), 1, 10, 10, 1)
                .Single(s => s.Call.Legs[0].DataRow.Strike.Value == 95).Call;
            butterfly = vm.PositionsDataSet.Positions.FindBySpreadID(vm.AddSpread(spread));
            return control;
        }

        [Fact]
        public void EditingATheoreticalLegUpdatesItsLinkedLegs()
        {
            TheoList(cache, out var butterfly);
            var legs = butterfly.GetLegsRows();
            Assert.Equal("Butterfly", butterfly.SPREADTYPE);
            Assert.Equal(new[] { 1, -2, 1 }, legs.Select(l => l.QTY));

            legs[0].QTY = 3;
            Assert.Equal(new[] { 3, -6, 3 }, legs.Select(l => l.QTY));
            Assert.StartsWith("3 XYZ", butterfly.Description);

            // an expiration picked from the editor's list is written as its date; the other legs follow it
            legs[0]["EXPIRATION"] = new Queries.ExpirationContainer(Far, ExpiryType.Monthly);
            Assert.All(legs, l => Assert.Equal(Far, l.EXPIRATION));
            Assert.All(legs, l => Assert.Equal(Far, cache.Instruments.BySymbol(l.LegSymbol).Expiration.Value));
        }

        [Fact]
        public void HeaderMenuDeletesAllTheoreticalSpreadsOnceConfirmed()
        {
            var control = TheoList(cache, out _);
            var vm = control.ViewModel;
            var handler = (PositionListMenuHandler)vm.ColumnManager.GridCustomization;
            var view = (GridView)control.Controls.OfType<GridControl>().Single().MainView;
            var menu = new PositionListHeaderButtonMenu(handler, view);
            menu.Init(null);
            var deleteAll = menu.Items.Single(i => Equals(i.Tag, PositionListHeaderButtonMenu.MenuAction.DeleteAllSpreads));
            Assert.True(deleteAll.Enabled);

            GridInput.Answer(DialogResult.Cancel);
            handler.OnAllMenuItemClick(deleteAll, EventArgs.Empty);
            Assert.Single(vm.PositionsDataSet.Positions);

            GridInput.Answer(DialogResult.OK);
            handler.OnAllMenuItemClick(deleteAll, EventArgs.Empty);
            Assert.Empty(vm.PositionsDataSet.Positions);
            Assert.Empty(vm.PositionsDataSet.Legs);
        }
    }
}
