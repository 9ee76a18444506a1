using System;
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;
using AnalyzerInterface.Utils;

namespace MarketDataEngine
{
    /// <summary>
    /// The values of one spread from its legs' instruments, computed when a field asks for them.
    /// Prices are per unit: the legs' value (ratio x price x contract size) divided by the number of
    /// units (greatest common divisor of the ratios) and the contract size of the spread's options.
    /// Costs, P/L and the position greeks are for the whole position, in currency.
    /// A value that can't be computed is null.
    /// </summary>
    internal class SpreadValues
    {
        internal const string InTheMoney = "ITM";
        internal const string Unlimited = "Unlimited";

        private readonly ISpread _spread;
        private readonly CoreCalculator _model;
        private readonly IVolatilityStrategy _strategy;
        private readonly int _units;
        private readonly int _multiplier;
        private bool _greeksDone;
        private double? _posDelta, _posGamma, _posTheta, _posVega;

        internal SpreadValues(ISpread spread, CoreCalculator model, IVolatilityStrategy strategy)
        {
            _spread = spread;
            _model = model;
            _strategy = strategy;
            _units = Math.Max(1, spread.Legs.Aggregate(0, (gcd, leg) => MathHelper.GCD(gcd, leg.Ratio)));
            ISpreadLeg option = spread.Legs.FirstOrDefault(leg => leg.DataRow.IsOption());
            _multiplier = option == null ? 1 : ContractSize(option.DataRow);

            // the natural prices: buying pays the ask of the bought legs and takes the bid of the sold ones
            Ask = Sum(leg => leg.Ratio > 0 ? leg.DataRow.Ask : leg.DataRow.Bid);
            Bid = Sum(leg => leg.Ratio > 0 ? leg.DataRow.Bid : leg.DataRow.Ask);
            Mid = Bid.HasValue && Ask.HasValue ? (Bid + Ask) / 2 : null;
        }

        internal double? Bid { get; private set; }
        internal double? Ask { get; private set; }
        internal double? Mid { get; private set; }

        internal double? Last
        {
            get { return Sum(leg => leg.DataRow.Last); }
        }

        internal double? NetChg
        {
            get { return Sum(leg => leg.DataRow.NetChg); }
        }

        /// <summary>the instrument of a one-leg spread</summary>
        internal IInstrument Single
        {
            get { return _spread.Legs.Count == 1 ? _spread.Legs[0].DataRow : null; }
        }

        #region Greeks

        internal double? PosDelta
        {
            get { CalculateGreeks(); return _posDelta; }
        }

        internal double? PosGamma
        {
            get { CalculateGreeks(); return _posGamma; }
        }

        internal double? PosTheta
        {
            get { CalculateGreeks(); return _posTheta; }
        }

        internal double? PosVega
        {
            get { CalculateGreeks(); return _posVega; }
        }

        /// <summary>delta of one unit of the spread, per share (an option leg: its delta)</summary>
        internal double? Delta
        {
            get { return PosDelta / (_units * _multiplier); }
        }

        /// <summary>the volatility of a one-option spread's leg</summary>
        internal double? SingleVolatility
        {
            get { return Single == null || !Single.IsOption() ? null : LegVolatility(_spread.Legs[0]); }
        }

        /// <summary>the implied volatility the leg is priced at: the strategy's, or the leg's own</summary>
        private double? LegVolatility(ISpreadLeg leg)
        {
            DataWithStatus<double, IVStatus> volatility;
            if (_strategy != null)
                volatility = _strategy.GetLegVolatility(_strategy.GetSpreadVolatilityType(_spread), leg);
            else if (leg is UserPricedLeg && ((UserPricedLeg)leg).IsSet(UserPricedLeg.UserValue.Volatility))
                return ((UserPricedLeg)leg).UserVolatility;
            else if (leg.DataRow.Volatility.Empty)
                return null;
            else
                volatility = leg.DataRow.Volatility.Value;
            return volatility == null || volatility.Status == IVStatus.Failed ? (double?)null : volatility.Data;
        }

        private void CalculateGreeks()
        {
            if (_greeksDone)
                return;
            _greeksDone = true;
            double delta = 0, gamma = 0, theta = 0, vega = 0;
            foreach (ISpreadLeg leg in _spread.Legs)
            {
                if (!leg.DataRow.IsOption())
                {
                    delta += leg.Ratio;
                    continue;
                }
                double? volatility = LegVolatility(leg);
                OptionValues values = volatility.HasValue ? _model.Calculate(leg.DataRow, volatility.Value) : null;
                if (values == null)
                    return;
                double size = leg.Ratio * ContractSize(leg.DataRow);
                delta += values.Delta * size;
                gamma += values.Gamma * size;
                theta += values.Theta * size;
                vega += values.Vega * size;
            }
            _posDelta = delta;
            _posGamma = gamma;
            _posTheta = theta;
            _posVega = vega;
        }

        #endregion

        #region Expiration and moneyness

        /// <summary>calendar days to the earliest expiration</summary>
        internal double? DaysToExpiration
        {
            get
            {
                var expirations = Options.Where(leg => !leg.DataRow.Expiration.Empty).Select(leg => leg.DataRow.Expiration.Value.Date).ToList();
                return expirations.Count == 0 ? (double?)null : (expirations.Min() - DateTime.Today).TotalDays;
            }
        }

        internal double? UnderlyingLast
        {
            get
            {
                IInstrument underlying = _spread.GetUnderlying();
                return underlying == null || underlying.Last.Empty ? (double?)null : underlying.Last.Value;
            }
        }

        /// <summary>"ITM" when an option leg is in the money, "" when none is</summary>
        internal string ITM
        {
            get
            {
                var amounts = Options.Select(leg => InTheMoneyAmount(leg.DataRow)).ToList();
                if (amounts.Count == 0 || amounts.Any(a => !a.HasValue))
                    return null;
                return amounts.Any(a => a > 0) ? InTheMoney : "";
            }
        }

        /// <summary>how far the underlying's last is past the strike (negative out of the money), per share</summary>
        internal double? InTheMoneyAmount(IInstrument option)
        {
            if (option == null || !option.IsOption() || option.Strike.Empty)
                return null;
            double? difference = UnderlyingLast - option.Strike.Value;
            return option.OptType.Value == OptionType.Call ? difference : -difference;
        }

        /// <summary>what exercising a one-option spread gives (paid when it is sold)</summary>
        internal double? ExerciseValue
        {
            get
            {
                double? amount = InTheMoneyAmount(Single);
                return amount.HasValue ? Math.Max(0, amount.Value) * _spread.Legs[0].Ratio * _multiplier : (double?)null;
            }
        }

        #endregion

        #region Trade and P/L

        private RealPositionSpread Real
        {
            get
            {
                var real = _spread as RealPositionSpread;
                return real != null && real.TradeCost != double.MinValue ? real : null;
            }
        }

        internal double? TradeCost
        {
            get { return Real == null ? (double?)null : Real.TradeCost * _multiplier; }
        }

        internal double? TradePrice
        {
            get { return Real == null ? (double?)null : Real.TradeCost / _units; }
        }

        internal double? OpenPL
        {
            get
            {
                var real = _spread as RealPositionSpread;
                return real == null || real.TradeOpenPL == double.MinValue ? (double?)null : real.TradeOpenPL;
            }
        }

        /// <summary>closing sells the bought legs at their bid and buys back the sold ones at their ask</summary>
        internal double? EstClosingCost
        {
            get { return Bid * _units * _multiplier; }
        }

        internal double? EstClosingPL
        {
            get { return EstClosingCost - TradeCost; }
        }

        /// <summary>best or worst P/L at expiration, at the trade cost, the user's price or the mid</summary>
        internal object ExpirationPL(bool best)
        {
            var userPriced = _spread as UserPricedSpread;
            double? cost = userPriced != null ? userPriced.UserPrice * _units * _multiplier : TradeCost ?? Mid * _units * _multiplier;
            var options = Options.ToList();
            if (!cost.HasValue || options.Select(leg => leg.DataRow.Expiration.Value.Date).Distinct().Count() != 1)
                return null;

            // past the highest strike the P/L moves with the calls and the shares
            double slope = _spread.Legs.Sum(leg => !leg.DataRow.IsOption() ? leg.Ratio
                : leg.DataRow.OptType.Value == OptionType.Call ? leg.Ratio * ContractSize(leg.DataRow) : 0);
            if (best ? slope > 0 : slope < 0)
                return Unlimited;
            var pls = options.Select(leg => leg.DataRow.Strike.Value).Concat(new[] { 0.0 }).Select(s => PayoffAt(s) - cost.Value);
            return best ? pls.Max() : pls.Min();
        }

        private double PayoffAt(double underlying)
        {
            return _spread.Legs.Sum(leg => !leg.DataRow.IsOption() ? leg.Ratio * underlying
                : leg.Ratio * ContractSize(leg.DataRow) * Math.Max(0, leg.DataRow.OptType.Value == OptionType.Call
                    ? underlying - leg.DataRow.Strike.Value : leg.DataRow.Strike.Value - underlying));
        }

        #endregion

        private IEnumerable<ISpreadLeg> Options
        {
            get { return _spread.Legs.Where(leg => leg.DataRow.IsOption()); }
        }

        /// <summary>ratio-weighted sum of a leg field per unit (0 without legs); null when a leg lacks it</summary>
        private double? Sum(Func<ISpreadLeg, Field<double>> field)
        {
            double sum = 0;
            foreach (ISpreadLeg leg in _spread.Legs)
            {
                Field<double> value = field(leg);
                if (value.Empty)
                    return null;
                sum += value.Value * leg.Ratio * ContractSize(leg.DataRow);
            }
            return sum / (_units * _multiplier);
        }

        /// <summary>shares per contract of an option, 1 for anything else</summary>
        private static int ContractSize(IInstrument instrument)
        {
            return instrument.IsOption() && !instrument.ContractSize.Empty ? instrument.ContractSize.Value : 1;
        }
    }
}
