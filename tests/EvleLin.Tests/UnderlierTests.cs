/*
 * Builds the underlier quote bar over the sample chain plus a stock ABC, with a 100-share XYZ
 * position. It then clicks grid cells and context-menu items and records, as text, each event the
 * bar raises. The expected list ties each clicked column to one event: the select column changes
 * the current symbol, Ask and Bid send one-share buy and sell orders, and Position closes the held
 * quantity. No SpreadClick is expected from these clicks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvleLin.Controls.UnderlierControl;
using MarketDataEngine;
using OptionsCache;
using Xunit;

namespace EvleLin.Tests
{
    // The underlier quote bar as the host joins it, used with the mouse.
    public class UnderlierTests
    {
        private static string Legs(ISpread spread)
        {
            // Formats each leg as symbol:ratio, separated by spaces, for example "XYZ:1".
            return string.Join(" ", spread.Legs.Select(l => l.DataRow.Symbol.Value + ":" + l.Ratio));
        }

        [Fact]
        public void BarPicksASymbolTradesItsQuotesClosesItsPositionAndShowsItAlone()
        {
            InstrumentsCache cache = SampleChain.Build();
            cache.Add(new Instrument("ABC", InstrumentType.Stock));
            var bar = new UnderlierTickerControl { DataCalculator = new MarketDataSpreadCalculator(false) };
            bar.Initialize(cache, new TestPositions(cache, ("XYZ", 100)));
            var events = new List<string>();
            bar.CurrentSymbolChanged += (s, e) => events.Add("CurrentSymbolChanged " + bar.GetSelectedSymbol());
            bar.SpreadClick += (s, e) => events.Add("SpreadClick " + Legs(e.Spread));
            bar.SendOrder += (s, e) => events.Add("SendOrder " + e.Spread.Name + " " + e.Spread.Side + " " + Legs(e.Spread));
            bar.ClosePosition += (s, e) => events.Add("ClosePosition " + Legs(e.Spread));
            bar.SwitchToSymbol += (s, symbol) => events.Add("SwitchToSymbol " + symbol);
            bar.SetSymbols(new[] { "XYZ", "ABC" });
            GridInput.Show(bar);
            // Single throws unless the bar holds exactly one grid as a direct child.
            var view = (GridView)bar.Controls.OfType<GridControl>().Single().MainView;
            // Drops events raised while the bar was set up and shown, so the assertions see only
            // the clicks.
            events.Clear();

            // Row 1 is expected to be ABC, the second symbol given to SetSymbols; row 0 is XYZ.
            GridInput.Click(view, 1, "colSelect");
            GridInput.Click(view, 0, "Ask");
            GridInput.Click(view, 0, "Bid");
            GridInput.Click(view, 0, "Position");
            Assert.Equal(new[]
            {
                "CurrentSymbolChanged ABC",
                "SendOrder Equity Buy XYZ:1",
                "SendOrder Equity Sell XYZ:-1",
                "ClosePosition XYZ:100"
            }, events);

            // the selected symbol alone, then all again
            events.Clear();
            GridInput.Click(view, 0, "Last", MouseButtons.Right);
            // Filters the grid to one row. Switching back raises SwitchToSymbol with an empty or
            // null symbol, which the expected text shows as a trailing space.
            GridInput.Choose("Show Selected Symbol Only");
            Assert.Equal(1, view.RowCount);
            GridInput.Click(view, 0, "Last", MouseButtons.Right);
            GridInput.Choose("Show All Symbols");
            Assert.Equal(2, view.RowCount);
            Assert.Equal(new[] { "SwitchToSymbol ABC", "SwitchToSymbol " }, events);
        }
    }
}
