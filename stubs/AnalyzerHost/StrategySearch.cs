// Stand-in for the missing options analyzer application: its strategy search, answering the search control's
// RunSearch with the spreads of the strategy chosen, priced by a calculator and valued by the option model.
using System;
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;
using EvleLin;
using EvleLin.Controls.SearchControl;
using MarketDataEngine;

namespace AnalyzerHost
{
    internal class StrategySearch
    {
        private class Result : ISearchDataRow
        {
            public ISpread Spread { get; set; }
            public Side Side { get; set; }
            public int? Quantity { get; set; }
            public string Strategy { get; set; }
            public string Description { get; set; }
            public double MktPrice { get; set; }
            public double MaxRisk { get; set; }
            public double MaxReward { get; set; }
            public double RewardRiskRatio { get; set; }
            public double ProjectedPrice { get; set; }
            public double ProjectedProfit { get; set; }
            public double ProjectedPricePctReturn { get; set; }
            public double ProbabilityOfProfit { get; set; }
            public double ProbabilityOfLoss { get; set; }
            public double ExpectedResult { get; set; }
            public double ExpectedProfit { get; set; }
            public double ExpectedLoss { get; set; }
            public double ProbWeightedAveProfit { get; set; }
            public double ProbWeightedAveLoss { get; set; }
            public double MathematicalAdvantage { get; set; }
            public double Delta { get; set; }
            public double Gamma { get; set; }
            public double Theta { get; set; }
            public double Vega { get; set; }
            public double Rho { get; set; }
            public double PosDelta { get; set; }
            public double PosGamma { get; set; }
            public double PosTheta { get; set; }
            public double PosVega { get; set; }
            public double PosRho { get; set; }
            public IList<ISearchDataRow> Legs { get; set; }
        }

        /// <summary>"all" the strikes or expirations of a query: more than a chain has (the proximity filter adds to it)</summary>
        public const int All = 1000;

        private static readonly string[] Fields = { "MktPrice", "MaxRisk", "MaxReward", "Delta", "PosDelta", "PosGamma", "PosTheta", "PosVega" };

        private readonly ISearchControlDataModel _model;
        private readonly MarketOutlookCategoryBuilder _builder;
        private readonly MarketDataSpreadCalculator _calculator;
        private readonly Analysis _analysis;
        private readonly Dictionary<int, Dictionary<string, object>> _values = new Dictionary<int, Dictionary<string, object>>();

        public StrategySearch(ISearchControlDataModel model, MarketOutlookCategoryBuilder builder, MarketDataSpreadCalculator calculator, Analysis analysis)
        {
            _model = model;
            _builder = builder;
            _calculator = calculator;
            _analysis = analysis;
            foreach (string field in Fields)
                calculator.ActivateField(field, true);
            calculator.SpreadTick += e => _values[(int)e.Tag] = e.Values.ToDictionary(v => v.Field, v => v.Value);
            model.SetStrategies(builder.GetAllMarketOutlookCategories().Cast<object>().Concat(builder.GetAllOptionStrategies()), builder.CategoriesRootCount);
        }

        /// <summary>
        /// The spreads of the category or strategy chosen, within the proximities and sides asked, ranked by their
        /// return at the projected price; the spread builder's error when there are none.
        /// </summary>
        public void Run()
        {
            ISearchSettings ss = _model.Settings;
            _model.SearchStarted();
            string symbol = ss.Asset.Symbol.Value;
            int strikes = ss.StrikeProximity == 0 ? All : ss.StrikeProximity / 2;
            int expirations = ss.ExpirationProximity == 0 ? All : ss.ExpirationProximity;
            var category = ss.Strategy as IMarketOutlookCategory;
            IEnumerable<ISpread> found = category != null
                ? _builder.GetSpreads(category, ss.SpreadWidth, ss.ExpInterval, symbol, strikes, strikes, expirations)
                : _builder.GetSpreads((IOptionStrategy)ss.Strategy, ss.SpreadWidth, ss.ExpInterval, symbol, strikes, strikes, expirations);
            // no spread at all: the spread builder tells why (a symbol without options...)
            string error = _builder.SpreadBuilder.GetLastError();
            if (!found.Any() && !string.IsNullOrEmpty(error))
            {
                _model.SetError(error);
                return;
            }
            List<ISpread> spreads = found.Where(s => (ss.IncludeCallStrategies || !s.HasCall()) && (ss.IncludePutStrategies || !s.HasPut())
                && (SpreadHelper.GetSpreadSide(s) == Side.Buy ? ss.IncludeLongStrategies : ss.IncludeShortStrategies)).ToList();

            // the spreads, and each leg as a spread of its own for the results' detail rows
            Dictionary<ISpread, List<ISpread>> legs = spreads.ToDictionary(s => s, s => s.Legs.Select(LegSpread).ToList());
            _calculator.RemoveAllSpreads();
            _values.Clear();
            int id = 0;
            foreach (ISpread spread in spreads.Concat(legs.Values.SelectMany(l => l)))
            {
                spread.SpreadID = id++;
                _calculator.AddSpread(spread);
            }
            _calculator.Refresh(true);
            List<Result> rows = spreads.Select(Row).OrderByDescending(r => r.ProjectedPricePctReturn).ToList();
            List<Result> shown = rows.Take(ss.NumResults).ToList();
            shown.ForEach(r => r.Legs = legs[r.Spread].Select(l => (ISearchDataRow)Row(l)).ToList());
            _model.SetResults(shown.Cast<ISearchDataRow>().ToList(), rows.Count);
        }

        private static ISpread LegSpread(ISpreadLeg leg)
        {
            var spread = new Spread();
            spread.Legs.Add(new Spread.Leg(leg.DataRow, leg.Ratio));
            SpreadHelper.RecognizeSpread(spread);
            return spread;
        }

        /// <summary>a calculator value; an unlimited one is infinite, a missing one NaN</summary>
        private static double Value(Dictionary<string, object> values, string field, double unlimited)
        {
            object value;
            values.TryGetValue(field, out value);
            return value is double ? (double)value : value == null ? double.NaN : unlimited;
        }

        private Result Row(ISpread spread)
        {
            ISearchSettings ss = _model.Settings;
            Dictionary<string, object> v = _values[spread.SpreadID];
            var r = new Result
            {
                Spread = spread, Side = SpreadHelper.GetSpreadSide(spread) == Side.Buy ? Side.Long : Side.Short,
                Strategy = spread.Name, Description = SpreadHelper.GetDescription(spread),
                MktPrice = Value(v, "MktPrice", 0), MaxRisk = Value(v, "MaxRisk", double.NegativeInfinity),
                MaxReward = Value(v, "MaxReward", double.PositiveInfinity), Delta = Value(v, "Delta", 0),
                PosDelta = Value(v, "PosDelta", 0), PosGamma = Value(v, "PosGamma", 0), PosTheta = Value(v, "PosTheta", 0),
                PosVega = Value(v, "PosVega", 0), ProjectedPrice = ss.ProjectedAssetPrice
            };
            r.Quantity = _builder.CalculateQuantity(spread, ss.InitialCapital, r.MaxRisk, r.MktPrice);
            r.RewardRiskRatio = r.MaxReward / Math.Abs(r.MaxRisk);
            // the per-spread greeks scale as the calculator's delta does
            double perUnit = r.PosDelta == 0 ? 0 : r.Delta / r.PosDelta;
            r.Gamma = r.PosGamma * perUnit;
            r.Theta = r.PosTheta * perUnit;
            r.Vega = r.PosVega * perUnit;
            r.ProjectedProfit = _analysis.Profit(spread, ss.ProjectedAssetPrice, ss.EndingDate);
            r.ProjectedPricePctReturn = double.IsInfinity(r.MaxRisk) || r.MaxRisk == 0 ? 0 : r.ProjectedProfit / Math.Abs(r.MaxRisk);

            // the price at the ending date: lognormal around the asset price, at the projected volatility
            double sd = ss.ProjectedStockVolatility * Math.Sqrt(Math.Max(0, (ss.EndingDate - DateTime.Now).TotalDays) / 365);
            for (int i = -40; i <= 40; i++)
            {
                double z = i / 10.0, weight = Math.Exp(-z * z / 2) / Math.Sqrt(2 * Math.PI) / 10;
                double pl = _analysis.Profit(spread, ss.AssetPrice * Math.Exp(z * sd), ss.EndingDate);
                if (pl > 0)
                {
                    r.ProbabilityOfProfit += weight;
                    r.ExpectedProfit += weight * pl;
                }
                else if (pl < 0)
                {
                    r.ProbabilityOfLoss += weight;
                    r.ExpectedLoss += weight * pl;
                }
            }
            r.ExpectedResult = r.ExpectedProfit + r.ExpectedLoss;
            r.ProbWeightedAveProfit = r.ProbabilityOfProfit == 0 ? 0 : r.ExpectedProfit / r.ProbabilityOfProfit;
            r.ProbWeightedAveLoss = r.ProbabilityOfLoss == 0 ? 0 : r.ExpectedLoss / r.ProbabilityOfLoss;
            r.MathematicalAdvantage = r.ExpectedLoss == 0 ? 0 : r.ExpectedProfit / -r.ExpectedLoss;
            return r;
        }
    }
}
