using AnalyzerInterface;
using EvleLin.ChainsFilter;
using Xunit;

namespace EvleLin.Tests
{
    // J21: the chain filter's caption and change detection.
    public class FilterResultTests
    {
        [Fact]
        public void DefaultFilterReadsNone()
        {
            Assert.Equal("NONE", new FilterResult().ToString());
            // the popup's "all expirations" is the default
            Assert.Equal("NONE", new FilterResult { NumExpirations = NumExpirations.ALL }.ToString());
        }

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
            filter.Category &= ~ShowOptionCategory.Weeklys;
            Assert.Equal("Exp.Types:<b>EOM,Quarterly</b>", filter.ToString());
        }

        [Fact]
        public void TooLongCaptionReadsFiltered()
        {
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
            Assert.False(new FilterResult().Equals("NONE"));
        }
    }
}
