using AnalyzerInterface;

namespace EvleLin
{
    public static class PositionsControlDataSetHelper
    {
        public static bool IsOption(this PositionsControlDataSet.LegsRow lrow)
        {
            return InstrumentHelper.IsOption((InstrumentType)lrow.INSTRUMENT);
        }

        // a stock, index or future leg: the underlying of the spread's options
        public static bool IsUnderlying(this PositionsControlDataSet.LegsRow lrow)
        {
            InstrumentType type = (InstrumentType)lrow.INSTRUMENT;
            return InstrumentHelper.IsStockOrIndex(type) || InstrumentHelper.IsFuture(type);
        }
    }
}
