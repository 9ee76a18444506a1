using System.Collections.Generic;
using AnalyzerInterface;

namespace EvleLin.Controls.SearchControl
{
    /// <summary>
    /// One search result: the spread found and the figures the result grid shows (by these field names).
    /// </summary>
    public interface ISearchDataRow
    {
        ISpread Spread { get; }

        Side Side { get; }

        int? Quantity { get; }

        string Strategy { get; }

        string Description { get; }

        double MktPrice { get; }

        double MaxRisk { get; }

        double MaxReward { get; }

        double RewardRiskRatio { get; }

        double ProjectedPrice { get; }

        double ProjectedProfit { get; }

        double ProjectedPricePctReturn { get; }

        double ProbabilityOfProfit { get; }

        double ProbabilityOfLoss { get; }

        double ExpectedResult { get; }

        double ExpectedProfit { get; }

        double ExpectedLoss { get; }

        double ProbWeightedAveProfit { get; }

        double ProbWeightedAveLoss { get; }

        double MathematicalAdvantage { get; }

        double Delta { get; }

        double Gamma { get; }

        double Theta { get; }

        double Vega { get; }

        double Rho { get; }

        double PosDelta { get; }

        double PosGamma { get; }

        double PosTheta { get; }

        double PosVega { get; }

        double PosRho { get; }

        /// <summary>The spread's legs, each a row of the same figures: the detail rows of the result (none for a leg).</summary>
        IList<ISearchDataRow> Legs { get; }
    }
}
