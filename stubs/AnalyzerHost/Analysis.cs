// Stand-in for the missing options analyzer application: its analysis of the theoretical positions, the P/L and
// greeks of the slices and the chart's curves, from the option model at an underlying price and a date.
using System;
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;
using EvleLin.Controls.AnalyzeSlicesControl;
using EvleLin.Controls.SettingsControl;
using MarketDataEngine;
using OptionsCache;

namespace AnalyzerHost
{
    internal class Analysis
    {
        public const int Points = 50;

        private readonly Engine _engine;
        private readonly IVolatilityStrategy _volStrategy;
        private readonly SettingsDataModel _settings;

        public Analysis(Engine engine, IVolatilityStrategy volStrategy, SettingsDataModel settings)
        {
            _engine = engine;
            _volStrategy = volStrategy;
            _settings = settings;
            Spreads = new List<ISpread>();
        }

        /// <summary>the spreads analyzed</summary>
        public List<ISpread> Spreads { get; set; }

        private IEnumerable<ISpreadLeg> Legs
        {
            get { return Spreads.SelectMany(s => s.Legs); }
        }

        /// <summary>the end of the date range: the settings' custom date, else the earliest or latest expiration</summary>
        public DateTime EndDate
        {
            get
            {
                var range = (DateRangeTypeId)_settings.SettingsRow.DateRangeType;
                List<DateTime> expirations = Legs.Where(l => l.DataRow.IsOption()).Select(l => l.DataRow.Expiration.Value).ToList();
                if (range == DateRangeTypeId.Custom || expirations.Count == 0)
                    return _settings.SettingsRow.DateTo;
                return (range == DateRangeTypeId.Earliest_Latest ? expirations.Min() : expirations.Max()).AddHours(16);
            }
        }

        /// <summary>the date of a plot (1-4): its slider position between now (or the custom start) and the end date</summary>
        public DateTime PlotDate(int plot)
        {
            SettingsDataSet.SettingsRow row = _settings.SettingsRow;
            DateTime from = (DateRangeTypeId)row.DateRangeType == DateRangeTypeId.Custom ? row.DateFrom : DateTime.Now;
            double position = (int)row["Plot" + plot + "Date"] / (double)row.PlotsDateSliderSteps;
            return from + TimeSpan.FromTicks((long)((EndDate - from).Ticks * position));
        }

        /// <summary>value and greeks of one unit of an instrument at an underlying price and a date; null when the model can't tell</summary>
        private OptionValues Value(IInstrument instrument, double price, DateTime date, double volatility)
        {
            if (!instrument.IsOption())
                return new OptionValues { Value = price, Delta = 1 };
            if (date.Date > instrument.Expiration.Value.Date)
                return new OptionValues { Value = Math.Max(0, instrument.OptType.Value == OptionType.Call ? price - instrument.Strike.Value : instrument.Strike.Value - price) };
            // the model prices from now at its underlying's last: a copy of the option on an underlying at that price,
            // expiring as much earlier as the date is later
            var cache = new InstrumentsCache();
            var underlying = new Instrument(instrument.UnderlyingSymbol.Value, InstrumentType.Stock);
            underlying.Last.Value = price;
            cache.Add(underlying);
            var option = new Instrument(instrument.Symbol.Value, InstrumentType.Option);
            option.UnderlyingSymbol.Value = instrument.UnderlyingSymbol.Value;
            option.OptType.Value = instrument.OptType.Value;
            option.Strike.Value = instrument.Strike.Value;
            option.Expiration.Value = instrument.Expiration.Value - (date.Date - DateTime.Today);
            cache.Add(option);
            return _engine.CoreCalculator.Calculate(option, volatility);
        }

        /// <summary>the value and greeks of the spreads at a price and a date, and their P/L against the market's mid prices</summary>
        private OptionValues Totals(IEnumerable<ISpread> spreads, double price, DateTime date, out double pnl, out bool unknown)
        {
            var total = new OptionValues();
            pnl = 0;
            unknown = false;
            foreach (ISpread spread in spreads)
            {
                OptionVolatilityTypeId volType = _volStrategy.GetSpreadVolatilityType(spread);
                foreach (ISpreadLeg leg in spread.Legs)
                {
                    IInstrument instrument = leg.DataRow;
                    // a stock has no volatility (nor needs one)
                    double volatility = instrument.IsOption() ? _volStrategy.GetLegVolatility(volType, leg).Data : 0;
                    OptionValues v = Value(instrument, price, date, volatility);
                    if (v == null)
                    {
                        unknown = true;
                        continue;
                    }
                    double units = leg.Ratio * instrument.ContractSize.Value;
                    total.Value += units * v.Value;
                    total.Delta += units * v.Delta;
                    total.Gamma += units * v.Gamma;
                    total.Theta += units * v.Theta;
                    total.Vega += units * v.Vega;
                    total.Rho += units * v.Rho;
                    pnl += units * (v.Value - (instrument.Bid.Value + instrument.Ask.Value) / 2);
                }
            }
            return total;
        }

        /// <summary>one spread's P/L at a price and a date</summary>
        public double Profit(ISpread spread, double price, DateTime date)
        {
            double pnl;
            bool unknown;
            Totals(new[] { spread }, price, date, out pnl, out unknown);
            return pnl;
        }

        /// <summary>the slice's P/L, value and greeks at its price and its plot's date, described as the chart's legend</summary>
        public void Calculate(ISliceDataRow row)
        {
            double pnl;
            bool unknown;
            DateTime date = PlotDate(row.PlotID);
            row.PlotDesc = PlotDescriptionFormatter.GetPlotDescription(row.PlotID - 1, date, EndDate);
            OptionValues v = Totals(Spreads, row.UPrice, date, out pnl, out unknown);
            row.PnL = pnl;
            row.NE = unknown;
            row.TV = v.Value;
            row.Delta = v.Delta;
            row.Gamma = v.Gamma;
            row.Theta = v.Theta;
            row.Vega = v.Vega;
            row.Rho = v.Rho;
        }

        /// <summary>the P/L curves from low to high, one per plot date, computed as the slices are</summary>
        public GraphData Graph(double low, double high, int numPlots)
        {
            var gd = new GraphData { Sets = numPlots, Points = Points };
            gd.XData = new double[numPlots * Points];
            gd.YData = new double[numPlots * Points];
            gd.ZData = new double[numPlots * Points];
            for (int set = 0; set < numPlots; set++)
            {
                DateTime date = PlotDate(set + 1);
                for (int pt = 0; pt < Points; pt++)
                {
                    int z = set * Points + pt;
                    double pnl;
                    bool unknown;
                    gd.XData[z] = low + (high - low) * pt / (Points - 1);
                    Totals(Spreads, gd.XData[z], date, out pnl, out unknown);
                    gd.YData[z] = pnl;
                    gd.ZData[z] = date.ToOADate();
                }
            }
            return gd;
        }
    }
}
