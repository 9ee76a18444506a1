namespace AnalyzerInterface
{
    /// <summary>
    /// Help topics: the panel a help request comes from, posted to the host window as WPARAM.
    /// </summary>
    public static class HelpConstants
    {
        public enum ActivePanelEnum
        {
            Default,
            Search,
            PositionList,
            RealPos,
            SpreadsOptionsChain,
            UnderlierPanel,
            UnderlyingSymbolSearchStocks,
            UnderlyingSymbolSearchOptions,
            UnderlyingSymbolSearchIndexes,
            HELP_OPTION_FILTER
        }
    }
}
