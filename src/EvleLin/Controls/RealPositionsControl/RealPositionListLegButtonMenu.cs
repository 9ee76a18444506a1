/*
 * Builds the context menu for the positions grid, choosing its items by row type. Leg rows get
 * split, remove, close and roll items, and spread rows get spread management items. Any other row
 * type gets an empty menu. Enabled states come from the handler's Control checks, and each item's
 * Tag is a RowInfo with the view and row handle, so the shared handlers can find the row.
 */
using System;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Menu.Implementation;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils.Menu;
using System.Drawing;
using AnalyzerInterface;
using System.Linq;
using System.Windows.Forms;

namespace EvleLin.Controls.RealPositionsControl
{
    public class RealPositionListLegButtonMenu : GridViewMenu
    {
        private readonly RealPositionActionMenuHandler _handler;
        private readonly int _rowHandle;
        public RealPositionListLegButtonMenu(RealPositionActionMenuHandler owner, GridView view, int rowHandle) : base(view)
        {
            _handler = owner;
            _rowHandle = rowHandle;
        }

        /// <summary>
        /// Tags the item with a new RowInfo for this view and row, and returns it so the caller can
        /// adjust it further.
        /// </summary>
        private DXMenuItem AddMenuItem(string caption, EventHandler eh, Image image, bool enable)
        {
            var itemAdd = new DXMenuItem(caption, eh, image) { Tag = new RowInfo(View, _rowHandle) };
            itemAdd.Enabled = enable;
            Items.Add(itemAdd);
            return itemAdd;
        }

        /// <summary>
        /// Check-item version of AddMenuItem, with the same RowInfo tagging.
        /// </summary>
        private DXMenuItem AddCheckMenuItem(string caption, bool check, EventHandler eh, Image image, bool enable)
        {
            var itemAdd = new DXMenuCheckItem(caption, check, image, eh) { Tag = new RowInfo(View, _rowHandle) };
            itemAdd.Enabled = enable;
            Items.Add(itemAdd);
            return itemAdd;
        }

        protected void CreateLegMenu(PositionsControlDataSet.LegsRow row)
        {
            if (row == null) return;
            // Split is enabled only when the leg holds more than one unit in absolute terms, so a
            // short leg with QTY -3 also qualifies.
            var qty = Math.Abs(row.QTY) > 1;
            // The handler's Images list is read at indexes 0 through 4 in this class, so it must
            // hold at least five images.
            AddMenuItem("Split", _handler.OnSplitClick, _handler.Images[0], qty);
            var del = _handler.Control.CanDeleteLeg(View, _rowHandle);
            AddMenuItem("Remove Leg", _handler.OnDeleteLegClick, _handler.Images[1], del);
            var close = _handler.Control.CanTradeLeg(View, _rowHandle);
            AddMenuItem("Close Position", _handler.OnClosePositionClick, _handler.Images[2], close);
            var roll = _handler.Control.CanRollPosition(View, _rowHandle);
            AddMenuItem("Roll Position", _handler.OnRollPositionClick, _handler.Images[2], roll);
        }
        protected void CreateSpreadMenu(PositionsControlDataSet.PositionsRow row)
        {
            if (row == null) return;
            var del = _handler.Control.CanDeleteSpread(View, _rowHandle);
            AddMenuItem("Remove Spread", _handler.OnDeleteSpreadClick, _handler.Images[1], del);
            AddMenuItem("Create New Spread", _handler.OnCreateNewSpreadClick, null, true);
            // A null Locked value counts as unlocked.
            var islocked = (!row.IsLockedNull() && row.Locked);
            var close = _handler.Control.CanTradeSpread(View, _rowHandle);
            AddMenuItem("Close this Spread", _handler.OnClosePositionClick, _handler.Images[2], close);
            var roll = _handler.Control.CanRollPosition(View, _rowHandle);
            AddMenuItem("Roll this Spread", _handler.OnRollPositionClick, _handler.Images[2], roll);
            // Enabled only when the spread can be rolled and is currently locked.
            AddMenuItem("Unlock and Send to Order Bar - To Close this Spread", _handler.OnLockAllAndCloseSpreadClick, _handler.Images[2], roll && islocked);
            // Merging requires an unlocked spread with at least one child leg row.
            bool canMergeLegs = ((row.IsLockedNull() || !row.Locked)) && row.GetLegsRows().Count() > 0;
            AddMenuItem("Merge Common Legs", _handler.OnMergeLegsClick, null, canMergeLegs);
            // Only one of Lock and Unlock is offered, chosen by the current lock state.
            if (islocked)
                AddMenuItem("Unlock Spread", _handler.OnUnlockSpreadClick, _handler.Images[4], true);
            else
                AddMenuItem("Lock Spread", _handler.OnLockSpreadClick, _handler.Images[3], true);
        }

        protected override void CreateItems()
        {
            // The menu is cleared and rebuilt each time, and a row of any other type leaves it
            // empty.
            Items.Clear();
            var row = View.GetDataRow(_rowHandle);
            if (row is PositionsControlDataSet.LegsRow)
            {
                CreateLegMenu(row as PositionsControlDataSet.LegsRow);
                return;
            }
            if (row is PositionsControlDataSet.PositionsRow)
            {
                CreateSpreadMenu(row as PositionsControlDataSet.PositionsRow);
                return;
            }
        }

        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            RaiseClickEvent(sender,e);
        }
        /// <summary>
        /// Holds the view and row handle captured when the item was built, for handlers to resolve
        /// the clicked row.
        /// </summary>
        public class RowInfo
        {
            public GridView View;
            public int RowHandle;

            public RowInfo(GridView view, int rowHandle)
            {
                RowHandle = rowHandle;
                View = view;
            }
        }
    }
}
