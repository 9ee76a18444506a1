/*
 * Builds and dispatches the right-click menus of a spreads matrix grid view. The handler hooks the
 * view's MouseDown and hit-tests each right click. It caches the hit in _hi, then shows either a
 * column header menu or the nested cell menu. Clicked items call back into the handler, which
 * passes an action with the cached row and column, or a spread taken from the item's link, to the
 * owning control. Because every click handler reads _hi, each action applies to the most recent
 * right-click location, not to wherever the mouse is when the item is clicked.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using System.Drawing;
using AnalyzerInterface;
using DevExpress.Utils.Menu;
using MarketDataEngine;
using DevExpress.Data;
using EvleLin.Properties;

namespace EvleLin.Controls.SpreadsMtxControl
{
    /// <summary> 
    /// Handles the right-click menus of the spreads matrix grid.
    /// </summary> 
    class SpreadsMatrixControlRightClickMenuHandler : IColumnMenuHandler
    {

        /// <summary> 
        /// Control associated with this handler.
        /// </summary> 
        private readonly SpreadsMartixControl _owner;

        // cached 
        DevExpress.XtraGrid.Views.Grid.GridView view;
        /// <summary>
        /// Hit info of the last right click, stored in DoShowMenu and read later by the click
        /// handlers; it is null until the first right click reaches DoShowMenu.
        /// </summary>
        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo _hi;

        public SpreadsMatrixControlRightClickMenuHandler(SpreadsMartixControl owner, DevExpress.XtraGrid.Views.Grid.GridView v)
        {
            this._owner = owner;
            this.view = v;

            // The subscription is never removed in this class, so the view keeps this handler
            // alive for as long as the view lives.
            view.MouseDown += new MouseEventHandler(view_MouseDown);
   
        }


        /// <summary> 
        /// Control associated with this handler.
        /// </summary> 
        public SpreadsMartixControl Control
        {
            get { return _owner; }
        }

        #region RightClickMenu

        private void view_MouseDown(object  sender, MouseEventArgs e)
        {
            GridView tview = sender as GridView;
            if (e.Button != MouseButtons.Right) return;
            // The hit test runs on the view that raised the event, while the menus below are built
            // on the cached view field.
            GridHitInfo info = tview.CalcHitInfo(new Point(e.X, e.Y));
            DoShowMenu(info);
        }

        /// <summary>
        /// Picks the menu by hit zone: a header hit with a column gives the column header menu, and
        /// a data cell with a column gives the cell menu. Any other zone, such as group rows or
        /// empty space, shows nothing. _hi is overwritten even when no menu follows.
        /// </summary>
        protected virtual void DoShowMenu(GridHitInfo hi)
        {
            _hi = hi;
            DevExpress.XtraGrid.Menu.GridViewMenu menu = null;
            if (hi.HitTest == GridHitTest.Column && hi.Column != null)
            {
                menu = new GridViewColumnHeaderMenu(view,hi.Column, this);
            }
            else if (hi.InRowCell && hi.Column != null){
               menu =  new SpreadMatrixControlRightClickMenu(this,view,hi);
            }
            if (menu != null)
            {
                menu.Init(hi);
                menu.Show(hi.HitPoint);
            }
        }

        //NOTE: actions work with cached view (grid view) and cached GridsViewHitInfo (_hi)
        // sender - item
        public void OnAllMenuItemClick(object sender, EventArgs e)
        {

            DXMenuItem item = sender as DXMenuItem;
            // Items without a Tag, such as Remove Leg, are ignored here; any other Tag must be a
            // RightClickMenuAction or the cast throws.
            if (item == null || item.Tag == null) return;
            RightClickMenuAction Act = (RightClickMenuAction)item.Tag;
            _owner.OnRightClickMenu(Act, _hi.RowHandle, _hi.Column);
        }


        /// <summary>
        /// The link argument is unused. The spread comes from the Slink held in the clicked leaf's
        /// Tag. For the Sell and Analyze Sell menus, that Slink already holds the inverted copy
        /// made in BuildSpreadsMenu, so none of these four handlers changes direction itself.
        /// </summary>
        public void OnBuyMenuItemClick(object sender, object link)
        {
            DXMenuItem item = sender as DXMenuItem;
            Slink Link = (Slink)item.Tag;
            ISpread sp = Link.Tag as ISpread;
            _owner.OnSpreadRightClickMenu(RightClickMenuAction.Buy, sp);
        }

        /// <summary>
        /// Same path as the Buy handler; the sell side comes from the inverted spread in the link,
        /// not from this code.
        /// </summary>
        public void OnSellMenuItemClick(object sender, object link)
        {
            DXMenuItem item = sender as DXMenuItem;
            Slink Link = (Slink)item.Tag;
            ISpread sp = Link.Tag as ISpread;
            _owner.OnSpreadRightClickMenu(RightClickMenuAction.Sell, sp);

        }

        public void OnAnalyzeBuyMenuItemClick(object sender, object link)
        {
            DXMenuItem item = sender as DXMenuItem;
            Slink Link = (Slink)item.Tag;
            ISpread sp = Link.Tag as ISpread;
            _owner.OnSpreadRightClickMenu(RightClickMenuAction.AnalyzeBuy, sp);

        }

        public void OnAnalyzeSellMenuItemClick(object sender, object link)
        {
            DXMenuItem item = sender as DXMenuItem;
            Slink Link = (Slink)item.Tag;
            ISpread sp = Link.Tag as ISpread;
            _owner.OnSpreadRightClickMenu(RightClickMenuAction.AnalyzeSell, sp);
        }


        /// <summary>
        /// Uses the cached cell instead of the item, since the Remove Leg item carries no Tag.
        /// </summary>
        public void OnRemoveOrderLegMenuItemClick(object sender, EventArgs e)
        {
            _owner.RaiseRemoveOrderLeg(_hi.RowHandle, _hi.Column);
        }


        #endregion
        #region IColumnMenuHandler members

        bool IColumnMenuHandler.ColumnHasEditableProperties(GridColumn col)
        {
            return _owner.ColumnHasEditableProperties(col);
        }

        void IColumnMenuHandler.ColumnEventHandler(object sender, EventArgs e)
        {
            DXMenuItem item = sender as DXMenuItem;
            if (item == null) return;
            // The Tag must be a ColumnMenuAction. Replace is matched but does nothing, in line
            // with CanReplaceColumn always returning false.
            switch (((GridViewColumnHeaderMenu.ColumnMenuAction)item.Tag))
            {
                case GridViewColumnHeaderMenu.ColumnMenuAction.ColumnPropertiesTag: _owner.ShowColumnProperties(_hi.Column); break;
                case GridViewColumnHeaderMenu.ColumnMenuAction.RemoveColumnTag: _owner.RemoveColumn(_hi.Column); break;
                case GridViewColumnHeaderMenu.ColumnMenuAction.ReplaceColumnTag: break;
            }
        }

        bool IColumnMenuHandler.CanRemoveColumn(GridColumn col)
        {
            // A column is removable only when it is both listed in the customization form and
            // allowed to be hidden.
            return col.OptionsColumn.ShowInCustomizationForm && col.OptionsColumn.AllowShowHide;
        }
        bool IColumnMenuHandler.CanReplaceColumn(GridColumn col)
        {
            return false;
        }

        #endregion

        #region RightClickMenu
        /// <summary>
        /// Context menu for a data cell. It offers position actions alone when any apply. Otherwise
        /// it lists an optional Remove Leg item and the buy, sell and analysis entries, then
        /// copy-symbol and help.
        /// </summary>
        public class SpreadMatrixControlRightClickMenu : DevExpress.XtraGrid.Menu.GridViewMenu
        {
            private readonly SpreadsMatrixControlRightClickMenuHandler _owner;

            private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo;

            public SpreadMatrixControlRightClickMenu(SpreadsMatrixControlRightClickMenuHandler owner, DevExpress.XtraGrid.Views.Grid.GridView view, DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi) : base(view)
            {
                _owner = owner;
                this.hitInfo = hi;
               
            }

            /// <summary>
            /// Row and ccolumn to swho menu for.
            /// </summary>
            protected DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo HitInfo { get { return hitInfo; } }

            protected override void CreateItems()
            {

                // Guards against hit info outside a data cell, where no items are added and the
                // menu stays empty.
                if (!hitInfo.InRowCell) return;

                var AreBaseItemsAdded = false;


                if (hitInfo.InRowCell && _owner.Control.CanClosePosition(hitInfo.RowHandle, hitInfo.Column))
                {
                    var sCaption = "Close Position";
                    this.Items.Add(new DXMenuItem(sCaption, new EventHandler(_owner.OnAllMenuItemClick), null) { Tag = RightClickMenuAction.ClosePosition, Enabled = true, BeginGroup = false });
                    AreBaseItemsAdded = true;
                }



                if (hitInfo.InRowCell && _owner.Control.CanRollPosition(hitInfo.RowHandle, hitInfo.Column))
                {   
                    var sCaption = "Roll Position";
                    this.Items.Add(new DXMenuItem(sCaption, new EventHandler(_owner.OnAllMenuItemClick), null) { Tag = RightClickMenuAction.RollPosition, Enabled = true, BeginGroup = false });
                    AreBaseItemsAdded = true;
                }


                if (hitInfo.InRowCell && _owner.Control.CanAnalyzePosition(hitInfo.RowHandle, hitInfo.Column))
                {

                    var sCaption = "Analyze Closing Trade";
                    this.Items.Add(new DXMenuItem(sCaption, new EventHandler(_owner.OnAllMenuItemClick), null) { Tag = RightClickMenuAction.AnalyzeClosingTrade, Enabled = true, BeginGroup = false });
                    AreBaseItemsAdded = true;
                }


                // Same condition as the item above, so both analysis entries always appear
                // together or not at all.
                if (hitInfo.InRowCell && _owner.Control.CanAnalyzePosition(hitInfo.RowHandle, hitInfo.Column))
                {

                    var sCaption = "Analyze Duplicate Trade";
                    this.Items.Add(new DXMenuItem(sCaption, new EventHandler(_owner.OnAllMenuItemClick), null) { Tag = RightClickMenuAction.AnalyzeDuplicateTrade, Enabled = true, BeginGroup = false });
                    AreBaseItemsAdded = true;
                }

                // Any position entry ends the menu here, so a position cell never shows leg,
                // trading, copy-symbol or help items.
                if (AreBaseItemsAdded)
                    return;


                var AreLegRemovedAdded = false;
                if (_owner.Control.IsSelectedOrderLeg(hitInfo.RowHandle, hitInfo.Column))
                {
                    this.Items.Add(new DXMenuItem("Remove Leg", new EventHandler(_owner.OnRemoveOrderLegMenuItemClick), null) { Enabled = true, BeginGroup = false });
                    AreLegRemovedAdded = true;
                }


                //build the spread menu
                if (_owner.Control.Singles)
                {

                    // We want only the primary order as a spread (no linked spreads!), therefore create copy without linked spread elements
                    var mainSpread = SpreadHelper.Copy(_owner.Control.GetSpreadAtRowCol(base.View, hitInfo.RowHandle, hitInfo.Column));
                    // The copy's ID is set to -1, so the links below are built from a spread that
                    // does not carry the source spread's ID.
                    mainSpread.SpreadID = -1;

                    Slink[] links = _owner.Control.SpreadBuilder.CreateSpreadLinks(mainSpread);
                    // With a null or empty link set, no trading submenus are added, and only
                    // Remove Leg (if present) plus copy-symbol and help remain.
                    if (links != null && links.Length != 0)
                    {
                        DXMenuItem item;

                        // Buy starts a group only when Remove Leg sits above it, so no separator
                        // is added when Buy is the first item. The Buy and Analyze Buy menus pass
                        // true to keep spreads as built, while the Sell menus pass false to get
                        // inverted copies.
                        item = BuildSpreadsMenu(links, "Buy", true, new TreePopupMenu.MenuItemClickEventHandler(_owner.OnBuyMenuItemClick)); item.BeginGroup = AreLegRemovedAdded;
                        this.Items.Add(item);
                        item = BuildSpreadsMenu(links, "Sell", false, new TreePopupMenu.MenuItemClickEventHandler(_owner.OnSellMenuItemClick));
                        this.Items.Add(item);
                        item = BuildSpreadsMenu(links, "Analyze Buy", true, new TreePopupMenu.MenuItemClickEventHandler(_owner.OnAnalyzeBuyMenuItemClick));
                        item.BeginGroup = true;
                        this.Items.Add(item);
                        item = BuildSpreadsMenu(links, "Analyze Sell", false, new TreePopupMenu.MenuItemClickEventHandler(_owner.OnAnalyzeSellMenuItemClick));
                        this.Items.Add(item);
                    }
                }
                else
                {     
                    //strategys
                    var spName = _owner.Control.SpreadName;
                    // In the strategy case the items carry actions and go through
                    // OnAllMenuItemClick, so the owner receives the cached row and column instead
                    // of a spread object.
                    this.Items.Add(new DXMenuItem("Buy: " + spName, new EventHandler(_owner.OnAllMenuItemClick), null) { Tag = RightClickMenuAction.Buy, Enabled = true, BeginGroup = false });
                    this.Items.Add(new DXMenuItem("Sell: " + spName, new EventHandler(_owner.OnAllMenuItemClick), null) { Tag = RightClickMenuAction.Sell, Enabled = true, BeginGroup = false });
                    this.Items.Add(new DXMenuItem("Analyze Buy: " + spName, new EventHandler(_owner.OnAllMenuItemClick), null) { Tag = RightClickMenuAction.AnalyzeBuy, Enabled = true, BeginGroup = true });
                    this.Items.Add(new DXMenuItem("Analyze Sell: " + spName, new EventHandler(_owner.OnAllMenuItemClick), null) { Tag = RightClickMenuAction.AnalyzeSell, Enabled = true, BeginGroup = false });
                  }

                // Copy Symbol and Help close every non-position menu, whichever trading branch
                // ran.
                this.Items.Add(new DXMenuItem(Resources.CopySymbol, new EventHandler(_owner.OnAllMenuItemClick), null) { Tag = RightClickMenuAction.CopySymbol, Enabled = true, BeginGroup = true });
                Image img = ColorHelper.MakeTransparentByTopLeft(EvleLin.Properties.Resources.Help);
                this.Items.Add(new DXMenuItem(Resources.HELPF1, _owner.OnAllMenuItemClick, img) { Tag = RightClickMenuAction.Help, Enabled = true, BeginGroup = false  });

            }


            /// <summary>
            /// Wraps each link in a new Slink, so the caller's links and their spreads are left
            /// unchanged. Each name is prefixed with TopItemName and ';', then built into a
            /// TreePopupMenu whose first top-level item is returned as a submenu. For example, with
            /// "Sell", a link named "A;B" becomes "Sell;A;B" and its spread is inverted.
            /// </summary>
            private DXMenuItem BuildSpreadsMenu(Slink[] links, string TopItemName, bool bLong, TreePopupMenu.MenuItemClickEventHandler handler)
            {
                Slink[] copiedLinks = new Slink[links.Length];
                links.CopyTo(copiedLinks, 0);
                for (int i = 0; i < links.Length; i++)
                {

                    Slink link = new Slink
                    {
                        LinkName = TopItemName + ";" + links[i].LinkName,
                        Tag = links[i].Tag
                    };

                    // Only non-null spreads are inverted; a null Tag stays null, and
                    // SetSpreadEnabled later disables that leaf.
                    if (!bLong && link.Tag != null) // we want not long order action
                    {
                        link.Tag = SpreadHelper.GetInvertedCopy((ISpread)link.Tag);
                    }

                    copiedLinks[i] = link;
                }

                TreePopupMenu tree = new TreePopupMenu(null);
                tree.CreateMenu(copiedLinks);
                // The handler is attached to the tree, so leaf clicks arrive with the leaf item as
                // sender and its Slink in Tag.
                tree.MenuItemClick += handler;
                // Becomes null if the first top-level item is not a submenu, in which case
                // SetSpreadEnabled would fail on it.
                DXSubMenuItem ret = tree.Menu.Items[0] as DXSubMenuItem;
                SetSpreadEnabled(ret);
                return ret;
            }

            /// <summary>
            /// Walks the submenu recursively. A leaf is enabled only when its Slink holds an
            /// ISpread, and a nested submenu is disabled when none of its descendants is enabled.
            /// For example, leaves with tags [spread, null] leave one enabled leaf, so this returns
            /// true. The top submenu's own Enabled is never changed, and its result is ignored by
            /// BuildSpreadsMenu.
            /// </summary>
            private Boolean SetSpreadEnabled(DXSubMenuItem smi) //tree menu fix
            {
                bool anyEnabled = false; //so weare able to display top Sell: OR Buy: or "Analyze SELL:" "Analyze BUY:" 

                foreach (DXMenuItem item in smi.Items)
                    if (item is DXSubMenuItem)
                    {
                        if (!SetSpreadEnabled(item as DXSubMenuItem))
                            item.Enabled = false;
                        else
                            anyEnabled = true;
                    }
                    else
                    {
                        // Every leaf is expected to carry an Slink Tag; any other Tag makes this
                        // cast throw.
                        ISpread SE = ((Slink)item.Tag).Tag as ISpread;
                        item.Enabled = SE != null;
                        if (item.Enabled)
                            anyEnabled = true;
                    }

                return anyEnabled;
            }

        }
        #endregion


    }
}
