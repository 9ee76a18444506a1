/*
 * Builds and dispatches the right-click menus of the positions grid. ShowPopup on a valid row
 * opens a PositionActionMenu, and ShowHeaderPopup opens a PositionListHeaderButtonMenu. Each item
 * carries its data in Tag: either a PositionMenuItemInfo with the action, view and row handle
 * captured when the item was built, or a header MenuAction. Clicks return to this handler's click
 * methods, which unpack the tag and call the TheoPositionsViewModel owner. Whether a row gets
 * real-position or theoretical-position items depends on the owner's IsRealPosition for that row's
 * position.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.Data;
using System.Data;
using AnalyzerInterface;
using EvleLin.Controls.PositionsControl;
using EvleLin.Controls.RealPositionsControl;

namespace EvleLin
{
    public class PositionListMenuHandler : RealPositionMenuHandler
    {
        /// <summary>
        /// The same view model that is passed to the base handler; it is exposed as Control so the
        /// menus can query it when enabling items.
        /// </summary>
        private readonly TheoPositionsViewModel _owner;

        public TheoPositionsViewModel Control
        {
            get { return _owner; }
        }

        public PositionListMenuHandler(GridView v, TheoPositionsViewModel owner, HelpConstants.ActivePanelEnum helpEnum)
            : base(v, owner, helpEnum)
        {
            this._owner = owner;
        }

        /// <summary>
        /// Hit info of the latest popup request, overwritten by each ShowPopup and ShowHeaderPopup
        /// call.
        /// </summary>
        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo _hi;

        public override void ShowPopup(GridView view, Point pt)
        {
            _hi = view.CalcHitInfo(pt);
            // A point that hits no valid row, such as empty space, opens no menu at all.
            if (!view.IsValidRowHandle(_hi.RowHandle))
                return;

            // The hit row handle is stored in every item of the menu, so a click acts on the row
            // that was under the pointer when the menu opened.
            ViewMenu menu = new PositionActionMenu(this, view, _hi.RowHandle);
            menu.Init(_hi);
            menu.Show(pt);
        }

        public override void ShowHeaderPopup(GridView view, Point pt)
        {
            _hi = view.CalcHitInfo(pt);
            // Header menus open whether or not a row was hit.
            ViewMenu menu = new PositionListHeaderButtonMenu(this, view);
            menu.Init(_hi);
            menu.Show(pt);
        }

        public void OnAllMenuItemClick(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null || item.Tag == null) return;
            // Expects Tag to hold a header MenuAction as set in
            // PositionListHeaderButtonMenu.CreateItems; any other tag type throws
            // InvalidCastException.
            PositionListHeaderButtonMenu.MenuAction action = (PositionListHeaderButtonMenu.MenuAction)item.Tag;
            _owner.OnAllButtonMenu(action);
        }

        public void OnRealPositionMenuItemClick(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null || item.Tag == null) return;
            PositionMenuItemInfo info = (PositionMenuItemInfo)item.Tag;
            OnPositionActionMenu(info);
        }

        /// <summary>
        /// Same body as OnRealPositionMenuItemClick; both end in OnPositionActionMenu, so the
        /// handler an item is bound to does not change the result.
        /// </summary>
        public void OnTheoPositionMenuItemClick(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null || item.Tag == null) return;
            PositionMenuItemInfo info = (PositionMenuItemInfo)item.Tag;
            OnPositionActionMenu(info);
        }
    
        private void OnPositionActionMenu(PositionMenuItemInfo info)
        {
            // The analyze actions work on the whole spread, so in a detail view they use the leg's
            // master row handle instead. For a leg at row 2 of a detail opened from master row 7,
            // spreadRowHandle is 7, while trade, delete, close, roll and copy still use the detail
            // view with row 2.
            int spreadRowHandle = info.View.IsDetailView ? info.View.SourceRowHandle : info.RowHandle;
            // Actions that have no case here, such as AnalyzeRoll, do nothing.
            switch (info.Action)
            {
                case PositionActionMenu.MenuAction.TradeSpread:
                    _owner.SendOrder(info.View, info.RowHandle);
                    break;
                case PositionActionMenu.MenuAction.AnalyzeDuplicateTrade:
                    _owner.AnalyzeDuplicate(spreadRowHandle);
                    break;
                case PositionActionMenu.MenuAction.AnalyzeOppositeRade:
                    _owner.AnalyzeOpposite(spreadRowHandle);
                    break;
                case PositionActionMenu.MenuAction.AnalyzeClose:
                    _owner.AnalyzeClose(spreadRowHandle);
                    break;
                case PositionActionMenu.MenuAction.DeleteSpread:
                    _owner.DeleteSpread(info.View, info.RowHandle);
                    break;
                case PositionActionMenu.MenuAction.Close:
                    _owner.ClosePosition(info.View, info.RowHandle);
                    break;
                case PositionActionMenu.MenuAction.Roll:
                    _owner.RollPosition(info.View, info.RowHandle);
                    break;
                case PositionActionMenu.MenuAction.CopySymbol:
                    _owner.CopySymbolToClipboard(info.View, info.RowHandle);
                    break;
            }
        }
    }

    /// <summary>
    /// Tag payload of a row menu item: what to do, and on which view and row, fixed when the menu
    /// is built.
    /// </summary>
    internal class PositionMenuItemInfo
    {
        public PositionActionMenu.MenuAction Action;
        public GridView View;
        public int RowHandle;
        public PositionMenuItemInfo(PositionActionMenu.MenuAction action, GridView view, int rowHandle)
        {
            this.Action = action;
            this.View = view;
            this.RowHandle = rowHandle;
        }
    }

    

    public class PositionActionMenu : GridViewMenu
    {
        /// <summary>
        /// Shared by both row menus and by the dispatch switch in PositionListMenuHandler.
        /// </summary>
        public enum MenuAction { TradeSpread, AnalyzeDuplicateTrade, AnalyzeOppositeRade, DeleteSpread, Close, Roll, AnalyzeRoll, AnalyzeClose, CopySymbol };

        readonly PositionListMenuHandler _owner;
        readonly int _rowHandle;

        public PositionActionMenu(PositionListMenuHandler owner, GridView view, int rowHandle)
            : base(view)
        {
            this._owner = owner;
            this._rowHandle = rowHandle;
        }

        private void AddMenuItem(string caption, EventHandler eh, Image image, bool enable, MenuAction action, bool beginGroup=false)
        {
            // Each item gets its own info object, built from this menu's view and row handle.
            PositionMenuItemInfo info = new PositionMenuItemInfo(action, View, _rowHandle);
            DevExpress.Utils.Menu.DXMenuItem item = new DevExpress.Utils.Menu.DXMenuItem(caption, eh, image) { Tag = info };
            item.Enabled = enable;
            item.BeginGroup = beginGroup;
            Items.Add(item);
        }

        protected void CreateTheoPositionButtonMenu()
        {
            PositionsControlDataSet.PositionsRow pos = View.GetDataRow(_rowHandle) as PositionsControlDataSet.PositionsRow;
            // Only position rows get items here. A leg row whose position is not real reaches this
            // branch, finds no PositionsRow and leaves the menu empty.
            if (pos == null) return;

            // CanTradeSpread gates every item except Delete Spread, which stays enabled.
            bool enableTheo = _owner.Control.CanTradeSpread(View, _rowHandle);
            AddMenuItem(Properties.Resources.Trade, _owner.OnTheoPositionMenuItemClick, null, enableTheo, MenuAction.TradeSpread);
            AddMenuItem("Analyze Duplicate Trade", _owner.OnTheoPositionMenuItemClick, null, enableTheo, MenuAction.AnalyzeDuplicateTrade, true);
            AddMenuItem("Analyze Opposite Trade", _owner.OnTheoPositionMenuItemClick, null, enableTheo, MenuAction.AnalyzeOppositeRade);
            AddMenuItem(Properties.Resources.DeleteSpread, _owner.OnTheoPositionMenuItemClick, ColorHelper.MakeTransparentByTopLeft(Properties.Resources.Delete), true, MenuAction.DeleteSpread, true);
            AddMenuItem("Copy Symbol", _owner.OnTheoPositionMenuItemClick, null, enableTheo, MenuAction.CopySymbol, true);
        }

        protected void CreateRealPositionButtonMenu()
        {
            // Every real-position item is enabled without any check.
            AddMenuItem("Close Position", _owner.OnRealPositionMenuItemClick, ColorHelper.MakeTransparentByTopLeft(Properties.Resources.CloseOrder), true, MenuAction.Close);
            AddMenuItem("Roll Position", _owner.OnRealPositionMenuItemClick, ColorHelper.MakeTransparentByTopLeft(Properties.Resources.Roll), true, MenuAction.Roll);
            AddMenuItem("Analyze Close", _owner.OnRealPositionMenuItemClick, null, true, MenuAction.AnalyzeClose, true);
            AddMenuItem("Analyze Duplicate", _owner.OnRealPositionMenuItemClick, null, true, MenuAction.AnalyzeDuplicateTrade);
            AddMenuItem("Copy Symbol", _owner.OnTheoPositionMenuItemClick, null, true, MenuAction.CopySymbol, true);

        }

        protected override void CreateItems()
        {
            Items.Clear();
           
            DataRow dr = View.GetDataRow(_rowHandle);
            PositionsControlDataSet.PositionsRow pos = null;

            // Leg rows map to their parent position through the typed relation, so a leg shows the
            // same kind of menu as its position; any other row type leaves pos null.
            if (dr is PositionsControlDataSet.LegsRow)
                pos = ((PositionsControlDataSet.LegsRow)dr).PositionsRow;
            else if (dr is PositionsControlDataSet.PositionsRow)
                pos = (PositionsControlDataSet.PositionsRow)dr;

            if (_owner.Control.IsRealPosition(pos))
            {
                CreateRealPositionButtonMenu();
            }
            else
            {
                CreateTheoPositionButtonMenu();
            }
        }
    }

    public class PositionListHeaderButtonMenu : GridViewMenu
    {
        public enum MenuAction { DeleteAllSpreads, RemoveExpiredLegs, CloseSelectedPositions, AnalyzeClosingSelectedPositions };

        readonly PositionListMenuHandler _owner ;
        public PositionListHeaderButtonMenu(PositionListMenuHandler owner, GridView view) : base(view)
        {
            this._owner = owner;
        }

        protected override void CreateItems()
        {
            Items.Clear();
            // Delete All Spreads needs at least one visible theoretical position, while Remove
            // Expired Legs is always enabled.
            Boolean active = _owner.Control.GetVisibleTheoPositionsCount(View) > 0;
            Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.DeleteAllSpreads,
                _owner.OnAllMenuItemClick) { Tag = MenuAction.DeleteAllSpreads, Enabled = active });
            Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.RemoveExpiredLegs, 
                _owner.OnAllMenuItemClick) { Tag = MenuAction.RemoveExpiredLegs, Enabled = true });

            int selectedPositions = _owner.Control.GetSelectedVisibleRealPositionSpreads().Length;
            // Both selection items share this flag. They are enabled for 1 to 4 selected visible
            // real spreads, so selecting 0 or 5 disables both.
            active = selectedPositions > 0 && selectedPositions <= 4;
            Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Close Selected Positions",
                _owner.OnAllMenuItemClick) { Tag = MenuAction.CloseSelectedPositions, Enabled = active, BeginGroup = true });
            Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Analyze Closing Selected Positions",
                _owner.OnAllMenuItemClick) { Tag = MenuAction.AnalyzeClosingSelectedPositions, Enabled = active });
        }

    }
}
