/*
 * Builds the context menu for a grid column's header button. CreateItems fills the list in a fixed
 * order, adding the remove option only when the column allows it and the copy and export options
 * only when the view has rows. Clicks are passed on to subscribers, who identify each item by its
 * tag.
 */
using System;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using System.Drawing;
using AnalyzerInterface;
using EvleLin.Utils;

namespace EvleLin {
	public class GridViewColumnButtonMenu: GridViewMenu {
        #region Consts
        /// <summary>
        /// Each item is identified by one of these tags; its visible caption comes from resources
        /// and can differ from these strings.
        /// </summary>
        internal const string FormatColumnsTag = "Format Columns";
        internal const string RemoveIndicatorTag = "Remove Indicator";
        internal const string BestFitTag = "Best Fit (All Columns)";
        internal const string ShowColumnHeadersTag = "Show Column Headers";
        internal const string HelpTag = "Help";
        internal const string ExportToExcel = "Export To Excel";
		internal const string CopyAllRowsTag = "Copy All Rows";

		#endregion
		protected GridColumn _col;

		public GridViewColumnButtonMenu(GridView view, GridColumn col) : base(view){ _col = col; }

		protected override void CreateItems() {
			// Clearing first means each build starts from an empty list.
			this.Items.Clear();
			#region Format Columns
			this.Items.Add(CreateMenuItem(Properties.Resources.FormatColumns, EvleLin.Properties.Resources.Columns.MakeTransparentByTopLeft(), FormatColumnsTag, true));
			#endregion
			#region Remove Column
            if (CanShowRemoveOption())
                this.Items.Add(CreateMenuItem(string.Format(Properties.Resources.remove,_col.Caption), null, RemoveIndicatorTag, true));
			#endregion
			#region Best fit
            Items.Add(CreateMenuItem(EvleLin.Properties.Resources.BestFit, null, BestFitTag, true, true));
			#endregion
			#region Show Column Headers
            // The check state is read from the view when the menu is built, so it shows whether
            // headers are visible at that moment.
            Items.Add(CreateMenuCheckItem(Properties.Resources.ShowColumnHeaders, View.OptionsView.ShowColumnHeaders, null, ShowColumnHeadersTag, true));
			#endregion
			#region Export To Excel
			// With zero rows, neither copy nor export appears.
			if (View.RowCount > 0) {
				this.Items.Add(CreateMenuItem(Properties.Resources.CopyAllRows, null, CopyAllRowsTag, true));
				this.Items.Add(CreateMenuItem(EvleLin.Properties.Resources.ExportToExcel, null, ExportToExcel, true, true));
			}
			#endregion
			#region HELP
			Image im = Properties.Resources.Help.MakeTransparentByTopLeft();
			this.Items.Add(CreateMenuItem(Properties.Resources.HELPF1, im, HelpTag, true, true));
			#endregion
		}

        protected virtual bool CanShowRemoveOption()
        {
            if (_col == null) return false;
            // A GroupIndex of -1 means the column is not grouped; a grouped column never offers
            // removal.
            if (_col.GroupIndex != -1) return false;
            return _col.OptionsColumn.AllowShowHide;
        }
        protected virtual bool CanShowGroupByOption()
        {
            if (_col == null) return false;
            // AllowGroup is tri-state: True and Default both count as allowed, and only an
            // explicit False blocks grouping.
            return _col.OptionsColumn.AllowGroup != DevExpress.Utils.DefaultBoolean.False;
        }
        protected virtual bool CanShowSortOption()
        {
            if (_col == null) return false;
            return _col.OptionsColumn.AllowSort != DevExpress.Utils.DefaultBoolean.False;
        }

		protected override void OnMenuItemClick(object sender, EventArgs e) {
			// The base handling is not called, so each click goes only to RaiseClickEvent
			// subscribers.
			RaiseClickEvent(sender, e);
		}
	}
}
