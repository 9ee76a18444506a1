using System.Collections.Generic;

namespace AnalyzerInterface
{
    /// <summary>
    /// A menu link to a spread: its menu path (items separated by ';') and the spread in Tag.
    /// </summary>
    public class Slink
    {
        public string LinkName { get; set; }
        public object Tag { get; set; }

        /// <summary>The link's menu path (TreePopupMenu builds its items from it).</summary>
        public override string ToString()
        {
            return LinkName;
        }
    }

    public interface ISpreadMenuLink
    {
        string SpreadName { get; }
        string LinkName { get; }
    }

    /// <summary>
    /// A strategy of a market outlook category: which sides of which spread it takes.
    /// </summary>
    public interface IOptionStrategy : ISpreadMenuLink
    {
        bool IncludePut { get; }
        bool IncludeCall { get; }
        bool IncludeLong { get; }
        bool IncludeShort { get; }
    }

    public interface IMarketOutlookCategory : IEnumerable<IOptionStrategy>
    {
        string Name { get; }
        MarketCategoryType Type { get; }
        CategoryRisk Risk { get; }
    }

    public interface IMarketOutlookCategoryBuilder
    {
        ISpreadBuilder SpreadBuilder { get; }
        ShowOptionCategory ShowOptions { get; set; }
        int CategoriesRootCount { get; }
        IList<IMarketOutlookCategory> GetAllMarketOutlookCategories();
        IList<IOptionStrategy> GetAllOptionStrategies();
        IEnumerable<ISpread> GetSpreads(IMarketOutlookCategory category, int SpreadWidth, string underlier, int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations);
        IEnumerable<ISpread> GetSpreads(IMarketOutlookCategory category, int SpreadWidth, int ExpWidth, string underlier, int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations);
        IEnumerable<ISpread> GetSpreads(IOptionStrategy strategy, int SpreadWidth, string underlier, int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations);
        IEnumerable<ISpread> GetSpreads(IOptionStrategy strategy, int SpreadWidth, int ExpWidth, string underlier, int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations);
        int CalculateQuantity(ISpread s, double InitialCapital, double MaximumRisk, double MarketPrice);
    }

    /// <summary>
    /// Builds standard spreads from the options cache.
    /// </summary>
    public interface ISpreadBuilder
    {
        bool IsMultiStrike(string spreadName);
        bool IsMultiExpiration(string spreadName);
        string GetLastError();
        IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string spreadName, string underlier, IInstrumentFilter filter, int ExpWidth,
            int StrikeProximityBelow, int StrikeProximityAbove, int ExpProximity);
        Slink[] CreateSpreadLinks(ISpread baseSpread);
    }
}
