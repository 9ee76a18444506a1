// Stand-in for the missing options analyzer application: its market and account data, read from the sample
// files in Data/ beside the exe, and the providers the controls ask, answered from that data.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using AnalyzerInterface;
using OptionsCache;
using OXDoc;

namespace AnalyzerHost
{
    internal class SampleData : IPositionInformationProvider, IVolatilityAverageProvider, IUnderlyingProbabilityProvider,
        ISpreadProvider, IBarChartProvider, ISymbolSearchProvider
    {
        private readonly string _dir;
        private ISpread _spread;

        public SampleData(string dir)
        {
            _dir = dir;
            // Symbol,Type,Underlying,Description,Days,OptType,Strike,Last,Bid,Ask,IV,PrevClose,High,Low,Volume[,ExpType]
            foreach (string[] f in ReadCsv(Path.Combine(dir, "instruments.csv")))
            {
                var i = new Instrument(f[0], (InstrumentType)Enum.Parse(typeof(InstrumentType), f[1]));
                i.Description.Value = f[3];
                i.Last.Value = Number(f[7]);
                i.Bid.Value = Number(f[8]);
                i.Ask.Value = Number(f[9]);
                if (i.IsOption())
                {
                    i.UnderlyingSymbol.Value = i.Root.Value = f[2];
                    i.Expiration.Value = DateTime.Today.AddDays(int.Parse(f[4]));
                    i.EndTradingTime.Value = i.Expiration.Value.AddHours(16);
                    i.ExpirType.Value = f.Length > 15 && f[15].Length > 0 ? (ExpiryType)Enum.Parse(typeof(ExpiryType), f[15]) : ExpiryType.Monthly;
                    i.OptType.Value = (OptionType)Enum.Parse(typeof(OptionType), f[5]);
                    i.Strike.Value = Number(f[6]);
                    i.ContractSize.Value = 100;
                    i.Deliverable.Value = "";
                    i.ExpirStyle.Value = "American";
                    var underlying = Cache.Instruments.BySymbol(f[2]);
                    double last = underlying.Last.Value;
                    // the Historical volatility source values an option with its underlying's historical volatility
                    i.ApproximatedIV.Value = underlying.HstVolatility.Value.Data;
                    i.Intrinsic.Value = Math.Max(0, i.OptType.Value == OptionType.Call ? last - i.Strike.Value : i.Strike.Value - last);
                    i.Volatility.Value = i.IVOnMid.Value = new DataWithStatus<double, IVStatus>(Number(f[10]), IVStatus.Success);
                }
                else
                {
                    i.ContractSize.Value = 1;
                    i.NetChg.Value = Math.Round(i.Last.Value - Number(f[11]), 2);
                    i.High.Value = Number(f[12]);
                    i.Low.Value = Number(f[13]);
                    i.Volume.Value = long.Parse(f[14]);
                    i.HstVolatility.Value = new DataWithStatus<double, CalcStatus>(Number(f[10]), CalcStatus.Success);
                    i.Session1Close.Value = DateTime.Today.AddHours(16);
                }
                Cache.Add(i);
            }

            Ox.ReadXml(Path.Combine(dir, "oxdata.xml"), XmlReadMode.IgnoreSchema);
            // the sample's dates are written from 2000-01-01, which stands for the run date; what the file leaves out
            // takes the column's default, as a new row would
            TimeSpan shift = DateTime.Today - new DateTime(2000, 1, 1);
            foreach (DataTable t in Ox.Tables)
            {
                foreach (DataColumn c in t.Columns)
                {
                    foreach (DataRow r in t.Rows)
                    {
                        if (r.IsNull(c))
                            r[c] = c.DefaultValue;
                        else if (c.DataType == typeof(DateTime))
                            r[c] = (DateTime)r[c] + shift;
                    }
                }
            }
            // the order server's mid and natural prices of each order: legs at their mid, bought at the ask and sold at the bid
            foreach (OXDataSet.OrdersRow order in Ox.Orders)
            {
                ISpread spread = OrderSpread(order);
                int units = order.SideInt == (int)Side.Buy ? order.Quantity : -order.Quantity;
                order["Mid"] = Math.Round(spread.Legs.Sum(l => l.Ratio * (l.DataRow.Bid.Value + l.DataRow.Ask.Value) / 2) / units, 2);
                order["Ask"] = Math.Round(spread.Legs.Sum(l => l.Ratio * (l.Ratio > 0 ? l.DataRow.Ask.Value : l.DataRow.Bid.Value)) / units, 2);
            }
            Ox.AcceptChanges();
            _spread = OrderSpread(Ox.Orders.First(o => OxManager.CanCancel(o)));
        }

        public InstrumentsCache Cache { get; } = new InstrumentsCache();

        public OXDataSet Ox { get; } = new OXDataSet();

        /// <summary>
        /// Adds XYZ's bars one by one, as a feed would: the bar chart fits its range to the bars added.
        /// </summary>
        public void LoadBars()
        {
            // Day,Time,Open,High,Low,Close,EndSession
            foreach (string[] f in ReadCsv(Path.Combine(_dir, "bars.csv")))
            {
                BarData.Add(new ChartBar
                {
                    Date = DateTime.Today.AddDays(int.Parse(f[0])) + TimeSpan.Parse(f[1]),
                    Open = Number(f[2]), High = Number(f[3]), Low = Number(f[4]), Close = Number(f[5]),
                    EndSession = f[6] == "1"
                });
            }
        }

        private static IEnumerable<string[]> ReadCsv(string file)
        {
            return File.ReadAllLines(file).Where(l => l.Length > 0 && !l.StartsWith("#")).Skip(1).Select(l => l.Split(','));
        }

        private static double Number(string s)
        {
            return s.Length == 0 ? 0 : double.Parse(s, CultureInfo.InvariantCulture);
        }

        public IEnumerable<IInstrument> Options(string underlying)
        {
            return Cache.Instruments.Values.Where(i => i.IsOption() && i.UnderlyingSymbol.Value == underlying);
        }

        /// <summary>the order's legs, signed by their side</summary>
        public ISpread OrderSpread(OXDataSet.OrdersRow order)
        {
            var spread = new Spread(order.UniqueID) { Name = (string)order["SpreadName"] };
            foreach (OXDataSet.Order_LegsRow leg in order.GetOrder_LegsRows())
                spread.Legs.Add(new Spread.Leg(Cache.Instruments.BySymbol(leg.Symbol), leg.Side == (int)Side.Buy ? leg.Quantity : -leg.Quantity));
            if (spread.Legs.Count == 0)
                spread.Legs.Add(new Spread.Leg(Cache.Instruments.BySymbol(order.Symbol), order.SideInt == (int)Side.Buy ? order.Quantity : -order.Quantity));
            return spread;
        }

        #region IPositionInformationProvider: the accounts' real positions

        private IEnumerable<OXDataSet.RealPositionsRow> Positions(Func<IInstrument, bool> which)
        {
            return Ox.RealPositions.Where(r => r.RP_Quantity != 0 && which(Cache.Instruments.BySymbol(r.RP_Symbol)));
        }

        /// <summary>long and short sums; several positions make an aggregate</summary>
        private static PositionQuantity Quantity(IEnumerable<OXDataSet.RealPositionsRow> rows)
        {
            List<int> q = rows.Select(r => r.RP_Quantity).ToList();
            return q.Count == 0 ? new PositionQuantity() : new PositionQuantity(q.Where(x => x > 0).Sum(), q.Where(x => x < 0).Sum(), q.Count > 1);
        }

        public PositionQuantity GetPositionQuantity(string symbol)
        {
            return Quantity(Positions(i => i.Symbol.Value == symbol));
        }

        public PositionQuantity GetGroupPositionQuantity(IInstrument option)
        {
            return Quantity(Positions(i => i.IsOption() && i.UnderlyingSymbol.Value == option.UnderlyingSymbol.Value
                && i.Expiration.Value == option.Expiration.Value));
        }

        /// <summary>the real position of a spread's legs; none for no spread (the matrix asks for a cell without one)</summary>
        public RealPositionSpread CreateRealSpread(ISpread s)
        {
            if (s == null)
                return null;
            var rps = new RealPositionSpread(s.Name) { SpreadID = s.SpreadID };
            foreach (ISpreadLeg leg in s.Legs)
            {
                foreach (OXDataSet.RealPositionsRow r in Positions(i => i == leg.DataRow))
                {
                    rps.Account = r.RP_Account;
                    rps.Legs.Add(new RealPositionLeg(leg.DataRow, r.RP_Quantity));
                    rps.TradeCost += r.RP_AvgPrice * r.RP_Quantity * leg.DataRow.ContractSize.Value;
                    rps.TradeOpenPL += r.RP_OpenPL;
                }
            }
            return rps;
        }

        #endregion

        #region IVolatilityAverageProvider, IUnderlyingProbabilityProvider

        /// <summary>the average implied volatility of the options of the option's expiration</summary>
        public double GetAverage(IInstrument option)
        {
            return Options(option.UnderlyingSymbol.Value).Where(o => o.Expiration.Value == option.Expiration.Value)
                .Average(o => o.Volatility.Value.Data);
        }

        /// <summary>
        /// ±price × σ × √t × stdDevs; σ: the average implied volatility of the options ending then (else of all the options)
        /// of the underlying at that price
        /// </summary>
        public bool GetExpectedMove(double underlyingPrice, double expiryOADate, int stdDevs, out double high, out double low)
        {
            IInstrument underlying = Cache.Instruments.Values.FirstOrDefault(i => !i.IsOption() && i.Last.Value == underlyingPrice);
            List<IInstrument> options = underlying == null ? new List<IInstrument>() : Options(underlying.Symbol.Value).ToList();
            if (options.Any(o => o.EndTradingTime.Value.ToOADate() == expiryOADate))
                options = options.Where(o => o.EndTradingTime.Value.ToOADate() == expiryOADate).ToList();
            double years = (DateTime.FromOADate(expiryOADate) - DateTime.Now).TotalDays / 365;
            high = low = double.NaN;
            if (options.Count == 0 || years <= 0)
                return false;
            high = underlyingPrice * options.Average(o => o.Volatility.Value.Data) * Math.Sqrt(years) * stdDevs;
            low = -high;
            return true;
        }

        #endregion

        #region ISpreadProvider: the spread of the order selected

        public ISpread Spread
        {
            get { return _spread; }
            set
            {
                _spread = value;
                if (SpreadChanged != null)
                    SpreadChanged(this, value);
            }
        }

        public event SpreadChangedEventHandler SpreadChanged;

        #endregion

        #region IBarChartProvider

        public BindingList<ChartBar> BarData { get; } = new BindingList<ChartBar>();

        public int BarsBack { get { return BarData.Count; } }

        public int ChartResolutionSeconds { get { return 300; } }

        #endregion

        #region ISymbolSearchProvider

        public IEnumerable<SymbolSearchResult> SearchSymbols(string text, InstrumentType type, SymbolSearchField field)
        {
            return Cache.Instruments.Values
                .Where(i => i.Type.Value == type && (field == SymbolSearchField.Symbol
                    ? i.Symbol.Value.StartsWith(text, StringComparison.OrdinalIgnoreCase)
                    : i.Description.Value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0))
                .Select(i => new SymbolSearchResult { Symbol = i.Symbol.Value, Description = i.Description.Value, Exchange = "NYSE", Country = "US" })
                .ToList();
        }

        public IEnumerable<OptionSearchResult> SearchOptions(string underlying, InstrumentType category, SearchOptionsTypeMask typeMask,
            SearchOptionsPutCallMask putCallMask, int? expCount, DateTime? expFrom, DateTime? expTo, int? numStrikes, int? strikeFrom, int? strikeTo)
        {
            if (category == InstrumentType.Futures || !typeMask.HasFlag(SearchOptionsTypeMask.Composite))
                return new OptionSearchResult[0];
            List<IInstrument> options = Options(underlying.ToUpperInvariant()).Where(o => putCallMask.HasFlag(
                o.OptType.Value == OptionType.Call ? SearchOptionsPutCallMask.CallSide : SearchOptionsPutCallMask.PutSide)).ToList();
            if (options.Count == 0)
                return new OptionSearchResult[0];
            List<DateTime> expirations = options.Select(o => o.Expiration.Value).Distinct().OrderBy(d => d).ToList();
            expirations = expCount.HasValue ? expirations.Take(expCount.Value).ToList()
                : expirations.Where(d => d >= expFrom.Value.Date && d <= expTo.Value.Date).ToList();
            double last = options[0].GetUnderlying().Last.Value;
            List<double> strikes = options.Select(o => o.Strike.Value).Distinct().ToList();
            strikes = numStrikes.HasValue ? strikes.OrderBy(k => Math.Abs(k - last)).Take(numStrikes.Value).ToList()
                : strikes.Where(k => k >= strikeFrom.Value && k <= strikeTo.Value).ToList();
            return options.Where(o => expirations.Contains(o.Expiration.Value) && strikes.Contains(o.Strike.Value))
                .OrderBy(o => o.Expiration.Value).ThenBy(o => o.Strike.Value).ThenBy(o => o.OptType.Value)
                .Select(o => new OptionSearchResult
                {
                    Symbol = o.Symbol.Value, OpType = o.OptType.Value, Strike = o.Strike.Value, Expiration = o.Expiration.Value,
                    Exchange = "Composite", CountryCode = "US"
                })
                .ToList();
        }

        #endregion
    }
}
