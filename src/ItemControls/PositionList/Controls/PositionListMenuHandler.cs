using System;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.Data;
using System.Data;

namespace EvleLin
{
    public class PositionListMenuHandler
    {
        private readonly PositionListControl _owner;

        public PositionListControl Control
        {
            get { return _owner; }
        }

        public PositionListMenuHandler(PositionListControl owner)
        {
            this._owner = owner;
        }

        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo _hi;

        public void ShowPopup(GridView view, Point pt)
        {
            _hi = view.CalcHitInfo(pt);
            if (!view.IsValidRowHandle(_hi.RowHandle))
                return;

            ViewMenu menu = new PositionActionMenu(this, view, _hi.RowHandle);
            menu.Init(_hi);
            menu.Show(pt);
        }

        public void ShowHeaderPopup(GridView view, Point pt)
        {
            _hi = view.CalcHitInfo(pt);
            ViewMenu menu = new PositionListAllButtonMenu(this, view);
            menu.Init(_hi);
            menu.Show(pt);
        }

        public void OnAllMenuItemClick(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null || item.Tag == null) return;
            PositionListAllButtonMenu.MenuAction action = (PositionListAllButtonMenu.MenuAction)item.Tag;
            _owner.OnAllButtonMenu(action);
        }

        public void OnRealPositionMenuItemClick(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null || item.Tag == null) return;
            PositionMenuItemInfo info = (PositionMenuItemInfo)item.Tag;
            _owner.OnRealPositionActionMenu(info.Action, info.View, info.RowHandle);
        }

        public void OnTheoPositionMenuItemClick(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null || item.Tag == null) return;
            PositionMenuItemInfo info = (PositionMenuItemInfo)item.Tag;
            _owner.OnTheoPositionActionMenu(info.Action, info.View, info.RowHandle);
        }
    
    }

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
            PositionMenuItemInfo info = new PositionMenuItemInfo(action, View, _rowHandle);
            DevExpress.Utils.Menu.DXMenuItem item = new DevExpress.Utils.Menu.DXMenuItem(caption, eh, image) { Tag = info };
            item.Enabled = enable;
            item.BeginGroup = beginGroup;
            Items.Add(item);
        }

        protected void CreateTheoPositionButtonMenu()
        {
            PositionsControlDataSet.PositionsRow pos = View.GetDataRow(_rowHandle) as PositionsControlDataSet.PositionsRow;
            if (pos == null) return;

            bool enableTheo = _owner.Control.CanTradeSpread(View, _rowHandle);
            AddMenuItem(Properties.Resources.Trade, _owner.OnTheoPositionMenuItemClick, null, enableTheo, MenuAction.TradeSpread);
            AddMenuItem("Analyze Duplicate Trade", _owner.OnTheoPositionMenuItemClick, null, enableTheo, MenuAction.AnalyzeDuplicateTrade, true);
            AddMenuItem("Analyze Opposite Trade", _owner.OnTheoPositionMenuItemClick, null, enableTheo, MenuAction.AnalyzeOppositeRade);
            AddMenuItem(Properties.Resources.DeleteSpread, _owner.OnTheoPositionMenuItemClick, ColorHelper.MakeTransparentByTopLeft(Properties.Resources.Delete), true, MenuAction.DeleteSpread, true);
            AddMenuItem("Copy Symbol", _owner.OnTheoPositionMenuItemClick, null, enableTheo, MenuAction.CopySymbol, true);
        }

        protected void CreateRealPositionButtonMenu()
        {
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

    public class PositionListAllButtonMenu : GridViewMenu
    {
        public enum MenuAction { DeleteAllSpreads, RemoveExpiredLegs, CloseSelectedPositions, AnalyzeClosingSelectedPositions };

        readonly PositionListMenuHandler _owner ;
        public PositionListAllButtonMenu(PositionListMenuHandler owner, GridView view) : base(view)
        {
            this._owner = owner;
        }

        protected override void CreateItems()
        {
            Items.Clear();
            _owner.Control.ValidateAllSpreads();
            Boolean active = _owner.Control.DeletableSpreadsCount() > 0;
            Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.DeleteAllSpreads,
                _owner.OnAllMenuItemClick) { Tag = MenuAction.DeleteAllSpreads, Enabled = active });
            Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.RemoveExpiredLegs, 
                _owner.OnAllMenuItemClick) { Tag = MenuAction.RemoveExpiredLegs, Enabled = true });

            int selectedPositions = _owner.Control.GetSelectedVisibleRealPositionSpreads().Length;
            active = selectedPositions > 0 && selectedPositions <= 4;
            Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Close Selected Positions",
                _owner.OnAllMenuItemClick) { Tag = MenuAction.CloseSelectedPositions, Enabled = active, BeginGroup = true });
            Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Analyze Closing Selected Positions",
                _owner.OnAllMenuItemClick) { Tag = MenuAction.AnalyzeClosingSelectedPositions, Enabled = active });
        }

    }
}
