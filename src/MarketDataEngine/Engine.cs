using System;
using AnalyzerInterface;

namespace MarketDataEngine
{
    /// <summary>
    /// The option model shared by the spread calculators and the volatility strategies.
    /// </summary>
    public class Engine
    {
        private readonly CoreCalculator _coreCalculator = new CoreCalculator();

        public CoreCalculator CoreCalculator
        {
            get { return _coreCalculator; }
        }
    }

    /// <summary>
    /// Black-Scholes on an option of the cache, at its underlying's last price and the interest rate the host sets.
    /// </summary>
    public class CoreCalculator
    {
        private const double MinVolatility = 0.01;
        private const double MaxVolatility = 5.0;

        /// <summary>yearly interest rate, as a fraction (0.02 = 2%)</summary>
        public double InterestRate { get; set; }

        /// <summary>
        /// The volatility at which the model prices the option at price; a price outside what the model
        /// can give is trimmed to the nearest bound (ValueTrimmed); Failed when the option lacks data.
        /// </summary>
        public DataWithStatus<double, IVStatus> CalculateOptionIV(IInstrument option, double price)
        {
            OptionValues low = Calculate(option, MinVolatility);
            if (low == null)
                return new DataWithStatus<double, IVStatus>(0.0, IVStatus.Failed);
            if (price <= low.Value)
                return new DataWithStatus<double, IVStatus>(MinVolatility, IVStatus.ValueTrimmed);
            if (price >= Calculate(option, MaxVolatility).Value)
                return new DataWithStatus<double, IVStatus>(MaxVolatility, IVStatus.ValueTrimmed);

            // the value grows with the volatility: bisection
            double from = MinVolatility, to = MaxVolatility;
            for (int i = 0; i < 60; i++)
            {
                double mid = (from + to) / 2;
                if (Calculate(option, mid).Value < price)
                    from = mid;
                else
                    to = mid;
            }
            return new DataWithStatus<double, IVStatus>((from + to) / 2, IVStatus.Success);
        }

        /// <summary>
        /// Value and greeks of one option at a volatility; null when its strike, expiration
        /// or underlying's last price is missing, or it has expired.
        /// </summary>
        public OptionValues Calculate(IInstrument option, double volatility)
        {
            IInstrument underlying = option.GetUnderlying();
            if (underlying == null || underlying.Last.Empty || underlying.Last.Value <= 0
                || option.Strike.Empty || option.Expiration.Empty || volatility <= 0)
                return null;
            double t = YearsLeft(option);
            if (t <= 0)
                return null;

            double s = underlying.Last.Value, k = option.Strike.Value, r = InterestRate, v = volatility;
            double sqrtT = Math.Sqrt(t);
            double d1 = (Math.Log(s / k) + (r + v * v / 2) * t) / (v * sqrtT);
            double d2 = d1 - v * sqrtT;
            double discount = Math.Exp(-r * t);
            double density = Math.Exp(-d1 * d1 / 2) / Math.Sqrt(2 * Math.PI);
            bool call = option.OptType.Value == OptionType.Call;

            return new OptionValues
            {
                Value = call ? s * N(d1) - k * discount * N(d2) : k * discount * N(-d2) - s * N(-d1),
                Delta = call ? N(d1) : N(d1) - 1,
                Gamma = density / (s * v * sqrtT),
                Theta = (-s * density * v / (2 * sqrtT) + (call ? -r * k * discount * N(d2) : r * k * discount * N(-d2))) / 365,
                Vega = s * density * sqrtT / 100,
                Rho = (call ? k * t * discount * N(d2) : -k * t * discount * N(-d2)) / 100
            };
        }

        /// <summary>years from now (to the minute, so that values hold between ticks) to the end of the expiration day</summary>
        private static double YearsLeft(IInstrument option)
        {
            DateTime now = DateTime.Now;
            now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerMinute));
            return (option.Expiration.Value.Date.AddDays(1) - now).TotalDays / 365.0;
        }

        /// <summary>standard normal distribution (Abramowitz-Stegun 26.2.17)</summary>
        public static double N(double x)
        {
            double t = 1 / (1 + 0.2316419 * Math.Abs(x));
            double poly = t * (0.319381530 + t * (-0.356563782 + t * (1.781477937 + t * (-1.821255978 + t * 1.330274429))));
            double tail = Math.Exp(-x * x / 2) / Math.Sqrt(2 * Math.PI) * poly;
            return x >= 0 ? 1 - tail : tail;
        }
    }

    /// <summary>
    /// Model value of one option (per share) and its greeks: theta per day, vega per volatility point, rho per
    /// interest rate point.
    /// </summary>
    public class OptionValues
    {
        public double Value { get; set; }
        public double Delta { get; set; }
        public double Gamma { get; set; }
        public double Theta { get; set; }
        public double Vega { get; set; }
        public double Rho { get; set; }
    }
}
