/*
 * Holds the instrument filters and a strike comparer. EmptyFilter accepts everything.
 * OptionCategoryFilter accepts an instrument only when the ShowOptionCategory flags it was built
 * with allow both its expiry type and its deliverable kind. StrikeComparer orders instruments by
 * the value of their Strike field alone.
 */
using System.Collections.Generic;
using AnalyzerInterface;

namespace OptionsCache
{
    /// <summary>
    /// Takes every instrument.
    /// </summary>
    public class EmptyFilter : IInstrumentFilter
    {
        public bool Accept(IInstrument instrument)
        {
            return true;
        }
    }

    /// <summary>
    /// Takes the standard monthly options, plus the option classes the categories show
    /// (weeklies, end of month, quarterlies, minis, adjusted deliverables).
    /// </summary>
    public class OptionCategoryFilter : IInstrumentFilter
    {
        private readonly ShowOptionCategory _categories;

        public OptionCategoryFilter(ShowOptionCategory categories)
        {
            _categories = categories;
        }

        public bool Accept(IInstrument instrument)
        {
            // Both tests must pass: a weekly mini, for example, needs Weeklies or Weeklys and also
            // Mini among the categories.
            return ExpirationShown(instrument.ExpirType.Value) && DeliverableShown(instrument);
        }

        private bool ExpirationShown(ExpiryType type)
        {
            switch (type)
            {
                case ExpiryType.Weekly:
                    // Either weekly flag is enough, because Shows accepts any shared bit.
                    return Shows(ShowOptionCategory.Weeklies | ShowOptionCategory.Weeklys);
                case ExpiryType.EOM:
                    return Shows(ShowOptionCategory.EOM);
                case ExpiryType.Serial:
                    return Shows(ShowOptionCategory.Quarterlies | ShowOptionCategory.Quarterly);
                default:
                    // Any other expiry type passes whatever the flags are.
                    return true;
            }
        }

        private bool DeliverableShown(IInstrument option)
        {
            // A mini is judged only by the Mini flag, even when it is also not a standard option,
            // because this check runs first.
            if (InstrumentHelper.IsMini(option))
                return Shows(ShowOptionCategory.Mini);
            if (!InstrumentHelper.IsStandardOption(option))
                return Shows(ShowOptionCategory.AdjustedTickers);
            return true;
        }

        private bool Shows(ShowOptionCategory any)
        {
            // Any overlap counts: categories holding only Weeklys, tested against
            // Weeklies|Weeklys, give a nonzero result and so true.
            return (_categories & any) != 0;
        }
    }

    /// <summary>
    /// Orders instruments by strike.
    /// </summary>
    public class StrikeComparer : IComparer<IInstrument>
    {
        public int Compare(IInstrument x, IInstrument y)
        {
            // Only strikes are compared, so a put and a call of equal strike give 0 whatever their
            // type or expiration.
            return x.Strike.Value.CompareTo(y.Strike.Value);
        }
    }
}
