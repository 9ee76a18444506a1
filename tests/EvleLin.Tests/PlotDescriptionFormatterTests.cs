/*
 * Checks the P&L chart's legend text: the plot's 1-based number, then "Now" with days to end for
 * plot 0, or a short date for a later plot. The constructor sets the thread culture to invariant
 * so that numbers and dates format the same on every machine.
 */
using System;
using System.Globalization;
using System.Threading;
using EvleLin.Controls.AnalyzeSlicesControl;
using Xunit;

namespace EvleLin.Tests
{
    // The legend of the P&L chart.
    public class PlotDescriptionFormatterTests
    {
        public PlotDescriptionFormatterTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// 721 hours is 30 days and an hour, shown as 30; 10 hours is about 0.417 days, shown as
        /// 0.4; 1.5 hours is 0.0625 days, shown as 0.06; a past end shows 0.
        /// </summary>
        [Theory]
        [InlineData(30 * 24 + 1, "1. Now [DTE 30]")]
        [InlineData(10, "1. Now [DTE 0.4]")]
        [InlineData(1.5, "1. Now [DTE 0.06]")]
        [InlineData(-1, "1. Now [DTE 0]")]
        public void NowPlotShowsDaysToEnd(double hoursToEnd, string expected)
        {
            var now = DateTime.Now;
            Assert.Equal(expected, PlotDescriptionFormatter.GetPlotDescription(0, now, now.AddHours(hoursToEnd)));
        }

        [Fact]
        public void LaterPlotShowsItsDateAndNoDteWithoutEnd()
        {
            Assert.Equal("2. Jun 21, 24", PlotDescriptionFormatter.GetPlotDescription(1, new DateTime(2024, 6, 21), DateTime.MinValue));
        }
    }
}
