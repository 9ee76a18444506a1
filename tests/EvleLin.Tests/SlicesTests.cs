/*
 * Checks the slices model behind the analysis slices table. It covers how slices are added around
 * the last price, how pinned slices follow Last while moved ones stay, how sigma offsets use the
 * expected move prices, how slices keep to the plots shown, and how the serializer stores slices
 * per symbol. NewModel gives Last 100, two plots and six expected move prices, and most tests
 * start from it. The table test drives the same model through the grid, with a handler supplying
 * the host's slice calculation.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using EvleLin.Controls.AnalyzeSlicesControl;
using Xunit;

namespace EvleLin.Tests
{
    // The slices table and the slices kept per symbol.
    public class SlicesTests
    {
        /// <summary>
        /// Expected move prices for sigma slices; the tests take -2 sigma as 80 and +1 sigma as
        /// 110.
        /// </summary>
        private static readonly double[] ExpectedMoves = { 90, 80, 70, 110, 120, 130 };

        private static SliceControlDataModel NewModel()
        {
            var model = new SliceControlDataModel { Last = 100, NumPlots = 2 };
            model.SetExpectedMovePrices(ExpectedMoves);
            return model;
        }

        [Fact]
        public void TableAddsTypedAndDeletesSlicesTheHostCalculates()
        {
            var control = new SlicesControl();
            SliceControlDataModel model = control.Model;
            // the host's part: each slice's P/L at its price
            model.OnCalculateSlice += (sender, row) => row.PnL = 10 * (row.UPrice - 100);
            Form form = GridInput.Show(control);
            // Last and NumPlots are set on the control's own model after it is shown.
            model.Last = 100;
            model.NumPlots = 2;
            var view = (GridView)control.Controls.OfType<GridControl>().Single().MainView;

            // Eight clicks against a limit of seven slices; the last click adds nothing.
            for (int i = 0; i < 8; i++)
                GridInput.ClickHeader(view, view.Columns.Cast<GridColumn>().Single(c => c.Caption == "Add"));
            Assert.Equal(7, model.Slices.Count);
            // The third slice sits at 105, so the handler gives 10 times 5, which is 50.
            Assert.Equal(50, model.Slices[2].PnL);

            // a price typed (Enter closes the editor) makes the slice manual
            GridInput.Click(view, 1, "UPrice");
            TextBox box = view.ActiveEditor.Controls.OfType<TextBox>().Single();
            box.Text = "103.5";
            GridInput.Key(box, Keys.Enter);
            Assert.Null(view.ActiveEditor);
            Assert.Equal("", model.Slices[1].Pinned);
            // 103.5 gives 10 times 3.5, which is 35, worked out again after the edit.
            Assert.Equal(35, model.Slices[1].PnL);

            // the X header deletes them all once confirmed
            GridInput.Answer(DialogResult.No);
            // No keeps the slices; the Yes below clears them.
            GridInput.ClickHeader(view, view.Columns.Cast<GridColumn>().Single(c => c.Name == "colRemove"));
            Assert.Equal(7, model.Slices.Count);
            GridInput.Answer(DialogResult.Yes);
            GridInput.ClickHeader(view, view.Columns.Cast<GridColumn>().Single(c => c.Name == "colRemove"));
            Assert.Empty(model.Slices);
            form.Close();
        }

        [Fact]
        public void AddedSlicesStepOutFromLastUpToSeven()
        {
            var model = NewModel();
            // Each add steps out from Last by 5 percent, alternating below and above: 100, 95,
            // 105, 90, 110, 85, 115.
            for (int i = 0; i < 7; i++)
                Assert.NotNull(model.AddSlice());

            // An eighth add returns null.
            Assert.Null(model.AddSlice());
            Assert.Equal(new double[] { 100, 95, 105, 90, 110, 85, 115 }, model.Slices.Select(s => s.UPrice));
            Assert.Equal(new[] { "Last", "Last-5%", "Last+5%" }, model.Slices.Take(3).Select(s => s.Pinned));
        }

        [Fact]
        public void PinnedSlicesFollowLastAndMovedOnesStay()
        {
            var model = NewModel();
            model.AddSlice();
            model.AddSlice();
            var moved = new List<double>();
            model.OnSliceMoved += (sender, index, price) => moved.Add(price);

            // Moving raises OnSliceMoved with the new price and makes the slice manual, which
            // unpins it.
            model.MoveSlice(0, 103.5);
            Assert.Equal(new[] { 103.5 }, moved);
            Assert.Equal(PriceMode.ManualPrice, model.Slices[0].Mode);
            Assert.Equal("", model.Slices[0].Pinned);

            // Last goes from 100 to 110. The manual slice stays at 103.5, while the pinned Last-5%
            // slice moves to 104.5, 5 percent under 110.
            model.Last = 110;
            Assert.Equal(new[] { 103.5, 104.5 }, model.Slices.Select(s => s.UPrice));
        }

        [Fact]
        public void RepinningToSigmaTakesTheExpectedMove()
        {
            var model = NewModel();
            var slice = model.AddSlice();

            // Offset is set before Mode; the price is then taken from the expected moves at -2
            // sigma, which is 80.
            slice.Offset = -2;
            slice.Mode = PriceMode.Sigma;

            Assert.Equal("-2σ", slice.Pinned);
            Assert.Equal(80, slice.UPrice);
        }

        [Fact]
        public void SlicesKeepToThePlotsShown()
        {
            var model = NewModel();
            model.NumPlots = 4;
            model.AddSlice();
            model.AddSlice();
            // The first slice is put on plot 4 while four plots are shown.
            model.SetSlicePlot(0, 4);

            // Going down to two plots moves that slice to plot 2; the other stays on plot 1.
            model.NumPlots = 2;

            Assert.Equal(new[] { 2, 1 }, model.Slices.Select(s => s.PlotID));
        }

        [Fact]
        public void RemovingASliceReportsItsIndex()
        {
            var model = NewModel();
            model.AddSlice();
            model.AddSlice();
            var removed = new List<int>();
            model.OnSliceRemoved += (sender, index) => removed.Add(index);

            model.RemoveSlice(1);
            // An index past the end is ignored and raises no event.
            model.RemoveSlice(5);

            Assert.Equal(new[] { 1 }, removed);
            Assert.Single(model.Slices);
        }

        [Fact]
        public void SerializerKeepsSlicesPerSymbol()
        {
            // Nothing here creates the random folder, so the serializer does; the test deletes it
            // at the end.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "slices.bin");
            var model = NewModel();
            model.AddSlice();
            model.AddSlice();
            model.AddSlice(PriceMode.Sigma, 1);
            // Three slices: Last at 100, the Last-5% slice moved to 103.5, and +1 sigma at 110,
            // placed on plot 2.
            model.MoveSlice(1, 103.5);
            model.SetSlicePlot(2, 2);
            var saver = new SlicesSerializer(file, model);
            // The model's slices are stored under XYZ before the file is written.
            saver.UpdateMap("XYZ");
            saver.Serialize();

            var restored = NewModel();
            var loader = new SlicesSerializer(file, restored);
            loader.Deserialize();
            // After the file is read, XYZ's slices replace the model's.
            loader.UpdateSlices("XYZ");

            Assert.Equal(new[] { PriceMode.Percent, PriceMode.ManualPrice, PriceMode.Sigma }, restored.Slices.Select(s => s.Mode).ToArray());
            Assert.Equal(new double[] { 100, 103.5, 110 }, restored.Slices.Select(s => s.UPrice));
            Assert.Equal(new[] { 1, 1, 2 }, restored.Slices.Select(s => s.PlotID));
            Assert.Equal(model.Slices[0].Color, restored.Slices[0].Color);

            // A symbol with nothing stored gets 95, 100 and 105.
            loader.UpdateSlices("ABC");
            Assert.Equal(new double[] { 95, 100, 105 }, restored.Slices.Select(s => s.UPrice));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        [Fact]
        public void SlicesSavedBeforeVersionsGoToPlotTwo()
        {
            var model = NewModel();
            const string Slice = "<SliceInfo><Price>95</Price><Mode>Percent</Mode><Offset>-5</Offset><PlotID>1</PlotID>{0}</SliceInfo>";
            // Two slices in the stored XML shape, the first without a Version element.
            string xml = "<ArrayOfSliceInfo>" + string.Format(Slice, "") + string.Format(Slice, "<Version>1</Version>") + "</ArrayOfSliceInfo>";

            model.FromStream(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

            // The slice without a version is read onto plot 2; the versioned one keeps plot 1.
            Assert.Equal(new[] { 2, 1 }, model.Slices.Select(s => s.PlotID));
        }
    }
}
