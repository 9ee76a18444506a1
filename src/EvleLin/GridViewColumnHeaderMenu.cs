/*
 * Builds the context menu for one grid column header, offering Remove, Replace and Properties
 * entries only when the owner reports each as allowed for that column. All entries share the
 * owner's single click callback, which can tell them apart by the enum value stored in each item's
 * Tag.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils.Menu;

namespace EvleLin
{
    public class GridViewColumnHeaderMenu : GridViewMenu
    {
        public enum ColumnMenuAction
        {
            ColumnPropertiesTag, RemoveColumnTag, ReplaceColumnTag
        }
        private IColumnMenuHandler _owner;
        protected GridColumn _col;
        
        public GridViewColumnHeaderMenu(GridView view, GridColumn col, IColumnMenuHandler owner)
            : base(view)
        {
            _col = col;
            _owner = owner;
        }
        
        protected override void CreateItems()
        {
            // Starts from an empty list, so the menu holds only the entries added below; if all
            // three checks fail, the menu stays empty.
            Items.Clear();
            if(_owner.CanRemoveColumn(_col))
            {
                Items.Add(new DXMenuItem("Remove Column", _owner.ColumnEventHandler, null) { Tag = ColumnMenuAction.RemoveColumnTag, Enabled = true, BeginGroup = false });
            }
            if (_owner.CanReplaceColumn(_col))
            {
                Items.Add(new DXMenuItem("Replace Column", _owner.ColumnEventHandler, null) { Tag = ColumnMenuAction.ReplaceColumnTag, Enabled = true, BeginGroup = false });
            }
            if(_owner.ColumnHasEditableProperties(_col))
            {
                Items.Add(new DXMenuItem("Column Properties", _owner.ColumnEventHandler, null) { Tag = ColumnMenuAction.ColumnPropertiesTag, Enabled = true, BeginGroup = false });
            }
        }
    }
}
