/*
 * Builds and handles the right-click menu of the underlier ticker grid. DoShowMenu stores the hit
 * info and shows an UnderlierControlColumnButtonMenu at the click point. A chosen item comes back
 * to view_GridMenuItemClick, which dispatches on the item's tag: a RightClickMenuAction goes to
 * the owner with the stored row and column, and the string tags switch the symbol filter or open
 * column properties. Because the click handler reads the hit info saved when the menu opened, a
 * click must follow a DoShowMenu call.
 */
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AnalyzerInterface;
using DevExpress.XtraEditors;
using OrderEntryControls;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.CodeDom;
using System.Diagnostics;
using System.Drawing;
using DevExpress.XtraEditors.Repository;

using DevExpress.Utils;
using HelpConstants = AnalyzerInterface.HelpConstants;

namespace EvleLin.Controls.UnderlierControl
{
    internal class UnderlierControlGridCustomization : GridCustomization
    {
        #region Delcarations

        private readonly UnderlierTickerControl _owner;
        /// <summary>
        /// Hit info from the most recent menu opening; the click handler takes the row handle and
        /// column from it.
        /// </summary>
        private GridHitInfo _hi;
        #endregion

        public UnderlierControlGridCustomization(UnderlierTickerControl owner, GridView v, HelpConstants.ActivePanelEnum helpID)
            : base(v, helpID)
        {
            _owner = owner;
        }

        protected override void DoShowMenu(GridHitInfo hi)
        {
            // Stored for the Properties item, which opens properties for this column.
            _clickedCol = hi.Column;
            _hi = hi;
            UnderlierControlColumnButtonMenu menu = new UnderlierControlColumnButtonMenu(_owner, View, hi);
            // Items are built from the hit info before the menu is shown at the mouse point.
            menu.Init(hi);
            menu.Show(GlobalMenuManager.MenuManager, _owner, hi.HitPoint);

        }

        protected override void view_GridMenuItemClick(object sender, GridMenuItemClickEventArgs e)
        {
            // Items without a tag have nothing to dispatch on and are ignored.
            if (e.DXMenuItem == null || e.DXMenuItem.Tag == null)
                return;

            // Trade and position actions carry an enum tag; the other items carry strings compared
            // against the menu's tag constants.
            if (e.DXMenuItem.Tag is RightClickMenuAction)
            {
                _owner.OnRightClickMenu((RightClickMenuAction) e.DXMenuItem.Tag, _hi.RowHandle, _hi.Column);
            }
            else if (e.DXMenuItem.Tag.ToString() == UnderlierControlColumnButtonMenu.SwitchToSymbolTag)
            {
                this._owner.ShowSelectedSymbol();
            }
            else if (e.DXMenuItem.Tag.ToString() == UnderlierControlColumnButtonMenu.ShowAllSymbolsTag)
            {
                this._owner.ShowAllSymbols();
            }
            else if (e.DXMenuItem.Tag.ToString() == UnderlierControlColumnButtonMenu.PropertiesTag)
            {
                _owner.ShowColumnProperties(_clickedCol);
            }
            else
            {
                // Remaining string tags, such as the general grid commands, are left to the base
                // customization.
                base.view_GridMenuItemClick(sender, e);
            }
        }

    }

    /// <summary>
    /// Grid context menu whose items depend on the cell under the mouse and on what the owner
    /// control allows there.
    /// </summary>
    public class UnderlierControlColumnButtonMenu : GridViewMenu
    {
        readonly private UnderlierTickerControl _owner;
        private GridHitInfo hitInfo;


        /// <summary>
        /// Tags compared by view_GridMenuItemClick; they must differ from each other and from the
        /// other item tags.
        /// </summary>
        internal const string PropertiesTag = "Properties";
        internal const string SwitchToSymbolTag = "Switch To";
        internal const string ShowAllSymbolsTag = "Show All";

        public UnderlierControlColumnButtonMenu(UnderlierTickerControl owner, GridView view, GridHitInfo hi)
            : base(view)
        {
            _owner = owner;
            hitInfo = hi;
        }

        protected override void CreateItems()
        {
            // A tradable cell gets only the four trade items, with no general grid commands.
            if (hitInfo.InRowCell && _owner.CanTrade(this.View, hitInfo.Column))
            {
                Items.Add(CreateMenuItem("Buy", null, RightClickMenuAction.Buy, true));
                Items.Add(CreateMenuItem("Sell", null, RightClickMenuAction.Sell, true));
			    Items.Add(CreateMenuItem("Analyze Buy", null, RightClickMenuAction.AnalyzeBuy, true, true));
			    Items.Add(CreateMenuItem("Analyze Sell", null, RightClickMenuAction.AnalyzeSell, true));
			}
            else
            {
			    // Records whether any position item was added, since those replace the general
			    // commands.
			    bool contextAdded = false;
                if (hitInfo.InRowCell && _owner.CanClosePosition(hitInfo.RowHandle, hitInfo.Column))
                {
					string txt = "Close Position";
                    Items.Add(CreateMenuItem(txt, null, RightClickMenuAction.ClosePosition, true));
					contextAdded = true;
				}
                if (hitInfo.InRowCell && _owner.CanAnalyzePosition(hitInfo.RowHandle, hitInfo.Column))
                {
					string txt = "Analyze Closing Trade";
                    Items.Add(CreateMenuItem(txt, null, RightClickMenuAction.AnalyzeClosingTrade, true));
					contextAdded = true;
				}
                // Uses the same test as the closing-trade item, so both analyze items appear
                // together.
                if (hitInfo.InRowCell && _owner.CanAnalyzePosition(hitInfo.RowHandle, hitInfo.Column))
                {
					string txt = "Analyze Duplicate Trade";
                    Items.Add(CreateMenuItem(txt, null, RightClickMenuAction.AnalyzeDuplicateTrade, true));
					contextAdded = true;
				}
                // A cell with a closable or analyzable position shows only the position items.
                if (contextAdded == true)
                    return;

                // The general items go in at indices 0 to 4: Format Columns, Best Fit, Copy All
                // Rows, Export To Excel, then Help.
                this.Items.Add(this.CreateMenuItem(EvleLin.Properties.Resources.FormatColumns, ColorHelper.MakeTransparentByTopLeft(EvleLin.Properties.Resources.Columns), "Format Columns", true));
                this.Items.Add(this.CreateMenuItem(EvleLin.Properties.Resources.BestFit, null, "Best Fit (All Columns)", true, true));
                this.Items.Add(this.CreateMenuItem(EvleLin.Properties.Resources.CopyAllRows, null, "Copy All Rows", true));
                this.Items.Add(this.CreateMenuItem(EvleLin.Properties.Resources.ExportToExcel, null, "Export To Excel", true, true));

                Image helpImage = ColorHelper.MakeTransparentByTopLeft(EvleLin.Properties.Resources.Help);
                Items.Add(CreateMenuItem(EvleLin.Properties.Resources.HELPF1, helpImage, "Help", true, true));

                // Inserting at index 4 places the item just before Help.
                if (_owner.CanShowSelectedSymbol())
                {
                    this.Items.Insert(4, this.CreateMenuItem("Show Selected Symbol Only", null, SwitchToSymbolTag, true, true));
                }

                if (_owner.CanShowAllSymbols())
                {
                    // If both symbol items apply, this later insert at index 4 puts Show All
                    // Symbols ahead of Show Selected Symbol Only, both still before Help.
                    this.Items.Insert(4, this.CreateMenuItem("Show All Symbols", null, ShowAllSymbolsTag, true));
                }

            }
        }

        /// <summary>
        /// Raises the menu's click event for every item, adding no handling of its own.
        /// </summary>
        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            RaiseClickEvent(sender, e);
        }
    }

}
