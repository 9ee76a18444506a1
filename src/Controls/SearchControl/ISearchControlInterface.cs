using System.Collections.Generic;

namespace EvleLin.Controls.SearchControl
{
    internal interface ISearchControlInterface
    {
        /// <summary>
        /// Set the list of available strategies
        /// </summary>
        void SetStrategies(IEnumerable<object> strategies, int catcount = -1);

        /// <summary>
        /// Called when a search is begun so that the mode can be set in the UI.
        /// </summary>
        void SearchStarted();

        /// <summary>
        /// End the search and reset 
        /// </summary>
        void EndSearch();
    }
}
