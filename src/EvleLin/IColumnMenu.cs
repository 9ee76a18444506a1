using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace EvleLin
{
    public interface IColumnMenuHandler
    {
        /// <summary>
        /// Check to see of the column has any editable properties or represents a primary key
        /// in an editable table.
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        bool ColumnHasEditableProperties(GridColumn col);

        /// <summary>
        /// Check to see it a column can be removed
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        bool CanRemoveColumn(GridColumn col);

        /// <summary>
        /// Check to see if a column can be replaced
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        bool CanReplaceColumn(GridColumn col);

        /// <summary>
        /// Perform the desired action on the column.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ColumnEventHandler(object sender, EventArgs e);

    }
}
