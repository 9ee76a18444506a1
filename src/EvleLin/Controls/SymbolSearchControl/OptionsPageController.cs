/*
 * Drives the options tab of a symbol search control. It holds the user's underlying symbol,
 * category and country, and turns the control's option filter settings into bit masks plus either
 * count or range limits. It passes these to the control's search provider and fills a bindable
 * result list. The same settings are also rendered into short summary strings with <b> tags for
 * display, and these are rebuilt whenever the settings object is replaced. Property setters raise
 * change notifications only on real changes, and choosing a row stores its symbol as the search
 * result the base class exposes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using AnalyzerInterface;

namespace EvleLin.Controls.SymbolSearchControl
{
    public class OptionsPageController : SymbolSearchControllerBase
    {
        /// <summary>
        /// One instance lasts for the controller's whole life; DoLookup clears and refills it
        /// instead of replacing it, so anything bound to Results stays attached.
        /// </summary>
        BindingList<OptionSearchResult> _results = null;

        InstrumentType _category = InstrumentType.Option;
        string _underlying = "";
        string _country = "";
        string _filterStrikes = "";
        string _filterExpirations = "";
        string _filterOptionType = "";
        string _filterSymbolType = "";
        string _status = "";
        private string _selectedSymbol;
        private bool _searchEnabled = false;


        public OptionsPageController(SymbolSearchControl control) : base(control)
        {
            _results = new BindingList<OptionSearchResult>();

            // This runs after the base constructor has stored _control, so the summary strings are
            // ready before anything binds to them.
            SetFilterStrings();
        }

        public ISymbolSearchFilterSettings OptionsFilterSettings
        {
            get { return _control.OptionsFilterSettings; }
            // Rebuilding the summary strings here keeps the displayed filter text in step with the
            // new settings.
            set { _control.OptionsFilterSettings = value; SetFilterStrings(); }
        }

        public BindingList<OptionSearchResult> Results
        {
            get { return _results; }
        }

        public void DoLookup()
        {
            string underlyingSymbol = Underlying;

            // With no underlying symbol the lookup is skipped, and the previous results and status
            // stay as they were.
            if (string.IsNullOrEmpty(underlyingSymbol))
            {
                return;
            }

            _results.Clear();
            Status = "Retrieving the data... please wait...";

            // Flags are OR-ed in starting from zero; calls plus puts gives CallSide | PutSide, and
            // with neither selected the mask stays 0.
            SearchOptionsPutCallMask putCallMask = 0;
            if (OptionsFilterSettings.IncludeCalls)
            {
                putCallMask |= SearchOptionsPutCallMask.CallSide;
            }

            if (OptionsFilterSettings.IncludePuts)
            {
                putCallMask |= SearchOptionsPutCallMask.PutSide;
            }

            SearchOptionsTypeMask symbolTypeMask = 0;
            if (OptionsFilterSettings.IncludeComposites)
            {
                symbolTypeMask |= SearchOptionsTypeMask.Composite;
            }

            if (OptionsFilterSettings.IncludeReqionals)
            {
                symbolTypeMask |= SearchOptionsTypeMask.Regional;
            }

            if (OptionsFilterSettings.IncludeMinis)
            {
                symbolTypeMask |= SearchOptionsTypeMask.Mini;
            }

            int? numStrikes = null;
            int? strikesFrom = null;
            int? strikesTo = null;
            // Index 0 sends only a count of nearest strikes, and any other index sends only the
            // from/to range; the unused parameters stay null, so the provider receives a single
            // mode.
            if (OptionsFilterSettings.StrikesSettingIndex == 0)
            {//nearest x strikes.
                numStrikes = OptionsFilterSettings.NumStrikes;
            }
            else
            {
                strikesFrom = OptionsFilterSettings.StrikesFrom;
                strikesTo = OptionsFilterSettings.StrikesTo;
            }

            int? expDateNum = null;
            DateTime? expDateFrom = null;
            DateTime? expDateTo = null;
            // Expirations follow the same split: index 0 passes a count of upcoming dates, and any
            // other index passes the date range.
            if (OptionsFilterSettings.ExpirationsSettingIndex == 0)
            {//next x exp dates
                expDateNum = OptionsFilterSettings.Expirations;
            }
            else
            {
                expDateFrom = OptionsFilterSettings.ExpDateFrom;
                expDateTo = OptionsFilterSettings.ExpDateTo;
            }

            IEnumerable<OptionSearchResult> results = _control.SearchProvider.SearchOptions(
                underlyingSymbol, Category, symbolTypeMask, putCallMask, expDateNum, expDateFrom, expDateTo, numStrikes,
                strikesFrom, strikesTo);
            // Change events are suspended during the adds so bound views don't refresh for every
            // item; they are switched back on afterwards and ResetBindings sends a single reset.
            _results.RaiseListChangedEvents = false;
            foreach (OptionSearchResult res in results)
            {
                // Each result's country code is cut to its first character before it is listed.
                res.CountryCode = res.CountryCode.Substring(0, 1);
                _results.Add(res);
            }

            // The status shows the result count followed by the ResultsFound resource text, for
            // example "12 " plus that text.
            Status = string.Format("{0} {1}", _results.Count, Properties.Resources.ResultsFound);
            _results.RaiseListChangedEvents = true;
            _results.ResetBindings();
        }

        public string[] Countries
        {
            get
            {
                return _control.CountriesSupported;
            }
        }

        public override void SetSelectedRow(object row)
        {
            // The symbol is cleared first so that a row matching no result leaves SymbolResult
            // empty; when several results match, the first one's symbol is used.
            _selectedSymbol = "";
            IEnumerable<OptionSearchResult> matching = _results.Where(r => r.Equals(row));

            if (matching.Count() > 0)
            {
                OptionSearchResult selected = matching.First();
                _selectedSymbol = selected.Symbol;
            }
        }

        public override string SymbolResult
        { 
            get
            {
                return _selectedSymbol;
            }
        }

        public InstrumentType[] GetOptionCategories()
        {
            // A new two-element array is built on every call.
            return new InstrumentType[] { InstrumentType.Option, InstrumentType.Futures };
        }

        #region Properties
        public InstrumentType Category
        {
            get { return _category; }
            set
            {
                // The setters in this region return early on equal values, so PropertyChanged
                // fires only on a real change.
                if (_category == value)
                    return;
                _category = value;
                RaisePropertyChanged("Category");

                SetSearchEnabled();
            }
        }

        public string Underlying
        {
            get { return _underlying; }
            set
            {
                if (_underlying == value)
                    return;
                _underlying = value;
                RaisePropertyChanged("Underlying");

                SetSearchEnabled();
            }
        }

        public string Country 
        {
            // An empty stored country falls back to the first supported country, so the getter has
            // a value before the user picks one.
            get { return _country.Length > 0 ? _country : Countries[0]; }
            set
            {
                if (_country == value)
                    return;
                _country = value;
                SetSearchEnabled();
                RaisePropertyChanged("Country");
            }
        }

        public bool SearchEnabled
        {
            get { return _searchEnabled; }
            set
            {
                if (_searchEnabled == value)
                    return;
                _searchEnabled = value;
                RaisePropertyChanged("SearchEnabled");
            }
        }

        public string FilterStrikes
        {
            get { return _filterStrikes; }
            set
            {
                if (_filterStrikes == value)
                    return;
                _filterStrikes = value;
                RaisePropertyChanged("FilterStrikes");
            }
        }

        public string FilterExpirations
        {
            get { return _filterExpirations; }
            set
            {
                if (_filterExpirations == value)
                    return;
                _filterExpirations = value;
                RaisePropertyChanged("FilterExpirations");
            }
        }

        public string FilterOptionType
        {
            get { return _filterOptionType; }
            set
            {
                if (_filterOptionType == value)
                    return;
                _filterOptionType = value;
                RaisePropertyChanged("FilterOptionType");
            }
        }

        public string FilterSymbolType
        {
            get { return _filterSymbolType; }
            set
            {
                if (_filterSymbolType == value)
                    return;
                _filterSymbolType = value;
                RaisePropertyChanged("FilterSymbolType");
            }
        }

        public string Status
        {
            get { return _status; }
            set
            {
                if (_status == value)
                    return;
                _status = value;
                RaisePropertyChanged("Status");
            }
        }
        #endregion Properties

        private void SetSearchEnabled()
        {
            // Only a non-empty Underlying enables search; the Category and Country setters also
            // call this, but they don't change the outcome.
            this.SearchEnabled = !string.IsNullOrEmpty(this.Underlying);
        }

        private void SetFilterStrings()
        {
            string filter = "";
            if (_control.OptionsFilterSettings.StrikesSettingIndex == 0)
            {//nearest x strikes
                // The strike summary follows the same index 0 count versus range split as
                // DoLookup.
                filter = string.Format("{0} <b>{1} {2}</b> {3}", Properties.Resources.Return, _control.OptionsFilterSettings.NumStrikes, Properties.Resources.Strikes, Properties.Resources.AboveBelowUnderlyingPrce);
            }
            else
            {
                filter = string.Format("{0} <b>{1}</b> to <b>{2}</b>", Properties.Resources.ReturnStrikePricesFrom, _control.OptionsFilterSettings.StrikesFrom, _control.OptionsFilterSettings.StrikesTo);
            }
            FilterStrikes = filter;

            if (_control.OptionsFilterSettings.ExpirationsSettingIndex == 0)
            {//next x expirations
                filter = string.Format("{0} <b>{1} {2}</b>", Properties.Resources.ReturnTheNext, _control.OptionsFilterSettings.Expirations, Properties.Resources.ExpirationDates2);
            }
            else
            {
                // Range dates are formatted with the MM/dd/yy pattern.
                filter = string.Format("{0} <b>{1}</b> {2} <b>{3}</b>", Properties.Resources.ReturnExpirationDatesBetween, _control.OptionsFilterSettings.ExpDateFrom.ToString("MM/dd/yy"), Properties.Resources.and, _control.OptionsFilterSettings.ExpDateTo.ToString("MM/dd/yy"));
            }
            FilterExpirations = filter;

            // With both sides selected the text names calls and puts; with one side selected it
            // names only that side.
            if (_control.OptionsFilterSettings.IncludeCalls && _control.OptionsFilterSettings.IncludePuts)
            {
                filter = string.Format("{0} <b>{1}</b> and <b>{2}</b>", Properties.Resources.Return, Properties.Resources.Calls2, Properties.Resources.Puts2);
            }
            else if (_control.OptionsFilterSettings.IncludeCalls)
            {
                filter = string.Format("{0} <b>{1}</b>", Properties.Resources.Return, Properties.Resources.Calls2);
            }
            else if (_control.OptionsFilterSettings.IncludePuts)
            {
                filter = string.Format("{0} <b>{1}</b>", Properties.Resources.Return, Properties.Resources.Puts2);
            }
            FilterOptionType = filter;

            // includesRequired records whether a type has already been written, so " and " goes
            // only between items. Composites plus minis gives the Return prefix, Composite, " and
            // ", then mini. If no type is selected, only the Return prefix remains.
            bool includesRequired = false;
            filter = string.Format("{0} ", Properties.Resources.Return);
            if (_control.OptionsFilterSettings.IncludeComposites)
            {
                filter += string.Format("<b>{0}</b>", Properties.Resources.Composite);
                includesRequired = true;
            }
            if (_control.OptionsFilterSettings.IncludeReqionals)
            {
                if (includesRequired)
                {
                    filter += " and ";
                }
                filter += string.Format("<b>{0}</b>", Properties.Resources.Regional);
                includesRequired = true;
            }
            if (_control.OptionsFilterSettings.IncludeMinis)
            {
                if (includesRequired)
                {
                    filter += " and ";
                }
                filter += string.Format("<b>{0}</b>", Properties.Resources.mini);
            }

            FilterSymbolType = filter;
        }
    }
}
