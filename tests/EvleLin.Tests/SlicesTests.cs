using System.Collections.Generic;
using System.IO;
using System.Linq;
using AnalyzerInterface;
using EvleLin.Controls.AnalyzeSlicesControl;
using Xunit;

namespace EvleLin.Tests
{
    // J14 (slices table) and J15 (slices kept per symbol).
    public class SlicesTests
    {
        private static readonly double[] ExpectedMoves = { 90, 80, 70, 110, 120, 130 };

        private static SliceControlDataModel NewModel()
        {
            var model = new SliceControlDataModel { Last = 100, NumPlots = 2 };
            model.SetExpectedMovePrices(ExpectedMoves);
            return model;
        }

        [Fact]
        public void AddedSlicesStepOutFromLastUpToSeven()
        {
            var model = NewModel();
            for (int i = 0; i < 7; i++)
                Assert.NotNull(model.AddSlice());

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

            model.MoveSlice(0, 103.5);
            Assert.Equal(new[] { 103.5 }, moved);
            Assert.Equal(PriceMode.ManualPrice, model.Slices[0].Mode);
            Assert.Equal("", model.Slices[0].Pinned);

            model.Last = 110;
            Assert.Equal(new[] { 103.5, 104.5 }, model.Slices.Select(s => s.UPrice));
        }

        [Fact]
        public void RepinningToSigmaTakesTheExpectedMove()
        {
            var model = NewModel();
            var slice = model.AddSlice();

            slice.Offset = -2;
            slice.Mode = PriceMode.Sigma;

            Assert.Equal("-2σ", slice.Pinned);
            Assert.Equal(80, slice.UPrice);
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
            model.RemoveSlice(5);

            Assert.Equal(new[] { 1 }, removed);
            Assert.Single(model.Slices);
        }

        [Fact]
        public void SerializerKeepsSlicesPerSymbol()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "slices.bin");
            var model = NewModel();
            model.AddSlice();
            model.AddSlice();
            model.AddSlice(PriceMode.Sigma, 1);
            model.MoveSlice(1, 103.5);
            model.SetSlicePlot(2, 2);
            var saver = new SlicesSerializer(file, model);
            saver.UpdateMap("XYZ");
            saver.Serialize();

            var restored = NewModel();
            var loader = new SlicesSerializer(file, restored);
            loader.Deserialize();
            loader.UpdateSlices("XYZ");

            Assert.Equal(new[] { PriceMode.Percent, PriceMode.ManualPrice, PriceMode.Sigma }, restored.Slices.Select(s => s.Mode).ToArray());
            Assert.Equal(new double[] { 100, 103.5, 110 }, restored.Slices.Select(s => s.UPrice));
            Assert.Equal(new[] { 1, 1, 2 }, restored.Slices.Select(s => s.PlotID));
            Assert.Equal(model.Slices[0].Color, restored.Slices[0].Color);

            loader.UpdateSlices("ABC");
            Assert.Equal(new double[] { 95, 100, 105 }, restored.Slices.Select(s => s.UPrice));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }
    }
}
