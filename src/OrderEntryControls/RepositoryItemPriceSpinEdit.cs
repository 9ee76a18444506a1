using AnalyzerInterface;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace OrderEntryControls
{
    /// <summary>
    /// A spin editor of prices: shows them with its Formatter and spins them by Increment.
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
                foreach (FormatInfo format in new[] { DisplayFormat, EditFormat })
                {
                    format.FormatType = value == null ? FormatType.None : FormatType.Numeric;
                    format.FormatString = value == null ? "" : value.FormatString;
                }
            }
        }
    }
}
