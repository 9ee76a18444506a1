/*
 * Checks that positions saved for a customer and environment go to their own file in a
 * RealPositions folder beside the configured path, and that they read back only for that same
 * pair. It also checks a shared file at the configured path: when no per-account file exists,
 * reading it returns only the requested account's spreads.
 */
using System.IO;
using System.Linq;
using AnalyzerInterface;
using EvleLin.Controls.RealPositionsControl;
using Xunit;

namespace EvleLin.Tests
{
    // Real positions kept per account (FDCN) and environment.
    public class RealPositionsFileManagerTests
    {
        /// <summary>
        /// A fresh random temp folder for each test instance; the manager's path points into it,
        /// and the test deletes it at the end.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// Builds a data set with one XYZ spread row per key, each with one 100-share leg; the key
        /// is written as the spread row's FDCN key.
        /// </summary>
        private static PositionsControlDataSet Positions(params string[] fdcnKeys)
        {
            var ds = new PositionsControlDataSet();
            var xyz = SampleChain.Build(withOptions: false).Instruments.BySymbol("XYZ");
            foreach (var key in fdcnKeys)
            {
                var row = ds.AddRealPosSpreadRow("XYZ", "A1", "Equity", Side.Long, key);
                ds.AddRealPosLegRow(row.SpreadID, 100, xyz);
            }
            return ds;
        }

        [Fact]
        public void PositionsReadBackPerAccountAndEnvironment()
        {
            var manager = new RealPositionsFileManager(Path.Combine(dir, "RealPos.xml"));
            // Only the parent folder is created here, so the manager itself creates the
            // RealPositions subfolder that the save writes into.
            Directory.CreateDirectory(dir);

            Assert.True(manager.SavePositions("C1", true, Positions("C1:1")));
            Assert.True(File.Exists(Path.Combine(dir, "RealPositions", "RealPos.C1.1.xml")));

            var read = new PositionsControlDataSet();
            Assert.True(manager.ReadPositions("C1", true, read));
            Assert.Equal("C1:1 A1 Equity 100 XYZ", string.Join(" ", read.Positions[0].FDCNKey, read.Positions[0].ACCOUNT,
                read.Positions[0].SPREADTYPE, read.Legs[0].QTY, read.Legs[0].LegSymbol));
            // The same customer with the other environment flag finds no file, so reading reports
            // false.
            Assert.False(manager.ReadPositions("C1", false, new PositionsControlDataSet()));

            // a file of the older, shared kind keeps only this account's spreads
            Positions("C1:1", "C2:1").WriteXml(Path.Combine(dir, "RealPos.xml"));
            read = new PositionsControlDataSet();
            Assert.True(manager.ReadPositions("C2", true, read));
            Assert.Equal(new[] { "C2:1" }, read.Positions.Select(p => p.FDCNKey));
            Directory.Delete(dir, true);
        }
    }
}
