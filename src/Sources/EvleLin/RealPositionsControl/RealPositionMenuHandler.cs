/*
 * Builds the right-click menus of the positions grid and routes their clicks to the
 * RealPositionsViewModel owner. DoShowMenu drops hits on the group panel and on group rows, then
 * ShowPopup chooses a column-header menu or a row action menu, while ShowHeaderPopup builds the
 * bulk-action menu. Each row menu item carries a RowInfo in its Tag, and the click handlers read
 * it back to forward the view and row handle to the owner. Column-header actions come in through
 * IColumnMenuHandler and act on the column in the hit info saved by the latest popup. Column
 * formatting, column-header and export actions put a caption string in the item Tag and pass it to
 * the inherited view_GridMenuItemClick.
 */
using System;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils.Menu;
using DevExpress.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using AnalyzerInterface;
using EvleLin.Properties;

namespace EvleLin.Controls.RealPositionsControl
{
	/// <summary>
	/// Connects grid menus to the view model and keeps the last hit info, because menu callbacks
	/// receive only the sender and would otherwise not know which column or row was clicked.
	/// </summary>
	public class RealPositionMenuHandler : GridCustomization, IColumnMenuHandler
	{
		protected readonly RealPositionsViewModel _owner;
		/// <summary>
		/// Written by DoShowMenu and then again by ShowPopup from the same point.
		/// ColumnEventHandler reads its Column, so a column action applies to the column under the
		/// most recent popup.
		/// </summary>
		protected GridHitInfo _hi;

		#region Public properties
		public RealPositionsViewModel Control
		{
			get
			{
				return _owner;
			}
		}
		#endregion

		#region Constructor
    public RealPositionMenuHandler(GridView v, RealPositionsViewModel owner, HelpConstants.ActivePanelEnum helpEnum)
      : base(v, helpEnum)
		{
			_owner = owner;
		}
		#endregion

		/// <summary>
		/// Saves the hit and the clicked column before filtering, so they are set even when no menu
		/// is shown. Group panel and group row hits return without a menu. Other hits go to
		/// ShowPopup, which recomputes the hit info from HitPoint.
		/// </summary>
		protected override void DoShowMenu(DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi)
		{
			_hi = hi;
			_clickedCol = hi.Column;

			if ((hi.HitTest == GridHitTest.GroupPanelColumn) || (hi.HitTest == GridHitTest.GroupPanel))
			{
				return;
			}
			
			if (hi.InGroupRow)
			{
				return;
			}

			ShowPopup(hi.View, hi.HitPoint);
		}

    #region Popups
	#region Show popups
		/// <summary>
		/// A column header hit with a real column gives the header menu, with this handler
		/// answering its column questions. A valid row handle gives the row action menu. Anything
		/// else, such as empty space with an invalid row handle, shows nothing. Init must run
		/// before Show so the menu is built from this hit.
		/// </summary>
		public virtual void ShowPopup(GridView view, Point pt)
		{
			_hi = view.CalcHitInfo(pt);
			GridViewMenu menu = null;

			if ((_hi.HitTest == GridHitTest.Column) && (_hi.Column != null))
			{
				menu = new GridViewColumnHeaderMenu(view, _hi.Column, this);
			}
			else if (view.IsValidRowHandle(_hi.RowHandle))
			{
        menu = new RealPositionActionMenu(this, view, _hi.RowHandle);
			}

			if (menu != null)
			{
				menu.Init(_hi);
				menu.Show(_hi.HitPoint);
			}
		}
	#region Show header popups
		/// <summary>
		/// Does not touch _hi, so a column action fired later still uses the hit saved by the last
		/// ShowPopup. The menu opens at the point that was passed in.
		/// </summary>
		public virtual void ShowHeaderPopup(GridView view, Point pt)
		{
			ViewMenu menu = new RealPositionListHeaderButtonMenu(this, view);
			GridHitInfo hi = view.CalcHitInfo(pt);
			menu.Init(hi);
			menu.Show(pt);
		}
	#endregion
		#endregion
    #endregion

		#region IColumnMenuHandler
		bool IColumnMenuHandler.ColumnHasEditableProperties(GridColumn col)
		{
			return _owner.ColumnHasEditableProperties(col);
		}

		/// <summary>
		/// Senders that are not DXMenuItem are ignored. The Tag is unboxed to ColumnMenuAction, so
		/// an item whose Tag holds anything else throws here. Replace does nothing, which matches
		/// CanReplaceColumn returning false.
		/// </summary>
		void IColumnMenuHandler.ColumnEventHandler(object sender, EventArgs e)
		{
			DXMenuItem menuItem = sender as DXMenuItem;
			if (menuItem == null)
			{
				return;
			}
			switch ((GridViewColumnHeaderMenu.ColumnMenuAction)(menuItem.Tag))
			{
				case GridViewColumnHeaderMenu.ColumnMenuAction.ColumnPropertiesTag:
					_owner.ShowColumnProperties(_hi.Column);
					break;

				case GridViewColumnHeaderMenu.ColumnMenuAction.RemoveColumnTag:
					_owner.RemoveColumn(_hi.Column);
					break;
				case GridViewColumnHeaderMenu.ColumnMenuAction.ReplaceColumnTag:
					break;
			}
		}

		/// <summary>
		/// A column can be removed only when it is listed in the customization form and may also be
		/// shown or hidden. If either option is off, removal is refused.
		/// </summary>
		bool IColumnMenuHandler.CanRemoveColumn(GridColumn col)
		{
      return ((col.OptionsColumn.ShowInCustomizationForm) && col.OptionsColumn.AllowShowHide);
		}

		bool IColumnMenuHandler.CanReplaceColumn(GridColumn col)
		{
			return false;
		}
		#endregion

    #region Menu actions
    /// <summary>
    /// Stored in a row menu item's Tag so the shared click handlers know which view and row the
    /// item was built for. In a leg menu the spread items get the parent view and its source row
    /// handle.
    /// </summary>
    public class RowInfo
    {
      public int RowHandle;
      public GridView View;

      public RowInfo(GridView view, int rowHandle)
      {
        RowHandle = rowHandle;
        View = view;
      }
    }

    /// <summary>
    /// Returns null when the sender is not a DXMenuItem or its Tag is not a RowInfo, for example a
    /// string Tag. Each row handler then does nothing.
    /// </summary>
    protected RowInfo GetItemInfo(object sender)
    {
      var menuItem = sender as DXMenuItem;

      if (menuItem == null)
      {
        return null;
      }

      return menuItem.Tag as RowInfo;
    }

    public void OnSplitClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.SplitLegRow(p.View, p.RowHandle);
      }
    }

    public void OnResetSpreadClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.ResetSpread(p.View, p.RowHandle);
      }
    }

    public void OnDeleteSpreadClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.DeleteSpread(p.View, p.RowHandle);
      }
    }

    public void OnDeleteLegClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.DeleteLegRow(p.View, p.RowHandle);
      }
    }

    public void OnCreateNewSpreadClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.CreateNewSpread(p.View, p.RowHandle);
      }
    }

    public void OnClosePositionClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.ClosePosition(p.View, p.RowHandle);
      }
    }

    public void OnRollPositionClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.RollPosition(p.View, p.RowHandle);
      }
    }

    /// <summary>
    /// The spread is unlocked before the close request is made, so ClosePosition runs on an
    /// unlocked spread. Both calls use the same view and row handle.
    /// </summary>
    public void OnUnLockAndClosePositionClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.LockSpread(p.View, p.RowHandle, false);
        _owner.ClosePosition(p.View, p.RowHandle);
      }
    }

    /// <summary>
    /// Same order as the unlock-and-close action: the unlock comes first, then the roll on the same
    /// row.
    /// </summary>
    public void OnUnLockAndRollPositionClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.LockSpread(p.View, p.RowHandle, false);
        _owner.RollPosition(p.View, p.RowHandle);
      }
    }

    public void OnLockSpreadClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.LockSpread(p.View, p.RowHandle, true);
      }
    }

    public void OnUnlockSpreadClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.LockSpread(p.View, p.RowHandle, false);
      }
    }

    public void OnMergeLegsClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.MergeCommonLegs(p.View, p.RowHandle);
      }
    }

    /// <summary>
    /// Bulk actions use the handler's View instead of a RowInfo, because the header menu's items
    /// are built without a Tag. Only the sender type is checked.
    /// </summary>
    public void OnResetAllSpreadsClick(object sender, System.EventArgs e)
    {
      var menuItem = sender as DXMenuItem;

      if (menuItem == null)
      {
        return;
      }

      _owner.ResetAllSpreads(View);
    }

    public void OnLockAllSpreadsClick(object sender, System.EventArgs e)
    {
      var menuItem = sender as DXMenuItem;

      if (menuItem == null)
      {
        return;
      }

      _owner.LockAllSpreads(View, true);
    }

    public void OnUnlockAllSpreadsClick(object sender, System.EventArgs e)
    {
      var menuItem = sender as DXMenuItem;

      if (menuItem == null)
      {
        return;
      }

      _owner.LockAllSpreads(View, false);
    }

    public void OnDeleteExpiredSpreadsClick(object sender, System.EventArgs e)
    {
    }

    public void OnDeleteFlatLegsClick(object sender, System.EventArgs e)
    {
      var menuItem = sender as DXMenuItem;

      if (menuItem == null)
      {
        return;
      }

      _owner.DeleteFlatLegs(View);
    }

    internal void OnExerciseLegClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.ExerciseLeg(p.View, p.RowHandle);
      }
    }

    public void OnAnalyzeCloseClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.AnalyzeClose(p.View, p.RowHandle);
      }
    }

    public void OnAnalyzeDuplicateClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.AnalyzeDuplicate(p.View, p.RowHandle);
      }
    }

    public void OnAnalyzeRollClick(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.AnalyzeRoll(p.View, p.RowHandle);
      }
    }
    #region Toolbar actions

    /// <summary>
    /// Overwrites the item's Tag with a caption string, replacing any RowInfo it had, and wraps the
    /// item in column-type menu event args. The inherited click handler then acts on that caption.
    /// </summary>
    public void OnFormatColumnsClick(object sender, System.EventArgs e)
    {
      var menuItem = sender as DXMenuItem;
      if (menuItem == null)
      {
        return;
      }
      menuItem.Tag = "Format Columns";
      var ev = new GridMenuItemClickEventArgs(null, null, null, SummaryItemType.Custom, string.Empty, GridMenuType.Column, menuItem);
      this.view_GridMenuItemClick(View, ev);
    }

    /// <summary>
    /// Same pattern as column formatting, with a different caption string in the Tag. The check
    /// item built for this action shows the view's current header setting.
    /// </summary>
    public void OnShowColumnHeadersClick(object sender, System.EventArgs e)
    {
      var menuItem = sender as DXMenuItem;
      if (menuItem == null)
      {
        return;
      }
      menuItem.Tag = "Show Column Headers";
      var ev = new GridMenuItemClickEventArgs(null, null, null, SummaryItemType.Custom, string.Empty, GridMenuType.Column, menuItem);
      this.view_GridMenuItemClick(View, ev);
    }
    /// <summary>
    /// Same pattern again, with an export caption in the Tag and the handler's own View as the
    /// sender.
    /// </summary>
    public void OnExportToExcelClick(object sender, System.EventArgs e)
    {
      var menuItem = sender as DXMenuItem;
      if (menuItem == null)
      {
        return;
      }
      menuItem.Tag = "Export To Excel";
      var ev = new GridMenuItemClickEventArgs(null, null, null, SummaryItemType.Custom, string.Empty, GridMenuType.Column, menuItem);
      this.view_GridMenuItemClick(View, ev);
    }
    #endregion

    internal void OnExercisePosition(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.ExercisePosition(p.View, p.RowHandle);
      }
    }

    internal void OnLoadChainClicked(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.LoadChain(p.View, p.RowHandle);
      }
    }

    internal void OnCopySymbolClicked(object sender, System.EventArgs e)
    {
      var p = GetItemInfo(sender);

      if (p != null)
      {
        _owner.CopySymbolToClipboard(p.View, p.RowHandle);
      }
    }

    #endregion

    /// <summary>
    /// Decides whether the exercise items are added to spread and leg menus at all, not just
    /// whether they are enabled.
    /// </summary>
    internal bool IsExerciseOptionEnabled
    {
        get { return _owner.IsExerciseOptionEnabled; }
    }
	}

  /// <summary>
  /// Builds the row action menu for one row handle. Spread rows get spread actions only. Leg rows
  /// get their parent spread's actions at the top level plus a Leg submenu.
  /// </summary>
  public class RealPositionActionMenu : GridViewMenu
  {
    private readonly RealPositionMenuHandler _owner;
    private readonly int _rowHandle;

    public RealPositionActionMenu(RealPositionMenuHandler owner, GridView view, int rowHandle)
      : base(view)
    {
      _owner = owner;
      _rowHandle = rowHandle;
    }

    /// <summary>
    /// Each item gets its own RowInfo with the given view and row, so items for the parent spread
    /// and for the leg can point at different views. When beginGroup is true, a separator is drawn
    /// above the item.
    /// </summary>
    private DXMenuItem AddMenuItem(DXSubMenuItem menu, GridView view, int RowHandle, string caption, EventHandler eh, Image image, bool enable, bool beginGroup = false)
    {
      var res = new DXMenuItem(caption, eh, image)
      {
        Tag = new RealPositionMenuHandler.RowInfo(view, RowHandle)
      };
      res.Enabled = enable;
      res.BeginGroup = beginGroup;
      menu.Items.Add(res);
      return res;
    }

    /// <summary>
    /// Builds a check item whose initial checked state comes from the check argument. Its Tag is
    /// built from the menu's own View property.
    /// </summary>
    private DXMenuItem AddCheckMenuItem(DXSubMenuItem menu, GridView view, int RowHandle, string caption, bool check, EventHandler eh, Image image, bool enable)
    {
      var res = new DXMenuCheckItem(caption, check, image, eh)
      {
        Tag = new RealPositionMenuHandler.RowInfo(View, RowHandle)
      };
      res.Enabled = enable;
      menu.Items.Add(res);
      return res;
    }

    /// <summary>
    /// The menu is rebuilt from scratch each time. The data row type picks the layout, and a row
    /// that is neither a leg nor a position leaves the menu empty.
    /// </summary>
    protected override void CreateItems()
    {
      Items.Clear();
      var row = View.GetDataRow(_rowHandle);

      if (row is PositionsControlDataSet.LegsRow)
      {
        CreateLegMenu(View, _rowHandle);
      }
      else if (row is PositionsControlDataSet.PositionsRow)
      {
        CreateSpreadMenu(View, _rowHandle);
      }
    }

    /// <summary>
    /// The leg lives in a detail view. The spread items are built from ParentView and
    /// SourceRowHandle, which point at the owning position row in the master view. The leg items
    /// then go into a separate Leg submenu added after them.
    /// </summary>
    protected virtual void CreateLegMenu(GridView view, int RowHandle)
    {
      var row = view.GetDataRow(RowHandle) as PositionsControlDataSet.LegsRow;

      if(row == null)
      {
        return;
      }

      var submenu = (DXSubMenuItem)this;
      AddSpreadMenuItems(submenu, view.ParentView as GridView, view.SourceRowHandle);
      submenu = new DXSubMenuItem("Leg");
      AddLegMenuItems(submenu, view, RowHandle);
      Items.Add(submenu);
    }

    protected virtual void CreateSpreadMenu(GridView view, int RowHandle)
    {
      AddSpreadMenuItems(this, view, RowHandle);
    }

    /// <summary>
    /// Locking switches the close and roll items to their unlock-first variants. Reset and delete
    /// are added only when allowed, so they are hidden rather than shown disabled. canTradeSpread
    /// is reused as the enable flag for each step.
    /// </summary>
    protected virtual void AddSpreadMenuItems(DXSubMenuItem menu, GridView view, int RowHandle)
    {
      var row = view.GetDataRow(RowHandle) as PositionsControlDataSet.PositionsRow;
      if (row == null)
      {
        return;
      }

      bool isLocked = row.Locked;
      bool canTradeSpread = _owner.Control.CanTradeSpread(view, row);

      if (isLocked)
      {
        AddMenuItem(menu, view, RowHandle, Resources.UnlockAndClosethisSpread,
          _owner.OnUnLockAndClosePositionClick, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.CloseOrder), canTradeSpread);
      }
      else
      {
        AddMenuItem(menu, view, RowHandle, Resources.ClosethisSpread,
          _owner.OnClosePositionClick, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.CloseOrder), canTradeSpread);
      }

      // Roll enablement is asked for separately from close, so a spread can be closable but not
      // rollable, or the other way round.
      canTradeSpread = _owner.Control.CanRollPosition(view, RowHandle);

      if (isLocked)
      {
        AddMenuItem(menu, view, RowHandle, Resources.UnlockAndRollthisSpread,
          _owner.OnUnLockAndRollPositionClick, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.Roll), canTradeSpread);
      }
      else
      {
        AddMenuItem(menu, view, RowHandle, Resources.RollthisSpread,
          _owner.OnRollPositionClick, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.Roll), canTradeSpread);
      }

      // A spread with no legs gets both analyze items disabled. Create New Spread stays enabled
      // either way.
      canTradeSpread = row.GetLegsRows().Count() > 0;

      AddMenuItem(menu, view, RowHandle, "Analyze Close", _owner.OnAnalyzeCloseClick, null, canTradeSpread, true);
      AddMenuItem(menu, view, RowHandle, "Analyze Duplicate", _owner.OnAnalyzeDuplicateClick, null, canTradeSpread);

      AddMenuItem(menu, view, RowHandle, Resources.CreateNewSpread, _owner.OnCreateNewSpreadClick, null, true, true);

      // Merging needs an unlocked spread with at least one leg. For example, a locked spread with
      // three legs gets the item disabled.
      canTradeSpread = (!row.Locked && (row.GetLegsRows().Count() > 0));

      AddMenuItem(menu, view, RowHandle, Resources.MergeCommonLegs, _owner.OnMergeLegsClick, null, canTradeSpread);

      if (isLocked)
      {
        AddMenuItem(menu, view, RowHandle, Resources.UnlockSpread, _owner.OnUnlockSpreadClick,
          AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.Unlocked), true);
      }
      else
      {
        AddMenuItem(menu, view, RowHandle, Resources.LockSpread, _owner.OnLockSpreadClick,
          AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.Locked), true);
      }

      // The exercise flag is asked for only when the option is on, so CanExercisePosition is not
      // called otherwise.
      if (_owner.IsExerciseOptionEnabled)
      {
          canTradeSpread = _owner.Control.CanExercisePosition(view, RowHandle);
          AddMenuItem(menu, view, RowHandle, Resources.ExercisePosition, _owner.OnExercisePosition, null, canTradeSpread);
      }

      canTradeSpread = _owner.Control.CanResetSpread(view, RowHandle);

      if (canTradeSpread)
      {
        AddMenuItem(menu, view, RowHandle, Resources.ResetSpread, _owner.OnResetSpreadClick, null, canTradeSpread);
      }

      canTradeSpread = _owner.Control.CanDeleteSpread(view, RowHandle);

      if (canTradeSpread)
      {
        AddMenuItem(menu, view, RowHandle, Resources.DeleteSpread,
          _owner.OnDeleteSpreadClick, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.Delete), canTradeSpread);
      }

      // Load Chain and Copy Symbol start a new group and need at least one leg, just like the
      // analyze items.
      canTradeSpread = row.GetLegsRows().Count() > 0;

      AddMenuItem(menu, view, RowHandle, Resources.LoadChain, _owner.OnLoadChainClicked, null, canTradeSpread, true);

      AddMenuItem(menu, view, RowHandle, "Copy Symbol", _owner.OnCopySymbolClicked, null, canTradeSpread);
    }

    protected virtual void AddLegMenuItems(DXSubMenuItem menu, GridView view, int RowHandle)
    {
      var row = view.GetDataRow(RowHandle) as PositionsControlDataSet.LegsRow;
      if (row == null)
      {
        return;
      }

      bool isLocked = row.PositionsRow.Locked;
      // Split needs an unlocked spread and an absolute quantity above one. A QTY of -3 gives 3 and
      // is enabled, while 1 or -1 is disabled.
      bool enabled = (!isLocked && (Math.Abs(row.QTY) > 1));

      AddMenuItem(menu, view, RowHandle, Resources.SplitString, _owner.OnSplitClick, null, enabled);

      // Remove Leg is added only when it is enabled, so a locked spread or a leg the owner refuses
      // never shows it.
      enabled = (!isLocked && _owner.Control.CanDeleteLeg(view, RowHandle));

      if (enabled)
      {
        AddMenuItem(menu, view, RowHandle, Resources.RemoveLeg,
          _owner.OnDeleteLegClick, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.Delete), enabled);
      }

      enabled = (!isLocked && _owner.Control.CanTradeLeg(view, RowHandle));
      // Close and roll for a leg reuse the spread handlers, passing the leg's detail view and row
      // handle, so the owner tells legs from spreads by the row it is given.
      AddMenuItem(menu, view, RowHandle, Resources.CloseLeg,
        _owner.OnClosePositionClick, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.CloseOrder), enabled);

      enabled = (!isLocked && _owner.Control.CanRollPosition(view, RowHandle));
      AddMenuItem(menu, view, RowHandle, Resources.RollLeg,
        _owner.OnRollPositionClick, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.Roll), enabled);

      if (_owner.IsExerciseOptionEnabled)
      {
        // Exercise is enabled only on the leg's expiration day, comparing dates on the local
        // clock. A null expiration disables it.
        enabled = (!isLocked && ((!row.IsEXPIRATIONNull() && (row.EXPIRATION.Date == DateTime.Now.Date))));
        AddMenuItem(menu, view, RowHandle, Resources.ExerciseLeg, _owner.OnExerciseLegClick, null, enabled);
      }

      // A locked leg offers to unlock its whole spread. It calls the spread unlock handler with
      // the leg's own view and row handle.
      if (isLocked)
      {
          AddMenuItem(menu, view, RowHandle, Resources.UnlockEntireSpread, _owner.OnUnlockSpreadClick,
              AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.Unlocked), true);
      }

      AddMenuItem(menu, view, RowHandle, Resources.FormatColumns,
          _owner.OnFormatColumnsClick, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Resources.Columns), true, true);
      // The checkbox shows the view's current column-header setting when the menu is built.
      AddCheckMenuItem(menu, view, RowHandle, Resources.ShowColumnHeaders, view.OptionsView.ShowColumnHeaders,
        _owner.OnShowColumnHeadersClick, null, true);
    }
  }

  /// <summary>
  /// The bulk menu has untagged items, so its handlers act on the handler's View rather than on one
  /// row.
  /// </summary>
  public class RealPositionListHeaderButtonMenu : GridViewMenu
  {
    private readonly RealPositionMenuHandler _handler;

    public RealPositionListHeaderButtonMenu(RealPositionMenuHandler owner, GridView view)
      : base(view)
    {
      _handler = owner;
    }

    private void AddMenuItem(string caption, EventHandler eh, Image image, bool enable)
    {
      var res = new DXMenuItem(caption, eh, image);
      res.Enabled = enable;
      Items.Add(res);
    }

    protected override void CreateItems()
    {
      Items.Clear();

      // Reset All is enabled only when the owner counts at least one visible spread. The lock,
      // unlock and flat-leg removal items are always enabled.
      bool visileSpreadsCount = (_handler.Control.VisileSpreadsCount(View) > 0);

      AddMenuItem(Resources.ResetAllSpreads,
        _handler.OnResetAllSpreadsClick, null, visileSpreadsCount);
      AddMenuItem(Resources.LockAllSpreads,
        _handler.OnLockAllSpreadsClick, null, true);
      AddMenuItem(Resources.UnlockAllSpreads,
        _handler.OnUnlockAllSpreadsClick, null, true);
      AddMenuItem(Resources.RemoveFlatLegs,
        _handler.OnDeleteFlatLegsClick, null, true);
    }
  }
}
