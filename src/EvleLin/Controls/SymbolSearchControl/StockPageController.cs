/*
 * Holds the bindable state behind a stock symbol search page: its properties raise change
 * notifications, and a BackgroundWorker runs an equity search through the control's search
 * provider. DoLookup takes the search text from Description or Symbol, as chosen by
 * SearchFieldIndex, then clears Results and starts the worker, or queues the text if a search is
 * still running. The completion handler either starts the queued search or fills Results.
 * SetSelectedRow turns a chosen row into SymbolResult and updates the options button's text and
 * enabled state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;

namespace EvleLin.Controls.SymbolSearchControl
{
    public class StockPageController : SymbolSearchControllerBase
    {
        /// <summary>
        /// The rows shown to the user. DoLookup clears this list and the completion handler fills
        /// it; DoWork never touches it.
        /// </summary>
        BindingList<SymbolSearchResult> _results = null;

        string _optionsButtonText = "";
        string _country = "";
        string _symbol = "";
        string _description = "";
        private string _selectedSymbol;
        private string _status = "";
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Holds only the latest search requested while the worker was busy. Each new request
        /// overwrites it, and the completion handler takes it and sets it back to null.
        /// </summary>
        private string _pendingSearchText;
        private bool _optionsButtonEnabled;
        private int _searchFieldIndex;
        private bool _searchEnabled;

        public StockPageController(SymbolSearchControl control) : base(control)
        {
            InitializeBackgroundWorker();
            
            _results = new BindingList<SymbolSearchResult>();
            // With no symbol selected yet, this sets the generic "selected symbol" label.
            SetOptionsButtonText();
        }

        public string[] Countries
        {
            get
            {
                return _control.CountriesSupported;
            }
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
            // An empty stored country falls back to the first supported country, so the getter has
            // a value before one is chosen.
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

        public bool SearchEnabled
        {
            get { return _searchEnabled; }
            set
            {
                if (_searchEnabled == value)
                    return;
                _searchEnabled = value;
                // Because SetSearchEnabled runs here, an outside assignment is replaced by the
                // value derived from the current search text. The equality check stops the nested
                // set after one level.
                SetSearchEnabled();
                RaisePropertyChanged("SearchEnabled");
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

        private void SetSearchEnabled()
        {
            // Index 0 searches by description and any other index by symbol code. For example,
            // index 0 with Description empty and Symbol "ABC" disables search.
            string searchText = SearchFieldIndex == 0 ? Description : Symbol;
            this.SearchEnabled = !string.IsNullOrEmpty(searchText);
        }

        public BindingList<SymbolSearchResult> Results
        {
            get { return _results; }
        }

        public void DoLookup()
        {
            string searchText = this.SearchFieldIndex == 0 ? Description : Symbol;
            if (string.IsNullOrEmpty(searchText))
            {
                return;
            }

            // Results are cleared at once, even when the worker is busy and the text is only
            // queued.
            _results.Clear();
            Status = "Retrieving the data... please wait...";

            //call background worker
            if (!backgroundWorker.IsBusy)
            {
                backgroundWorker.RunWorkerAsync((object)searchText);
            }
            else
            {
                // A busy worker cannot be restarted, so the text waits here for the completion
                // handler. Any earlier queued text is dropped.
                _pendingSearchText = searchText;
            }
        }

        public override void SetSelectedRow(object row)
        {
            _selectedSymbol = "";
            // Matching relies on SymbolSearchResult.Equals against the row object that was passed
            // in.
            IEnumerable<SymbolSearchResult> matching = _results.Where(r => r.Equals(row));
            // When nothing matches, _selectedSymbol stays empty, but the button text and enabled
            // state keep their previous values.
            if (matching.Count() > 0)
            {
                SymbolSearchResult selected = matching.First();
                _selectedSymbol = selected.Symbol;
                SetOptionsButtonText();
                SetOptionsButtonEnabled();
            }
        }

        /// <summary>
        /// This is null before SetSelectedRow is first called, and empty after a call with no
        /// matching row.
        /// </summary>
        public override string SymbolResult 
        { 
            get
            {
                return _selectedSymbol;
            }
        }

        private void SetOptionsButtonEnabled()
        {
            OptionsButtonEnabled = !string.IsNullOrEmpty(_selectedSymbol);
        }

        private void SetOptionsButtonText()
        {
            if (string.IsNullOrEmpty(_selectedSymbol))
            {
                OptionsButtonText = Properties.Resources.LookupOptionfor + " " + Properties.Resources.SelectedSymbol;
            }
            else
            {
                // For example, with ABC selected this gives the LookupOptionfor text followed by
                // "ABC" in quotes.
                OptionsButtonText = Properties.Resources.LookupOptionfor + " \"" + _selectedSymbol + "\"";
            }
        }

        #region Background worker

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string searchString = (string)e.Argument;

            // This runs on a worker thread, and its return value reaches the completion handler as
            // e.Result.
            e.Result = DoLookupASync(searchString, worker, e);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A queued search takes priority, so this run's result or error is discarded and the
            // queued text is searched instead.
            if (_pendingSearchText != null)
            {
                string pending = _pendingSearchText;
                _pendingSearchText = null;
                backgroundWorker.RunWorkerAsync((object)pending);
                return;
            }
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Result != null)
            {
                foreach (SymbolSearchResult res in (IEnumerable<SymbolSearchResult>)e.Result)
                {
                    // Country is cut to its first character before the row is added; for example,
                    // "US" is stored as "U".
                    res.Country = res.Country.Substring(0, 1);
                    _results.Add(res);
                }
                // For example, 3 rows give a Status of "3 " followed by the ResultsFound text.
                Status = string.Format("{0} {1}", _results.Count, Properties.Resources.ResultsFound);
                // Turning list notifications back on and resetting bindings makes bound views
                // redraw the whole list once.
                _results.RaiseListChangedEvents = true;
                _results.ResetBindings();
            }
        }

        private void InitializeBackgroundWorker()
        {
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            // Both handlers must be attached before DoLookup first starts the worker, which is why
            // the constructor calls this first.
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
        }

        private IEnumerable<SymbolSearchResult> DoLookupASync(string searchString, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // SearchFieldIndex is read here, when the search runs, so a change after DoLookup
            // changes which field the provider searches. The instrument type is always Equity.
            IEnumerable<SymbolSearchResult> results =
                _control.SearchProvider.SearchSymbols(searchString, InstrumentType.Equity, SearchFieldIndex == 0 ? SymbolSearchField.Description : SymbolSearchField.SymbolCode);

            return results;
        }

        #endregion Background worker
    }
}
