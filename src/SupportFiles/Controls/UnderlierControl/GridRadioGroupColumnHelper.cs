/*
 * Makes one check-box column of a DevExpress grid view act like a radio group, so at most one row
 * shows as checked. The column's value lives in this helper rather than the data source. The
 * view's unbound-data event reads a cell as whether its row is the stored handle, and a write
 * moves or clears that handle. Each check-box edit is posted at once. Changing the handle unchecks
 * the previous row and raises SelectedRowChanged with the view as sender.
 */
using System;
using DevExpress.XtraGrid.Columns;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace EvleLin.Controls.UnderlierControl
{
    public class GridRadioGroupColumnHelper
    {
        #region Declarations
        private GridView _GridView;
        private string _radioGroupColumn = "";
        /// <summary>
        /// -1 means no row is checked.
        /// </summary>
        private int _checkedRowHandle = -1;
        #endregion
        #region Event Handlers
        public event EventHandler SelectedRowChanged;
        #endregion
        #region Methods
        public GridColumn GetRadioGroupColumn()
        {
            return _GridView.Columns.ColumnByName(_radioGroupColumn);
        }

        private void SetRowChecked(int rowHandle, bool value)
        {
            _GridView.SetRowCellValue(rowHandle, GetRadioGroupColumn(), value);
        }

        #endregion
        #region Properties
        public int CheckedRowHandle
        {
            get
            {
                return _checkedRowHandle;
            }
            set
            {
                // Assigning the current handle again does nothing and raises no event.
                if (_checkedRowHandle != value)
                {
                    int oldValue = _checkedRowHandle;
                    _checkedRowHandle = value;
                    // The old row's false value goes back through the unbound-data handler, but
                    // that row no longer matches the stored handle and false is not true, so no
                    // further change follows.
                    SetRowChecked(oldValue, false);
                    OnSelectedRowChanged(oldValue, value);
                }
            }
        }
        #endregion
        #region Lifecycle
        public GridRadioGroupColumnHelper(GridView gridView, string colName)
            : base()
        {
            this._GridView = gridView;
            try
            {
                _GridView.BeginUpdate();
                InitGridView();
                // The name must be set before GetRadioGroupColumn, which looks the column up by
                // it.
                this._radioGroupColumn = colName;
                RepositoryItemCheckEdit edit = GetRadioGroupColumn().ColumnEdit as RepositoryItemCheckEdit;
                if (edit != null)
                {

                    edit.EditValueChanged += new EventHandler(RadioRepositoryItem_EditValueChanged);

                }
                else
                {
                    // The unbound-data handler is already attached at this point, and the finally
                    // block still ends the update.
                    throw new Exception("Editor Must be of type RepositoryItemCheckEdit");
                }

            }
            finally
            {
                _GridView.EndUpdate();
            }

        }
        #endregion
        private void InitGridView()
        {
            _GridView.CustomUnboundColumnData += _GridView_CustomUnboundColumnData;

        }

        private void _GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.Name == _radioGroupColumn)
            {
                int rowHandle = _GridView.GetRowHandle(e.ListSourceRowIndex);
                if (!_GridView.IsValidRowHandle(rowHandle))
                    return;
                if (e.IsGetData)
                {
                    // The cell is computed on every read, so the checked state comes only from the
                    // stored handle.
                    e.Value = rowHandle == this.CheckedRowHandle;
                }
                else if (e.IsSetData)
                {
                    if (CheckedRowHandle == rowHandle)
                    {
                        // Unchecking the checked row clears the selection. Example: row 3 checked,
                        // false written to row 3 gives -1, while false written to row 5 changes
                        // nothing.
                        CheckedRowHandle = e.Value.Equals(true) ? rowHandle : -1;
                    }
                    else if (e.Value.Equals(true))
                    {
                        CheckedRowHandle = rowHandle;
                    }
                }

            }
        }
        private void RadioRepositoryItem_EditValueChanged(object sender, EventArgs e)
        {
            // Posting pushes the check-box value into the cell right away, so the set-data branch
            // runs on the click itself.
            _GridView.PostEditor();
        }
        private void OnSelectedRowChanged(int oldValue, int newValue)
        {
            RaiseSelectedRowChanged();
        }
        /// <summary>
        /// Virtual so a subclass can change how the notification is raised.
        /// </summary>
        protected virtual void RaiseSelectedRowChanged()
        {
            if (SelectedRowChanged != null)
                SelectedRowChanged(_GridView, EventArgs.Empty);
        }

    }
}
