/*
 * Adds a custom right-click menu and a column chooser to a DevExpress GridView. The constructor
 * turns off the built-in column menu and hooks MouseDown and GridMenuItemClick. A right-click
 * records the column under the cursor and shows GridViewColumnButtonMenu, and chosen items are
 * dispatched by their Tag string. Format Columns raises NeedValueChoices to get all and current
 * column items, shows them in a two-list form, and Apply turns the differences into OnRemoveColumn
 * and OnAddColumn events, bracketed by OnApply(true) and OnApply(false).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AnalyzerInterface;
using AnalyzerInterface.Utils;
using System.Collections.Generic;
using MessageBox = System.Windows.Forms.MessageBox;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using System.Diagnostics;
using System.Linq;
using DevExpress.Utils.Menu;
using OrderEntryControls;
using EvleLin.Utils;
namespace EvleLin {
	public class GridCustomization
    {
        /// <summary>
        /// Window message posted for Help, carrying HelpID as the wParam.
        /// </summary>
        private const int WM_RIGHTCLICK_HELP = 1026;
        private const string CollapseAllTag = "Collapse All";

        /// <summary>
        /// Both menu paths post Help messages to this handle, so the owner must set it.
        /// </summary>
        public nint AppWindowHandle;
        protected HelpConstants.ActivePanelEnum HelpID;
        public virtual void ShowControlSettingsMenu(Point pt, Control ctl)
        {
            var menu = new ControlSettingsMenu(this);
            menu.CreateItems();
            ((IDXDropDownControl)menu).Show(GlobalMenuManager.MenuManager, ctl, pt);
        }

        #region ControlSettingsMenuData

        /// <summary>
        /// Handles the settings menu from ShowControlSettingsMenu, matching
        /// GridViewColumnButtonMenu tag constants; items without a tag are ignored. Collapse All
        /// closes detail views before groups.
        /// </summary>
        public virtual void OnItemClick(object sender, EventArgs e)
        {
            DXMenuItem item = sender as DXMenuItem;
            if (item == null || item.Tag == null) return;
            if (item.Tag.ToString() == GridViewColumnButtonMenu.FormatColumnsTag)
                ProcessFormatColumns();
            else if (item.Tag.ToString() == GridViewColumnButtonMenu.BestFitTag)
                View.BestFitColumns();
            else if (item.Tag.ToString() == CollapseAllTag)
            {
                View.CollapseAllDetails();
                View.CollapseAllGroups();
            }
            else if (item.Tag.ToString() == GridViewColumnButtonMenu.HelpTag)
                NativeInterops.PostMessage(AppWindowHandle, WM_RIGHTCLICK_HELP, (IntPtr)(int)HelpID, IntPtr.Zero);
            else if (item.Tag.ToString() == GridViewColumnButtonMenu.ExportToExcel)
                ExportToExcel();
			else if (item.Tag.ToString() == GridViewColumnButtonMenu.CopyAllRowsTag)
				CopyAllRows();
        }
        #endregion

        protected GridView View;

		#region Events

        public event NeedValueChoicesEventHandler NeedValueChoices;
        public event OnApplyEventHandler OnApply;
        public event OnAddColumnEventHandler OnAddColumn;
        public event OnRemoveColumnEventHandler OnRemoveColumn;
        #endregion
		/// <summary>
		/// Column under the most recent right-click, set in DoShowMenu; it is null when the click
		/// missed a column, and Remove Indicator then does nothing.
		/// </summary>
		protected GridColumn _clickedCol;
		#region Event dispatchers
		/// <summary>
		/// The sender is the GridView, not this object.
		/// </summary>
		protected void FireAddColumn(OnColumnEventArgs e) {
			if(OnAddColumn != null)
				OnAddColumn(View,e);
		}
		protected void FireRemoveColumn(OnColumnEventArgs e) {
			if(OnRemoveColumn != null)
				OnRemoveColumn(View,e);
		}
		#endregion
		#region Constructors
		public GridCustomization(GridView v, HelpConstants.ActivePanelEnum helpID)
        {
            HelpID = helpID;
            View = v;
            View.OptionsMenu.EnableColumnMenu = false;
            View.MouseDown += new MouseEventHandler(view_MouseDown);
            View.GridMenuItemClick += new GridMenuItemClickEventHandler(view_GridMenuItemClick);
        }
		#endregion
        /// <summary>
        /// Unlike OnItemClick, this matches literal tag strings, and it uses the sender view for
        /// best-fit and header toggling.
        /// </summary>
        protected virtual void view_GridMenuItemClick(object sender, GridMenuItemClickEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.DXMenuItem == null || e.DXMenuItem.Tag == null) return;
            if (e.DXMenuItem.Tag.ToString() == "Format Columns")
            {
                ProcessFormatColumns();
            }
            else if (e.DXMenuItem.Tag.ToString() == "Remove Indicator")
            {
                ProcessRemoveColumn(sender, e);
            }else if(e.DXMenuItem.Tag.ToString() == "Best Fit (All Columns)")
            {
                view.BestFitColumns();
            }
            else if (e.DXMenuItem.Tag.ToString() == "Show Column Headers")
            {
                view.OptionsView.ShowColumnHeaders = !view.OptionsView.ShowColumnHeaders;
                // Invalidate forces a repaint so the header change shows at once.
                view.GridControl.Invalidate();
            }
            else if (e.DXMenuItem.Tag.ToString() == "Help")
            {
				NativeInterops.PostMessage(AppWindowHandle, WM_RIGHTCLICK_HELP, (IntPtr)(int)HelpID, IntPtr.Zero);
            } else if (e.DXMenuItem.Tag.ToString() == "Export To Excel")
                ExportToExcel();
            else if (e.DXMenuItem.Tag.ToString() == "Copy All Rows")
                CopyAllRows();
        }
		/// <summary>
		/// Expands every group so that SelectAll copies all data rows, then collapses and
		/// re-expands only the groups recorded beforehand. The finally block turns multi-select off
		/// and balances BeginUpdate even if the copy throws.
		/// </summary>
		protected void CopyAllRows() {
			try {
				View.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
				View.OptionsSelection.MultiSelect = true;
				View.GridControl.BeginUpdate();
				var expandedRows = GetAllExpandedRows();
				View.ExpandAllGroups();
				View.SelectAll();
				View.CopyToClipboard();
				View.ClearSelection();
				View.OptionsSelection.MultiSelect = false;
				View.CollapseAllGroups();
				for (int i = 0; i < expandedRows.Length; i++) {
					View.ExpandGroupRow(expandedRows[i]);
				}
			} finally {
				View.OptionsSelection.MultiSelect = false;
				View.GridControl.EndUpdate();    
			}
		}
        protected void ExportToExcel() {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Title = Properties.Resources.SelectLocationFileNameExport;
            dlg.Filter = "Microsoft Excel (*.xls)|*.xls";
            dlg.FilterIndex = 0;
            // Nothing is exported when the file is in use; after a successful export the file is
            // opened with its associated application.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                if (!Utilities.IsFileInUse(dlg.FileName))
                {
                    View.ExportToXls(dlg.FileName, new XlsExportOptions());
                    Process.Start(dlg.FileName);
                }
                else MessageBox.Show(Properties.Resources.CannotCreateFileMsg, Properties.Resources.CannotExport, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// With no subscriber, both arrays stay null; the dialog then shows empty lists and nothing
        /// is applied.
        /// </summary>
        protected void ProcessFormatColumns()
        {
            NeedValueChoicesEventArgs e = new NeedValueChoicesEventArgs();
            if (NeedValueChoices != null)
                NeedValueChoices(this, e);
            ShowDialog(e.AllValues, e.CurrentValues);
        }
		protected void ProcessRemoveColumn(object sender,GridMenuItemClickEventArgs e) {
			// The technique is null, so Caption falls back to the grid column's own caption.
			if(_clickedCol != null)
				FireRemoveColumn(new OnColumnEventArgs(new ColumnDataObject(_clickedCol.FieldName,_clickedCol.Caption,null)));
		}

        protected virtual void view_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.Button == MouseButtons.Right)
            {
                GridHitInfo hi = view.CalcHitInfo(new Point(e.X, e.Y));
                DoShowMenu(hi);
            }
        }
        protected virtual void DoShowMenu(GridHitInfo hi) {
            _clickedCol = hi.Column;
            var mnu = new GridViewColumnButtonMenu(View, hi.Column);
            mnu.Init(hi);
            mnu.Show(hi.HitPoint);
        }

        /// <summary>
        /// Group rows have negative handles, so this checks -1 down to -(RowCount-1): with RowCount
        /// 4 it checks -1, -2 and -3.
        /// </summary>
        protected virtual int[] GetAllExpandedRows() {
            var lst = new List<int>();
            for (int i = -1; i > -View.RowCount; i--) {
                if (View.GetRowExpanded(i))
                    lst.Add(i);
            }
            return lst.ToArray();
        }
        /// <summary>
        /// Items match by ToString. The left list holds all items not currently shown, and the
        /// right list holds the current items deduplicated in order: all [A,B,C] and current [B,B]
        /// give left [A,C] and right [B]. Changes apply only on OK with non-null current items, but
        /// captions are re-synced after any result.
        /// </summary>
        public virtual DialogResult ShowDialog(object[] allItems, object[] currentItems) {
            var f = new GridCustomizationForm();

            var left = new List<object>();
            var right = new List<object>();
            if (allItems is not null) {
                var currentItemsList = currentItems?.ToList() ?? new List<object>();
                foreach (var item in allItems)
                    if (!currentItemsList.Exists(o => o.ToString() == item.ToString()))
                        left.Add(item);
            }
            if (currentItems is not null) {
                foreach (var item in currentItems)
                    if (!right.Exists(o => o.ToString() == item.ToString()))
                        right.Add(item);
            }
            f.SetLeftList(left);
            f.SetRightList(right);
            var dr = f.ShowDialog(View.GridControl);
            if (dr == DialogResult.OK && currentItems != null)
                Apply(f.GetRightList(), new List<object>(currentItems));
            if (allItems is not null)
                EnsureColumnNamesCorrect(allItems);
            return dr;
        }

        private void EnsureColumnNamesCorrect(object[] allItems)
        {
            // Every item must be a ColumnDataObject or the cast throws. Grid columns are found by
            // field name and missing ones are skipped; the caption prefers the analysis
            // technique's caption.
            var cdos = allItems.Cast<ColumnDataObject>().ToArray();
            foreach (var o in cdos)
            {
                var col = View.Columns[o.FieldName];
                if (col is not null)
                    col.Caption = o.Caption;
            }
        }

        public virtual void Apply(List<object> lstNewItems, List<object> lstExistingItems)
        {
            View.BeginUpdate();
            if (OnApply != null) OnApply(this, true);
            try {
                // Items from the first call are raised as removals and items from the second as
                // additions, and all removals go out before any addition. OnApply(false) sits in
                // finally so listeners always see the end of the batch once the try starts.
                var mismatchup = lstExistingItems.OrderedMismatch(lstNewItems);
                var mismatchDown = lstNewItems.OrderedMismatch(lstExistingItems);

                foreach (var item in mismatchup) {
                    if (OnRemoveColumn != null)
                        OnRemoveColumn(View, new OnColumnEventArgs(item));
                }

                foreach (var item in mismatchDown) {
                    if (OnAddColumn != null)
                        OnAddColumn(View, new OnColumnEventArgs(item));
                }
            } finally {
                if (OnApply != null) OnApply(this, false);
                View.EndUpdate();
            }
            return;
        }
		/// <summary>
		/// Carries the affected column item: a ColumnDataObject from ProcessRemoveColumn, or an
		/// item from the dialog lists in Apply.
		/// </summary>
		public class OnColumnEventArgs:EventArgs
		{
			public object Item { get {return _item;}}

			public OnColumnEventArgs(object item)
			{
				_item = item;
			}

            private object _item;
		}
        /// <summary>
        /// Filled in by NeedValueChoices handlers; either array may be left null.
        /// </summary>
        public class NeedValueChoicesEventArgs:EventArgs
        {

            private object[] allValues;

            private object[] currentValues;

            public NeedValueChoicesEventArgs()
            {
            }

            public object[] AllValues
            {
                get
                {
                    return this.allValues;
                }
                set
                {
                    this.allValues = value;
                }
            }

            public object[] CurrentValues
            {
                get
                {
                    return this.currentValues;
                }
                set
                {
                    this.currentValues = value;
                }
            }


        }
        public delegate void NeedValueChoicesEventHandler(object sender, NeedValueChoicesEventArgs e);

		public delegate void OnAddColumnEventHandler(object sender,OnColumnEventArgs e);

        /// <summary>
        /// start is true before Apply raises column events and false after them.
        /// </summary>
        public delegate void OnApplyEventHandler(object sender, bool start);

		public delegate void OnRemoveColumnEventHandler(object sender,OnColumnEventArgs e);
	}
}
