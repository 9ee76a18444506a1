/*
 * Declares the parameters a strategy search reads: the underlying asset with its price and
 * volatility, the pricing model, how far to range over strikes and expirations, which call, put,
 * long and short strategies to include, and how many ranked results to return. Implementations
 * tell their binders about changes through INotifyPropertyChanged.
 */
using System;
using System.ComponentModel;
using AnalyzerInterface;

namespace EvleLin.Controls.SearchControl
{
    /// <summary>
    /// The parameters of a strategy search; each change raises PropertyChanged.
    /// </summary>
    public interface ISearchSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// The interface fixes no default values; what Reset restores is left to each
        /// implementation.
        /// </summary>
        void Reset();

        IInstrument Asset { get; set; }

        double AssetPrice { get; set; }

        double StockVolatility { get; set; }

        string StockVolatilityType { get; set; }

        double ProjectedStockVolatility { get; set; }

        PricingModelId PricingModel { get; set; }

        int StrikeProximity { get; set; }

        int ExpirationProximity { get; set; }

        /// <summary>
        /// Strategy is typed as object, so a caller must know what the implementation stores there
        /// before casting it.
        /// </summary>
        object Strategy { get; set; }

        double PricePercent { get; set; }

        double ProjectedAssetPrice { get; set; }

        DateTime EndingDate { get; set; }

        double StockVolatilityPercent { get; set; }

        double InitialCapital { get; set; }

        bool IncludeCallStrategies { get; set; }

        bool IncludePutStrategies { get; set; }

        bool IncludeLongStrategies { get; set; }

        bool IncludeShortStrategies { get; set; }

        int SpreadWidth { get; set; }

        int ExpInterval { get; set; }

        RankingField RankBy { get; set; }

        int NumResults { get; set; }
    }
}
