using System;
using AnalyzerInterface;
using EvleLin.Controls.SearchControl;
using OptionsCache;
using Xunit;

namespace EvleLin.Tests
{
    // J19: the strategy search's parameter texts and its run requests.
    public class SearchTests
    {
        private static readonly Instrument Xyz = new Instrument("XYZ", InstrumentType.Stock);

        [Fact]
        public void SettingsDescribeTheSearch()
        {
            var settings = new SearchSettings();
            var info = new SearchControlGeneratedInfo(settings);
            settings.Asset = Xyz;
            settings.AssetPrice = 100;
            settings.StockVolatility = 0.25;
            settings.PricePercent = 5;
            settings.EndingDate = DateTime.Now.AddDays(30);

            Assert.Equal("XYZ @ 100.00", info.AssetDescription);
            Assert.Equal("bullish to 105.00", info.PriceDescription);
            Assert.Equal(" 30 Days", info.DaysLeft);
            // the projected price range is ±3 standard deviations over the days left
            Assert.Equal(MathHelper.CalcFuturePrice(100, -3, 0.25, 30), info.StockPriceLow, 6);
            Assert.Equal(MathHelper.CalcFuturePrice(100, 3, 0.25, 30), info.StockPriceHigh, 6);

            settings.PricePercent = -5;
            settings.StockVolatilityPercent = -20;
            Assert.Equal("bearish to 95.00", info.PriceDescription);
            Assert.Equal(0.2, settings.ProjectedStockVolatility, 6);
            Assert.StartsWith("lower to", info.StockVolatilityDescription);

            settings.EndingDate = DateTime.Now.AddDays(-2);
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
            model.RaiseRunSearch(control);
            Assert.Equal(1, runs);

            model.SetResults(null, 12);
            Assert.False(model.IsRunning);
            Assert.Contains("0 of 12", model.GeneratedInfo.SearchResults);

            model.RaiseRunSearch(control);
            model.SetError("no data");
            model.RaiseRunSearch(control);
            Assert.Equal(3, runs);
        }
    }
}
