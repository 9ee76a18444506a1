/*
 * Checks the strategy search from two sides: the texts the settings produce for display, and the
 * run cycle between the search control and the host. SearchControlGeneratedInfo reads the settings
 * it was built with, so its texts follow later changes to them. The data model raises RunSearch
 * once while a search runs, and SetResults or SetError ends the run. The last test answers
 * RunSearch with real spreads wrapped in the local Row class, then checks the grid and the copy to
 * theoretical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvleLin.Controls.PositionsControl;
using EvleLin.Controls.SearchControl;
using MarketDataEngine;
using OptionsCache;
using Xunit;

namespace EvleLin.Tests
{
    // The strategy search's parameter texts and its run requests.
    public class SearchTests
    {
        /// <summary>
        /// A shared stock instrument; the settings and run tests need no cache.
        /// </summary>
        private static readonly Instrument Xyz = new Instrument("XYZ", InstrumentType.Stock);

        [Fact]
        public void SettingsDescribeTheSearch()
        {
            var settings = new SearchSettings();
            // Built before the settings are filled in, so its texts must read the settings when
            // asked.
            var info = new SearchControlGeneratedInfo(settings);
            settings.Asset = Xyz;
            settings.AssetPrice = 100;
            settings.StockVolatility = 0.25;
            settings.PricePercent = 5;
            settings.EndingDate = DateTime.Now.AddDays(30);

            Assert.Equal("XYZ @ 100.00", info.AssetDescription);
            // 5 percent above 100 is 105.00.
            Assert.Equal("bullish to 105.00", info.PriceDescription);
            // The leading space is part of the expected text.
            Assert.Equal(" 30 Days", info.DaysLeft);
            // the projected price range is ±3 standard deviations over the days left
            Assert.Equal(MathHelper.CalcFuturePrice(100, -3, 0.25, 30), info.StockPriceLow, 6);
            Assert.Equal(MathHelper.CalcFuturePrice(100, 3, 0.25, 30), info.StockPriceHigh, 6);

            // Negative values flip the wording: 95.00 is 100 less 5 percent, and volatility 0.25
            // less 20 percent gives the projected 0.2.
            settings.PricePercent = -5;
            settings.StockVolatilityPercent = -20;
            Assert.Equal("bearish to 95.00", info.PriceDescription);
            Assert.Equal(0.2, settings.ProjectedStockVolatility, 6);
            Assert.StartsWith("lower to", info.StockVolatilityDescription);

            settings.EndingDate = DateTime.Now.AddDays(-2);
            // With the end date in the past, the range reads "? - ?".
            Assert.Equal("? - ?", info.StockPriceRange);
        }

        [Fact]
        public void RunSearchIsRaisedOnceUntilResultsOrAnErrorComeBack()
        {
            var control = new SearchControl();
            var model = control.DataModel;
            var runs = 0;
            model.RunSearch += sender => runs++;
            model.Settings.Asset = Xyz;

            model.RaiseRunSearch(control);
            // A second request while the first is running is not raised.
            model.RaiseRunSearch(control);
            Assert.Equal(1, runs);

            // Null results with a total of 12 end the run and report 0 of 12.
            model.SetResults(null, 12);
            Assert.False(model.IsRunning);
            Assert.Contains("0 of 12", model.GeneratedInfo.SearchResults);

            model.RaiseRunSearch(control);
            // An error ends the run just as results do, so the next request raises again, making
            // three in all.
            model.SetError("no data");
            model.RaiseRunSearch(control);
            Assert.Equal(3, runs);
        }

        // a search result as the host gives it: a spread (or one of its legs) and its quantity
        private class Row : ISearchDataRow
        {
            /// <summary>
            /// A spread row gets one child Row per leg, each wrapping a one-leg Spread with the
            /// leg's ratio as its quantity. Leg rows have null Legs, so nesting stops at one level.
            /// </summary>
            public Row(ISpread spread, int quantity, bool leg = false)
            {
                Spread = spread;
                Quantity = quantity;
                Legs = leg ? null : spread.Legs.Select(l => (ISearchDataRow)new Row(new Spread { Legs = { l } }, l.Ratio, true)).ToList();
            }

            public ISpread Spread { get; }
            public int? Quantity { get; }
            public IList<ISearchDataRow> Legs { get; }
            /// <summary>
            /// Only Spread, Quantity, Legs, Strategy and Description carry data; the figures are
            /// all zero.
            /// </summary>
            public Side Side => Side.Long;
            public string Strategy => Spread.Name;
            public string Description => SpreadHelper.GetDescription(Spread);
            public double MktPrice => 0;
            public double MaxRisk => 0;
            public double MaxReward => 0;
            public double RewardRiskRatio => 0;
            public double ProjectedPrice => 0;
            public double ProjectedProfit => 0;
            public double ProjectedPricePctReturn => 0;
            public double ProbabilityOfProfit => 0;
            public double ProbabilityOfLoss => 0;
            public double ExpectedResult => 0;
            public double ExpectedProfit => 0;
            public double ExpectedLoss => 0;
            public double ProbWeightedAveProfit => 0;
            public double ProbWeightedAveLoss => 0;
            public double MathematicalAdvantage => 0;
            public double Delta => 0;
            public double Gamma => 0;
            public double Theta => 0;
            public double Vega => 0;
            public double Rho => 0;
            public double PosDelta => 0;
            public double PosGamma => 0;
            public double PosTheta => 0;
            public double PosVega => 0;
            public double PosRho => 0;
        }

        [Fact]
        public void RunSearchShowsTheSpreadsWithTheirLegsAndCopyAppliesTheQuantity()
        {
            var cache = SampleChain.Build();
            var builder = new MarketOutlookCategoryBuilder(new SpreadsManager(new PositionsControlDataSet(), cache));
            var control = new SearchControl();
            var model = control.DataModel;
            model.SetStrategies(builder.GetAllMarketOutlookCategories().Cast<object>().Concat(builder.GetAllOptionStrategies()), builder.CategoriesRootCount);
            model.Settings.Asset = cache.Instruments.BySymbol("XYZ");
            model.Settings.EndingDate = SampleChain.Near;
            var runs = 0;
            ISpread copied = null;
            model.CopyToTheoretical += (sender, spread) => copied = spread;
            model.RunSearch += sender =>
            {
                runs++;
                // Stands in for the host: it computes spreads for the chosen category and hands
                // each back with quantity 3.
                var spreads = builder.GetSpreads((IMarketOutlookCategory)model.Settings.Strategy, 1, "XYZ", 2, 2, 1).ToList();
                model.SetResults(spreads.Select(s => (ISearchDataRow)new Row(s, 3)).ToList(), spreads.Count);
            };

            using (GridInput.Show(control))
            {
                ((Button)control.Controls.Find("ButtonRun", true)[0]).PerformClick();
                var view = (GridView)((GridControl)control.Controls.Find("gridControl1", true)[0]).MainView;
                Assert.Equal(1, runs);
                Assert.True(view.RowCount > 0);
                var first = (ISearchDataRow)view.GetRow(0);

                // a result's legs are its detail rows
                view.SetMasterRowExpanded(0, true);
                Assert.Equal(first.Spread.Legs.Count, ((GridView)view.GetDetailView(0, 0)).RowCount);

                // Clicking the first row's cell with an empty field name copies the result, with
                // each leg ratio multiplied by the row's quantity of 3.
                GridInput.Click(view, 0, "");
                Assert.Equal(first.Spread.Legs.Select(l => 3 * l.Ratio), copied.Legs.Select(l => l.Ratio));
            }
        }
    }
}
