using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AnalyzerInterface;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MarketDataEngine;
using OptionsCache;
using Xunit;

namespace EvleLin.Tests
{
    // J23: column layouts saved and restored (a matrix field in its place in the bands); J1-J2: the spreads matrix shows the calculator's quotes and trades a click.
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
                XmlNode info = layout.SelectSingleNode("//ColumnInfo[ColumnName='" + column.Item1 + "']");
                info["Visible"].InnerText = "true";
                info["VisibleIndex"].InnerText = column.Item2.ToString();
            }
            layout.Save(file);

            matrix.RestoreLayout(file);
            Assert.Equal(new[] { "CALL_Position", "CALL_Delta", "CALL_Bid", "CALL_Ask", "STRIKE", "PUT_Bid", "PUT_Ask", "PUT_Delta", "PUT_Position" },
                matrix.GetGridView().VisibleColumns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.FieldName));
        }

        [Fact]
        public void MatrixShowsQuotesAndAskBuysBidSells()
        {
            var cache = SampleChain.Build();
            var manager = new SpreadsManager(new PositionsControlDataSet(), cache);
            var matrix = new SpreadsMartixControl { DataCalculator = new MarketDataSpreadCalculator(false) };
            matrix.Initialize(cache, null, null, null, manager);
            matrix.SetSpreads(((ISpreadBuilder)manager).QuerySpreads(true, 1, "Single", "XYZ", new EmptyFilter(), 1, 2, 1, 1));
            var orders = new List<ISpread>();
            matrix.SendOrder += (sender, e) => orders.Add(e.Spread);
            GridView view = matrix.GetGridView();

            // rows 95, 100, 105 of the near expiration; the 100 call is 1.00 / 1.20
            Assert.Equal(3, view.RowCount);
            Assert.Equal("1.00", view.GetRowCellValue(1, "CALL_Bid").ToString());
            Assert.Equal("1.20", view.GetRowCellValue(1, "CALL_Ask").ToString());

            matrix.RaiseSendOrder(view.Columns["CALL_Ask"], 1, Keys.None);
            matrix.RaiseSendOrder(view.Columns["PUT_Bid"], 1, Keys.None);
            matrix.RaiseSendOrder(view.Columns["STRIKE"], 1, Keys.None);
            Assert.Equal(2, orders.Count);
            Assert.Equal(new object[] { Side.Buy, 1, SampleChain.Symbol(SampleChain.Near, 100, OptionType.Call), -1 },
                new object[] { orders[0].Side, orders[0].Legs[0].Ratio, orders[0].Legs[0].DataRow.Symbol.Value, orders[0].SpreadID });
            Assert.Equal(new object[] { Side.Sell, -1, SampleChain.Symbol(SampleChain.Near, 100, OptionType.Put), -1 },
                new object[] { orders[1].Side, orders[1].Legs[0].Ratio, orders[1].Legs[0].DataRow.Symbol.Value, orders[1].SpreadID });
        }
    }
}
