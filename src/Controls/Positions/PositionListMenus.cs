/*
 * Builds the right-click menus for a positions grid whose rows are either leg rows or position
 * rows, registers a custom grid view, and defines two event argument types. The registrator has
 * the grid build MinRowHeightGridView with its own view info but a standard GridHandler. The row
 * menu rebuilds its items each time it is created, choosing them by the type of the data row under
 * the captured row handle. Each item sends its click back to a callback on
 * PositionListMenuHandler. The header menu asks the owner's control to validate all spreads before
 * deciding whether bulk deletion is enabled.
 */
using System;
using System.Data;
using DevExpress.XtraGrid.Menu;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid;
using AnalyzerInterface;


namespace EvleLin
{
    public class MyGridViewInfoRegistrator : GridInfoRegistrator
    {
        /// <summary>
        /// Gives the name under which this registrator's view type is known to the grid.
        /// </summary>
        public override string ViewName { get { return "MinRowHeightGridView"; } }
        public override BaseView CreateView(GridControl grid)
        {
            return new MinRowHeightGridView(grid);
        }
        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new MinRowHeightGridViewInfo(view as MinRowHeightGridView);
        }
        public override BaseViewHandler CreateHandler(BaseView view)
        {
            // Event handling uses the stock grid handler; only the view and its view info are
            // custom.
            return new GridHandler(view as GridView);
        }
    }


	public class PositionListButtonMenu : GridViewMenu
	{
        PositionListMenuHandler _owner;
        /// <summary>
        /// Grid row handle captured when the menu is built; it is used both to look up the data row
        /// and to tag every item.
        /// </summary>
        int  _rowHandle;
        
		public PositionListButtonMenu(PositionListMenuHandler owner, 
                GridView view, int rowHandle) : base(view)
		{
            _owner = owner; 
            _rowHandle = rowHandle;
		}

		
		protected void AddMenuItem(string caption, EventHandler eh, System.Drawing.Image image, bool enable) 
		{
            DXMenuItem i = new DXMenuItem(caption, eh, image);
            // The handlers receive only sender and event args, so this tag is what tells them
            // which view and row the item was chosen for.
            i.Tag = new RowInfo(this.View, _rowHandle);
            i.Enabled = enable;
            this.Items.Add(i);
		}


        protected void CreateTheoLegMenu(PositionsControlDataSet.LegsRow row)
        {
            if (row == null)
                return;

            // Trade is enabled only when the control reports the leg as tradable, while Delete Leg
            // is always enabled; Images[1] marks trade items and Images[0] marks delete items.
            bool hasTheo = _owner.Control.CanTradeLeg(this.View, _rowHandle);
            AddMenuItem("Trade", (s,e) => _owner.OnTradeClick(s, e),
                            ((PositionListMenuHandler)_owner).Images[1], hasTheo
            );

            AddMenuItem("Delete Leg",
                    (s, e) => _owner.OnDeleteLegClick(s, e),
                    ((PositionListMenuHandler)_owner).Images[0], true
            );
        }

        protected void CreateTheoPositionMenu(PositionsControlDataSet.PositionsRow row)
        {
            // Same layout as the leg menu, but tradability is checked for the whole spread.
            bool hasTheo = _owner.Control.CanTradeSpread(this.View, _rowHandle);
            AddMenuItem("Trade", (s, e) => _owner.OnTradeClick(s, e),
                            ((PositionListMenuHandler)_owner).Images[1], hasTheo
            );

            AddMenuItem("Delete Spread",
                    (s, e) => _owner.OnDeleteSpreadClick(s, e),
                    ((PositionListMenuHandler)_owner).Images[0], true
            );
        }

		protected override void CreateItems() 
		{
            // Clearing first keeps repeated builds from piling up duplicate items.
            this.Items.Clear();
			DataRow row = this.View.GetDataRow(_rowHandle);

            // Leg rows are checked first, and each branch returns; a row of neither type leaves
            // the menu empty.
            if (row is PositionsControlDataSet.LegsRow)
            {
                CreateTheoLegMenu(row as PositionsControlDataSet.LegsRow );
                return;
            }

            if (row is PositionsControlDataSet.PositionsRow)
            {
                CreateTheoPositionMenu(row as PositionsControlDataSet.PositionsRow);
                return;
            }
		}


        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            // Forwards every item click to the menu's own click event.
            this.RaiseClickEvent(sender, e);
        }
    }



	public class PositionListHeaderButtonMenu : GridViewMenu
	{
        PositionListMenuHandler _owner;
                
        
		public PositionListHeaderButtonMenu(PositionListMenuHandler owner, 
                GridView view) : base(view)
		{
            _owner = owner; 
		}

		protected void AddMenuItem(string caption, EventHandler eh, System.Drawing.Image image, bool enable) 
		{
            DXMenuItem i = new DXMenuItem(caption, eh, image);
            i.Enabled = enable;
            this.Items.Add(i);
		}


		protected override void CreateItems() 
		{
            this.Items.Clear();
            // Validation runs before counting, so the enabled state of Delete All Spreads reflects
            // the spreads' current state.
            _owner.Control.ValidateAllSpreads();
            bool canDelete = _owner.Control.DeletableSpreadsCount() > 0;

            AddMenuItem("Delete All Spreads",
                    (s,e) => _owner.OnDeleteAllSpreadsClick(s,e), 
                    ((PositionListMenuHandler)_owner).Images[0], canDelete
            );

            // This item is always enabled and has no image.
            AddMenuItem("Remove Expired Legs", (s, e) => _owner.OnDeleteExpiredSpreadsClick(s, e), null, true);
        }

        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            this.RaiseClickEvent(sender, e);
        }
    }


    /// <summary>
    /// Carries the spread passed in by whoever raises the order event.
    /// </summary>
    public class SendOrderEventArg
    {
        public SendOrderEventArg(ISpread s)
        {
            Spread = s;
        }
        public AnalyzerInterface.ISpread Spread { get; set; }
    }

    public class DeleteRowEventArg
    {
        public bool IsLeg { get; set; }
        public int Id { get; set; }

        public DeleteRowEventArg(bool leg, int id)
        {
            // Comparing with true yields the same value as leg itself.
            IsLeg = leg == true;
            Id = id;
        }
    }
}
