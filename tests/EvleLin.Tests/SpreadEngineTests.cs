/*
 * Exercises SpreadsManager over a positions data set and the sample chain, which has near and far
 * expirations. It queries strategies through ISpreadBuilder and checks the ratios and error
 * messages. It names and sides position rows, and follows how an edit to one leg row is carried to
 * the others. It also covers the links built around a single option, the market-outlook categories
 * and the break-even points of a straddle. Each test gets a fresh chain, so tests that rewrite
 * expiry types or quotes leave the others untouched.
 */
using System;
using System.Data;
using System.Linq;
using AnalyzerInterface;
using EvleLin.Controls.RealPositionsControl;
using MarketDataEngine;
using OptionsCache;
using OptionsComplex2010.MaxGainLoss;
using Xunit;
using static EvleLin.Tests.SampleChain;

namespace EvleLin.Tests
{
    // The spread engine behind the matrix, the strategy search and the position lists.
    public class SpreadEngineTests
    {
        /// <summary>
        /// Position and leg rows live in this data set. The manager reads it, and Edit below passes
        /// column changes to the manager.
        /// </summary>
        private readonly PositionsControlDataSet ds = new PositionsControlDataSet();
        private readonly InstrumentsCache cache = Build();
        private readonly SpreadsManager manager;

        public SpreadEngineTests()
        {
            manager = new SpreadsManager(ds, cache);
        }

        /// <summary>
        /// QuerySpreads and GetLastError are reached through the ISpreadBuilder interface.
        /// </summary>
        private ISpreadBuilder Builder { get { return manager; } }

        /// <summary>
        /// Calls can come from either expiration; puts here come only from the near one.
        /// </summary>
        private static string C(double strike, bool far = false) { return Symbol(far ? Far : Near, strike, OptionType.Call); }
        private static string P(double strike) { return Symbol(Near, strike, OptionType.Put); }

        /// <summary>
        /// Ratios are joined in leg order, so a butterfly reads "1,-2,1".
        /// </summary>
        private static string Ratios(ISpread spread)
        {
            return string.Join(",", spread.Legs.Select(l => l.Ratio));
        }

        /// <summary>
        /// Every query returns put-and-call pairs. Each type is checked for the ratios of its put
        /// version and of its call version, for the requested name, and for the right option kind
        /// in each half.
        /// </summary>
        [Theory]
        [InlineData("Single", "1", "1")]
        [InlineData("Vertical", "-1,1", "1,-1")]
        [InlineData("Ratio Back 1x2", "-1,2", "-1,2")]
        [InlineData("Ratio 1x2", "1,-2", "1,-2")]
        [InlineData("Ratio 2x3", "2,-3", "2,-3")]
        [InlineData("Calendar", "1,-1", "1,-1")]
        [InlineData("Diagonal", "1,-1", "1,-1")]
        [InlineData("Straddle", "1,1", "1,1")]
        [InlineData("Strangle", "1,1", "1,1")]
        [InlineData("Covered Stock", "1,100", "-1,100")]
        [InlineData("Collar", "-1,1,100", "-1,1,100")]
        [InlineData("Butterfly", "1,-2,1", "1,-2,1")]
        [InlineData("Condor", "1,-1,-1,1", "1,-1,-1,1")]
        [InlineData("Iron Butterfly", "-1,1,1,-1", "-1,1,1,-1")]
        [InlineData("Iron Condor", "-1,1,1,-1", "-1,1,1,-1")]
        [InlineData("Combo", "-1,1", "1,-1")]
        public void QuerySpreadsBuildsEachStandardType(string name, string putRatios, string callRatios)
        {
            var spreads = Builder.QuerySpreads(true, 1, name, "XYZ", new EmptyFilter(), 1, 10, 10, 2).ToList();

            Assert.NotEmpty(spreads);
            Assert.All(spreads, pcs =>
            {
                Assert.Equal(putRatios, Ratios(pcs.Put));
                Assert.Equal(callRatios, Ratios(pcs.Call));
                Assert.Equal(name, pcs.Call.Name);
                Assert.True(pcs.Call.HasCall() && pcs.Put.HasPut());
            });
        }

        // five strikes at each of two expirations: a spread starts at each strike with a strike one step above
        [Theory]
        [InlineData("Diagonal", 4)]
        [InlineData("Collar", 8)]
        public void QuerySpreadsStartsASpreadAtEveryStrike(string name, int count)
        {
            // With five strikes, four of them have a strike above. A Diagonal spans both
            // expirations, giving 4 in all. A Collar stays within one expiration, giving 4 at each
            // of the two, or 8.
            Assert.Equal(count, Builder.QuerySpreads(true, 1, name, "XYZ", new EmptyFilter(), 1, 10, 10, 2).Count());
        }

        [Fact]
        public void ProximityKeepsStrikesAroundTheLastInTheFirstExpirations()
        {
            // These limits leave only the three strikes around the stock's last price, 95, 100 and
            // 105, and only the near expiration.
            var rows = Builder.QuerySpreads(true, 1, "Single", "XYZ", new EmptyFilter(), 1, 2, 1, 1).ToList();
            Assert.Equal(new double[] { 95, 100, 105 }, rows.Select(r => r.Put.Legs[0].DataRow.Strike.Value));
            Assert.All(rows, r => Assert.Equal(Near, r.Call.Legs[0].DataRow.Expiration.Value));

            // With the first flag false, the single is sold (ratio -1). These limits keep only the
            // 100 strike, now at both expirations, near first.
            rows = Builder.QuerySpreads(false, 1, "Single", "XYZ", new EmptyFilter(), 1, 1, 0, 2).ToList();
            Assert.Equal(new[] { P(100), Symbol(Far, 100, OptionType.Put) }, rows.Select(r => r.Put.Legs[0].DataRow.Symbol.Value));
            Assert.Equal(-1, rows[0].Put.Legs[0].Ratio);
        }

        [Fact]
        public void EmptyQueriesSayWhy()
        {
            // For an underlying with no options, the query returns an empty result and
            // GetLastError says why.
            ISpreadBuilder noOptions = new SpreadsManager(ds, Build(withOptions: false));
            Assert.Empty(noOptions.QuerySpreads(true, 1, "Single", "XYZ", new EmptyFilter(), 1, 2, 2, 2));
            Assert.Equal("XYZ : does not have options", noOptions.GetLastError());

            // A Butterfly with a strike interval of 3 cannot be built from this chain, and neither
            // can a Calendar with an expiration interval of 2. Each failure leaves its own
            // message.
            Assert.Empty(Builder.QuerySpreads(true, 3, "Butterfly", "XYZ", new EmptyFilter(), 1, 2, 2, 2));
            Assert.Equal("Cannot build spreads with the currently selected strike interval", Builder.GetLastError());
            Assert.Empty(Builder.QuerySpreads(true, 1, "Calendar", "XYZ", new EmptyFilter(), 2, 2, 2, 2));
            Assert.Equal("Cannot build spreads with the currently selected expiration interval", Builder.GetLastError());

            // weeklies only come when the category filter shows them
            foreach (var option in cache.Instruments.Values.Where(i => i.IsOption()))
                option.ExpirType.Value = ExpiryType.Weekly;
            // Once every option is weekly, a filter that shows only minis leaves nothing, and the
            // message points at the type filter.
            Assert.Empty(Builder.QuerySpreads(true, 1, "Single", "XYZ", new OptionCategoryFilter(ShowOptionCategory.Mini), 1, 2, 2, 2));
            Assert.Equal("Check option type filter in settings", Builder.GetLastError());
            Assert.NotEmpty(Builder.QuerySpreads(true, 1, "Single", "XYZ", new OptionCategoryFilter(ShowOptionCategory.Weeklys), 1, 2, 2, 2));

            // equity and future handlers build no candidates; an unknown name has no handler
            Assert.Null(Builder.QuerySpreads(true, 1, "Equity", "XYZ", new EmptyFilter(), 1, 2, 2, 2));
            // A name no handler knows also gives null, not an empty list.
            Assert.Null(Builder.QuerySpreads(true, 1, "Box", "XYZ", new EmptyFilter(), 1, 2, 2, 2));
        }

        [Fact]
        public void SpreadLinksAroundAnOptionListEveryStandardType()
        {
            var option = cache.Instruments.BySymbol(C(100));
            var single = new Spread(Single.Name);
            single.Legs.Add(new Spread.Leg(option, 1));

            // One link is built per supported spread type, in the same order as
            // GetSupportedSpreads: 21 in all.
            var links = Builder.CreateSpreadLinks(single);

            Assert.Equal(manager.GetSupportedSpreads().Select(l => l.LinkName), links.Select(l => l.LinkName));
            Assert.Equal(21, links.Length);
            // a ratio sells its bigger leg, a back ratio buys it; each has its own link
            Assert.Equal("Ratio 1x2", SpreadHelper.GetSpreadName((ISpread)links.Single(l => l.LinkName == "Ratios;Ratio 1x2").Tag));
            Assert.Equal("Ratio Back 1x2", SpreadHelper.GetSpreadName((ISpread)links.Single(l => l.LinkName == "Ratios;Ratio Back 1x2").Tag));
            // There is no Custom link around an option. Equity and Future appear but carry no
            // spread.
            Assert.DoesNotContain(links, l => l.LinkName == "Custom");
            Assert.Equal(new[] { "Equity", "Future" }, links.Where(l => l.Tag == null).Select(l => l.LinkName));
            // Every spread that is built contains the chosen option as one of its legs.
            Assert.All(links.Select(l => l.Tag).OfType<ISpread>(), s => Assert.Contains(s.Legs, leg => leg.DataRow == option));
            Assert.Equal("1,-2,1", Ratios((ISpread)links.Single(l => l.LinkName == "Butterfly").Tag));
            Assert.Equal("Iron Condor", SpreadHelper.GetSpreadName((ISpread)links.Single(l => l.LinkName == "Iron Condor").Tag));
        }

        /// <summary>
        /// The row is stored as Custom, with each leg given as a symbol and a quantity.
        /// RecognizeSpread then rewrites its SPREADTYPE and Side, so a long 95/100/105 call fly
        /// returns "Butterfly Buy".
        /// </summary>
        private string Recognized(params (string, int)[] legs)
        {
            var row = ds.AddSpread(cache, "Custom", legs);
            manager.RecognizeSpread(row.SpreadID);
            return row.SPREADTYPE + " " + (Side)row.Side;
        }

        [Fact]
        public void RecognizeSpreadTypesPositionRows()
        {
            Assert.Equal("Butterfly Buy", Recognized((C(95), 1), (C(100), -2), (C(105), 1)));
            Assert.Equal("Iron Condor Buy", Recognized((P(90), -1), (P(95), 1), (C(105), 1), (C(110), -1)));
            Assert.Equal("Ratio 1x2 Sell", Recognized((C(100), 1), (C(105), -2)));
            // Quantities of -3 and +6 reduce to -1/+2, which is a back ratio that is bought.
            Assert.Equal("Ratio Back 1x2 Buy", Recognized((C(100), -3), (C(105), 6)));
            // Buying the near 100 call and selling the far one is a Calendar on the Sell side.
            Assert.Equal("Calendar Sell", Recognized((C(100), 1), (C(100, true), -1)));
            // Two short calls against 200 shares are a covered stock that is bought.
            Assert.Equal("Covered Stock Buy", Recognized((C(100), -2), ("XYZ", 200)));
            Assert.Equal("Strangle Sell", Recognized((P(95), -1), (C(105), -1)));
            // Two bought calls at different strikes match no standard type, so the row stays
            // Custom.
            Assert.Equal("Custom Buy", Recognized((C(100), 1), (C(105), 1)));
            // Positions[0] is the butterfly. Its description starts with the quantity and
            // underlying and ends with the strikes and the type.
            Assert.StartsWith("1 XYZ ", ds.Positions[0].Description);
            Assert.EndsWith(" 95/100/105 Call Butterfly", ds.Positions[0].Description);

            // a leg without an instrument leaves the spread invalid
            var row = ds.AddSpread(cache, "Custom", (C(100), 1));
            // The copied leg row is given no instrument. The Custom handler then marks the whole
            // spread Invalid.
            ds.DuplicateLegRow(row.SpreadID, 1, null);
            manager.FindHandlerBySpreadName("Custom").UpdateCalculatedValues(row);
            Assert.Equal(Side.Invalid, (Side)row.Side);
        }

        /// <summary>
        /// The cell is written first, and then the manager is handed the same arguments a
        /// ColumnChanged event would carry. Its handler then adjusts the other legs of the spread.
        /// </summary>
        private void Edit(PositionsControlDataSet.LegsRow row, DataColumn col, object value)
        {
            row[col] = value;
            manager.OnColumnChanged(ds.Legs, new DataColumnChangeEventArgs(row, col, value));
        }

        [Fact]
        public void EditedLegsCarryTheOtherLegsAlong()
        {
            var butterfly = ds.AddSpread(cache, Butterfly.Name, (C(95), 1), (C(100), -2), (C(105), 1)).GetLegsRows();
            // Setting a butterfly wing to 3 sets the other wing to 3 and the body to -6.
            Edit(butterfly[2], ds.Legs.QTYColumn, 3);
            Assert.Equal(new[] { 3, -6, 3 }, butterfly.Select(l => l.QTY));

            var straddle = ds.AddSpread(cache, Straddle.Name, (P(100), 1), (C(100), 1)).GetLegsRows();
            // Only the straddle's first leg takes a quantity; the second follows it.
            Assert.True(manager.CanEditValue(straddle[0], ds.Legs.QTYColumn));
            Assert.False(manager.CanEditValue(straddle[1], ds.Legs.QTYColumn));
            Edit(straddle[0], ds.Legs.QTYColumn, -2);
            // A quantity of -2 makes both legs -2, and both SIDE values become -1.
            Assert.Equal(new[] { -2, -2, -1, -1 }, straddle.Select(l => l.QTY).Concat(straddle.Select(l => l.SIDE)));

            var ratio = ds.AddSpread(cache, RatioSprd1x2.Name, (C(105), 1), (C(100), -2)).GetLegsRows();
            Edit(ratio[0], ds.Legs.QTYColumn, 3);
            // Setting the single leg of a 1x2 ratio to 3 sets the double leg to -6.
            Assert.Equal(new[] { 3, -6 }, ratio.Select(l => l.QTY));

            var covered = ds.AddSpread(cache, "Covered Stock", (C(100), -1), ("XYZ", 100)).GetLegsRows();
            // The share leg of a covered stock is not editable. Two short calls set it to 2 × 100
            // = 200 shares.
            Assert.False(manager.CanEditValue(covered[1], ds.Legs.QTYColumn));
            Edit(covered[0], ds.Legs.QTYColumn, -2);
            Assert.Equal(new[] { -2, 200 }, covered.Select(l => l.QTY));
        }

        [Fact]
        public void EachHandlerFamilyLinksItsLegs()
        {
            // a side picked from the list turns the quantity's sign
            var single = ds.AddSpread(cache, Single.Name, (C(100), 2)).GetLegsRows();
            // A quantity of 2 switched to Sell becomes -2.
            Edit(single[0], ds.Legs.SIDEColumn, (int)Side.Sell);
            Assert.Equal(-2, single[0].QTY);
            var vertical = ds.AddSpread(cache, Vertical.Name, (C(100), 1), (C(105), -1)).GetLegsRows();
            Edit(vertical[0], ds.Legs.SIDEColumn, (int)Side.Sell);
            // Selling the vertical turns 1/-1 into -1/1.
            Assert.Equal(new[] { -1, 1 }, vertical.Select(l => l.QTY));

            // calendar: the strike copied, the quantities opposite
            var calendar = ds.AddSpread(cache, Calendar.Name, (C(100), -1), (C(100, true), 1)).GetLegsRows();
            // The strike edited on the far leg is copied to the near leg, and the quantity 3 gives
            // the near leg -3.
            Edit(calendar[1], ds.Legs.STRIKEColumn, 105d);
            Edit(calendar[1], ds.Legs.QTYColumn, 3);
            Assert.Equal(new[] { "105:-3", "105:3" }, calendar.Select(l => l.STRIKE + ":" + l.QTY));

            // condor: the outer legs take the quantity, the inner ones its opposite; strangle: both legs the same
            var condor = ds.AddSpread(cache, Condor.Name, (C(90), 1), (C(95), -1), (C(105), -1), (C(110), 1)).GetLegsRows();
            // An inner leg set to -2 makes both outer legs 2 and both inner legs -2.
            Edit(condor[2], ds.Legs.QTYColumn, -2);
            Assert.Equal(new[] { 2, -2, -2, 2 }, condor.Select(l => l.QTY));
            var strangle = ds.AddSpread(cache, Strangle.Name, (P(95), 1), (C(105), 1)).GetLegsRows();
            Edit(strangle[0], ds.Legs.QTYColumn, -3);
            Assert.Equal(new[] { -3, -3 }, strangle.Select(l => l.QTY));

            // collar: the call sold against the put, as many shares as the put's contracts cover
            var collar = ds.AddSpread(cache, "Collar", (P(95), 1), (C(105), -1), ("XYZ", 100)).GetLegsRows();
            // Two puts bring two short calls and 2 × 100 = 200 shares.
            Edit(collar[0], ds.Legs.QTYColumn, 2);
            Assert.Equal(new[] { 2, -2, 200 }, collar.Select(l => l.QTY));
        }

        [Fact]
        public void OutlookCategoriesQueryTheirStrategies()
        {
            var outlook = new MarketOutlookCategoryBuilder(manager);
            var categories = outlook.GetAllMarketOutlookCategories();
            // The builder offers seven outlook categories.
            Assert.Equal(7, categories.Count);

            var bullish = categories.First(c => c.Type == MarketCategoryType.BullishMarket && c.Risk == CategoryRisk.Limited);
            // The bullish limited-risk category returns six spreads. After Distinct they fall into
            // the three kinds listed, in this order.
            var spreads = outlook.GetSpreads(bullish, 1, "XYZ", 1, 1, 1).ToList();

            Assert.Equal(6, spreads.Count);
            Assert.Equal(new[] { "Sell Put Vertical", "Buy Call Vertical", "Buy Call Single" },
                spreads.Select(s => SpreadHelper.GetSpreadSide(s) + (s.HasPut() ? " Put " : " Call ") + SpreadHelper.GetSpreadName(s)).Distinct());
        }

        [Fact]
        public void BreakEvensAtExpirationAscendWithTheSignBelow()
        {
            var put = cache.Instruments.BySymbol(P(100));
            var call = cache.Instruments.BySymbol(C(100));
            // With each leg at 2, the straddle costs 4, so it breaks even at 100 - 4 = 96 and 100
            // + 4 = 104.
            put.Last.Value = call.Last.Value = 2;
            var straddle = new Spread();
            straddle.Legs.Add(new Spread.Leg(put, 1));
            straddle.Legs.Add(new Spread.Leg(call, 1));

            var points = MaxMinGainCalculator.CalculateBreakEvenPoints(straddle);

            // MinMaxBefore is +1 below 96, where the long straddle gains, and -1 between 96 and
            // 104, where it loses.
            Assert.Equal(new[] { "96:1", "104:-1" }, points.Select(p => p.Price + ":" + p.MinMaxBefore));
            SpreadHelper.Invert(straddle);
            // Inverting the legs keeps the break-even prices and flips the signs.
            Assert.Equal(new[] { "96:-1", "104:1" }, MaxMinGainCalculator.CalculateBreakEvenPoints(straddle).Select(p => p.Price + ":" + p.MinMaxBefore));
        }
    }
}
