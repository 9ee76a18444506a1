/*
 * Tests MarketDataSpreadCalculator and the Engine's CoreCalculator against a cache holding stock
 * XYZ at 100 and two calls that expire in 30 days. Each test builds a calculator with start false
 * and drives it by calling Start or Refresh itself, then reads what SpreadTick sends. The Tick
 * helper activates fields, listens and refreshes in one step. The last test round-trips handler
 * overrides through HandlersFile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using AnalyzerInterface;
using MarketDataEngine;
using OptionsCache;
using Xunit;

namespace EvleLin.Tests
{
    // The live values of the grids (MarketDataSpreadCalculator) and the option model (Engine).
    public class SpreadCalculatorTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets fresh instruments and can
        /// change their quotes freely.
        /// </summary>
        private readonly InstrumentsCache _cache = new InstrumentsCache();
        private readonly Instrument _call95, _call105;

        public SpreadCalculatorTests()
        {
            var xyz = new Instrument("XYZ", InstrumentType.Stock);
            xyz.Last.Value = 100;
            _cache.Add(xyz);
            // The spread prices asserted below follow from these quotes: buying the 95 call and
            // selling the 105 gives an ask of 6.2 - 1.0 = 5.2 and a bid of 6.0 - 1.2 = 4.8.
            _call95 = Call(95, 6.0, 6.2, 0.20);
            _call105 = Call(105, 1.0, 1.2, 0.25);
        }

        /// <summary>
        /// Links the option to the stock through its underlying symbol "XYZ". The volatility
        /// carries a Success status so that it can be used as the leg's implied volatility.
        /// </summary>
        private Instrument Call(double strike, double bid, double ask, double volatility)
        {
            var option = new Instrument("XYZ C" + strike, InstrumentType.Option);
            option.UnderlyingSymbol.Value = "XYZ";
            option.OptType.Value = OptionType.Call;
            option.Strike.Value = strike;
            option.Expiration.Value = DateTime.Today.AddDays(30);
            option.ContractSize.Value = 100;
            option.Bid.Value = bid;
            option.Ask.Value = ask;
            option.Volatility.Value = new DataWithStatus<double, IVStatus>(volatility, IVStatus.Success);
            _cache.Add(option);
            return option;
        }

        /// <summary>
        /// Legs are added in the order 95 then 105. The method is generic so that a
        /// RealPositionSpread comes back with its own type.
        /// </summary>
        private static T Spread<T>(T spread, int ratio95, int ratio105, Instrument call95, Instrument call105) where T : Spread
        {
            spread.Legs.Add(new Spread.Leg(call95, ratio95));
            spread.Legs.Add(new Spread.Leg(call105, ratio105));
            return spread;
        }

        /// <summary>
        /// Gathers the latest value of each field sent. With no field names and all set, it resends
        /// every field that is already active.
        /// </summary>
        private static Dictionary<string, object> Tick(MarketDataSpreadCalculator calc, bool all, params string[] fields)
        {
            foreach (string field in fields)
                calc.ActivateField(field, true);
            var values = new Dictionary<string, object>();
            // This handler is never removed, so a second Tick on the same calculator also keeps
            // filling the dictionary from the first call.
            calc.SpreadTick += e => e.Values.ForEach(nvp => values[nvp.Field] = nvp.Value);
            calc.Refresh(all);
            return values;
        }

        [Fact]
        public void StartTicksEachSpreadWithItsActiveFieldsThenOnlyWhatAQuoteChanges()
        {
            var calc = new MarketDataSpreadCalculator(false);
            calc.AddSpread(Spread(new Spread(7), 1, -1, _call95, _call105));
            foreach (string field in new[] { "Bid", "Ask", "MktPrice", "Delta", "ACCOUNT" })
                calc.ActivateField(field, true);
            var events = new List<string>();
            var ticks = new List<DataTickEventArgs>();
            calc.OnBatch += (sender, begin) => events.Add(begin ? "begin" : "end");
            calc.SpreadTick += e => { events.Add("tick"); ticks.Add(e); };

            // Start refreshes once before the timer starts, so stopping right away leaves exactly
            // one batch to check.
            calc.Start();
            calc.Stop();

            Assert.Equal(new[] { "begin", "tick", "end" }, events);
            Assert.Equal(7, ticks[0].Tag);
            // ACCOUNT is missing from the tick because ActivateField ignores any name that has no
            // SpreadFieldHandler. The fields keep their activation order because Refresh walks the
            // active handlers in the order they were added.
            Assert.Equal(new[] { "Bid", "Ask", "MktPrice", "Delta" }, ticks[0].Values.Select(v => v.Field));
            var values = ticks[0].Values.ToDictionary(v => v.Field, v => v.Value);
            // by hand: buying pays 6.20 for the 95 call and gets 1.00 for the 105; selling gets 6.00 and pays 1.20
            Assert.Equal(5.2, (double)values["Ask"], 9);
            Assert.Equal(4.8, (double)values["Bid"], 9);
            // The midpoint of the 4.8 bid and the 5.2 ask.
            Assert.Equal(5.0, (double)values["MktPrice"], 9);
            CoreCalculator model = calc.Engine.CoreCalculator;
            // No volatility strategy was passed, so each leg's delta is taken at its own
            // volatility, 0.20 and 0.25, with ratios 1 and -1.
            Assert.Equal(model.Calculate(_call95, 0.20).Delta - model.Calculate(_call105, 0.25).Delta, (double)values["Delta"], 4);

            // Ask does not change, so only Bid and MktPrice (now (4.9 + 5.2) / 2) are sent again,
            // in one tick for the one spread.
            _call95.Bid.Value = 6.1;
            ticks.Clear();
            calc.Refresh(false);
            // (the greeks move with the clock, minute by minute)
            Assert.Equal(new[] { "Bid", "MktPrice" }, ticks.Single().Values.Select(v => v.Field).Except(new[] { "Delta" }));
            // Values[0] is Bid because it was activated first: 6.1 - 1.2 = 4.9.
            Assert.Equal(4.9, (double)ticks[0].Values[0].Value, 9);
        }

        [Fact]
        public void FieldsAndSpreadsAreKeptAsTheGridsAskForThem()
        {
            var calc = new MarketDataSpreadCalculator(false);
            ISpread spread = Spread(new Spread(3), 1, -1, _call95, _call105);
            calc.AddSpread(spread);
            calc.ActivateField("Bid", true);
            // SPREADTYPE does not stay active, so it does not appear in GetActiveFields below.
            calc.ActivateField("SPREADTYPE", true);
            calc.ActivateField("Delta", true);
            calc.ActivateField("Delta", false);

            Assert.Equal(new[] { "Bid" }, calc.GetActiveFields().Select(f => f.Item1));
            Assert.Same(spread, calc.GetSpread(3).Spread);
            calc.RemoveSpread(3);
            Assert.Null(calc.GetSpread(3));
            // With no spreads left, Refresh sends nothing, even with all set.
            Assert.Empty(Tick(calc, true));
        }

        [Fact]
        public void NaturalPricesPayTheAskOfBoughtLegsAndTakeTheBidOfSoldOnes()
        {
            var sold = new MarketDataSpreadCalculator(false);
            // The ratios -2 and 2 share the divisor 2, so prices are quoted for the units -1 and
            // +1: Ask = -6.0 + 1.2 and Bid = -6.2 + 1.0.
            sold.AddSpread(Spread(new Spread(1), -2, 2, _call95, _call105));
            var values = Tick(sold, false, "Bid", "Ask", "Mid", "Last");

            // per unit (the ratios' common divisor): selling the 95 call at its bid, buying the 105 at its ask
            Assert.Equal(-4.8, (double)values["Ask"], 9);
            Assert.Equal(-5.2, (double)values["Bid"], 9);
            Assert.Equal(-5.0, (double)values["Mid"], 9);
            // No Last quote is set on the options. Last is still sent as a null value because it
            // has no earlier value.
            Assert.Null(values["Last"]);
        }

        [Fact]
        public void RealPositionPLIsClosingAtTheNaturalPriceLessTheTradeCost()
        {
            var calc = new MarketDataSpreadCalculator(false);
            // A trade cost of 9 for 2 units gives a TradePrice of 4.5. With a contract size of
            // 100, that is a TradeCost of 900.
            var position = Spread(new RealPositionSpread("Vertical") { SpreadID = 1, TradeCost = 2 * 4.5 }, 2, -2, _call95, _call105);
            calc.AddSpread(position);
            var values = Tick(calc, false, "TradeCost", "TradePrice", "EstClosingCost", "EstClosingPL", "EstClosingPLPct", "ITM");

            Assert.Equal(900.0, (double)values["TradeCost"], 9);
            Assert.Equal(4.5, (double)values["TradePrice"], 9);
            // Closing the long position sells 2 units at the 4.8 bid: 4.8 × 2 × 100 = 960, and 960
            // - 900 = 60.
            Assert.Equal(960.0, (double)values["EstClosingCost"], 9);
            Assert.Equal(60.0, (double)values["EstClosingPL"], 9);
            Assert.Equal(60.0 / 900, (double)values["EstClosingPLPct"], 9);
            Assert.Equal("ITM", values["ITM"]);
            // A zero cost gives "N/A" instead of dividing by zero.
            Assert.Equal("N/A", RealSpreadEstimatedClosingPLPercentHandler.CalculateValue(60, 0));

            position.TradeCost = double.MinValue;
            // With all set, every active field is sent again, so the two nulls show up in this
            // call's fresh dictionary.
            values = Tick(calc, true);
            Assert.Null(values["TradeCost"]);
            Assert.Null(values["EstClosingPLPct"]);
        }

        [Fact]
        public void ImpliedVolatilityPricesTheOptionBackAndIsTrimmedOutsideTheModel()
        {
            // This Engine is its own instance, separate from any calculator.
            CoreCalculator model = new Engine().CoreCalculator;
            model.InterestRate = 0.03;
            double price = model.Calculate(_call105, 0.37).Value;

            DataWithStatus<double, IVStatus> iv = model.CalculateOptionIV(_call105, price);
            Assert.Equal(IVStatus.Success, iv.Status);
            Assert.Equal(0.37, iv.Data, 4);
            // The stock is at 100, so the 95 call is worth at least 5. No volatility prices it at
            // 4.0, and the result comes back trimmed.
            Assert.Equal(IVStatus.ValueTrimmed, model.CalculateOptionIV(_call95, 4.0).Status);

            // Changing the cached stock's Last reaches the model, which shows that the model reads
            // the underlying from the cache.
            _cache.Instruments.BySymbol("XYZ").Last.Value = 0;
            Assert.Equal(IVStatus.Failed, model.CalculateOptionIV(_call105, price).Status);
        }

        [Fact]
        public void SerializedCaptionsComeBackFromTheHandlersFile()
        {
            // The temp file already exists and is empty, so setting HandlersFile tries to restore
            // from it. That fails, the error is logged, and the first calculator starts with no
            // overrides.
            string file = Path.GetTempFileName();
            try
            {
                var calc = new MarketDataSpreadCalculator(false) { HandlersFile = file };
                // Serialize writes only handlers that have overrides, so the round trip shows
                // these setters store their values in Overrides.
                calc.GetIndicator("PosDeltaBW").Caption = "Delta (SPY)";
                calc.GetIndicator("PosDeltaBW").CaptionForeColor = Color.Red;
                calc.Serialize();

                var restored = new MarketDataSpreadCalculator(false) { HandlersFile = file };
                Assert.Equal("Delta (SPY)", restored.GetCaption("PosDeltaBW"));
                Assert.Equal(Color.Red, restored.GetIndicator("PosDeltaBW").CaptionForeColor);
                // PosDelta was never changed and keeps its own caption.
                Assert.Equal("Delta", restored.GetCaption("PosDelta"));

                // a file holding any other type is refused whole
                using (FileStream stream = File.Create(file))
                    new BinaryFormatter().Serialize(stream, new[] { new Dictionary<string, object>
                        { { "FieldName", "PosDelta" }, { "Caption", "Delta (file)" }, { "Tag", new Version(1, 0) } } });
                // Version is not among the types OverridesBinder allows. Reading the file throws
                // before any entry is applied, so even the valid Caption entry is lost.
                restored = new MarketDataSpreadCalculator(false) { HandlersFile = file };
                Assert.Equal("Delta", restored.GetCaption("PosDelta"));
                Assert.False(restored.GetIndicator("PosDelta").Overrides.ContainsKey("Tag"));
            }
            finally
            {
                // Removes the temp file even when an assertion fails.
                File.Delete(file);
            }
        }
    }
}
