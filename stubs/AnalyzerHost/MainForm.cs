// Stand-in for the missing options analyzer application: its main window, one tab per EvleLin control, wired as
// the application would wire them; every event the controls raise is printed to standard output, one line each.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using EvleLin;
using EvleLin.ChainsFilter;
using EvleLin.Controls.AnalyzeChartControl;
using EvleLin.Controls.AnalyzeSlicesControl;
using EvleLin.Controls.BarChartControl;
using EvleLin.Controls.OrderControl;
using EvleLin.Controls.PositionsControl;
using EvleLin.Controls.RealPositionsControl;
using EvleLin.Controls.SearchControl;
using EvleLin.Controls.SettingsControl;
using EvleLin.Controls.SymbolSearchControl;
using EvleLin.Controls.UnderlierControl;
using MarketDataEngine;
using OptionsCache;
using OXDoc;

namespace AnalyzerHost
{
    internal class MainForm : Form
    {
        private const double MarketInterestRate = 4.25;
        private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string SettingsFile = Path.Combine(Dir, "Settings.xml");
        private static readonly string LayoutsDir = Path.Combine(Dir, "Layouts");

        private readonly SampleData _data = new SampleData(Path.Combine(Dir, "Data"));
        private readonly SettingsDataModel _settings = new SettingsDataModel();
        private readonly Engine _engine = new Engine();
        private readonly SpreadVolatilityStrategy _volStrategy;
        private readonly SpreadsManager _spreads;
        private readonly MarketOutlookCategoryBuilder _builder;
        private readonly Analysis _analysis;
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly SpreadsMartixControl _matrix = new SpreadsMartixControl();
        private readonly ComboBox _spreadType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        private readonly PopupFilterContainerEdit _filter = new PopupFilterContainerEdit();
        private readonly UnderlierTickerControl _underlier = new UnderlierTickerControl();
        private readonly RealPositionsListControl _real = new RealPositionsListControl();
        private readonly PositionListControl _theo = new PositionListControl();
        private readonly OrderListControl _orders = new OrderListControl();
        private readonly SlicesControl _slices = new SlicesControl();
        private readonly AnalyzeChartControl _chart = new AnalyzeChartControl();
        private readonly SlicesSerializer _slicesSerializer;
        private readonly SearchControl _search = new SearchControl();
        private string _symbol;
        private double _graphLow, _graphHigh, _sigmaMove;

        public MainForm(string panel)
        {
            Text = "EvleLin - analyzer host (stand-in)";
            Size = new Size(1280, 800);
            Constants.IsExerciseOptionEnabled = true;
            if (File.Exists(SettingsFile))
                _settings.LoadSettings(SettingsFile);
            // the rate the market gives, in percent: the settings' automatic interest rate
            _settings.SettingsRow["InterestRateAutoValue"] = MarketInterestRate;
            _volStrategy = new SpreadVolatilityStrategy(_settings, _engine);
            // the spreads manager and the theoretical positions work on the real positions' data set: one list of both
            _spreads = new SpreadsManager(_real.ViewModel.PositionsDataSet, _data.Cache);
            _spreads.OptionQuantityInc = 1;
            _builder = new MarketOutlookCategoryBuilder(_spreads);
            _analysis = new Analysis(_engine, _volStrategy, _settings);
            _slicesSerializer = new SlicesSerializer(Path.Combine(Dir, "Slices.bin"), _slices.Model);
            SettingsPrinted();

            var menu = new MenuStrip();
            menu.Items.Add("&Settings...", null, (s, e) => new SettingsForm(_settings).ShowDialog(this));
            menu.Items.Add("Symbol &Search...", null, (s, e) => SearchSymbol());
            // what a left click on a quote does in the matrix and the underlier bar: trade or analyze
            var leftClick = new ToolStripMenuItem("Left &Click: Trade");
            leftClick.Click += (s, e) =>
            {
                _matrix.LeftClickAction = _underlier.LeftClickAction = _matrix.LeftClickAction == ClickAction.Trade ? ClickAction.Analyze : ClickAction.Trade;
                leftClick.Text = "Left &Click: " + _matrix.LeftClickAction;
            };
            menu.Items.Add(leftClick);
            menu.Items.Add("&Columns", null, (s, e) => ShowControlSettingsMenu());
            Controls.Add(_tabs);
            Controls.Add(menu);
            MainMenuStrip = menu;

            AddPanel("matrix", "Spreads Matrix", MatrixPanel());
            AddPanel("underlier", "Underlier", UnderlierPanel());
            AddPanel("real", "Real Positions", RealPanel());
            AddPanel("theo", "Theoretical Positions", TheoPanel());
            AddPanel("orders", "Orders", OrdersPanel());
            AddPanel("slices", "Slices / P&L Chart", SlicesPanel());
            AddPanel("bars", "Bar Chart", new BarChartControl { BarProvider = _data, Style = ChartStyle.CandleWithTrend });
            AddPanel("search", "Strategy Search", SearchPanel());
            AddPanel("settings", "Settings Panel", SettingsPanel());
            _data.LoadBars();
            _matrix.AppWindowHandle = _underlier.AppWindowHandle = _real.AppWindowHandle = _theo.AppWindowHandle = _orders.AppWindowHandle
                = _search.AppWindowHandle = HelpHelper.AppWindowHandle = Handle;

            KeepLayouts(false);
            _slicesSerializer.Deserialize();
            SetSymbol("XYZ");
            _data.Ox.DataEvents.SetDataReady(true);
            // with no theoretical position kept from the last run, the analysis starts on the order being built
            if (_analysis.Spreads.Count == 0)
                AddToTheo(new Spread(_data.Spread));

            TabPage first = _tabs.TabPages[panel == "filter" ? "matrix" : panel];
            if (first == null)
                Program.Print("unknown panel {0}; the panels: {1}, filter", panel, string.Join(", ", _tabs.TabPages.Cast<TabPage>().Select(p => p.Name)));
            else
                _tabs.SelectedTab = first;
            if (panel == "filter")
                Shown += (s, e) => _filter.ShowPopup();
        }

        private void AddPanel(string name, string text, Control control)
        {
            control.Dock = DockStyle.Fill;
            _tabs.TabPages.Add(name, text);
            _tabs.TabPages[name].Controls.Add(control);
        }

        /// <summary>a panel: one control at its top, the other filling the rest</summary>
        private static Control Stacked(Control top, Control fill)
        {
            var panel = new Panel();
            top.Dock = DockStyle.Top;
            fill.Dock = DockStyle.Fill;
            panel.Controls.Add(fill);
            panel.Controls.Add(top);
            return panel;
        }

        /// <summary>a calculator whose field properties (Column Properties) are kept in NameHandlers.bin beside the exe</summary>
        private MarketDataSpreadCalculator NewCalculator(string name)
        {
            return new MarketDataSpreadCalculator(true, _volStrategy) { Engine = _engine, HandlersFile = Path.Combine(Dir, name + "Handlers.bin") };
        }

        #region Printing the events

        /// <summary>the spread's name, id, side and legs with their ratios</summary>
        private static string Describe(ISpread s)
        {
            return s == null ? "(none)" : string.Format("{0} id={1} side={2} [{3}]", s.Name, s.SpreadID, s.Side,
                string.Join(", ", s.Legs.Select(l => l.DataRow.Symbol.Value + " " + l.Ratio.ToString("+0;-0"))));
        }

        private static void PrintSpread(string name, object sender, ISpread spread, Keys keys)
        {
            Program.Print("{0} ({1}): {2} keys={3}", name, sender.GetType().Name, Describe(spread), keys);
        }

        private static void PrintPosition(string name, object sender, RealPositionSpread spread, Keys keys)
        {
            Program.Print("{0} ({1}): {2} account={3} cost={4} openPL={5} keys={6}", name, sender.GetType().Name, Describe(spread),
                spread.Account, spread.TradeCost, spread.TradeOpenPL, keys);
        }

        private static void PrintRoll(string name, object sender, RollPositionEventArgs e)
        {
            Program.Print("{0} ({1}): {2} account={3} to {4} keys={5}", name, sender.GetType().Name, Describe(e.Source), e.Source.Account,
                Describe(e.Destination), e.Keys);
        }

        /// <summary>a spread to analyze: printed, it joins the theoretical positions</summary>
        private void AnalyzeSpread(string name, object sender, ISpread spread, Keys keys)
        {
            PrintSpread(name, sender, spread, keys);
            AddToTheo(spread);
        }

        #endregion

        /// <summary>the symbol analyzed: the matrix, the slices and the positions follow it</summary>
        private void SetSymbol(string symbol)
        {
            if (symbol == _symbol || _data.Cache.Instruments.BySymbol(symbol) == null)
                return;
            if (_symbol != null)
                _slicesSerializer.UpdateMap(_symbol);
            _symbol = symbol;
            IInstrument underlying = _data.Cache.Instruments.BySymbol(symbol);
            _underlier.SetSelectedSymbol(symbol);
            QueryMatrix();
            _real.ViewModel.SetCurrentUnderlying(symbol);
            _theo.ViewModel.SetSymbolsFilter(new[] { symbol });
            _theo.ViewModel.SetCurrentUnderlying(symbol);
            ISearchSettings search = _search.DataModel.Settings;
            search.Asset = underlying;
            search.AssetPrice = underlying.Last.Value;
            search.StockVolatility = _volStrategy.StockVolStrategy.GetStockVolatilityValue(underlying);
            // the search ends at the first expiration after today (a search can't end today), in a month without options
            search.EndingDate = _data.Options(symbol).Select(o => o.EndTradingTime.Value).Where(t => t.Date > DateTime.Today)
                .DefaultIfEmpty(DateTime.Today.AddDays(30)).Min();
            _slices.Model.Last = underlying.Last.Value;
            _slices.BaseCode = underlying.BaseCode.Value;
            _slicesSerializer.UpdateSlices(symbol);
            Reanalyze();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == HelpHelper.WM_RIGHTCLICK_HELP)
                Program.Print("help request (message 1026): {0}", (HelpConstants.ActivePanelEnum)(int)m.WParam);
            base.WndProc(ref m);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _settings.SaveSettings(SettingsFile);
            KeepLayouts(true);
            _real.ViewModel.SavePositions();
            _slicesSerializer.UpdateMap(_symbol);
            _slicesSerializer.Serialize();
            base.OnFormClosed(e);
        }

        #region Layouts

        /// <summary>the grids' column layouts, kept in Layouts beside the exe: saved at close, restored at start</summary>
        private void KeepLayouts(bool save)
        {
            Directory.CreateDirectory(LayoutsDir);
            KeepLayout("Matrix", _matrix.SaveLayout, _matrix.RestoreLayout, save);
            KeepLayout("Underlier", _underlier.SaveLayout, _underlier.RestoreLayout, save);
            KeepLayout("RealPositions", _real.SaveLayout, _real.RestoreLayout, save);
            KeepLayout("TheoPositions", _theo.SaveLayout, _theo.RestoreLayout, save);
            KeepLayout("Orders", _orders.SaveLayout, _orders.RestoreLayout, save);
            KeepLayout("Search", _search.SaveLayout, _search.RestoreLayout, save);
        }

        private static void KeepLayout(string name, Action<string> saveLayout, Action<string> restoreLayout, bool save)
        {
            string file = Path.Combine(LayoutsDir, name + ".xml");
            if (save)
                saveLayout(file);
            else if (File.Exists(file))
                restoreLayout(file);
        }

        /// <summary>the control settings menu (Format Columns, Best Fit...) of the panel shown, where the panel begins</summary>
        private void ShowControlSettingsMenu()
        {
            var at = new Point(0, 0);
            switch (_tabs.SelectedTab.Name)
            {
                case "matrix": _matrix.ShowControlSettingsMenu(at, _matrix); break;
                case "real": _real.ShowControlSettingsMenu(at, _real); break;
                case "theo": _theo.ShowControlSettingsMenu(at, _theo); break;
                case "orders": _orders.ShowControlSettingsMenu(at, _orders); break;
                default: Program.Print("the {0} panel has no control settings menu", _tabs.SelectedTab.Name); break;
            }
        }

        #endregion

        #region Settings and symbol search

        private void SettingsPrinted()
        {
            _settings.SettingsChanged += (s, col) =>
            {
                Program.Print("SettingsChanged: {0} = {1}", col == null ? "(all)" : col.ColumnName, col == null ? "" : _settings.SettingsRow[col]);
                // the defaults put back: the automatic interest rate is the market's again
                if (col == null)
                    _settings.SettingsRow["InterestRateAutoValue"] = MarketInterestRate;
                Recalculate();
            };
            _settings.OnResetAllRefaults += (s, e) =>
            {
                Program.Print("OnResetAllRefaults");
                _settings.LoadDefaultSettings();
            };
            _settings.OnResetLayout += (s, e) =>
            {
                Program.Print("OnResetLayout");
                _matrix.RestoreDefaultLayout();
                _underlier.RestoreDefaultLayout();
                _real.RestoreDefaultLayout();
                _theo.RestoreDefaultLayout();
                _orders.RestoreDefaultLayout();
                _search.RestoreDefaultLayout();
            };
            _settings.OnHelp += () => Program.Print("OnHelp (settings)");
            _volStrategy.DataChanged += s => Program.Print("DataChanged (SpreadVolatilityStrategy)");
        }

        /// <summary>the settings panel: it shows and edits the dialog's settings (a copy kept in step both ways); its events printed</summary>
        private Control SettingsPanel()
        {
            var panel = new SettingsControl();
            DataRow row = panel.DataSet.Settings[0];
            row.ItemArray = _settings.SettingsRow.ItemArray;
            panel.SettingsChanged += (s, col) =>
            {
                Program.Print("SettingsChanged (SettingsControl): {0} = {1}", col == null ? "(all)" : col.ColumnName, col == null ? "" : row[col]);
                CopySettings(row, _settings.SettingsRow, col);
            };
            _settings.SettingsChanged += (s, col) => CopySettings(_settings.SettingsRow, row, col);
            panel.InitRealtimeData(_data.Ox);
            panel.OnHelp += () => Program.Print("OnHelp (SettingsControl)");
            return panel;
        }

        /// <summary>a setting (all of them for none) from one copy of the settings to the other, where they differ</summary>
        private static void CopySettings(DataRow from, DataRow to, DataColumn col)
        {
            foreach (DataColumn c in col == null ? from.Table.Columns.Cast<DataColumn>() : new[] { col })
            {
                if (!Equals(from[c.ColumnName], to[c.ColumnName]))
                    to[c.ColumnName] = from[c.ColumnName];
            }
        }

        private void SearchSymbol()
        {
            var search = new SymbolSearchControl { SearchProvider = _data };
            bool ok = search.DoModal();
            Program.Print("symbol search: {0} {1}", ok ? "OK" : "cancelled", search.SymbolResult);
            IInstrument chosen = ok ? _data.Cache.Instruments.BySymbol(search.SymbolResult) : null;
            if (chosen != null)
                SetSymbol(chosen.UnderlyingSymbol.Value);
        }

        #endregion

        #region Real and theoretical positions

        private Control RealPanel()
        {
            RealPositionsViewModel vm = _real.ViewModel;
            vm.OxDataSet = _data.Ox;
            vm.InstrumentsSet = _data.Cache;
            vm.PositionsFile = Path.Combine(Dir, "RealPositions.xml");
            vm.SpreadDataCalculator = NewCalculator("RealPositions");
            vm.LegDataCalculator = NewCalculator("RealPositionLegs");
            _real.Initialize();
            vm.SetConnected(true, "C1", true);
            PositionEventsPrinted(vm);

            // the application's account chooser and beta weighting symbol
            var bar = new Panel { Height = 30 };
            var account = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(6, 4) };
            account.Items.Add("ALL");
            account.Items.AddRange(_data.Ox.Accounts.Select(a => a.AC_AccountName).ToArray());
            account.SelectedIndexChanged += (s, e) => vm.SetDisplayAccountFilter((string)account.SelectedItem);
            account.SelectedIndex = 0;
            var beta = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160, Location = new Point(account.Right + 10, 4) };
            beta.Items.Add("(no beta weighting)");
            beta.Items.AddRange(_data.Cache.Instruments.Values.Where(i => !i.IsOption()).Select(i => i.Symbol.Value).ToArray());
            beta.SelectedIndexChanged += (s, e) => _real.BetaWeightingSymbol = beta.SelectedIndex == 0 ? null : (string)beta.SelectedItem;
            beta.SelectedIndex = 0;
            bar.Controls.Add(account);
            bar.Controls.Add(beta);
            return Stacked(bar, _real);
        }

        private Control TheoPanel()
        {
            TheoPositionsViewModel vm = _theo.ViewModel;
            vm.PositionsDataSet = _real.ViewModel.PositionsDataSet;
            vm.OxDataSet = _data.Ox;
            vm.InstrumentsSet = _data.Cache;
            vm.SpreadDataCalculator = NewCalculator("TheoPositions");
            vm.LegDataCalculator = NewCalculator("TheoPositionLegs");
            _theo.Initialize();
            vm.SetConnected(true, "C1", true);
            PositionEventsPrinted(vm);
            vm.OnSendOrder += (s, e) => PrintSpread("OnSendOrder", s, e.Spread, e.Keys);
            // the analyzer's shift of the theoretical legs' volatilities, in percent
            var bar = new Panel { Height = 30 };
            var volAdjustment = new NumericUpDown { Minimum = -50, Maximum = 50, Width = 60, Location = new Point(150, 4) };
            volAdjustment.ValueChanged += (s, e) =>
            {
                Program.Print("VolatilityAdjustment: {0:+0.##;-0.##;0}", volAdjustment.Value / 100);
                vm.VolatilityAdjustment = (double)volAdjustment.Value / 100;
            };
            bar.Controls.Add(new Label { Text = "Volatility adjustment %", AutoSize = true, Location = new Point(6, 8) });
            bar.Controls.Add(volAdjustment);
            return Stacked(bar, _theo);
        }

        /// <summary>the events both position lists raise</summary>
        private void PositionEventsPrinted(RealPositionsViewModel vm)
        {
            vm.AnalyzeSpread += (s, e) => AnalyzeSpread("AnalyzeSpread", s, e.Spread, e.Keys);
            vm.OnClosePosition += (s, e) => PrintPosition("OnClosePosition", s, e.Spread, e.Keys);
            vm.OnRollPosition += (s, e) => PrintRoll("OnRollPosition", s, e);
            vm.OnExercisePosition += (s, e) => PrintSpread("OnExercisePosition", s, e.Spread, e.Keys);
            vm.OnLoadChain += (s, e) =>
            {
                PrintSpread("OnLoadChain", s, e.Spread, e.Keys);
                SetSymbol(e.Spread.GetUnderlying().Symbol.Value);
                _tabs.SelectedTab = _tabs.TabPages["matrix"];
            };
            vm.PositionListDataChanged += (s, e) =>
            {
                Program.Print("PositionListDataChanged ({0}): {1}", s.GetType().Name, e == null ? "(all)" : e.Column.ColumnName + " = " + e.ProposedValue);
                Reanalyze();
            };
        }

        /// <summary>what the analyzer does with a spread to analyze: it joins the theoretical positions</summary>
        private void AddToTheo(ISpread spread)
        {
            SetSymbol(spread.GetUnderlying().Symbol.Value);
            _theo.ViewModel.AddSpread(spread);
            Reanalyze();
        }

        /// <summary>the analysis follows the spreads selected in the theoretical positions</summary>
        private void Reanalyze()
        {
            _analysis.Spreads = _theo.ViewModel.GetSelectedVisibleSpreads().ToList();
            Recalculate();
        }

        #endregion

        #region Spreads matrix and chain filter

        private Control MatrixPanel()
        {
            var bar = new Panel { Height = 30 };
            _spreadType.Location = new Point(6, 4);
            _spreadType.Items.AddRange(_spreads.GetSupportedSpreads().Select(l => l.SpreadName).Distinct().ToArray());
            _spreadType.SelectedItem = MarketDataEngine.StandardSpreads.Single.Name;
            _spreadType.SelectedIndexChanged += (s, e) => QueryMatrix();
            _filter.Location = new Point(_spreadType.Right + 10, 4);
            _filter.FilterChanged += (s, r) =>
            {
                Program.Print("FilterChanged: {0} (below {1}, above {2}, expirations {3}, width {4}, categories {5})",
                    r, r.StrikesBelow, r.StrikesAbove, r.NumExpirations, r.SpreadWidth, r.Category);
                // the edit takes the new value once the event is over
                BeginInvoke((Action)QueryMatrix);
            };
            bar.Controls.Add(_spreadType);
            bar.Controls.Add(_filter);

            _matrix.DataCalculator = NewCalculator("Matrix");
            _matrix.Initialize(_data.Cache, _data, _data, _data, _spreads);
            _matrix.SelectedSpreadProvider = _data;
            _matrix.SpreadClick += (s, e) => AnalyzeSpread("SpreadClick", s, e.Spread, e.Keys);
            _matrix.SendOrder += (s, e) => PrintSpread("SendOrder", s, e.Spread, e.Keys);
            _matrix.ClosePosition += (s, e) => PrintPosition("ClosePosition", s, e.Spread, e.Keys);
            _matrix.RollPosition += (s, e) => PrintRoll("RollPosition", s, e);
            _matrix.RemoveOrderLeg += (s, leg) =>
            {
                Program.Print("RemoveOrderLeg (matrix): {0} {1:+0;-0}", leg.DataRow.Symbol.Value, leg.Ratio);
                var order = new Spread(_data.Spread);
                order.Legs.RemoveAll(l => l.DataRow == leg.DataRow);
                _data.Spread = order;
            };
            _matrix.ShowTitleRowProperties += (s, e) => Program.Print("ShowTitleRowProperties (matrix)");

            return Stacked(bar, _matrix);
        }

        /// <summary>the matrix shows the spreads of the type chosen on the symbol, as the chain filter says</summary>
        private void QueryMatrix()
        {
            var filter = (FilterResult)_filter.EditValue;
            ISpreadBuilder builder = _spreads;
            IEnumerable<IPutCallSpreads> rows = builder.QuerySpreads(true, filter.SpreadWidth, (string)_spreadType.SelectedItem, _symbol,
                new OptionCategoryFilter(filter.Category), 1, filter.StrikesBelow, filter.StrikesAbove,
                filter.NumExpirations == NumExpirations.ALL ? StrategySearch.All : (int)filter.NumExpirations);
            _matrix.SetSpreads(rows ?? new IPutCallSpreads[0]);
            _matrix.SetEmptyText(builder.GetLastError());
        }

        #endregion

        #region Underlier bar

        private Control UnderlierPanel()
        {
            _underlier.DataCalculator = NewCalculator("Underlier");
            _underlier.Initialize(_data.Cache, _data);
            // the sample's stocks and indexes, as the data lists them
            _underlier.SetSymbols(_data.Cache.Instruments.Values.Where(i => i.Type.Value == InstrumentType.Stock || i.Type.Value == InstrumentType.Index)
                .Select(i => i.Symbol.Value).ToArray());
            _underlier.SpreadClick += (s, e) => AnalyzeSpread("SpreadClick", s, e.Spread, e.Keys);
            _underlier.SendOrder += (s, e) => PrintSpread("SendOrder", s, e.Spread, e.Keys);
            _underlier.ClosePosition += (s, e) => PrintPosition("ClosePosition", s, e.Spread, e.Keys);
            _underlier.CurrentSymbolChanged += (s, e) =>
            {
                Program.Print("CurrentSymbolChanged (underlier): {0}", _underlier.GetSelectedSymbol());
                SetSymbol(_underlier.GetSelectedSymbol());
            };
            _underlier.SwitchToSymbol += (s, symbol) =>
            {
                Program.Print("SwitchToSymbol (underlier): \"{0}\"", symbol);
                if (!string.IsNullOrEmpty(symbol))
                    SetSymbol(symbol);
            };
            return _underlier;
        }

        #endregion

        #region Strategy search

        private Control SearchPanel()
        {
            var strategySearch = new StrategySearch(_search.DataModel, _builder, NewCalculator("Search"), _analysis);
            // the proximities and the model come from the settings
            ISearchSettings settings = _search.DataModel.Settings;
            settings.StrikeProximity = (int)_settings.SettingsRow["ProximityOnStrikes"];
            settings.ExpirationProximity = _settings.SettingsRow.ProximityOnExpirations;
            settings.PricingModel = (PricingModelId)(int)_settings.SettingsRow["PricingModel"];
            _search.DataModel.RunSearch += s =>
            {
                ISearchSettings ss = _search.DataModel.Settings;
                var category = ss.Strategy as IMarketOutlookCategory;
                Program.Print("RunSearch: {0} @ {1} until {2:d}, strategy {3}, price {4:+0.##;-0.##}%, volatility {5:+0.##;-0.##}%",
                    ss.Asset.Symbol.Value, ss.AssetPrice, ss.EndingDate, category != null ? category.Name : ((IOptionStrategy)ss.Strategy).LinkName,
                    ss.PricePercent, ss.StockVolatilityPercent);
                strategySearch.Run();
            };
            _search.DataModel.CopyToTheoretical += (s, spread) => AnalyzeSpread("CopyToTheoretical", s, spread, Keys.None);
            return _search;
        }

        #endregion

        #region Orders

        private Control OrdersPanel()
        {
            _orders.DataCalculator = NewCalculator("Orders");
            _orders.Initialize(_data.Cache, _data.Ox);
            _orders.SetDisplayAccountFilter("ALL");
            _orders.OnCancelOrder += (s, e) => Program.Print("OnCancelOrder: order \"{0}\" account \"{1}\" includeGtc={2}", e.OrderId, e.Account, e.IncludeGtc);
            _orders.OnCancelExercise += (s, e) => Program.Print("OnCancelExercise: order \"{0}\" account \"{1}\"", e.OrderId, e.Account);
            _orders.OnCustomizeOrder += (s, e) =>
            {
                PrintOrder("OnCustomizeOrder", e);
                _data.Spread = e.Spread;
            };
            _orders.OnCreateDuplicateOrder += (s, e) => PrintOrder("OnCreateDuplicateOrder", e);
            _orders.OnCreateOppositeOrder += (s, e) => PrintOrder("OnCreateOppositeOrder", e);
            _orders.OnCanReplace += (s, id) =>
            {
                OXDataSet.OrdersRow order = _data.Ox.Orders.FirstOrDefault(o => o.OrderID == id);
                bool can = order != null && OxManager.CanCancel(order) && !order.Advanced.Contains("EXO=1");
                Program.Print("OnCanReplace: order {0} -> {1}", id, can);
                return can;
            };
            _orders.OnGetQuantityIncrement += (s, type) =>
            {
                int inc = InstrumentHelper.IsOption(type) ? _spreads.OptionQuantityInc : _spreads.EquityQuantityInc;
                Program.Print("OnGetQuantityIncrement: {0} -> {1}", type, inc);
                return inc;
            };
            _orders.OnIsMarketOpen += (s, symbol) =>
            {
                DateTime now = DateTime.Now;
                bool open = now.DayOfWeek != DayOfWeek.Saturday && now.DayOfWeek != DayOfWeek.Sunday
                    && now.TimeOfDay >= new TimeSpan(9, 30, 0) && now.TimeOfDay < new TimeSpan(16, 0, 0);
                Program.Print("OnIsMarketOpen: {0} -> {1}", symbol, open);
                return open;
            };
            return _orders;
        }

        private static void PrintOrder(string name, CancelReplaceEventArg e)
        {
            Program.Print("{0}: order {1} {2} {3} limit={4} stop={5} {6} route={7} account={8}", name, e.OrderId, Describe(e.Spread),
                e.OrderType, e.Limit, e.Stop, e.Duration, e.Route, e.Account);
        }

        #endregion

        #region Slices and P&L chart

        private Control SlicesPanel()
        {
            SliceControlDataModel model = _slices.Model;
            _slices.Height = _slices.GetPreferredHeight();
            _slices.Changed += (s, e) =>
            {
                Program.Print("Changed (SlicesControl): height {0}", _slices.GetPreferredHeight());
                _slices.Height = _slices.GetPreferredHeight();
            };
            model.OnNewSlice += (s, row) =>
            {
                Program.Print("OnNewSlice: {0:0.00} ({1}) plot {2}", row.UPrice, row.Pinned, row.PlotID);
                _chart.AddSliceLine(row.UPrice, row.Color);
                ShowProbabilities();
            };
            model.OnSliceRemoved += (s, index) =>
            {
                Program.Print("OnSliceRemoved: {0}", index);
                _chart.RemoveSliceLine(index);
                ShowProbabilities();
            };
            model.OnSliceMoved += (s, index, price) =>
            {
                Program.Print("OnSliceMoved: {0} to {1:0.00}", index, price);
                _chart.MoveSliceLine(index, price);
                ShowProbabilities();
            };
            model.OnCalculateSlice += (s, row) =>
            {
                _analysis.Calculate(row);
                Program.Print("OnCalculateSlice: {0:0.00} plot {1}: P/L {2:0.00} value {3:0.00} delta {4:0.00} gamma {5:0.0000} theta {6:0.00} vega {7:0.00} rho {8:0.00}{9}",
                    row.UPrice, row.PlotID, row.PnL, row.TV, row.Delta, row.Gamma, row.Theta, row.Vega, row.Rho, row.NE ? " (not all legs valued)" : "");
            };
            model.OnBatchRowChange += (s, batch) => Program.Print("OnBatchRowChange: {0}", batch);

            _chart.SetXAxisTitle("Underlying price");
            _chart.SetYAxisTitle("P/L");
            _chart.OnSliceXMoved += (s, e) =>
            {
                Program.Print("OnSliceXMoved: slice {0} to {1:0.00}", e.SliceIndex, e.X);
                model.MoveSlice(e.SliceIndex, e.X);
            };
            _chart.OnGraphShift += (s, fraction) =>
            {
                Program.Print("OnGraphShift: {0:0.000}", fraction);
                double shift = (_graphHigh - _graphLow) * fraction;
                DrawGraph(_graphLow - shift, _graphHigh - shift);
            };
            _chart.OnXAxisShift += (s, fraction) =>
            {
                Program.Print("OnXAxisShift: {0:0.000}", fraction);
                double half = (_graphHigh - _graphLow) * (1 - fraction) / 2, middle = (_graphHigh + _graphLow) / 2;
                DrawGraph(middle - half, middle + half);
            };
            return Stacked(_slices, _chart);
        }

        /// <summary>
        /// Recomputes the analysis of the theoretical positions: the slices (plots, colours, the ±1-3σ prices to
        /// the end date) and the chart, over ±3σ around the last price.
        /// </summary>
        private void Recalculate()
        {
            SliceControlDataModel model = _slices.Model;
            int numPlots = _settings.SettingsRow.NumPlots;
            model.NumPlots = numPlots;
            for (int plot = 0; plot < numPlots; plot++)
            {
                Color color = Color.FromArgb((int)_settings.SettingsRow["Plot" + (plot + 1) + "Color"]);
                model.SetPlotColor(plot, color);
                _chart.SetPlotColor(plot, color);
            }
            _slices.GreeksDecimals = (int)_settings.SettingsRow["GreeksDecimals"];
            _engine.CoreCalculator.InterestRate = ((InterestRateTypeId)_settings.SettingsRow.InterestRateType == InterestRateTypeId.Automatic
                ? (double)_settings.SettingsRow["InterestRateAutoValue"] : _settings.SettingsRow.InterestRateFixedValue) / 100;

            double last = model.Last, high, low;
            var sigmas = new double[6];
            for (int n = 1; n <= 3; n++)
            {
                if (!_data.GetExpectedMove(last, _analysis.EndDate.ToOADate(), n, out high, out low))
                    high = low = 0;
                sigmas[n - 1] = last + low;
                sigmas[n + 2] = last + high;
            }
            model.SetExpectedMovePrices(sigmas);
            model.RecalculateSlices();
            // without σ (no time left to the end date) the chart shows ±15% around the last price
            _sigmaMove = sigmas[3] - last;
            DrawGraph(_sigmaMove > 0 ? sigmas[2] : last * 0.85, _sigmaMove > 0 ? sigmas[5] : last * 1.15);
            ShowProbabilities();
        }

        /// <summary>
        /// The chart's labels: the probability of each price range between the slices (lowest first) at the end date,
        /// the price spread normally around Last by its σ move to then; the range between the outer slices shaded.
        /// </summary>
        private void ShowProbabilities()
        {
            List<double> prices = _slices.Model.Slices.Select(r => r.UPrice).OrderBy(p => p).ToList();
            if (_sigmaMove <= 0 || prices.Count == 0)
            {
                _chart.ResetProbabilityLabels();
                _chart.ClearProbabilityShade();
                return;
            }
            string format = new NumericFormatProvider((int)_settings.SettingsRow["ProbDecimals"], false).Format;
            double below = 0;
            for (int i = 0; i <= prices.Count; i++)
            {
                double upTo = i < prices.Count ? CoreCalculator.N((prices[i] - _slices.Model.Last) / _sigmaMove) : 1;
                _chart.SetProbabilityLabelText(i, ((upTo - below) * 100).ToString(format) + "%");
                below = upTo;
            }
            _chart.AddProbabilityShadeITM(prices[0], prices[prices.Count - 1]);
        }

        private void DrawGraph(double low, double high)
        {
            _graphLow = low;
            _graphHigh = high;
            if (_analysis.Spreads.Count == 0)
                _chart.ClearData();
            else
                _chart.SetGraphData(_analysis.Graph(low, high, _settings.SettingsRow.NumPlots), _analysis.EndDate);
        }

        #endregion
    }
}
