using System.Globalization;

namespace AnalyzerInterface
{
    /// <summary>
    /// Formats prices; FormatString is the .NET format it uses.
    /// </summary>
    public interface IPriceFormatter
    {
        string FormatString { get; }
        /// <summary>smallest price an editor using the formatter accepts</summary>
        decimal MinValue { get; set; }
        string FormatPrice(double price);
    }

    public static class FormattersFactory
    {
        /// <summary>Display format of the greeks.</summary>
        public static readonly NumericFormatProvider GreeksFormatProvider = new NumericFormatProvider(2, true);

        /// <summary>Prices of the exchange's base code; negative prices (credits) shown with "(CR)".</summary>
        public static IPriceFormatter GetPriceFormatterCR(short baseCode)
        {
            return new PriceFormatter("#,0.00;#,0.00 (CR)");
        }

        public static IPriceFormatter GetPriceFormatterCR(ISpread spread)
        {
            return GetPriceFormatterCR(spread.Legs.Count == 0 ? (short)0 : spread.Legs[0].DataRow.BaseCode.Value);
        }

        /// <summary>Prices of the exchange's base code; negative prices shown with '-'.</summary>
        public static IPriceFormatter GetPriceFormatterMinus(short baseCode)
        {
            return new PriceFormatter("#,0.00;-#,0.00");
        }

        public static IPriceFormatter GetPriceFormatterMinus()
        {
            return GetPriceFormatterMinus(0);
        }

        private class PriceFormatter : IPriceFormatter
        {
            public PriceFormatter(string formatString)
            {
                FormatString = formatString;
                MinValue = decimal.MinValue;
            }

            public string FormatString { get; private set; }
            public decimal MinValue { get; set; }

            public string FormatPrice(double price)
            {
                return price.ToString(FormatString, CultureInfo.CurrentCulture);
            }
        }
    }

    /// <summary>
    /// A number format with a number of decimals.
    /// </summary>
    public class NumericFormatProvider
    {
        public NumericFormatProvider(int digits, bool groupThousands)
        {
            Format = (groupThousands ? "#,0" : "0") + (digits > 0 ? "." + new string('0', digits) : "");
        }

        public string Format { get; private set; }
    }
}
