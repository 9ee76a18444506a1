/*
 * Builds the right-click menu for a cell of the spread matrix grid, asking the owning
 * SpreadsMartixControl which position actions fit the clicked row handle and column. If at least
 * one position action is offered, only those items appear. Otherwise the menu lists buy, sell,
 * analyze, copy-symbol and help items captioned with the owner's spread name. Each item carries a
 * RightClickMenuAction value, and clicks are passed on through RaiseClickEvent instead of being
 * handled here.
 */
using System;
using DevExpress.XtraGrid.Menu;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using AnalyzerInterface;
using System.Drawing;
using EvleLin.Properties;

namespace EvleLin.Controls.SpreadsMtxControl
{
    public class SpreadMatrixControlRightClickMenu : GridViewMenu
    {
        private readonly SpreadsMartixControl _owner;

        /// <summary>
        /// Lets derived menus read the hit information captured when the menu was constructed.
        /// </summary>
        protected DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo HitInfo { get { return hitInfo; } }

        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo;

        public SpreadMatrixControlRightClickMenu(SpreadsMartixControl owner, GridView view, DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi)
            : base(view)
        {
            _owner = owner;
            hitInfo = hi;
        }

        /// <summary>
        /// Called by the base GridViewMenu to populate Items, using the hit info and owner supplied
        /// to the constructor.
        /// </summary>
        protected override void CreateItems()
        {
            // Clicks outside a data cell, such as on a header or empty space, leave the menu with
            // no items. The InRowCell checks further down are therefore always true once past this
            // point.
            if (! hitInfo.InRowCell)
                return;

            string spreadCaption = _owner.SpreadName;

            // Set by any of the four position checks, not only Close Position. It decides whether
            // the generic buy/sell items are skipped.
            bool caseClosePositionAdded = false;

            if (hitInfo.InRowCell )
            {
                if (_owner.CanClosePosition(hitInfo.RowHandle, hitInfo.Column))
                {
                    string s = "Close Position";
                    Items.Add(CreateMenuItem(s, null, RightClickMenuAction.ClosePosition, true, false));
                    caseClosePositionAdded = true;
                }
            }

            if (hitInfo.InRowCell)
            {
                if (_owner.CanRollPosition(hitInfo.RowHandle, hitInfo.Column))
                {
                    string s = "Roll Position";
                    Items.Add(CreateMenuItem(s, null, RightClickMenuAction.RollPosition, true, false));
                    caseClosePositionAdded = true;
                }
            }

            // Both analyze items depend on the same CanAnalyzePosition answer, so for a given cell
            // they are added together or not at all.
            if (hitInfo.InRowCell)
            {
                if (_owner.CanAnalyzePosition(hitInfo.RowHandle, hitInfo.Column))
                {
                    string s = "Analyze Closing Trade";
                    Items.Add(CreateMenuItem(s, null, RightClickMenuAction.AnalyzeClosingTrade, true, true));
                    caseClosePositionAdded = true;
                }
            }

            if (hitInfo.InRowCell)
            {
                if (_owner.CanAnalyzePosition(hitInfo.RowHandle, hitInfo.Column))
                {
                    string s = "Analyze Duplicate Trade";
                    Items.Add(CreateMenuItem(s, null, RightClickMenuAction.AnalyzeDuplicateTrade, true, false));
                    caseClosePositionAdded = true;
                }
            }


            
            // For example, a cell that allows only Roll Position gets a one-item menu, while a
            // cell allowing none of the four falls through to the six generic items.
            if(caseClosePositionAdded)
                return;
            
            // The spread name read at the start is appended to each caption, e.g. "Buy: " followed
            // by the owner's SpreadName.
            Items.Add(CreateMenuItem("Buy: " + spreadCaption, null, RightClickMenuAction.Buy, true, false));
            Items.Add(CreateMenuItem("Sell: " + spreadCaption, null, RightClickMenuAction.Sell, true, false));
            Items.Add(CreateMenuItem("Analyze Buy: " + spreadCaption, null, RightClickMenuAction.AnalyzeBuy, true, true));
            Items.Add(CreateMenuItem("Analyze Sell: " + spreadCaption, null, RightClickMenuAction.AnalyzeSell, true, false));
            Items.Add(CreateMenuItem(Resources.CopySymbol, null, RightClickMenuAction.CopySymbol, true));

            Image imgHelp = ColorHelper.MakeTransparentByTopLeft(Resources.Help);
            Items.Add(CreateMenuItem(Resources.HELPF1, imgHelp, RightClickMenuAction.Help, true,true));
        }

        /// <summary>
        /// Instead of running the action here, the click is re-raised so the code that subscribed
        /// to this menu can act on the item's RightClickMenuAction.
        /// </summary>
        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            RaiseClickEvent(sender, e);
        }

    }
}
