/*
 * Drives the two chart controls in a shown form the way a user would. The P&L chart gets two plots
 * and a slice line. It then takes three mouse drags, made by calling the chart's protected mouse
 * handlers through GridInput, and the events it raises are recorded. The bar chart is bound to a
 * small bar list, and its X axis is checked once the form has handled the list's changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraCharts;
using EvleLin.Controls.AnalyzeChartControl;
using EvleLin.Controls.BarChartControl;
using Xunit;

namespace EvleLin.Tests
{
    // The P&L chart and the bar chart.
    public class ChartTests
    {
        [Fact]
        public void PnLChartShowsThePlotsAndTheMouseMovesSlicesPansAndZooms()
        {
            var control = new AnalyzeChartControl();
            Form form = GridInput.Show(control);
            DateTime now = DateTime.Now, end = now.AddDays(30).AddHours(1);
            // two plots, now and at the end, of the P/L (x - 100) × plot
            var gd = new GraphData { Sets = 2, Points = 50, XData = new double[100], YData = new double[100], ZData = new double[100] };
            // Points 0–49 form the first plot and 50–99 the second. X runs evenly from 80 to 120:
            // z % 50 over 49 steps, so point 49 is 120. Y is (X − 100) times 1 for the first plot
            // and 2 for the second. Z holds each plot's date as an OLE Automation date.
            for (int z = 0; z < 100; z++)
            {
                gd.XData[z] = 80 + 40.0 * (z % 50) / 49;
                gd.YData[z] = (gd.XData[z] - 100) * (z / 50 + 1);
                gd.ZData[z] = (z < 50 ? now : end).ToOADate();
            }
            control.SetGraphData(gd, end);
            control.AddSliceLine(100, Color.Red);
            ChartControl chart = control.chartControl1;
            // The legend names each plot by its date and its days to end, as the expected texts
            // show: now reads DTE 30 and end reads DTE 0.00.
            Assert.Equal(new[] { "1. Now [DTE 30]", "2. " + end.ToString("MMM dd, yy") + " [DTE 0.00]" }, chart.Series.Take(2).Select(s => s.LegendText));

            var events = new List<string>();
            // Each handler records only the sign of the fraction, so the test holds whatever scale
            // the control gives a pan or a zoom.
            control.OnSliceXMoved += (sender, e) => events.Add("slice " + e.SliceIndex + " to " + e.X.ToString("0"));
            control.OnGraphShift += (sender, fraction) => events.Add("pan " + Math.Sign(fraction));
            control.OnXAxisShift += (sender, fraction) => events.Add("zoom " + Math.Sign(fraction));
            var diagram = (XYDiagram)chart.Diagram;
            Point line = diagram.DiagramToPoint(100.0, 0).Point, to = diagram.DiagramToPoint(110.0, 0).Point;
            // line is the slice line at X 100 and to is 10 units right of it. inside lies in the
            // plot. axis is 5 pixels under the point at Y −40, the lowest Y of the data (second
            // plot at X 80), so it is aimed below the plot.
            Point inside = diagram.DiagramToPoint(85.0, 0).Point, axis = diagram.DiagramToPoint(85.0, -40).Point + new Size(0, 5);
            // Each drag is a press, one move and a release at the end point. In order, the three
            // drags should give a slice move, a pan and a zoom.
            foreach (Point[] drag in new[] { new[] { line, to }, new[] { inside, inside + new Size(20, 0) }, new[] { axis, axis + new Size(-20, 0) } })
            {
                GridInput.Mouse(chart, "OnMouseDown", drag[0]);
                GridInput.Mouse(chart, "OnMouseMove", drag[1]);
                GridInput.Mouse(chart, "OnMouseUp", drag[1]);
            }

            Assert.Equal(new[] { "slice 0 to 110", "pan 1", "zoom -1" }, events);
            // The slice line itself follows the drag: its constant line sits at 110, compared
            // rounded to whole units.
            Assert.Equal(110, (double)diagram.AxisX.ConstantLines[0].AxisValue, 0);
            control.ClearData();
            Assert.False(control.HasData);
            form.Close();
        }

        /// <summary>
        /// BarsBack counts every bar added. The resolution is one minute, and the 30-second offsets
        /// checked below are half of it.
        /// </summary>
        private class Bars : IBarChartProvider
        {
            public BindingList<ChartBar> BarData { get; } = new BindingList<ChartBar>();

            public int BarsBack
            {
                get { return BarData.Count; }
            }

            public int ChartResolutionSeconds
            {
                get { return 60; }
            }
        }

        [Theory]
        [InlineData(2)]
        [InlineData(1)] // a new session of one bar breaks too
        public void BarChartBreaksItsScaleAtSessionEndsAndFitsTheBarsAdded(int newSessionBars)
        {
            var bars = new Bars();
            var control = new BarChartControl { BarProvider = bars, Style = ChartStyle.CandleWithTrend };
            Form form = GridInput.Show(control);
            DateTime close = new DateTime(2024, 6, 20, 15, 59, 0), open = new DateTime(2024, 6, 21, 9, 30, 0);
            // Bars at 15:58 and 15:59 are added, and only the 15:59 one marks the session end.
            // Then newSessionBars bars follow from 09:30 the next day.
            foreach (DateTime date in new[] { close.AddMinutes(-1), close, open, open.AddMinutes(1) }.Take(2 + newSessionBars))
                bars.BarData.Add(new ChartBar { Date = date, Open = 100, High = 101, Low = 99, Close = 100.5, EndSession = date == close });
            // Lets the form handle the list's changes before the chart is read.
            GridInput.DoEvents();

            ChartControl chart = control.Controls.OfType<ChartControl>().Single();
            AxisX axis = ((XYDiagram)chart.Diagram).AxisX;
            Assert.IsType<CandleStickSeriesView>(chart.Series[0].View);
            Assert.Single(axis.ScaleBreaks);
            // The single custom label is named by the new session's date, taken 30 seconds before
            // the open: 06/21 here.
            Assert.Equal(open.AddSeconds(-30).ToString("MM/dd"), axis.CustomLabels.Single().Name);
            // The visible range ends half a bar past the last bar: 09:31:30 with two new bars,
            // 09:30:30 with one.
            Assert.Equal(open.AddMinutes(newSessionBars - 1).AddSeconds(30), axis.VisualRange.MaxValue);
            form.Close();
        }
    }
}
