/*
 * Builds the column-button menu for the leg grid. CreateItems replaces whatever the base menu
 * would add. Format Columns is always added. Show Column Headers and Copy Symbol are added only
 * when the menu came from a column-button hit, and Export to Excel only when the view has rows.
 * Item clicks are raised as events, so the handler's switch on item tags decides what runs.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using AnalyzerInterface;
using log4net;
using DevExpress.XtraGrid.Tab;
using DevExpress.Export;
using DevExpress.XtraPrinting;
using EvleLin.Controls.RealPositionsControl.RealPositionFormat;
using DevExpress.XtraLayout.Converter;
using System.Security.Cryptography.X509Certificates;
using EvleLin.Controls.RealPositionsControl.Columns;

namespace EvleLin.Controls.RealPositionsControl
{
    public class RealPositionsLegGridMenu : GridViewColumnButtonMenu
    {
        /// <summary>
        /// The item's tag text. RealPositionLegMenuHandler matches this constant in its switch, so
        /// both sides must use the same value.
        /// </summary>
        internal const string CopySymbolTag = "Copy Symbol";
        protected GridHitTest _gridHitTest;

        public RealPositionsLegGridMenu(GridView view, GridColumn c, GridHitTest gridHitTest) : base(view, c)
        {
            _gridHitTest = gridHitTest;
        }

        protected override void CreateItems()
        {
            // Clears any items created by the base class, so only the items added below appear.
            Items.Clear();

            Items.Add(CreateMenuItem(Properties.Resources.FormatColumns, ColorHelper.MakeTransparentByTopLeft(Properties.Resources.Columns), FormatColumnsTag, true));
           
            if (_gridHitTest == GridHitTest.ColumnButton)
            {
                Items.Add(CreateMenuCheckItem(Properties.Resources.ShowColumnHeaders, View.OptionsView.ShowColumnHeaders, null, ShowColumnHeadersTag, true));
                Items.Add(CreateMenuItem(Properties.Resources.CopySymbol, null, CopySymbolTag,  true, true));
            }

            // With zero rows the export item is left out entirely rather than added disabled.
            if (View.RowCount > 0)
            {
                Items.Add(CreateMenuItem(Properties.Resources.ExportToExcel, null, ExportToExcel,  true, true));
            }
        }

        /// <summary>
        /// Raises the click event directly instead of running the base click logic, so the
        /// handler's view_GridMenuItemClick receives it.
        /// </summary>
        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            RaiseClickEvent(sender, e);
        }
    }

}
