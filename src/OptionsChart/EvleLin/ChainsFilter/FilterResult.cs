/*
 * Holds the settings of an option-chain filter and renders them as a short HTML label. The
 * constructor records the strike count that stands for "all" and then applies fixed defaults. Each
 * IsDefault check builds a fresh instance with that same count and compares one group of settings
 * against it. ToString writes only the groups that differ from those defaults, joined by commas.
 * It returns "NONE" when nothing differs and "Filtered" when the tag-stripped label is longer than
 * 42 characters.
 */
using System.Collections.Generic;
using System.Text;
using AnalyzerInterface;
using AnalyzerInterface.Utils;

namespace EvleLin.ChainsFilter
{

    public class FilterResult
    {
        public FilterResult(int AllStrikes = 21)
        {
            this.AllStrikes = AllStrikes;
            SetDefaults();
        }

        /// <summary>
        /// The value of StrikesBelow or StrikesAbove that ToString renders as ALL; it is fixed
        /// after construction and passed to every default instance the comparisons build.
        /// </summary>
        public int AllStrikes { get; private set; }

        public int StrikesBelow { get; set; }

        public int StrikesAbove { get; set; }

        public NumExpirations NumExpirations { get; set; }

        public ShowOptionCategory Category { get; set; }

        public int SpreadWidth { get; set; }

        public override string ToString()
        {
            // IsDefault compares all six values, so any change in strikes, expirations, spread
            // width or any Category bit gets past this early return.
            if (IsDefault()) return "NONE";
            var result = new StringBuilder();
            if (!IsDefaultStrikes())
            {
                // With AllStrikes 21, below 21 and above 6 gives "Strikes:<b>ALL:6</b>", below 3
                // and above 21 gives "Strikes:<b>3:ALL</b>", and both at 21 gives
                // "Strikes:<b>ALL</b>".
                if (StrikesBelow == AllStrikes && StrikesAbove == AllStrikes) result.Append($"Strikes:<b>ALL</b>");
                else if (StrikesBelow == AllStrikes) result.Append($"Strikes:<b>ALL:{StrikesAbove}</b>");
                else if (StrikesAbove == AllStrikes) result.Append($"Strikes:<b>{StrikesBelow}:ALL</b>");
                else result.Append($"Strikes:<b>{StrikesBelow}:{StrikesAbove}</b>");
            }
            if (!IsDefaultExpirations())
            {
                // A comma is written only when an earlier group is already in the builder, so the
                // label never starts with one.
                if (result.Length > 0) result.Append(',');
                result.Append($"Exp:<b>{Enums.GetDescription(NumExpirations)}</b>");
            }
            if (!IsDefaultSpreadWidth())
            {
                if (result.Length > 0) result.Append(',');
                result.Append($"Spr Width:<b>{SpreadWidth}</b>");
            }
            if (!IsDefaultExpTypes())
            {
                if (result.Length > 0) result.Append(',');
                result.Append("Exp.Types:");
                IList<string> expTypes = new List<string>();
                // Only the three expiration-type bits are listed here; Mini, Standard and AM go to
                // the deliverables group below, so one Category value feeds both groups.
                if (Category.HasFlag(ShowOptionCategory.Weeklys)) expTypes.Add(Enums.GetDescription(ShowOptionCategory.Weeklys));
                if (Category.HasFlag(ShowOptionCategory.EOM)) expTypes.Add(Enums.GetDescription(ShowOptionCategory.EOM));
                if (Category.HasFlag(ShowOptionCategory.Quarterly)) expTypes.Add(Enums.GetDescription(ShowOptionCategory.Quarterly));
                // When all three expiration bits are cleared the group still appears, as
                // "Exp.Types:<b>none</b>", because that differs from the default.
                if (expTypes.Count == 0) result.Append($"<b>{"none"}</b>");
                else result.Append($"<b>{string.Join(",",expTypes)}</b>");
            }
            if (!IsDefaultDeliverables())
            {
                if (result.Length > 0) result.Append(',');
                result.Append("Delivs:");
                IList<string> delivs = new List<string>();
                if (Category.HasFlag(ShowOptionCategory.Mini)) delivs.Add(Enums.GetDescription(ShowOptionCategory.Mini));
                if (Category.HasFlag(ShowOptionCategory.Standard)) delivs.Add(Enums.GetDescription(ShowOptionCategory.Standard));
                if (Category.HasFlag(ShowOptionCategory.AM)) delivs.Add(Enums.GetDescription(ShowOptionCategory.AM));
                if (delivs.Count == 0) result.Append($"<b>{"none"}</b>");
                else result.Append($"<b>{string.Join(",", delivs)}</b>");
            }
            var ret = result.ToString();
            if (result.ToString().Length == 0) return "NONE";
            // A long label collapses to "Filtered". The length is taken from the StripHtml form,
            // so the <b> tags do not count toward the 42.
            if (StringHelper.StripHtml(ret).Length > 42) return "Filtered";
            return ret;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // A null or any other type gives false. Because AllStrikes is also compared, two
            // results built with different strike counts never match.
            if (!(obj is FilterResult)) return false;
            var res = (FilterResult) obj;
            return (res.AllStrikes == AllStrikes && res.StrikesBelow == StrikesBelow && res.StrikesAbove == StrikesAbove &&
                    res.NumExpirations == NumExpirations && res.Category == Category && res.SpreadWidth == SpreadWidth);
        }
        private bool IsDefault()
        {
            // The reference instance is built with this instance's AllStrikes, so only the other
            // five settings can make this false.
            var result = new FilterResult(AllStrikes);
            return this.Equals(result);
        }

        private void SetDefaults()
        {
            // The defaults are four strikes on each side, all expirations and a spread width of 1.
            // Weeklys, EOM, Quarterly and Mini are set, and Standard and AM are clear.
            StrikesBelow = StrikesAbove = 4;
            NumExpirations = NumExpirations.AllResults;
            Category = ShowOptionCategory.Weeklys | ShowOptionCategory.EOM | ShowOptionCategory.Quarterly | ShowOptionCategory.Mini;
            SpreadWidth = 1;
        }
        private bool IsDefaultStrikes()
        {
            var result = new FilterResult(AllStrikes);
            return (StrikesBelow == result.StrikesBelow && StrikesAbove == result.StrikesAbove);
        }

        private bool IsDefaultExpirations()
        {
            var result = new FilterResult(AllStrikes);
            return NumExpirations == result.NumExpirations;
        }

        private bool IsDefaultCategory()
        {
            var result = new FilterResult(AllStrikes);
            return Category == result.Category;
        }

        private bool IsDefaultExpTypes()
        {
            // Only the Weeklys, EOM and Quarterly bits are compared, so a change to Mini, Standard
            // or AM alone leaves this true. For example, Weeklys|EOM|Mini returns false because
            // Quarterly differs.
            var result = new FilterResult(AllStrikes);
            // BitFlag Enum is set to default:
            if (Category.HasFlag(ShowOptionCategory.Weeklys) != result.Category.HasFlag(ShowOptionCategory.Weeklys)) return false;
            if (Category.HasFlag(ShowOptionCategory.EOM) != result.Category.HasFlag(ShowOptionCategory.EOM)) return false;
            if (Category.HasFlag(ShowOptionCategory.Quarterly) != result.Category.HasFlag(ShowOptionCategory.Quarterly)) return false;
            return true;
        }
        private bool IsDefaultDeliverables()
        {
            // This runs the same per-bit test for Mini, Standard and AM. Setting Standard on top
            // of the defaults makes it false and adds a Delivs group to the label.
            var result = new FilterResult(AllStrikes);
            // BitFlag Enum is set to default:
            if (Category.HasFlag(ShowOptionCategory.Mini) != result.Category.HasFlag(ShowOptionCategory.Mini)) return false;
            if (Category.HasFlag(ShowOptionCategory.Standard) != result.Category.HasFlag(ShowOptionCategory.Standard)) return false;
            if (Category.HasFlag(ShowOptionCategory.AM) != result.Category.HasFlag(ShowOptionCategory.AM)) return false;
            return true;
        }

        private bool IsDefaultSpreadWidth()
        {
            var result = new FilterResult(AllStrikes);
            return (SpreadWidth == result.SpreadWidth);
        }

    }
}
