using System;
using System.Collections.Generic;

namespace AnalyzerInterface
{
    /// <summary>
    /// The symbol search dialog as the host sees it.
    /// </summary>
    public interface ISymbolSearchControl
    {
        ISymbolSearchFilterSettings OptionsFilterSettings { get; set; }
        string[] CountriesSupported { get; set; }
        string SymbolResult { get; }
        ISymbolSearchProvider SearchProvider { get; set; }
        bool DoModal();
    }

    /// <summary>
    /// The host's symbol directory.
    /// </summary>
    public interface ISymbolSearchProvider
    {
        IEnumerable<SymbolSearchResult> SearchSymbols(string text, InstrumentType type, SymbolSearchField field);

        /// <summary>
        /// Options of an underlying; the expirations are either the next expCount ones or those from expFrom to expTo,
        /// the strikes either the numStrikes nearest ones or those from strikeFrom to strikeTo.
        /// </summary>
        IEnumerable<OptionSearchResult> SearchOptions(string underlying, InstrumentType category, SearchOptionsTypeMask typeMask, SearchOptionsPutCallMask putCallMask,
            int? expCount, DateTime? expFrom, DateTime? expTo, int? numStrikes, int? strikeFrom, int? strikeTo);
    }

    public class SymbolSearchResult
    {
        public string Symbol { get; set; }
        public string Description { get; set; }
        public string Exchange { get; set; }
        public string Country { get; set; }
    }

    public class OptionSearchResult
    {
        public string Symbol { get; set; }
        public OptionType OpType { get; set; }
        public double Strike { get; set; }
        public DateTime Expiration { get; set; }
        public string Exchange { get; set; }
        public string CountryCode { get; set; }
    }

    /// <summary>
    /// The option filter of the symbol search: strikes and expirations by count (index 0) or by range (index 1).
    /// </summary>
    public interface ISymbolSearchFilterSettings
    {
        int StrikesSettingIndex { get; set; }
        int NumStrikes { get; set; }
        int StrikesFrom { get; set; }
        int StrikesTo { get; set; }
        int ExpirationsSettingIndex { get; set; }
        int Expirations { get; set; }
        DateTime ExpDateFrom { get; set; }
        DateTime ExpDateTo { get; set; }
        bool IncludeCalls { get; set; }
        bool IncludePuts { get; set; }
        bool IncludeComposites { get; set; }
        bool IncludeReqionals { get; set; }
        bool IncludeMinis { get; set; }
        bool SetAsDefault { get; set; }
        void Assign(ISymbolSearchFilterSettings other);
    }
}
