/*
 * Builds the order list column header menu. It offers format, an optional remove, sort, group,
 * group-box toggle, best fit and help, each tagged with a constant so the click handler can
 * identify it. Enabled states follow the column's options, and the group and group-box captions
 * flip with the current state.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Menu;
using DevExpress.Utils;
using DevExpress.XtraGrid.Menu;

namespace EvleLin
{
    public class OrderListMenu : GridViewMenu
    {
        /// <summary>
        /// The column the menu was opened for; enabled states and several captions are read from
        /// it.
        /// </summary>
        private readonly GridColumn _column;

        /// <summary>
        /// Tag constants that the click handling compares against an item's tag to pick the action.
        /// </summary>
        internal const string HelpTag = "Help";
        internal const string RemoveIndicatorTag = "Remove Indicator";
        internal const string FormatColumnsTag = "Format Columns";
        internal const string ClearSortTag = "Clear Sort";
        internal const string BestFitTag = "Best Fit (All Columns)";
        internal const string SortAscendingTag = "Sort Ascending";
        internal const string SortDescendingTag = "Sort Descending";
        internal const string GroupOptionTag = "Group Option";
        internal const string GroupByBoxOptionTag = "Group By Box Option";

        public OrderListMenu(OrderListControl owner, GridView view, GridColumn c, int rowHandle) : base(view)
        {
            _column = c;
        }
        protected override void CreateItems()
        {
            Items.Clear();
            Items.Add(CreateMenuItem(Properties.Resources.FormatColumns, GridMenuImages.Column.Images[5], FormatColumnsTag, true));
            if (CanShowRemoveOption())
                Items.Add(CreateMenuItem(string.Format(Properties.Resources.remove, _column.Caption), null, RemoveIndicatorTag, true));
            // Sorting stays enabled unless AllowSort is explicitly False, so Default also counts
            // as allowed.
            var sort = _column.OptionsColumn.AllowSort != DevExpress.Utils.DefaultBoolean.False;
            // The extra true argument on some items starts a new separator group.
            Items.Add(CreateMenuItem(Properties.Resources.SortAsc, GridMenuImages.Column.Images[1], SortAscendingTag, sort, true));
            Items.Add(CreateMenuItem(Properties.Resources.SortDsc, GridMenuImages.Column.Images[2], SortDescendingTag, sort));
            Items.Add(CreateMenuItem(Properties.Resources.ClearShort, null, ClearSortTag, sort));
            // A GroupIndex of -1 means the column is not grouped. A grouped column offers UnGroup,
            // and an ungrouped one offers "group by" with its caption.
            bool groupItem = _column.GroupIndex != -1;
            string newText = groupItem ? Properties.Resources.UnGroup : string.Format(Properties.Resources.GrpBy, _column.Caption);
            // Grouping is allowed when AllowGroup is True or Default, and disabled only when it is
            // False.
            var glupe = _column.OptionsColumn.AllowGroup == DevExpress.Utils.DefaultBoolean.True || _column.OptionsColumn.AllowGroup == DevExpress.Utils.DefaultBoolean.Default;
            Items.Add(CreateMenuItem(newText, GridMenuImages.Column.Images[3], GroupOptionTag, glupe, true));
            // The caption offers the opposite of the group panel's current visibility.
            string newText2 = View.OptionsView.ShowGroupPanel ? Properties.Resources.HideGrpBox : Properties.Resources.ShowGrpBox;
            Items.Add(CreateMenuItem(newText2, GridMenuImages.Column.Images[4], GroupByBoxOptionTag, true));

            Items.Add(CreateMenuItem(Properties.Resources.BestFit, null, BestFitTag, true, true));
            Items.Add(CreateMenuItem(Properties.Resources.HELPF1, null, HelpTag, true, true));
        }

        /// <summary>
        /// Remove is offered only for columns the user is allowed to show or hide.
        /// </summary>
        protected bool CanShowRemoveOption()
        {
            return _column.OptionsColumn.AllowShowHide;
        }
        protected override void OnMenuItemClick(object sender, System.EventArgs e)
        {
            RaiseClickEvent(sender, e);
        }
    }
}
