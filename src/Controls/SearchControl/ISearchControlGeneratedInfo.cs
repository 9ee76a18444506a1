namespace EvleLin.Controls.SearchControl
{
    /// <summary>
    /// The texts the search control shows, worked out from the search settings.
    /// </summary>
    public interface ISearchControlGeneratedInfo
    {
        string AssetDescription { get; }

        string PriceDescription { get; }

        string DaysLeft { get; }

        string StockVolatilityDescription { get; }

        string SearchResults { get; set; }

        string Strategies { get; }

        bool IncludeCallStrategiesEnabled { get; }

        bool IncludePutStrategiesEnabled { get; }

        double StockPriceLow { get; }

        double StockPriceHigh { get; }

        string StockPriceRange { get; }
    }
}
