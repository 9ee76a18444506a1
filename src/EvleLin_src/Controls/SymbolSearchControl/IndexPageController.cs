/*
 * Drives index symbol lookups. Properties for the country, symbol, description, search field,
 * status and options button raise change notifications only when a value actually changes.
 * DoLookup chooses the description or symbol text by SearchFieldIndex, clears the results and
 * starts a BackgroundWorker that asks the control's search provider for Index instruments. When
 * the worker completes, the results are added to the bound list and the status shows their count.
 * SetSelectedRow records the symbol of the chosen result, which SymbolResult exposes and which
 * sets the options button's text and enabled state.
 */
namespace EvleLin.Controls.SymbolSearchControl
{
    using AnalyzerInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EvleLin.Properties;

    using System.ComponentModel;
    using System.Windows.Forms;

    public class IndexPageController : SymbolSearchControllerBase
    {
        /// <summary>
        /// String fields start empty rather than null, so the Country getter can read Length before
        /// any assignment.
        /// </summary>
        private string _optionsButtonText = "";
        private bool _optionsButtonEnabled;
        private int _searchFieldIndex;
        private string _country = "";
        private string _symbol = "";
        private string _description = "";
        private bool _searchEnabled;
        private string _status = "";

        /// <summary>
        /// The list exposed through Results is cleared and refilled in place, never replaced, so
        /// anything bound to it keeps the same instance.
        /// </summary>
        BindingList<SymbolSearchResult> _results;
        /// <summary>
        /// Null until the first SetSelectedRow call; empty when the last selection matched no
        /// result.
        /// </summary>
        string _selectedSymbol;

        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// The options button starts with the generic selected-symbol text because no symbol is
        /// selected yet.
        /// </summary>
        public IndexPageController(SymbolSearchControl control) : base(control)
        {
            InitializeBackgroundWorker();

            _results = new BindingList<SymbolSearchResult>();
            SetOptionsButtonText();
        }

        #region Properties
        public string[] Countries
        {
            get { return _control.CountriesSupported; }
        }

        public string OptionsButtonText
        {
            get { return _optionsButtonText; }
            set
            {
                if (_optionsButtonText == value)
                    return;
                _optionsButtonText = value;
                RaisePropertyChanged("OptionsButtonText");
            }
        }

        public bool OptionsButtonEnabled
        {
            get { return _optionsButtonEnabled; }
            set
            {
                if (_optionsButtonEnabled == value)
                    return;
                _optionsButtonEnabled = value;
                RaisePropertyChanged("OptionsButtonEnabled");
            }
        }

        /// <summary>
        /// 0 means search by description and any other value means search by symbol. Changing it
        /// re-evaluates SearchEnabled because a different text field becomes relevant.
        /// </summary>
        public int SearchFieldIndex
        {
            get { return _searchFieldIndex; }
            set
            {
                if (_searchFieldIndex == value)
                    return;
                _searchFieldIndex = value;
                SetSearchEnabled();
                RaisePropertyChanged("SearchFieldIndex");
            }
        }

        public string Country
        {
            // An unset country falls back to the first supported country, so CountriesSupported
            // must have at least one entry.
            get { return _country.Length == 0 ? Countries[0] : _country; }
            set
            {
                if (_country == value)
                    return;
                _country = value;
                SetSearchEnabled();
                RaisePropertyChanged("Country");
            }
        }

        public string Symbol
        {
            get { return _symbol; }
            set
            {
                if (_symbol == value)
                    return;
                _symbol = value;
                SetSearchEnabled();
                RaisePropertyChanged("Symbol");
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (_description == value)
                    return;
                _description = value;
                SetSearchEnabled();
                RaisePropertyChanged("Description");
            }
        }

        /// <summary>
        /// After storing the value, the setter recomputes it from the current search text, so the
        /// derived value always wins. Setting true while the search text is empty flips it back to
        /// false, and "SearchEnabled" is raised twice.
        /// </summary>
        public bool SearchEnabled
        {
            get { return _searchEnabled; }
            set
            {
                if (_searchEnabled == value)
                    return;
                _searchEnabled = value;
                SetSearchEnabled();
                RaisePropertyChanged("SearchEnabled");
            }
        }

        /// <summary>
        /// Example: with SearchFieldIndex 0, Description "" and Symbol "SPX", the result is false
        /// because only the description is checked.
        /// </summary>
        private void SetSearchEnabled()
        {
            string searchString = (SearchFieldIndex == 0) ? Description : Symbol;
            SearchEnabled = !string.IsNullOrEmpty(searchString);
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

        public BindingList<SymbolSearchResult> Results
        { get { return _results; } }

        #endregion Properties

        /// <summary>
        /// Does nothing when the search text is empty. Otherwise the list is cleared and the status
        /// set before the worker starts. If a lookup is still running, no new one starts, and the
        /// running lookup's results fill the cleared list.
        /// </summary>
        public void DoLookup()
        {
            string searchString = (SearchFieldIndex == 0) ?
                    Description : Symbol;
            if (string.IsNullOrEmpty(searchString))
                return;

            _results.Clear();
            Status = @"Retrieving the data... please wait...";
            if (!backgroundWorker.IsBusy)
                backgroundWorker.RunWorkerAsync(searchString);
        }

        /// <summary>
        /// Rows are matched to results with Equals. When nothing matches, the selection becomes
        /// empty but the options button keeps its previous text and enabled state.
        /// </summary>
        public override void SetSelectedRow(object row)
        {
            _selectedSymbol = "";
            var matches = _results.Where(r => r.Equals(row));
            if (matches.Count() > 0)
            {
                var r = matches.First(); 
                _selectedSymbol = r.Symbol;
                SetOptionsButtonText();
                SetOptionsButtonEnabled();
            }
        }

        public override string SymbolResult
        {
            get { return _selectedSymbol; }
        }

        private void SetOptionsButtonEnabled()
        {
            OptionsButtonEnabled = !string.IsNullOrEmpty(_selectedSymbol);
        }
        
        private void SetOptionsButtonText()
        {
            // With no selection the text names a generic selected symbol. With a selection the
            // symbol is wrapped in double quotes, so SPX appears as "SPX".
            if (string.IsNullOrEmpty(_selectedSymbol))
                OptionsButtonText = string.Format("{0} {1}", EvleLin.Properties.Resources.LookupOptionfor, EvleLin.Properties.Resources.SelectedSymbol);
            else
                OptionsButtonText = string.Format(@"{0} ""{1}""", EvleLin.Properties.Resources.LookupOptionfor, _selectedSymbol);
        }

        /// <summary>
        /// Runs on a worker thread. The returned sequence travels through e.Result to the completed
        /// handler.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            e.Result = DoLookupASync((string)e.Argument, worker, e);
        }

        /// <summary>
        /// An error is shown in a message box and leaves the status text and the cleared list as
        /// they are.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);

            if (e.Error == null && e.Result != null)
            {
                IEnumerable<AnalyzerInterface.SymbolSearchResult> results = (IEnumerable<AnalyzerInterface.SymbolSearchResult>)e.Result;                
                foreach(var r in results )
                {
                    // Each result's country is shortened to its first character before it is
                    // added.
                    r.Country = r.Country.Substring(0, 1);
                    _results.Add(r);
                }
                // For example, 12 results give "12" followed by the ResultsFound resource text.
                Status = $@"{_results.Count} {EvleLin.Properties.Resources.ResultsFound}";                     
                // Change events are re-enabled and a reset is raised, so bound views redraw the
                // whole list at once.
                _results.RaiseListChangedEvents = true;
                _results.ResetBindings();
            }
        }

        private void InitializeBackgroundWorker()
        {
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += backgroundWorker_DoWork;

            backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// SearchFieldIndex is read here on the worker thread, so the field searched is the one set
        /// when the worker runs, not necessarily the one set when DoLookup was called. Only
        /// InstrumentType.Index is searched.
        /// </summary>
        private IEnumerable<SymbolSearchResult> DoLookupASync(string searchString, BackgroundWorker worker, DoWorkEventArgs e)
        {
            return _control.SearchProvider.SearchSymbols(
                searchString,
                InstrumentType.Index,
                 (SearchFieldIndex == 0)? SymbolSearchField.Description : SymbolSearchField.Symbol);
        }

    }

    
}
