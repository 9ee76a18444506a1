/*
 * Formats numbers for a strikes spin editor so that any value at or above a set maximum shows as a
 * fixed text instead of a number. GetFormat hands itself back when asked for an ICustomFormatter,
 * so formatting calls that use this object as their provider reach Format.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using OXDoc;
using AnalyzerInterface;
using OrderEntryControls;

namespace EvleLin.ChainsFilter
{
	#region StrikesSpinFormatter
    public class StrikesSpinFormatter : IFormatProvider, ICustomFormatter
    {

        private int _MinValue;

        private int _MaxValue;
        private string _MaxValueText;

        /// <summary>
        /// Text shown in place of any number that reaches the maximum.
        /// </summary>
        public string MaxValueText
        {
            get { return _MaxValueText; }
        }

        public StrikesSpinFormatter(int MinValue, int MaxValue, string MaxValueText)
        {
            _MinValue = MinValue;
            _MaxValue = MaxValue;
            _MaxValueText = MaxValueText;
        }


        #region IFormatProvider Members

        object IFormatProvider.GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }
            return null;
        }

        #endregion

        #region ICustomFormatter Members

        string ICustomFormatter.Format(string format, object arg, IFormatProvider formatProvider)
        {
            // Only decimal and double arguments, formatted with this class as the provider, get
            // the maximum check; every other type falls through to the plain ToString at the end.
            if ((arg is System.Decimal) || (arg is System.Double))
            {
                if (formatProvider is StrikesSpinFormatter)
                {
                    double dec = Convert.ToDouble(arg);
                    // With a maximum of 50 and text "All", 50.0 or 75 gives "All" and 49.5 gives
                    // "49.5"; the format string is not applied to the number.
                    if (dec >= _MaxValue)
                    {
                        return _MaxValueText;
                    }
                    else
                    {
                        return dec.ToString();
                    }
                }
            }
            return arg.ToString();
        }

        #endregion
    }

					#endregion

}
