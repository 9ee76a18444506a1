/*
 * Shows a three-state check box in one grid column header that sums up a bool field over the
 * view's rows, and sets that field in every row when the header is clicked. _selected holds the
 * shown state: it is recomputed when the row count changes or when the field changes in the
 * DataTable, and it is set directly after a click. bDisableEvent keeps the column-change handler
 * from rescanning while SetAll writes row by row, and BeginSelection and EndSelection bracket that
 * write.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace EvleLin.Utils
{

    public class GridCheckMarkHeader
    {
        public bool Visible
        {
            get
            {
                return bCheckMarkVisible;
            }
            set
            {
                bCheckMarkVisible = value;
                // Repaints just this header so the change shows at once.
                _view.InvalidateColumnHeader(_checkMarkColumn);
            }
        }

        public delegate void SelectionEventHandler(bool select);
        public event SelectionEventHandler BeginSelection;
        public event SelectionEventHandler EndSelection;

        private DevExpress.XtraGrid.Views.Grid.GridView _view;
        private DevExpress.XtraGrid.Columns.GridColumn _checkMarkColumn;
        private RepositoryItemCheckEdit edit;
        private DataColumn _checkDataColumn;
        private bool? _selected = false;
        private bool bCheckMarkVisible = true;

        private bool bDisableEvent = false;

        public GridCheckMarkHeader(DevExpress.XtraGrid.Columns.GridColumn checkMarkColumn, DataColumn checkDataColumn)
        {
            _view = checkMarkColumn.View as GridView;
            _checkMarkColumn = checkMarkColumn;
            _checkDataColumn = checkDataColumn;

            Attach(_view);
        }

        protected virtual void Attach(GridView view)
        {
            if (view == null)
                return;

            view.BeginUpdate();
            try
            {
                // Creates a new check edit item that takes the grid's look and feel; it is passed
                // to DrawCheckBox when the header is painted.
                edit = view.GridControl.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                edit.LookAndFeel.Assign(view.GridControl.LookAndFeel);
                view.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(view_CustomDrawColumnHeader);
                view.Click += new EventHandler(view_Click);
                view.RowCountChanged += new EventHandler(view_RowCountChanged);
                // Table_ColumnChanged watches _checkDataColumn, while SetAll and GetSelectionState
                // use the grid column's FieldName, so both must name the same field.
                _checkDataColumn.Table.ColumnChanged += new DataColumnChangeEventHandler(Table_ColumnChanged);
            }
            finally
            {
                view.EndUpdate();
            }
        }

        private void view_RowCountChanged(object sender, EventArgs e)
        {
            _selected = GetSelectionState();
            _view.InvalidateColumnHeader(_checkMarkColumn);
        }

        private void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column != _checkDataColumn)
                return;

            if (bDisableEvent)
                return;

            bDisableEvent = true;
            _selected = GetSelectionState();
            _view.InvalidateColumnHeader(_checkMarkColumn);
            bDisableEvent = false;
        }

        private void view_Click(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo info;
	        // Click carries no location, so the current mouse position is turned into grid client
	        // coordinates for the hit test.
	        Point pt = view.GridControl.PointToClient(Control.MousePosition);
            info = view.CalcHitInfo(pt);
            if (info.InColumn && info.Column == _checkMarkColumn)
            {
                // A mixed (null) or all-false state turns every row on; an all-true state turns
                // every row off.
                if (_selected == null || _selected == false)
                {
                    SetAll(true);  
                    _selected = true;  
                }
                else if (_selected == true)
                {
	                SetAll(false);
                    _selected = false;  
                }
            }
        }

        private void view_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {

            if (!bCheckMarkVisible)
                return;

            if (e.Column == _checkMarkColumn)
            {
                // The default painter draws the header without its inner elements, the check box
                // goes on top, and Handled keeps the grid from painting the header itself.
                e.Info.InnerElements.Clear();
                e.Painter.DrawObject(e.Info);
                GridCellDrawHelper.DrawCheckBox(e.Graphics, e.Bounds, edit, _selected);
                e.Handled = true;
            }
        }

        private void SetAll(bool select)
        {
            if (BeginSelection != null)
                BeginSelection.Invoke(select);

            bDisableEvent = true;
            // Loops over row handles 0 to RowCount−1; rows with no DataRow behind them are
            // skipped.
            for (int i = 0; i < _view.RowCount; i++)
            {
                DataRow t = _view.GetDataRow(i);
                if (t == null)
                    continue;
                t[_checkMarkColumn.FieldName] = select;
            }
            bDisableEvent = false;

            if (EndSelection != null)
                EndSelection.Invoke(select);
        }

        private bool? GetSelectionState()
        {
            // Both flags start true and each row clears one of them; any null value returns null
            // at once. Rows [true, false] clear both flags and give null; with no rows, fFalse
            // stays set, so the result is false.
            bool fTrue = true;
            bool fFalse = true;
            for (int i = 0; i < _view.RowCount; i++)
            {
                DataRow t = _view.GetDataRow(i);
                if (t == null)
                    continue;

                object val = t[_checkMarkColumn.FieldName];
                if (val == null || val == DBNull.Value)
                    return null;

                fTrue &= (bool)val;
                fFalse &= !(bool) val;
            }
            if (fFalse)
                return false;
            if (fTrue)
                return true;
            return null;
        }   
    }
}
