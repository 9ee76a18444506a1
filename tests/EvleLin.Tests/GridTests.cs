using System;
using System.IO;
using System.Linq;
using AnalyzerInterface;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace EvleLin.Tests
{
    // J23: column layouts saved and restored.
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
            var manager = new GridColumnManager(view, new GridCustomization(view, HelpConstants.ActivePanelEnum.Default));
            string file = Path.GetTempFileName();

            manager.ShowColumn("B", false);
            manager.SaveLayout(file);
            manager.ShowColumn("B", true);
            manager.RestoreLayout(file);
            Assert.Equal(new[] { "A", "C" }, view.VisibleColumns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.FieldName));

            // a layout of another version of the grid is not applied; the default layout shows B again
            view.OptionsLayout.LayoutVersion = "2";
            manager.RestoreDefaultLayout();
            manager.RestoreLayout(file);
            Assert.True(view.Columns["B"].Visible);
        }
    }
}
