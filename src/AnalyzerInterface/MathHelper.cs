using System;

namespace AnalyzerInterface
{
    public static class MathHelper
    {
        /// <summary>Smallest price step of options and spreads.</summary>
        private const double MinimalPriceIncrement = 0.01;

        /// <summary>The value cut (towards zero) to digits decimals.</summary>
        public static double Truncate(double value, int digits)
        {
            decimal scale = (decimal)Math.Pow(10, digits);
            return (double)(Math.Truncate((decimal)value * scale) / scale);
        }

        /// <summary>Greatest common divisor (positive).</summary>
        public static int GCD(int a, int b)
        {
            a = Math.Abs(a);
            b = Math.Abs(b);
            while (b != 0)
            {
                int r = a % b;
                a = b;
                b = r;
            }
            return a;
        }

        public static double GetMinimalPriceIncrement(ISpread spread)
        {
            return MinimalPriceIncrement;
        }

        /// <summary>The price step of a price: the instrument's minimal move.</summary>
        public static double GetPriceIncFromMinMove(double minMove, char baseCode, double price)
        {
            return minMove > 0 ? minMove : MinimalPriceIncrement;
        }

        /// <summary>The price stdDevs standard deviations away from spot after days days (lognormal, volatility per year).</summary>
        public static double CalcFuturePrice(double spot, int stdDevs, double volatility, double days)
        {
            return spot * Math.Exp(stdDevs * volatility * Math.Sqrt(days / 365.0));
        }
    }
}
