/*
 * Tests that a grid's column layout comes back after a save and a restore through a temporary
 * file. One test uses a plain three-column view driven by a column manager; the other uses the
 * spreads matrix, whose saved XML is edited by hand before it is restored. Each test writes the
 * layout first, then changes the view or the file, and the restore must account for that change.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using AnalyzerInterface;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MarketDataEngine;
using Xunit;

namespace EvleLin.Tests
{
    // Column layouts saved and restored (a matrix field in its place in the bands).
    public class GridTests
    {
        [Fact]
        public void SavedLayoutRestoresWithoutTheRemovedColumn()
        {
            var grid = new GridControl();
            var view = new GridView(grid);
            grid.MainView = view;
            foreach (var field in new[] { "A", "B", "C" })
                view.Columns.AddField(field).Visible = true;
            // The manager takes the view together with a customization for the default panel, and
            // all showing, saving and restoring below go through it rather than through the view
            // directly.
            var manager = new GridColumnManager(view, new GridCustomization(view, HelpConstants.ActivePanelEnum.Default));
            // GetTempFileName creates an empty file and returns its path, and SaveLayout writes
            // into it; the test leaves the file behind.
            string file = Path.GetTempFileName();

            manager.ShowColumn("B", false);
            manager.SaveLayout(file);
            // B is shown again after saving, so the assertion below passes only if RestoreLayout
            // hides B as the file recorded it.
            manager.ShowColumn("B", true);
            manager.RestoreLayout(file);
            Assert.Equal(new[] { "A", "C" }, view.VisibleColumns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.FieldName));

            // a layout of another version of the grid is not applied; the default layout shows B again
            view.OptionsLayout.LayoutVersion = "2";
            // Resetting to the default shows B before the restore runs, so a restore applied
            // despite the changed version would hide B and fail the assertion.
            manager.RestoreDefaultLayout();
            manager.RestoreLayout(file);
            Assert.True(view.Columns["B"].Visible);
        }

        [Fact]
        public void MatrixLayoutRestoresAFieldInItsPlaceInTheBands()
        {
            var cache = SampleChain.Build();
            var matrix = new SpreadsMartixControl { DataCalculator = new MarketDataSpreadCalculator(false) };
            matrix.Initialize(cache, null, null, null, new SpreadsManager(new PositionsControlDataSet(), cache));
            string file = Path.GetTempFileName();
            matrix.SaveLayout(file);
            // as saved with Delta shown: second in the calls band, third in the puts band
            var layout = new XmlDocument();
            layout.Load(file);
            foreach (var column in new[] { Tuple.Create("colCALL_Delta", 1), Tuple.Create("colPUT_Delta", 2) })
            {
                // Finds the column's entry by name; each ColumnInfo node needs Visible and
                // VisibleIndex children, or the indexer returns null and the assignment throws.
                XmlNode info = layout.SelectSingleNode("//ColumnInfo[ColumnName='" + column.Item1 + "']");
                info["Visible"].InnerText = "true";
                // Index 1 puts the call delta after CALL_Position, and index 2 puts the put delta
                // after PUT_Bid and PUT_Ask, as the expected order below shows.
                info["VisibleIndex"].InnerText = column.Item2.ToString();
            }
            layout.Save(file);

            matrix.RestoreLayout(file);
            // The expected order places each delta within its own band rather than at a flat
            // position across the whole view: index 2 lands after PUT_Ask, not after CALL_Delta.
            Assert.Equal(new[] { "CALL_Position", "CALL_Delta", "CALL_Bid", "CALL_Ask", "STRIKE", "PUT_Bid", "PUT_Ask", "PUT_Delta", "PUT_Position" },
                matrix.GetGridView().VisibleColumns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.FieldName));
        }
    }
}
