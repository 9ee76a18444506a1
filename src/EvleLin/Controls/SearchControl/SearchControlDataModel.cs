/*
 * Holds the state behind the option strategy search panel and builds the summary text it shows.
 * SearchControlDataModel owns a SearchSettings object and a SearchControlGeneratedInfo that
 * listens to that object's PropertyChanged, so every change to a setting recomputes the projected
 * price, the volatility, the day count and a price range. A search runs as RaiseRunSearch, which
 * sets IsRunning and fires RunSearch, then SearchStarted, then SetResults or SetError. Both of
 * those clear IsRunning, so the next run is allowed. Results live in a BindingList that the grid
 * binds to, and SearchGridCustomization with its menu class adjusts the grid's header menu and its
 * set of columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using AnalyzerInterface;
using EvleLin.Controls.SearchControl;
using EvleLin.Properties;
using EvleLin.Utils;

namespace EvleLin.Controls.SearchControl
{
    /// <summary>
    /// Owns the settings, the generated info and the result list, and passes strategy lists and
    /// search lifecycle calls on to the control interface.
    /// </summary>
    public class SearchControlDataModel : ISearchControlDataModel
    {
        private ISearchSettings _settings;
        
        private ISearchControlInterface _control;

        private ISearchControlGeneratedInfo _generatedInfo;
        
        /// <summary>
        /// Exposed as DataSource and only assigned here, so a binding made to it stays valid across
        /// searches.
        /// </summary>
        private SearchListSource _dataSource = new SearchListSource();

        /// <summary>
        /// The settings are created before the generated info, because the generated info's
        /// constructor subscribes to the settings' PropertyChanged.
        /// </summary>
        internal SearchControlDataModel(ISearchControlInterface control)
        {
            _control = control;
            _settings = new SearchSettings();
            _generatedInfo = new SearchControlGeneratedInfo(_settings);
            
        }

        /// <summary>
        /// Set by RaiseRunSearch and cleared by SetResults and SetError; while it is true, further
        /// run requests are ignored.
        /// </summary>
        public bool IsRunning { get; set; }


        public event OnRunSearch RunSearch;
        public event OnCopyToTheoretical CopyToTheoretical;
        public ISearchSettings Settings
        {
            get { return _settings; }
        }
        public ISearchControlGeneratedInfo GeneratedInfo { get { return _generatedInfo; } }
        public IList<ISearchDataRow> DataSource
        {
            get
            {
                return _dataSource;
            }
        }
        
        /// <summary>
        /// Does nothing unless CopyToTheoretical has a handler. A new Spread is built from the
        /// row's spread. When the row has a quantity above 1, each leg ratio is multiplied by it,
        /// so quantity 3 turns leg ratios 1 and -2 into 3 and -6. A null quantity or a quantity of
        /// 1 leaves the ratios unchanged.
        /// </summary>
        public void RaiseCopyToTheoretical(object sender, ISearchDataRow sdr)
        {
            if (CopyToTheoretical != null)
            {
                ISpread spread = new Spread(sdr.Spread);
                if (sdr.Quantity.HasValue)
                {
                    if (sdr.Quantity.Value > 1)
                    {
                        spread.Legs.ForEach(l => l.Ratio *= sdr.Quantity.Value);
                    }
                }
                CopyToTheoretical(sender, spread);
            }
        }

        /// <summary>
        /// Ignores the request while a search is running. IsRunning is set only when RunSearch has
        /// a handler, so with no handler nothing changes and later calls still pass the guard.
        /// </summary>
        public void RaiseRunSearch(object sender)
        {
            if (IsRunning == true)
                return;

            if (RunSearch != null)
            {
                IsRunning = true;
                RunSearch(sender);
            }
        }

        /// <summary>
        /// An empty sequence returns at once and keeps the current strategy. Otherwise the first
        /// item becomes the selected strategy, which refreshes the generated strategy text through
        /// the settings' PropertyChanged. The whole sequence then goes to the control along with
        /// catcount, which defaults to -1.
        /// </summary>
        public void SetStrategies(IEnumerable<Object> strategies, int catcount = -1)
        {
            if (strategies.Count() == 0)
            {
                return;
            }
            _settings.Strategy = strategies.First();
            _control.SetStrategies(strategies, catcount);
        }
        /// <summary>
        /// Replaces the result rows, writes the summary line, tells the control the search has
        /// ended and clears IsRunning. TotalCount is the number of items searched and is shown next
        /// to the number of rows kept.
        /// </summary>
        public void SetResults(IList<ISearchDataRow> rows, int TotalCount)
        {
            // The clear runs while list events are still on. The rows are then added with events
            // off, so no ListChanged event is raised for each added row.
            _dataSource.Clear();
            _dataSource.RaiseListChangedEvents = false;

            if (rows != null)
            {
                foreach (ISearchDataRow sdr in rows)
                {
                    _dataSource.Add(sdr);
                }
            }
            _dataSource.RaiseListChangedEvents = true;
            // The summary reads Settings.Asset.Symbol, so an asset must be set by the time results
            // arrive.
            GeneratedInfo.SearchResults = formatResulstString(TotalCount);
            _control.EndSearch();
            IsRunning = false;
        }

        /// <summary>
        /// Shows the searching text and empties the previous results before the control is told
        /// that the search has started.
        /// </summary>
        public void SearchStarted()
        {
            GeneratedInfo.SearchResults = Resources.Searching;

            _dataSource.Clear();
            _control.SearchStarted();
        }
        /// <summary>
        /// Puts the error into the summary line and clears IsRunning so another search can run; the
        /// existing result rows are left as they were.
        /// </summary>
        public void SetError(string err)
        {
            GeneratedInfo.SearchResults = formatErrorMessage(err);

            IsRunning = false;
        }
        /// <summary>
        /// Reset clears only the asset, price and volatility settings; the strategy, ending date,
        /// include filters and ranking keep their values.
        /// </summary>
        public void Clear()
        {
            _dataSource.Clear();
            GeneratedInfo.SearchResults = "";
            this.Settings.Reset();


        }

        /// <summary>
        /// The format arguments, in order, are the symbol, the strategy, the price description, the
        /// number of rows kept and the total searched.
        /// </summary>
        private string formatResulstString(int TotalSearched)
        {
            return string.Format(Resources.SearchResultsFormatString,
                Settings.Asset.Symbol.Value,
                Settings.Strategy,
                GeneratedInfo.PriceDescription,
                _dataSource.Count(), 
                TotalSearched
            );
        }

        private string formatErrorMessage(string err)
        {
            return String.Format("{0}: {1} ", Resources.ErrorString, err);
        }
                
    }


    /// <summary>
    /// Turns the search settings into display text and a projected price range. It reacts to the
    /// settings' PropertyChanged and writes results both to its own notifying properties and to the
    /// projected values on the settings.
    /// </summary>
    public class SearchControlGeneratedInfo : NotifyPropertyChangeImpl, ISearchControlGeneratedInfo
    {
        /// <summary>
        /// Width of the price range on each side of the spot, measured in standard deviations.
        /// </summary>
        private const int StandardDeviations = 3;

        private ISearchSettings _settings;

        private string _assetDescription;
        private string _priceDescription;        
        private string _daysLeft;
        private string _stockVolatilityDescription;
        private string _searchResults;
        private string _strategies;

        private bool _includeCallStrategiesEnabled;
        private bool _includePutStrategiesEnabled;
        
        private double _stockPriceLow;
        private double _stockPriceHigh;
        private string _stockPriceRange;



        public SearchControlGeneratedInfo(ISearchSettings settings)
        {
            _settings = settings;
            _settings.PropertyChanged += _settings_PropertyChanged;
        }

        /// <summary>
        /// Each setting name recomputes only the values that depend on it. Writing
        /// ProjectedAssetPrice or ProjectedStockVolatility back to the settings raises
        /// PropertyChanged again, but those names have no case here, so the handler does not
        /// recurse. Within a case, the projected value is stored before the descriptions and the
        /// range read it.
        /// </summary>
        void _settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "EndingDate":
                    DaysLeft = FormatDaysLeft();
                    SetStockRange(); // depends on number of days left
                    break;

                case "Asset":
                case "AssetPrice":
                    _settings.ProjectedAssetPrice = CalculateSearchPrice();
                    AssetDescription = FormatAssetDescription();
                    PriceDescription = FormatPriceDescription();
                    SetStockRange();
                    break;

                case "PricePercent":
                    _settings.ProjectedAssetPrice = CalculateSearchPrice();
                    PriceDescription = FormatPriceDescription();
                    SetStockRange();
                    break;

                case "StockVolatility":
                case "StockVolatilityPercent":
                    CalculateProjectedStockVolatility();
                    StockVolatilityDescription = FormatVolatilityDescription();
                    SetStockRange();
                    break;

                case "Strategy":
                    Strategies = FormatStrategiesDescription();
                    break;
            }
        }

        /// <summary>
        /// Counts the days from now to the ending date, rounded to the nearest whole day: 2.6 days
        /// shows as 3, and a past date gives a negative count.
        /// </summary>
        private string FormatDaysLeft()
        {
            TimeSpan tsDaysLeft = _settings.EndingDate - DateTime.Now;

            double nDays = Math.Round(tsDaysLeft.TotalDays);

            return string.Format(" {0} {1}", nDays, Properties.Resources.Days);
        }

        /// <summary>
        /// Returns empty when no asset is set. A positive PricePercent adds the bullish prefix and
        /// a negative one the bearish prefix; zero shows only the formatted projected price.
        /// </summary>
        private string FormatPriceDescription()
        {
            if (_settings.Asset == null)
            {
                return "";
            }

            IPriceFormatter pf = FormattersFactory.GetPriceFormatterCR(_settings.Asset.BaseCode.Value);
            string str = pf.FormatPrice(_settings.ProjectedAssetPrice);

            if (_settings.PricePercent > 0.0)
            {
                return string.Format("{0} {1}", Properties.Resources.bullishto, str);
            }
            else if (_settings.PricePercent < 0.0)
            {
                return string.Format("{0} {1}", Properties.Resources.bearishto, str);
            }

            return string.Format("{0}", str);
        }

        /// <summary>
        /// PricePercent is a percentage: an asset price of 50 with PricePercent 10 gives 50 * 1.1 =
        /// 55, and with -20 it gives 40.
        /// </summary>
        private double CalculateSearchPrice()
        {
            return _settings.AssetPrice * (1 + _settings.PricePercent / 100);
        }

        /// <summary>
        /// Shows the symbol and the current price, formatted with the price formatter for the
        /// asset's base code.
        /// </summary>
        private string FormatAssetDescription()
        {
            if (_settings.Asset == null)
            {
                return "";
            }

            IPriceFormatter pf = FormattersFactory.GetPriceFormatterCR(_settings.Asset.BaseCode.Value);
            string str = pf.FormatPrice(_settings.AssetPrice);

            return string.Format("{0} @ {1}", _settings.Asset.Symbol.Value, str);
        }

        /// <summary>
        /// Volatility is a fraction shown with P2, so 0.24 displays as 24.00%; the sign of
        /// StockVolatilityPercent chooses the higher or lower prefix.
        /// </summary>
        private string FormatVolatilityDescription()
        {
            double vol = _settings.ProjectedStockVolatility;

            if (_settings.StockVolatilityPercent > 0.0)
            {
                return string.Format("{0} {1:P2}", Properties.Resources.higherto, vol);
            }
            else if (_settings.StockVolatilityPercent < 0.0)
            {
                return string.Format("{0} {1:P2}", Properties.Resources.lowerto, vol);
            }

            return string.Format("{0:P2}", vol);
        }

        /// <summary>
        /// Only a market outlook category produces text: the LinkName of each strategy it
        /// enumerates, one per line with a trailing newline. A single strategy object or null gives
        /// an empty string.
        /// </summary>
        private string FormatStrategiesDescription()
        {
            if (_settings.Strategy == null)
            {
                return "";
            }
            if (_settings.Strategy is IMarketOutlookCategory)
            {
                IMarketOutlookCategory moc = _settings.Strategy as IMarketOutlookCategory;
                string desc = "";
                foreach (IOptionStrategy strat in moc)
                {
                    desc += strat.LinkName;
                    desc += "\n";
                }
                return desc;
            }
            return "";
        }
        #region ISearchControlGeneratedInfo Members

        /// <summary>
        /// This setter and the ones below return early on an equal value, so PropertyChanged fires
        /// only when the value really changes.
        /// </summary>
        public string AssetDescription
        {
            get { return _assetDescription; }
            set
            {
                if (_assetDescription == value) return;
                _assetDescription = value;
                RaisePropertyChanged();
            }
        }

        public string PriceDescription
        {
            get { return _priceDescription; }
            set
            {
                if (_priceDescription == value) return;
                _priceDescription = value;
                RaisePropertyChanged();
            }
        }        

        public string DaysLeft
        {
            get { return _daysLeft; }
            set
            {
                if (_daysLeft == value) return;
                _daysLeft = value;
                RaisePropertyChanged();
            }
        }

        public string StockVolatilityDescription
        {
            get { return _stockVolatilityDescription; }
            set
            {
                if (_stockVolatilityDescription == value) return;
                _stockVolatilityDescription = value;
                RaisePropertyChanged();
            }
        }

        public string SearchResults
        {
            get { return _searchResults; }
            set
            {
                if (_searchResults == value) return;
                _searchResults = value;
                RaisePropertyChanged();
            }
        }
        public string Strategies
        {
            get { return _strategies; }
            set
            {
                if (_strategies == value) return;
                _strategies = value;
                RaisePropertyChanged();
            }
        }

        public bool IncludeCallStrategiesEnabled
        {
            get { return _includeCallStrategiesEnabled; }
            set
            {
                if (_includeCallStrategiesEnabled == value) return;
                _includeCallStrategiesEnabled = value;
                RaisePropertyChanged();
            }
        }

        public bool IncludePutStrategiesEnabled
        {
            get { return _includePutStrategiesEnabled; }
            set
            {
                if (_includePutStrategiesEnabled == value) return;
                _includePutStrategiesEnabled = value;
                RaisePropertyChanged();
            }
        }
        
        public double StockPriceLow
        {
            get { return _stockPriceLow; }
            set
            {
                if (_stockPriceLow == value) return;
                _stockPriceLow = value;
                RaisePropertyChanged();
            }
        }

        public double StockPriceHigh
        {
            get { return _stockPriceHigh; }
            set
            {
                if (_stockPriceHigh == value) return;
                _stockPriceHigh = value;
                RaisePropertyChanged();
            }
        }

        public string StockPriceRange
        {
            get { return _stockPriceRange; }
            set
            {
                if (_stockPriceRange == value) return;
                _stockPriceRange = value;
                RaisePropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Shows "? - ?" when no range can be computed and leaves the previous low and high values
        /// in place. Otherwise it stores both bounds and shows them in currency format.
        /// </summary>
        private void SetStockRange()
        {
            double dLow;
            double dHigh;

            if (!GetStockPriceRange(_settings, StandardDeviations, out dLow, out dHigh))
            {
                this.StockPriceRange = string.Format("{0} - {1}", "?", "?");
                return;
            }
            this.StockPriceLow = dLow;
            this.StockPriceHigh = dHigh;

            this.StockPriceRange = string.Format("{0:C} - {1:C}", this.StockPriceLow, this.StockPriceHigh);
        }

        /// <summary>
        /// Uses the same percentage rule as the price: volatility 0.30 with StockVolatilityPercent
        /// -20 gives 0.30 * 0.8 = 0.24.
        /// </summary>
        private void CalculateProjectedStockVolatility()
        {
            _settings.ProjectedStockVolatility = _settings.StockVolatility * (1 + _settings.StockVolatilityPercent / 100);
        }

        /// <summary>
        /// Fails only when the rounded day count is below zero. Math.Round(-0.4) is negative zero,
        /// which is not below zero, so an ending date a few hours in the past still computes a
        /// range over 0 days. The bounds come from MathHelper.CalcFuturePrice using the spot, three
        /// standard deviations down and up, the projected volatility and the day count.
        /// </summary>
        private static bool GetStockPriceRange(ISearchSettings settings, double numberStandardDeviations, out double dLow, out double dHigh)
        {
            double vol = settings.ProjectedStockVolatility;
            TimeSpan tsDaysLeft = settings.EndingDate - DateTime.Now;

            double nDays = Math.Round(tsDaysLeft.TotalDays);
            if (nDays < 0)
            {
                dLow = dHigh = 0;
                return false;
            }

            double dSpot = settings.AssetPrice;

            dLow = MathHelper.CalcFuturePrice(dSpot, -StandardDeviations, vol, nDays);
            dHigh = MathHelper.CalcFuturePrice(dSpot, StandardDeviations, vol, nDays);

            return true;
        }
    }

    /// <summary>
    /// Customizes the search grid's column header menu: it handles the clear sorting item, sends
    /// help requests for the clicked column's topic, and applies column list changes as remove and
    /// add events.
    /// </summary>
    public class SearchGridCustomization : GridCustomization
    {
        public SearchGridCustomization(DevExpress.XtraGrid.Views.Grid.GridView v, AnalyzerInterface.HelpConstants.ActivePanelEnum helpID)
            : base(v, helpID)
        {

        }

        /// <summary>
        /// Records the clicked column and shows the search-specific menu at the hit point.
        /// </summary>
        protected override void DoShowMenu(DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi)
        {
            _clickedCol = hi.Column;
            DevExpress.XtraGrid.Menu.ViewMenu menu = new SearchGridViewColumnButtonMenu(this.View, hi.Column);
            menu.Init(hi);
            menu.Show(hi.HitPoint);

        }

        /// <summary>
        /// Items without a tag are ignored. Clear sorting and help are handled here, and every
        /// other tagged item goes to the base handler.
        /// </summary>
        protected override void view_GridMenuItemClick(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuItemClickEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.DXMenuItem == null || e.DXMenuItem.Tag == null)
                return;
            if (e.DXMenuItem.Tag.ToString() == SearchGridViewColumnButtonMenu.ClearSortingTag)
            {
                view.ClearSorting();
            }
            else if (e.DXMenuItem.Tag.ToString() == "Help")
            {
                // Call help system
                if (e.Column == null || e.Column.Tag == null || e.Column.Tag is int == false)
                {
                    // A column without an int Tag falls back to the panel's help id; otherwise the
                    // column's Tag is posted to the application window as the help topic.
                    AnalyzerInterface.Utils.NativeInterops.PostMessage(this.AppWindowHandle, HelpHelper.WM_RIGHTCLICK_HELP, (IntPtr)(int)this.HelpID, IntPtr.Zero);      
                }
                else
                {
                    AnalyzerInterface.Utils.NativeInterops.PostMessage(this.AppWindowHandle, HelpHelper.WM_RIGHTCLICK_HELP, (IntPtr)(int)e.Column.Tag, IntPtr.Zero);
                }

            }

            else
            {
                base.view_GridMenuItemClick(sender, e);
            }
        }


        /// <summary>
        /// Removals come first: each column in the old list with no match in the new one is
        /// removed. Then each column in the new list with no match in the old one is added, and
        /// every change is raised as a column event.
        /// </summary>
        public override void Apply(List<object> lstNewItems, List<object> lstExistingItems)
        {
            IEnumerable<object> removeItems = lstExistingItems.OrderedMismatch<object>(lstNewItems);
            IEnumerable<object> addItems = lstNewItems.OrderedMismatch<object>(lstExistingItems);

            foreach (object item in removeItems)
            {
                FireRemoveColumn(new OnColumnEventArgs(item));
            }
            foreach (object item in addItems)
            {
                FireAddColumn(new OnColumnEventArgs(item));
            }



        }
    }

    /// <summary>
    /// Header menu that adds a clear sorting item and drops the show column headers item.
    /// </summary>
    public class SearchGridViewColumnButtonMenu : GridViewColumnButtonMenu
    {
        /// <summary>
        /// Tag that SearchGridCustomization compares against to recognise a clear sorting click.
        /// </summary>
        internal const string ClearSortingTag = "Clear Sorting";

        public SearchGridViewColumnButtonMenu(DevExpress.XtraGrid.Views.Grid.GridView view, DevExpress.XtraGrid.Columns.GridColumn col)
            : base(view, col)
        {
        }

        /// <summary>
        /// The new item is inserted at index 3, so the base menu must already hold at least three
        /// items. The loop then removes the first item whose tag matches ShowColumnHeadersTag and
        /// stops there, because removing an item shifts the indices after it.
        /// </summary>
        protected override void CreateItems()
        {
            base.CreateItems();
            this.Items.Insert(3, CreateMenuItem(Resources.ClearSorting, null, ClearSortingTag, true));

            for (int i = 0; i < this.Items.Count; i++)
            {
                if (this.Items[i].Tag.ToString() == ShowColumnHeadersTag)
                {
                    this.Items.RemoveAt(i);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// A BindingList, so the grid bound to it is told about changes to the list.
    /// </summary>
    public class SearchListSource : BindingList<ISearchDataRow> {
        public SearchListSource()
            : base()
        {
        }        
    }

    /// <summary>
    /// Search input values. Each setter raises PropertyChanged, which SearchControlGeneratedInfo
    /// turns into derived values.
    /// </summary>
    public class SearchSettings : NotifyPropertyChangeImpl, ISearchSettings
    {

        #region private fields
        IInstrument _asset;
        double _assetPrice;
        double _stockVolatility;
        double _projectedStockVolatility;
        string _stockVolatilityType;
        PricingModelId _pricingModel;
        int _strikeProximity;
        int _expirationProximity;
        Object _strategy;
        double _pricePercent;
        double _projectedAssetPrice;
        /// <summary>
        /// Defaults to the time of construction, so the day count is zero until a date is set.
        /// </summary>
        DateTime _endingDate = DateTime.Now;
        double _stockVolatilityPercent;
        double _initialCapital;

        /// <summary>
        /// By default every strategy kind is included, spread width and expiration interval are 1,
        /// results are ranked by ReturnPercentHighPL, and up to 100 results are requested.
        /// </summary>
        bool _includeCallStrategies = true;
        bool _includePutStrategies = true;
        bool _includeLongStrategies = true;
        bool _includeShortStrategies = true;
        int _spreadWidth = 1;
        int _expInterval = 1;
        AnalyzerInterface.RankingField _rankBy = AnalyzerInterface.RankingField.ReturnPercentHighPL;
        int _numResults = 100;
        #endregion private fields

        #region public methods

        public SearchSettings()
        {

        }
        /// <summary>
        /// Each assignment raises PropertyChanged, so the generated info recomputes after every
        /// step. ProjectedStockVolatility is zeroed after StockVolatilityPercent, whose handler has
        /// already recomputed it from the zero volatility. InitialCapital, the strategy, the dates
        /// and the filters are not touched.
        /// </summary>
        public void Reset()
        {
            Asset = null;
            AssetPrice = 0;
            StockVolatility = 0;
            StockVolatilityType = "";
            StockVolatilityPercent = 0;
            ProjectedStockVolatility = 0;
            PricePercent = 0;
        }
        #endregion public methods



        public IInstrument Asset
        {
            get
            {
                return _asset;
            }
            set
            {
                if (_asset == value) return;
                _asset = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Unlike the other setters, this one has no equality check. Every assignment raises
        /// PropertyChanged and recomputes the projected price and range, even when the price has
        /// not changed.
        /// </summary>
        public double AssetPrice
        {
            get
            {
                return _assetPrice;
            }
            set
            {
                _assetPrice = value;
                RaisePropertyChanged();
            }
        }

        public double StockVolatility
        {
            get { return _stockVolatility; }
            set
            {
                if (_stockVolatility == value) return;
                _stockVolatility = value;
                RaisePropertyChanged("StockVolatility");
            }
        }

        public string StockVolatilityType
        {
            get { return _stockVolatilityType; }
            set
            {
                if (_stockVolatilityType == value) return;
                _stockVolatilityType = value;
                RaisePropertyChanged("StockVolatilityType");
            }
        }

        public double ProjectedStockVolatility
        {
            get { return _projectedStockVolatility; }
            set
            {
                if (_projectedStockVolatility == value) return;
                _projectedStockVolatility = value;
                RaisePropertyChanged();
            }
        }

        public PricingModelId PricingModel
        {
            get { return _pricingModel; }
            set
            {
                if (_pricingModel == value) return;
                _pricingModel = value;
                RaisePropertyChanged();
            }
        }

        public int StrikeProximity
        {
            get { return _strikeProximity; }
            set
            {
                if (_strikeProximity == value) return;
                _strikeProximity = value;
                RaisePropertyChanged();
            }
        }

        public int ExpirationProximity
        {
            get { return _expirationProximity; }
            set
            {
                if (_expirationProximity == value) return;
                _expirationProximity = value;
                RaisePropertyChanged();
            }
        }

        public Object Strategy
        {
            get
            {
                return _strategy;
            }
            set
            {
                if (_strategy == value) return;
                _strategy = value;
                RaisePropertyChanged();
            }
        }

        public double PricePercent
        {
            get
            {
                return _pricePercent;
            }
            set
            {
                if (_pricePercent == value) return;
                _pricePercent = value;
                RaisePropertyChanged();
            }
        }

        public double ProjectedAssetPrice
        {
            get
            {
                return _projectedAssetPrice;
            }
            set
            {
                if (_projectedAssetPrice == value) return;
                _projectedAssetPrice = value;
                RaisePropertyChanged();
            }
        }

        public DateTime EndingDate
        {
            get
            {
                return _endingDate;
            }
            set
            {
                if (_endingDate == value) return;
                _endingDate = value;
                RaisePropertyChanged();
            }
        }


        public double StockVolatilityPercent
        {
            get { return _stockVolatilityPercent; }
            set
            {
                if (_stockVolatilityPercent == value) return;
                _stockVolatilityPercent = value;
                RaisePropertyChanged();
            }
        }

        public double InitialCapital
        {
            get
            {
                return _initialCapital;
            }
            set
            {
                if (_initialCapital == value) return;
                _initialCapital = value;
                RaisePropertyChanged();
            }
        }

        public bool IncludeCallStrategies
        {
            get { return _includeCallStrategies; }
            set
            {
                if (_includeCallStrategies == value) return;
                _includeCallStrategies = value;
                RaisePropertyChanged();
            }
        }

        public bool IncludePutStrategies
        {
            get { return _includePutStrategies; }
            set
            {
                if (_includePutStrategies == value) return;
                _includePutStrategies = value;
                RaisePropertyChanged();
            }
        }

        public bool IncludeLongStrategies
        {
            get { return _includeLongStrategies; }
            set
            {
                if (_includeLongStrategies == value) return;
                _includeLongStrategies = value;
                RaisePropertyChanged();
            }
        }

        public bool IncludeShortStrategies
        {
            get { return _includeShortStrategies; }
            set
            {
                if (_includeShortStrategies == value) return;
                _includeShortStrategies = value;
                RaisePropertyChanged();
            }
        }

        public int SpreadWidth
        {
            get { return _spreadWidth; }
            set
            {
                if (_spreadWidth == value) return;
                _spreadWidth = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The change is announced under the name ExpWidth, so listeners must watch that name
        /// rather than ExpInterval.
        /// </summary>
        public int ExpInterval
        {
            get { return _expInterval; }
            set
            {
                if (_expInterval == value) return;
                _expInterval = value;
                RaisePropertyChanged("ExpWidth");
            }
        }

        public AnalyzerInterface.RankingField RankBy
        {
            get { return _rankBy; }
            set
            {
                if (_rankBy == value) return;
                _rankBy = value;
                RaisePropertyChanged();
            }
        }

        public int NumResults
        {
            get { return _numResults; }
            set
            {
                if (_numResults == value) return;
                _numResults = value;
                RaisePropertyChanged();
            }
        }
    }
}
