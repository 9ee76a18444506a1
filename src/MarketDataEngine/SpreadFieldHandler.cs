/*
 * Defines the calculated fields of the spread grids. Each handler pairs a field name and caption,
 * passed to the base class, with a display format and a function over one spread's SpreadValues.
 * CreateHandlers builds the whole list. Calculate applies the function and wraps the result,
 * together with the field name and format, in an NVP. Results are a number, a string such as
 * "ITM", "Unlimited" or "N/A", or null when SpreadValues can't compute the value.
 * RealSpreadEstimatedClosingPLPercentHandler is a subclass with a fixed function.
 */
using System;
using System.Collections.Generic;
using AnalyzerInterface;

namespace MarketDataEngine
{
    /// <summary>
    /// The handler of one calculated field: its value for a spread and its display format.
    /// </summary>
    public class SpreadFieldHandler : HandlerBase
    {
        /// <summary>
        /// May be null, as for the ITM field, whose value is text.
        /// </summary>
        private readonly string _format;
        /// <summary>
        /// The function only reads SpreadValues. The position greek properties run the greek
        /// calculation on their first read and reuse the result after that.
        /// </summary>
        private readonly Func<SpreadValues, object> _calculate;

        internal SpreadFieldHandler(string fieldName, string caption, string format, Func<SpreadValues, object> calculate)
            : base(fieldName, caption)
        {
            _format = format;
            _calculate = calculate;
        }

        internal NVP Calculate(SpreadValues values)
        {
            // A nullable double boxes to null when it has no value, so a missing value reaches the
            // NVP as null rather than as 0.
            return new NVP(FieldName, _calculate(values), _format) { Dirty = true };
        }

        /// <summary>
        /// The fields the grids bind: quotes, greeks, expiration, trade and P/L of spreads and legs.
        /// </summary>
        internal static List<HandlerBase> CreateHandlers()
        {
            // In the "%" format the value is multiplied by 100, so 0.125 shows as "12.50 %". The
            // cost format prints a negative value without its sign and with " (CR)", so -150 shows
            // as "150.00 (CR)".
            const string price = "0.00", amount = "#,0.00;-#,0.00", cost = "#,0.00;#,0.00 (CR)", percent = "0.00 %";
            // Some fields share a function: MktPrice and LegMktPrice show Mid, EstClosingPrice
            // shows Bid, and PosDeltaBW shows PosDelta. High, Low and Volume exist only for
            // one-leg spreads. ITMPercent is the ITM amount over the underlying's last, so a 95
            // call with the underlying last at 100 gives 5 / 100, shown as "5.00 %".
            return new List<HandlerBase>
            {
                new SpreadFieldHandler("Bid", "Bid", price, v => v.Bid),
                new SpreadFieldHandler("Ask", "Ask", price, v => v.Ask),
                new SpreadFieldHandler("Mid", "Mid", price, v => v.Mid),
                new SpreadFieldHandler("Last", "Last", price, v => v.Last),
                new SpreadFieldHandler("NetChg", "Net Chg", "+0.00;-0.00;0.00", v => v.NetChg),
                new SpreadFieldHandler("High", "High", price, v => v.Single == null || v.Single.High.Empty ? null : (object)v.Single.High.Value),
                new SpreadFieldHandler("Low", "Low", price, v => v.Single == null || v.Single.Low.Empty ? null : (object)v.Single.Low.Value),
                new SpreadFieldHandler("Volume", "Volume", "#,0", v => v.Single == null || v.Single.Volume.Empty ? null : (object)v.Single.Volume.Value),
                new SpreadFieldHandler("HstVolatility", "Hist. Volatility", percent, v => v.Single == null || v.Single.HstVolatility.Empty
                    || v.Single.HstVolatility.Value.Status != CalcStatus.Success ? null : (object)v.Single.HstVolatility.Value.Data),
                new SpreadFieldHandler("MktPrice", "Mkt. Price", price, v => v.Mid),
                new SpreadFieldHandler("Delta", "Delta", "0.00", v => v.Delta),
                new SpreadFieldHandler("PosDelta", "Delta", amount, v => v.PosDelta),
                new SpreadFieldHandler("PosDeltaBW", "Delta", amount, v => v.PosDelta),
                new SpreadFieldHandler("PosGamma", "Gamma", amount, v => v.PosGamma),
                new SpreadFieldHandler("PosTheta", "Theta", amount, v => v.PosTheta),
                new SpreadFieldHandler("PosVega", "Vega", amount, v => v.PosVega),
                new SpreadFieldHandler("DTE", "Days", "0", v => v.DaysToExpiration),
                new SpreadFieldHandler("UnderlyingLast", "Underlying Last", price, v => v.UnderlyingLast),
                new SpreadFieldHandler("ITM", "ITM", null, v => v.ITM),
                new SpreadFieldHandler("TradeCost", "Trade Cost", cost, v => v.TradeCost),
                new SpreadFieldHandler("TradePrice", "Trade Price", price, v => v.TradePrice),
                new SpreadFieldHandler("OpenPL", "Open P/L", amount, v => v.OpenPL),
                new SpreadFieldHandler("EstClosingPrice", "Est. Closing Price", price, v => v.Bid),
                new SpreadFieldHandler("EstClosingCost", "Est. Closing Cost", cost, v => v.EstClosingCost),
                // the real positions list captions the estimated closing P/L "Open P/L" (and its percent "Est Closing P/L %")
                new SpreadFieldHandler("EstClosingPL", "Open P/L", amount, v => v.EstClosingPL),
                new RealSpreadEstimatedClosingPLPercentHandler(),
                new SpreadFieldHandler("MaxReward", "Max Profit", amount, v => v.ExpirationPL(true)),
                new SpreadFieldHandler("MaxRisk", "Max Loss", amount, v => v.ExpirationPL(false)),
                new SpreadFieldHandler("LegMktPrice", "Leg Price", price, v => v.Mid),
                new SpreadFieldHandler("LegMktVolatility", "Volatility", percent, v => v.SingleVolatility),
                new SpreadFieldHandler("ITMAmount", "ITM Amount", "#,0.00;#,0.00", v => v.InTheMoneyAmount(v.Single)),
                new SpreadFieldHandler("ITMPercent", "ITM %", percent, v => v.InTheMoneyAmount(v.Single) / v.UnderlyingLast),
                new SpreadFieldHandler("ExerciseValue", "Exercise Value", amount, v => v.ExerciseValue)
            };
        }
    }

    /// <summary>
    /// The estimated closing P/L of a real position as a part of what it cost.
    /// </summary>
    public class RealSpreadEstimatedClosingPLPercentHandler : SpreadFieldHandler
    {
        internal const string NotAvailable = "N/A";

        /// <summary>
        /// EstClosingPL is EstClosingCost minus TradeCost, so it is null whenever TradeCost is.
        /// TradeCost therefore has a value when it is read here.
        /// </summary>
        internal RealSpreadEstimatedClosingPLPercentHandler()
            : base("EstClosingPLPct", "Est Closing P/L %", "0.00 %",
                v => v.EstClosingPL.HasValue ? CalculateValue(v.EstClosingPL.Value, v.TradeCost.Value) : null)
        {
        }

        /// <summary>estClosingPL / |tradeCost| (a fraction), "N/A" without a cost</summary>
        public static object CalculateValue(double estClosingPL, double tradeCost)
        {
            // Only an exact zero cost takes this branch; without it the double division would give
            // infinity or NaN.
            if (tradeCost == 0)
                return NotAvailable;
            // The absolute value keeps the sign of the P/L for a credit as well as a debit. For
            // example, a P/L of 50 on a cost of -200 gives 0.25, shown as "25.00 %".
            return estClosingPL / Math.Abs(tradeCost);
        }
    }
}
