using System.Collections.Generic;
using AnalyzerInterface;

namespace EvleLin.Controls.SearchControl
{
    public delegate void OnRunSearch(object sender);
    public delegate void OnCopyToTheoretical(object sender, ISpread spread);

    /// <summary>
    /// The strategy search as the host sees it: the search parameters, the results and the requests of the control.
    /// </summary>
    public interface ISearchControlDataModel
    {
        /// <summary>
        /// Fires when the user runs a search (once until the results or an error come back).
        /// </summary>
        event OnRunSearch RunSearch;

        /// <summary>
        /// Fires when the user copies a result to the theoretical positions.
        /// </summary>
        event OnCopyToTheoretical CopyToTheoretical;

        bool IsRunning { get; }

        ISearchSettings Settings { get; }

        ISearchControlGeneratedInfo GeneratedInfo { get; }

        IList<ISearchDataRow> DataSource { get; }

        void RaiseCopyToTheoretical(object sender, ISearchDataRow sdr);

        void RaiseRunSearch(object sender);

        void SetStrategies(IEnumerable<object> strategies, int catcount = -1);

        void SetResults(IList<ISearchDataRow> rows, int TotalCount);

        void SearchStarted();

        void SetError(string err);

        void Clear();
    }
}
