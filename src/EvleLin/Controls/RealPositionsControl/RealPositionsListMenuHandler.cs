/*
 * Context-menu handler for the main positions grid, turning menu clicks into calls on the owning
 * RealPositionsListControl. DoShowMenu ignores row and row-indicator hits and negative row
 * handles, and otherwise shows a RealPositionActionMenu for the clicked row. ShowHeaderPopup shows
 * the header button menu, which is not tied to a row. The On... methods take the sender and
 * EventArgs of a menu item click. Per-row handlers read a RealPositionActionMenu.RowInfo from the
 * item's Tag and forward its view and row handle to the control. Whole-list handlers only check
 * that the sender is a DXMenuItem. Any other sender or Tag is ignored without error.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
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
    public class RealPositionActionMenuHandler : GridCustomization
    {
        /// <summary>
        /// Owning list control. Every action handler below forwards to it, and the handler keeps no
        /// position state of its own.
        /// </summary>
        private readonly RealPositionsListControl _control;

        public RealPositionsListControl Control => _control;

        public RealPositionActionMenuHandler(GridView v, RealPositionsListControl owner): base(v, HelpConstants.ActivePanelEnum.ActivePortfolioOrders)
		{
            _control = owner;
		}

        protected override void DoShowMenu(GridHitInfo hi)
        {
            if (hi.HitTest == GridHitTest.RowIndicator || hi.HitTest == GridHitTest.Row)
            {
                return; // default is row selection, do not show menu
            }

            // Negative handles, such as group rows, get no action menu. Only real data rows reach
            // ShowPopup.
            if (hi.RowHandle < 0) return;

            // The menu is shown first, and the column is recorded in the inherited field
            // afterwards.
            ShowPopup(view, hi.HitPoint, hi.RowHandle);

            _clickedCol = hi.Column;
        }

        /// <summary>
        /// Public so a popup can be opened for any point and row. The hit info is recalculated from
        /// the point rather than taken from a caller's GridHitInfo.
        /// </summary>
        public void ShowPopup(GridView view, Point pt, int rowHandle)
        {
            ViewMenu go = new RealPositionActionMenu(this, view, rowHandle);
            GridHitInfo hi = view.CalcHitInfo(pt);

            go.Init(hi);
            go.Show(pt);
        }

        /// <summary>
        /// Header counterpart of ShowPopup. The menu is built from this handler and the view only,
        /// with no row handle.
        /// </summary>
        public void ShowHeaderPopup(GridView view, Point pt)
        {
            var go = new RealPositionListHeaderButtonMenu(this, view);
            var hi = view.CalcHitInfo(pt);

            go.Init(hi);
            go.Show(pt);
        }

        /// <summary>
        /// This override does not call the base method, so base menu-item handling does not run for
        /// clicks routed here.
        /// </summary>
        protected override void view_GridMenuItemClick(object sender, GridMenuItemClickEventArgs e)
        {
            if (e.DXMenuItem != null)
            {
                var tag = e.DXMenuItem.Tag;
            }
        }

        /// <summary>
        /// Pattern shared by the per-row handlers. The sender must be a DXMenuItem whose Tag is a
        /// RowInfo, and the View and RowHandle in that RowInfo are passed to the control unchanged.
        /// If either check fails, nothing happens.
        /// </summary>
        public void OnSplitClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.SplitLegRow(ri.View, ri.RowHandle);
                }
            }
        }

        public void OnResetSpreadClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.ResetSpread(ri.View, ri.RowHandle);
                }
            }
        }

        public void OnDeleteSpreadClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.DeleteSpread(ri.View, ri.RowHandle);
                }
            }
        }

        public void OnDeleteLegClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.DeleteLegRow(ri.View, ri.RowHandle);
                }
            }
        }

        public void OnCreateNewSpreadClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.CreateNewSpread(ri.View, ri.RowHandle);
                }
            }
        }


        public void OnClosePositionClick(object sender, EventArgs e
            )
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.ClosePosition(ri.View, ri.RowHandle);
                }
            }
        }

        public void OnRollPositionClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.RollPosition(ri.View, ri.RowHandle);
                }
            }
        }

        /// <summary>
        /// Makes two calls on the same row in order: LockSpread with false, then ClosePosition. The
        /// false argument is what unlocks, as in OnUnlockSpreadClick.
        /// </summary>
        public void OnUnLockAndClosePositionClick(object sender, EventArgs e
            )
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.LockSpread(ri.View, ri.RowHandle, false);
                    _control.ClosePosition(ri.View, ri.RowHandle);
                }
            }
        }

        /// <summary>
        /// Same sequence as the unlock-and-close handler: LockSpread with false first, then
        /// RollPosition on the same view and row.
        /// </summary>
        public void OnUnLockAndRollPositionClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.LockSpread(ri.View, ri.RowHandle, false);
                    _control.RollPosition(ri.View, ri.RowHandle);
                }
            }
        }

        /// <summary>
        /// The Boolean selects the direction, with true to lock and false to unlock. The unlock
        /// handler below passes false.
        /// </summary>
        public void OnLockSpreadClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.LockSpread(ri.View, ri.RowHandle, true);
                }
            }
        }

        public void OnUnlockSpreadClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                   _control.LockSpread(ri.View, ri.RowHandle, false);
                }
            }
        }

        public void OnMergeLegsClick(object sender, EventArgs e)
        {

            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.MergeCommonLegs(ri.View, ri.RowHandle);
                }
            }
        }
		
		/// <summary>
		/// Whole-list action, so the Tag is never read and only the sender's type is checked. The
		/// control method called is ResetAllSpreads.
		/// </summary>
		public void OnDeleteAllSpreadsClick(object sender, EventArgs e)
        {
            DXMenuItem m = sender as DXMenuItem;
            if (m == null)  return;
            _control.ResetAllSpreads();
        }

        /// <summary>
        /// The true here and the false in the next handler select lock or unlock for all spreads in
        /// one call.
        /// </summary>
        public void OnLockAllSpreadsClick(object sender, EventArgs e)
        {
            DXMenuItem m = sender as DXMenuItem;
            if (m == null) return;
            _control.LockAllSpreads(true);
        }

        public void OnUnlockAllSpreadsClick(object sender, EventArgs e)
        {
            DXMenuItem m = sender as DXMenuItem;
            if (m == null) return;
            _control.LockAllSpreads(false);
        }

        public void OnDeleteExpiredSpreadsClick(object sender, EventArgs e)
        {
            DXMenuItem m = sender as DXMenuItem;
            if (m == null) return;
            _control.DeleteExpiredSpreads();
        }

        public void OnDeleteFlatLegsClick(object sender, EventArgs e)
        {
            DXMenuItem m = sender as DXMenuItem;
            if (m == null) return;
             _control.DeleteFlatLegs();
        }

        /// <summary>
        /// Acts on one leg row. OnExercisePosition further down calls ExercisePosition for the
        /// row's position instead.
        /// </summary>
        internal void OnExerciseLegClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.ExerciseLeg(ri.View, ri.RowHandle);
                }
            }
        }

        public void OnAnalyzeCloseClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.AnalyzeClose(ri.View, ri.RowHandle);
                }
            }
        }

        public void OnAnalyzeDuplicateClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.AnalyzeDuplicate(ri.View, ri.RowHandle);
                }
            }
        }

        public void OnAnalyzeRollClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.AnalyzeRoll(ri.View, ri.RowHandle);
                }
            }
        }

        internal void OnExercisePosition(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.ExercisePosition(ri.View, ri.RowHandle);
                }
            }
        }

        /// <summary>
        /// Passes the row to LoadChain using the same RowInfo path as the other per-row handlers.
        /// </summary>
        internal void OnLoadChainClicked(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.LoadChain(ri.View, ri.RowHandle);
                }
            }

        }

        /// <summary>
        /// Row-based copy through RowInfo. The leg handler reaches the same control method through
        /// the view under its saved hit point.
        /// </summary>
        internal void OnCopySymbolClicked(object sender, EventArgs e)
        {
            if (sender is DXMenuItem m)
            {
                if (m.Tag is RealPositionActionMenu.RowInfo ri)
                {
                    _control.CopySymbolToClipboard(ri.View, ri.RowHandle);
                }
            }
        }

        /// <summary>
        /// Passes the control's flag through so holders of this handler can read it without a
        /// reference to the control.
        /// </summary>
        internal bool IsExerciseOptionEnabled => _control.IsExerciseOptionEnabled;
    }
}
