/*
 * Checks FilterResult's caption, which lists only the parts that differ from the default filter
 * and reads NONE when none do or Filtered when the list grows too long. Also checks its Equals.
 * Then drives the popup editor in a shown form: it sets controls found by name, presses Apply, and
 * records each filter that FilterChanged reports.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraEditors;
using EvleLin.ChainsFilter;
using Xunit;

namespace EvleLin.Tests
{
    // The chain filter's caption and change detection.
    public class FilterResultTests
    {
        [Fact]
        public void DefaultFilterReadsNone()
        {
            Assert.Equal("NONE", new FilterResult().ToString());
            // the popup's "all expirations" is the default
            Assert.Equal("NONE", new FilterResult { NumExpirations = NumExpirations.ALL }.ToString());
        }

        /// <summary>
        /// As the cases expect, 21 strikes reads ALL, and 21 on both sides reads a single ALL. A
        /// spread width of 1 is left out of the caption, while 2 is listed.
        /// </summary>
        [Theory]
        [InlineData(2, 21, 2, "Strikes:<b>2:ALL</b>,Spr Width:<b>2</b>")]
        [InlineData(21, 3, 1, "Strikes:<b>ALL:3</b>")]
        [InlineData(21, 21, 1, "Strikes:<b>ALL</b>")]
        [InlineData(2, 3, 1, "Strikes:<b>2:3</b>")]
        public void ChangedPartsAreListed(int below, int above, int width, string expected)
        {
            var filter = new FilterResult { StrikesBelow = below, StrikesAbove = above, SpreadWidth = width };
            Assert.Equal(expected, filter.ToString());
        }

        [Fact]
        public void ExpirationTypesListTheOnesLeft()
        {
            var filter = new FilterResult();
            // Clearing the Weeklys flag from the default category makes the caption list the types
            // still set.
            filter.Category &= ~ShowOptionCategory.Weeklys;
            Assert.Equal("Exp.Types:<b>EOM,Quarterly</b>", filter.ToString());
        }

        [Fact]
        public void TooLongCaptionReadsFiltered()
        {
            // Changing strikes, expirations, width and types together gives a caption too long to
            // show, so it reads Filtered instead.
            var filter = new FilterResult
            {
                StrikesBelow = 2, StrikesAbove = 3, NumExpirations = NumExpirations.Two, SpreadWidth = 5,
                Category = ShowOptionCategory.Weeklys
            };
            Assert.Equal("Filtered", filter.ToString());
        }

        [Fact]
        public void EqualsComparesEveryField()
        {
            Assert.Equal(new FilterResult(), new FilterResult());
            Assert.NotEqual(new FilterResult(), new FilterResult(30));
            Assert.NotEqual(new FilterResult(), new FilterResult { Category = ShowOptionCategory.Mini });
            Assert.NotEqual(new FilterResult(), new FilterResult { SpreadWidth = 2 });
            // Equals needs another FilterResult: a string equal to the default's caption is still
            // not equal.
            Assert.False(new FilterResult().Equals("NONE"));
        }

        [Fact]
        public void PopupOpensOnTheEditValueAndApplyRaisesFilterChangedWithTheNewFilter()
        {
            var edit = new PopupFilterContainerEdit();
            var changes = new List<FilterResult>();
            edit.FilterChanged += (sender, r) => changes.Add(r);
            // The popup's content is the first child of its PopupControl. Find searches all of
            // that content's descendants by control name and takes the first match.
            var popup = (PopupFilterControl)edit.Properties.PopupControl.Controls[0];
            T Find<T>(string name) where T : Control => (T)popup.Controls.Find(name, true)[0];
            using (GridInput.Show(edit, 400, 100))
            {
                edit.ShowPopup();
                // A fresh editor opens with 4 strikes below and 4 above, boxed as decimals.
                Assert.Equal(new object[] { 4m, 4m }, new[] { Find<SpinEdit>("spinStrikesBelow").EditValue, Find<SpinEdit>("spinStrikesAbove").EditValue });
                popup.btnApply.PerformClick();
                // Applying without a change raises nothing.
                Assert.Empty(changes);

                edit.ShowPopup();
                Find<SpinEdit>("spinStrikesBelow").EditValue = 2m;
                Find<SpinEdit>("spinStrikesAbove").EditValue = 21m;
                Find<SpinEdit>("spinSpreadWidth").EditValue = 2m;
                popup.btnApply.PerformClick();
                Assert.Equal("Strikes:<b>2:ALL</b>,Spr Width:<b>2</b>", edit.Text);

                // unchecking an expiration type takes it out of the filter
                edit.ShowPopup();
                // Unchecks the second item of the expiration-type list; the category of the second
                // change shows the flags left.
                Find<CheckedComboBoxEdit>("cbExpTypes").Properties.Items[1].CheckState = CheckState.Unchecked;
                popup.btnApply.PerformClick();
            }
            // Checked after the form is disposed. Only the two applies that changed something were
            // reported: the first carries 2, 21 and 2, the second the category with EOM, Quarterly
            // and Mini.
            Assert.Equal(2, changes.Count);
            Assert.Equal(new[] { 2, 21, 2 }, new[] { changes[0].StrikesBelow, changes[0].StrikesAbove, changes[0].SpreadWidth });
            Assert.Equal(ShowOptionCategory.EOM | ShowOptionCategory.Quarterly | ShowOptionCategory.Mini, changes[1].Category);
        }
    }
}
