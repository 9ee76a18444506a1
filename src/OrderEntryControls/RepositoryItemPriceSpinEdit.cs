using AnalyzerInterface;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace OrderEntryControls
{
    /// <summary>
    /// A spin editor of prices: shows them with its Formatter, spins them by Increment and takes none below the
    /// Formatter's MinValue.
    /// </summary>
    public class RepositoryItemPriceSpinEdit : RepositoryItemSpinEdit
    {
        private IPriceFormatter _formatter;

        /// <summary>The format of the prices shown and edited (null: plain numbers).</summary>
        public IPriceFormatter Formatter
        {
            get { return _formatter; }
            set
            {
                _formatter = value;
                if (value != null)
                {
                    // the formatter's minimum, and no maximum unless one is set (both 0 would be no limit)
                    MinValue = value.MinValue;
                    MaxValue = MaxValue == 0m ? decimal.MaxValue : MaxValue;
                }
                foreach (FormatInfo format in new[] { DisplayFormat, EditFormat })
                {
                    format.FormatType = value == null ? FormatType.None : FormatType.Numeric;
                    format.FormatString = value == null ? "" : value.FormatString;
                }
            }
        }
    }
}
