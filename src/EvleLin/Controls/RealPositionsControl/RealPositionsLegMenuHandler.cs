/*
 * Shows the header context menu for a leg grid and acts on its Copy Symbol item. DoShowMenu skips
 * data rows and row indicators so that normal row selection happens, and otherwise saves the hit
 * info and shows a RealPositionsLegGridMenu at the click point. When an item is clicked, the Copy
 * Symbol tag uses that saved hit info to find the view and row. Every other tag is passed to the
 * base handler. DoShowMenu must therefore run before a Copy Symbol click is handled, because the
 * click reads the hit info it stored.
 */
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
using DevExpress.Utils;

namespace EvleLin.Controls.RealPositionsControl
{
    public class RealPositionLegMenuHandler : GridCustomization
    {
        private readonly RealPositionsListControl _control;
        /// <summary>
        /// Hit info saved by the last DoShowMenu call. It stays null until a menu has been shown,
        /// and each new menu replaces it.
        /// </summary>
        private GridHitInfo _hi ;

        public RealPositionsListControl Control => _control;

        private readonly ImageCollection _imageCollection = new ImageCollection();

        public Images Images => _imageCollection.Images;


        public RealPositionLegMenuHandler(GridView v, RealPositionsListControl owner) : base(v, HelpConstants.ActivePanelEnum.ActivePortfolioOrders)
        {
            _control = owner;
        }

        protected override void DoShowMenu(GridHitInfo hi)
        {
            if (hi.HitTest == GridHitTest.RowIndicator || hi.HitTest == GridHitTest.Row)
            {
                return; // default is row selection, do not show menu
            }

            _clickedCol = hi.Column;
            _hi = hi;

            // The hit test is passed to the menu because the menu decides from it whether to add
            // the column-button items, including Copy Symbol.
            ViewMenu go = new RealPositionsLegGridMenu(view, hi.Column, hi.HitTest);
            go.Init(hi); go.Show(hi.HitPoint);
        }

        protected override void view_GridMenuItemClick(object sender, GridMenuItemClickEventArgs e)
        {
            if (e.DXMenuItem == null || e.DXMenuItem.Tag == null)
            {
                return;
            }

            string tag = e.DXMenuItem.Tag.ToString();
            switch (tag)
            {
                // Format Columns is handled by the base class, exactly as in the default branch.
                // It gets its own case only to name it.
                case RealPositionsLegGridMenu.FormatColumnsTag:
                    base.view_GridMenuItemClick(sender, e);
                    break;

                case RealPositionsLegGridMenu.CopySymbolTag:
                    // GetViewAt finds the view under the saved point, which can be a nested view
                    // rather than this handler's own view. The copy happens only if that view is a
                    // GridView.
                    if (view.GridControl.GetViewAt(_hi.HitPoint) is GridView v)
                    {
                        _control.CopySymbolToClipboard(v, _hi.RowHandle);
                    }
                    break;

                default:
                    base.view_GridMenuItemClick(sender, e);
                    break;
            }
        }

    }
}
