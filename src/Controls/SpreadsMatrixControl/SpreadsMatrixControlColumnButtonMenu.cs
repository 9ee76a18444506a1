/*
 * Extends the spreads matrix column header menu. After the standard items are built, it inserts a
 * copy-symbol entry when the owner is in singles mode and a place-trade entry when the owner says
 * the column can be traded.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using OXDoc.Controls.SpreadBook;
using DevExpress.XtraGrid.Menu;

namespace EvleLin.Controls.SpreadsMtxControl
{
    public class SpreadsMatrixControlColumnButtonMenu : GridViewColumnButtonMenu
    {
        private readonly SpreadsMartixControl _owner;
        internal const string CopySymbolToClipboardTag = "Copy Symbol";
        internal const string PlaceTradeTag = "Place Trade";

        public SpreadsMatrixControlColumnButtonMenu(SpreadsMartixControl owner, GridView view, GridColumn col) : base(view, col)
        {
            _owner = owner;
        }

        protected override void CreateItems()
        {
            base.CreateItems();
            if (_owner.Singles)
            {
                Items.Insert(3, CreateMenuItem(CopySymbolToClipboardTag, null, CopySymbolToClipboardTag, true));
           }
            if (_owner.CanTrade(View, _col))
            {
                // Both entries are inserted at index 3, so when both apply, Place Trade ends up
                // directly above Copy Symbol.
                Items.Insert(3, CreateMenuItem("Place Trade (Ctrl + Left Click)", null, PlaceTradeTag, true));
            }
        }
    }
}
