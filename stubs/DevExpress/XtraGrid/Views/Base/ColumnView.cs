// Stand-in for DevExpress.XtraGrid.Views.Base (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A view of columns over the rows of a list (a DataView, a BindingList or any IList). Data row handles are the
    /// indexes of the rows sorted by the grouped columns, then SortInfo. Rows are re-read when the list
    /// changes; values come from the list items' properties, or from CustomUnboundColumnData for unbound columns.
    /// </summary>
    public class ColumnView : BaseView
    {
        private IList _list;
        private IBindingList _bindingList;
        private PropertyDescriptorCollection _properties;
        private List<int> _rows = new List<int>();
        private bool _rowsDirty = true;
        private int _shownRowCount;
        private int _focusedRowHandle = GridControl.InvalidRowHandle;
        private object _focusedRow;
        private GridColumn _focusedColumn;
        private GridColumnCollection _columns;
        private GridColumnSortInfoCollection _sortInfo;
        private ColumnView _columnsOwner;
        private readonly List<ColumnView> _columnSharers = new List<ColumnView>();

        public ColumnView()
        {
            _columns = CreateColumnCollection();
            _sortInfo = new GridColumnSortInfoCollection(this);
            _columnsOwner = this;
            OptionsLayout = new OptionsLayoutGrid();
            ActiveFilter = new ViewFilter();
        }

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler RowCountChanged;
        public event EventHandler ColumnChanged;
        public event EventHandler EndSorting;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event SelectionChangedEventHandler SelectionChanged;

#pragma warning disable CS0067 // never raised: the stand-in filters nothing
        public event EventHandler ColumnFilterChanged;
#pragma warning restore CS0067

        public OptionsLayoutGrid OptionsLayout { get; private set; }
        public ViewFilter ActiveFilter { get; private set; }
        /// <summary>
        /// Setting this changes nothing here, because this stub never filters rows. In DevExpress,
        /// setting it to false turns the active filter off while keeping its criteria.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; } = true;

        public CriteriaOperator ActiveFilterCriteria
        {
            // This stub always returns null and has no setter, since no rows are filtered. In
            // DevExpress it gets and sets the criteria of the view's active filter.
            get { return null; }
        }

        public GridColumnCollection Columns
        {
            get { return _columns; }
        }

        public GridColumnSortInfoCollection SortInfo
        {
            get { return _sortInfo; }
        }

        /// <summary>The list the rows come from.</summary>
        public object DataSource
        {
            get { return _list; }
        }

        public GridColumnReadOnlyCollection VisibleColumns
        {
            get { return new GridColumnReadOnlyCollection(GetVisibleColumns()); }
        }

        public GridColumnReadOnlyCollection GroupedColumns
        {
            get { return new GridColumnReadOnlyCollection(_columns.Cast<GridColumn>().Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList()); }
        }

        public BaseEdit ActiveEditor
        {
            get { return Presenter == null ? null : Presenter.ActiveEditor; }
        }

        public override int RowCount
        {
            get
            {
                EnsureRows();
                return _rows.Count;
            }
        }

        public int FocusedRowHandle
        {
            get
            {
                EnsureRows();
                return _focusedRowHandle;
            }
            set { SetFocusedRowHandle(value); }
        }

        public GridColumn FocusedColumn
        {
            get { return _focusedColumn; }
            set
            {
                _focusedColumn = value;
                if (Presenter != null)
                {
                    Presenter.SyncCurrentCell();
                }
            }
        }

        internal virtual GridColumnCollection CreateColumnCollection()
        {
            return new GridColumnCollection(this);
        }

        #region Data

        /// <summary>Shows the rows of the list (null: none).</summary>
        internal void SetDataSource(IList list)
        {
            if (_bindingList != null)
            {
                _bindingList.ListChanged -= List_ListChanged;
            }
            _list = list;
            _bindingList = list as IBindingList;
            if (_bindingList != null)
            {
                _bindingList.ListChanged += List_ListChanged;
            }
            _properties = null;
            RefreshData();
        }

        /// <summary>Gives a view shown without columns one per field of its list.</summary>
        internal void PopulateColumnsIfNone()
        {
            if (_list == null || _columns.Count > 0 || _columnsOwner != this)
            {
                return;
            }
            foreach (PropertyDescriptor property in GetProperties())
            {
                if (!typeof(IList).IsAssignableFrom(property.PropertyType))
                {
                    _columns.AddField(property.Name).Visible = true;
                }
            }
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.Reset)
            {
                _properties = null;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged && GetSortColumns().Count == 0)
            {
                OnRowsChanged(false);
                return;
            }
            OnRowsChanged(true);
        }

        /// <summary>Marks the rows to be read again (or only repainted) and has them shown.</summary>
        internal virtual void OnRowsChanged(bool reread)
        {
            if (reread)
            {
                _rowsDirty = true;
            }
            if (Presenter != null)
            {
                Presenter.RequestRefresh();
            }
        }

        public override void RefreshData()
        {
            _properties = null;
            OnRowsChanged(true);
            EnsureRows();
        }

        private PropertyDescriptorCollection GetProperties()
        {
            if (_properties == null)
            {
                _properties = _list == null ? PropertyDescriptorCollection.Empty : ListBindingHelper.GetListItemProperties(_list);
            }
            return _properties;
        }

        /// <summary>Reads and sorts the rows if the list changed; raises RowCountChanged and FocusedRowChanged.</summary>
        internal void EnsureRows()
        {
            if (!_rowsDirty)
            {
                return;
            }
            _rowsDirty = false;
            var rows = new List<int>();
            int count = _list == null ? 0 : _list.Count;
            for (int i = 0; i < count; i++)
            {
                rows.Add(i);
            }
            List<GridColumnSortInfo> sort = GetSortColumns();
            if (sort.Count > 0)
            {
                rows.Sort((a, b) => CompareRows(a, b, sort));
            }
            _rows = rows;
            OnRowsRead();
            int previous = _focusedRowHandle;
            int focused = FindRowHandle(_focusedRow);
            if (focused == GridControl.InvalidRowHandle && _rows.Count > 0)
            {
                focused = previous < 0 ? 0 : Math.Min(previous, _rows.Count - 1);
            }
            _focusedRowHandle = focused;
            _focusedRow = GetRow(focused);
            if (_rows.Count != _shownRowCount)
            {
                _shownRowCount = _rows.Count;
                RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
            if (previous != _focusedRowHandle)
            {
                RaiseFocusedRowChanged(previous, _focusedRowHandle);
            }
        }

        /// <summary>Called when the rows were read anew.</summary>
        internal virtual void OnRowsRead()
        {
        }

        /// <summary>The columns to sort by, grouped ones first, with their directions.</summary>
        internal List<GridColumnSortInfo> GetSortColumns()
        {
            var sort = new List<GridColumnSortInfo>();
            foreach (GridColumn column in GroupedColumns)
            {
                ColumnSortOrder order = _sortInfo.GetSortOrder(column);
                sort.Add(new GridColumnSortInfo(column, order == ColumnSortOrder.None ? ColumnSortOrder.Ascending : order));
            }
            foreach (GridColumnSortInfo info in _sortInfo)
            {
                if (info.Column != null && info.Column.GroupIndex < 0 && info.SortOrder != ColumnSortOrder.None)
                {
                    sort.Add(info);
                }
            }
            return sort;
        }

        private int CompareRows(int a, int b, List<GridColumnSortInfo> sort)
        {
            foreach (GridColumnSortInfo info in sort)
            {
                GridColumn column = info.Column;
                object value1 = GetListCellValue(a, column), value2 = GetListCellValue(b, column);
                var e = new CustomColumnSortEventArgs(column, value1, value2, _list[a], _list[b], a, b, info.SortOrder);
                if (column.SortMode == ColumnSortMode.Custom)
                {
                    CustomColumnSort?.Invoke(this, e);
                }
                int result;
                if (e.Handled)
                {
                    result = e.Result;
                }
                else if (column.SortMode == ColumnSortMode.DisplayText)
                {
                    result = string.Compare(GetDisplayText(column, value1, a, GridControl.InvalidRowHandle),
                        GetDisplayText(column, value2, b, GridControl.InvalidRowHandle), StringComparison.CurrentCulture);
                }
                else
                {
                    result = CompareValues(value1, value2);
                }
                if (result != 0)
                {
                    return info.SortOrder == ColumnSortOrder.Descending ? -result : result;
                }
            }
            return a.CompareTo(b);
        }

        private static int CompareValues(object value1, object value2)
        {
            bool empty1 = value1 == null || value1 is DBNull, empty2 = value2 == null || value2 is DBNull;
            if (empty1 || empty2)
            {
                return empty1 == empty2 ? 0 : empty1 ? -1 : 1;
            }
            if (value1.GetType() == value2.GetType() && value1 is IComparable)
            {
                return ((IComparable)value1).CompareTo(value2);
            }
            try
            {
                return Comparer.Default.Compare(value1, value2);
            }
            catch (ArgumentException)
            {
                return string.Compare(value1.ToString(), value2.ToString(), StringComparison.CurrentCulture);
            }
        }

        /// <summary>The handle of the row (a list item, or the DataRow of one), or InvalidRowHandle.</summary>
        internal int FindRowHandle(object row)
        {
            if (row == null)
            {
                return GridControl.InvalidRowHandle;
            }
            object key = AsDataRow(row) ?? row;
            for (int i = 0; i < _rows.Count; i++)
            {
                object item = _list[_rows[i]];
                if (item == row || (AsDataRow(item) ?? item) == key)
                {
                    return i;
                }
            }
            return GridControl.InvalidRowHandle;
        }

        internal int GetRowHandleOf(object row)
        {
            EnsureRows();
            return FindRowHandle(row);
        }

        internal static DataRow AsDataRow(object row)
        {
            var rowView = row as DataRowView;
            return rowView != null ? rowView.Row : row as DataRow;
        }

        /// <summary>The value of a column in the list item at listIndex.</summary>
        internal object GetListCellValue(int listIndex, GridColumn column)
        {
            object row = _list[listIndex];
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                var e = new CustomColumnDataEventArgs(column, listIndex, row, null, true);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            PropertyDescriptor property = GetProperties().Find(column.FieldName, false);
            if (property != null)
            {
                return property.GetValue(row);
            }
            DataRow dataRow = AsDataRow(row);
            if (dataRow != null && dataRow.Table.Columns.Contains(column.FieldName) && dataRow.RowState != DataRowState.Detached)
            {
                return dataRow[column.FieldName];
            }
            return null;
        }

        public override bool IsValidRowHandle(int rowHandle)
        {
            return IsDataRowHandle(rowHandle);
        }

        /// <summary>Whether the handle is one of a data row (not of a group row).</summary>
        internal bool IsDataRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount;
        }

        /// <summary>The number of rows shown (data rows, and group rows where a view has them).</summary>
        internal virtual int ShownRowCount
        {
            get { return RowCount; }
        }

        /// <summary>The handle of the row shown at an index of the shown rows.</summary>
        internal virtual int GetShownRowHandle(int index)
        {
            return IsDataRowHandle(index) ? index : GridControl.InvalidRowHandle;
        }

        /// <summary>The index of a row among the shown rows; -1 when it is not shown.</summary>
        internal virtual int GetShownIndex(int rowHandle)
        {
            return IsDataRowHandle(rowHandle) ? rowHandle : -1;
        }

        public object GetRow(int rowHandle)
        {
            return IsDataRowHandle(rowHandle) ? _list[_rows[rowHandle]] : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            return AsDataRow(GetRow(rowHandle));
        }

        /// <summary>The handle of the row at listSourceRowIndex in the list.</summary>
        public int GetRowHandle(int listSourceRowIndex)
        {
            EnsureRows();
            int handle = _rows.IndexOf(listSourceRowIndex);
            return handle < 0 ? GridControl.InvalidRowHandle : handle;
        }

        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return rowVisibleIndex >= 0 && rowVisibleIndex < ShownRowCount ? GetShownRowHandle(rowVisibleIndex) : GridControl.InvalidRowHandle;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            // A group row's negative handle gives null here, as does any handle that
            // IsDataRowHandle rejects. In DevExpress, a group row handle with its grouping column
            // gives the group's value.
            return column == null || !IsDataRowHandle(rowHandle) ? null : GetListCellValue(_rows[rowHandle], column);
        }

        /// <summary>The value of a field in a row, whether a column shows it or not.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return GetRowCellValue(rowHandle, _columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName });
        }

        /// <summary>Writes the value to the row (unbound columns: CustomUnboundColumnData) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null || !IsDataRowHandle(rowHandle))
            {
                return;
            }
            int listIndex = _rows[rowHandle];
            object row = _list[listIndex];
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, listIndex, row, value, false));
            }
            else
            {
                DataRow dataRow = AsDataRow(row);
                if (dataRow != null && dataRow.Table.Columns.Contains(column.FieldName))
                {
                    dataRow[column.FieldName] = value ?? DBNull.Value;
                }
                else
                {
                    PropertyDescriptor property = GetProperties().Find(column.FieldName, false);
                    if (property != null && !property.IsReadOnly)
                    {
                        property.SetValue(row, value);
                    }
                }
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            OnRowsChanged(false);
        }

        /// <summary>An edited value as the type of the column's field (unchanged if it does not convert).</summary>
        internal object ConvertToFieldType(GridColumn column, object value)
        {
            PropertyDescriptor property = column.UnboundType == UnboundColumnType.Bound ? GetProperties().Find(column.FieldName, false) : null;
            if (property == null || value == null || value is DBNull)
            {
                return value;
            }
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (type.IsInstanceOfType(value) || !(value is IConvertible) || !typeof(IConvertible).IsAssignableFrom(type))
            {
                return value;
            }
            if (value is string && ((string)value).Trim().Length == 0)
            {
                return DBNull.Value;
            }
            try
            {
                return Convert.ChangeType(value, type, System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return value;
            }
        }

        /// <summary>The text a cell shows: formatted by the column or its editor, then CustomColumnDisplayText.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null || !IsDataRowHandle(rowHandle))
            {
                return "";
            }
            return GetDisplayText(column, GetRowCellValue(rowHandle, column), _rows[rowHandle], rowHandle);
        }

        /// <summary>The text of a group row's value (CustomColumnDisplayText gets the group row's handle).</summary>
        internal string GetGroupValueText(GridColumn column, object value, int dataRowHandle, int groupRowHandle)
        {
            return GetDisplayText(column, value, _rows[dataRowHandle], groupRowHandle);
        }

        private string GetDisplayText(GridColumn column, object value, int listIndex, int rowHandle)
        {
            RepositoryItem item = column.ColumnEdit;
            string text;
            if (item != null && (column.DisplayFormat.FormatType == FormatType.None || item is RepositoryItemImageComboBox
                || item is RepositoryItemLookUpEdit || item is RepositoryItemCheckEdit))
            {
                text = item.GetDisplayText(value);
            }
            else
            {
                text = column.DisplayFormat.GetDisplayText(value);
            }
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs(column, value, text, listIndex, rowHandle);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text ?? "";
        }

        public void RefreshRow(int rowHandle)
        {
            if (Presenter != null)
            {
                Presenter.InvalidateRow(rowHandle);
            }
        }

        public void RefreshRowCell(int rowHandle, GridColumn column)
        {
            if (Presenter != null)
            {
                Presenter.InvalidateCell(rowHandle, column);
            }
        }

        #endregion

        #region Focus and selection

        private void SetFocusedRowHandle(int rowHandle)
        {
            EnsureRows();
            if (!IsDataRowHandle(rowHandle))
            {
                rowHandle = GridControl.InvalidRowHandle;
            }
            int previous = _focusedRowHandle;
            _focusedRowHandle = rowHandle;
            _focusedRow = GetRow(rowHandle);
            if (Presenter != null)
            {
                Presenter.SyncCurrentCell();
            }
            if (previous != rowHandle)
            {
                RaiseFocusedRowChanged(previous, rowHandle);
            }
        }

        /// <summary>Called when the user moved to a cell.</summary>
        internal void OnUserFocusedCell(int rowHandle, GridColumn column)
        {
            if (column != null)
            {
                _focusedColumn = column;
            }
            if (rowHandle != _focusedRowHandle && IsDataRowHandle(rowHandle))
            {
                SetFocusedRowHandle(rowHandle);
            }
        }

        internal virtual void RaiseFocusedRowChanged(int previous, int focused)
        {
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, focused));
        }

        internal void RaiseSelectionChanged()
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        public void SelectAll()
        {
            if (Presenter != null)
            {
                Presenter.SyncRowCount();
                Presenter.Grid.SelectAll();
            }
        }

        public void ClearSelection()
        {
            if (Presenter != null)
            {
                Presenter.Grid.ClearSelection();
            }
        }

        /// <summary>The handles of the rows with a selected cell; without any, the focused row.</summary>
        public int[] GetSelectedRows()
        {
            var rows = new SortedSet<int>();
            if (Presenter != null)
            {
                foreach (DataGridViewCell cell in Presenter.Grid.SelectedCells)
                {
                    int rowHandle = GetShownRowHandle(cell.RowIndex);
                    if (IsDataRowHandle(rowHandle))
                    {
                        rows.Add(rowHandle);
                    }
                }
            }
            if (rows.Count == 0 && IsDataRowHandle(FocusedRowHandle))
            {
                rows.Add(FocusedRowHandle);
            }
            return rows.ToArray();
        }

        #endregion

        #region Columns

        /// <summary>The visible columns in display order: as in DevExpress, those fixed left first, those fixed right last.</summary>
        internal virtual List<GridColumn> GetVisibleColumns()
        {
            var columns = _columns.Cast<GridColumn>().ToList();
            return columns.Where(c => c.Visible).OrderBy(FixedPlace).ThenBy(c => c.RawVisibleIndex).ThenBy(c => columns.IndexOf(c)).ToList();
        }

        /// <summary>Where Fixed keeps a column: 0 left, 1 among the others, 2 right.</summary>
        internal static int FixedPlace(GridColumn column)
        {
            return column.Fixed == FixedStyle.Left ? 0 : column.Fixed == FixedStyle.Right ? 2 : 1;
        }

        /// <summary>Moves the column to the place among the visible ones (-1 hides it); others close up.</summary>
        internal void SetColumnVisibleIndex(GridColumn column, int index)
        {
            if (index < 0)
            {
                index = -1;
            }
            if (IsInitializing)
            {
                column.RawVisibleIndex = index;
                return;
            }
            List<GridColumn> visible = GetVisibleColumns();
            int previous = visible.IndexOf(column);
            visible.Remove(column);
            column.RawVisibleIndex = -1;
            if (index >= 0)
            {
                visible.Insert(Math.Min(index, visible.Count), column);
                visible = visible.OrderBy(FixedPlace).ToList(); // a fixed column keeps its fixed place
            }
            for (int i = 0; i < visible.Count; i++)
            {
                visible[i].RawVisibleIndex = i;
            }
            if (previous != column.RawVisibleIndex)
            {
                OnColumnChanged(column);
                OnColumnPositionChanged(column);
            }
        }

        internal virtual void OnColumnPositionChanged(GridColumn column)
        {
        }

        internal void OnColumnAdded(GridColumn column)
        {
            if (!IsInitializing && column.RawVisibleIndex >= 0)
            {
                SetColumnVisibleIndex(column, column.RawVisibleIndex);
            }
            OnColumnChanged(null);
        }

        /// <summary>Shows changed column settings; raises ColumnChanged with the column as sender.</summary>
        internal void OnColumnChanged(GridColumn column)
        {
            if (IsInitializing)
            {
                return;
            }
            if (column != null)
            {
                ColumnChanged?.Invoke(column, EventArgs.Empty);
            }
            LayoutChanged();
            foreach (ColumnView sharer in _columnSharers)
            {
                sharer.LayoutChanged();
            }
        }

        /// <summary>Numbers the visible columns 0.. in the order of the VisibleIndex values set while initializing.</summary>
        internal void NormalizeVisibleIndexes()
        {
            List<GridColumn> visible = GetVisibleColumns();
            for (int i = 0; i < visible.Count; i++)
            {
                visible[i].RawVisibleIndex = i;
            }
        }

        internal override void OnEndInit()
        {
            NormalizeVisibleIndexes();
            base.OnEndInit();
        }

        /// <summary>Makes this view show the columns, sort and options of the source view (a level template).</summary>
        internal virtual void ShareColumns(ColumnView source)
        {
            _columnsOwner = source._columnsOwner;
            _columns = _columnsOwner._columns;
            _sortInfo = _columnsOwner._sortInfo;
            OptionsLayout = source.OptionsLayout;
            if (!_columnsOwner._columnSharers.Contains(this))
            {
                _columnsOwner._columnSharers.Add(this);
            }
        }

        internal void StopSharingColumns()
        {
            _columnsOwner._columnSharers.Remove(this);
        }

        internal void OnSortChanged()
        {
            OnSortInfoChanged();
            if (IsInitializing)
            {
                return;
            }
            foreach (ColumnView view in new[] { this }.Concat(_columnSharers))
            {
                view.OnRowsChanged(true);
                view.EnsureRows();
                if (view.Presenter != null)
                {
                    view.Presenter.SyncSortGlyphs();
                }
                view.EndSorting?.Invoke(view, EventArgs.Empty);
            }
        }

        /// <summary>Called on every change of SortInfo, also while initializing.</summary>
        internal virtual void OnSortInfoChanged()
        {
        }

        internal virtual void OnGroupingChanged()
        {
            OnSortChanged();
        }

        public void ClearSorting()
        {
            _sortInfo.Clear();
        }

        /// <summary>Sorts by the column whose header was clicked, toggling the direction.</summary>
        internal void SortByUser(GridColumn column)
        {
            if (column.OptionsColumn.AllowSort == DefaultBoolean.False)
            {
                return;
            }
            ColumnSortOrder order = _sortInfo.GetSortOrder(column) == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            _sortInfo.ClearAndAddRange(new[] { new GridColumnSortInfo(column, order) });
        }

        #endregion

        #region Editing

        /// <summary>Raises ShowingEditor; false when a handler cancelled.</summary>
        internal bool RaiseShowingEditor()
        {
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseShownEditor()
        {
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raises ValidatingEditor; false when a handler found the value not valid.</summary>
        internal bool RaiseValidatingEditor(BaseContainerValidateEditorEventArgs e)
        {
            ValidatingEditor?.Invoke(this, e);
            return e.Valid;
        }

        internal void RaiseCellValueChanging(int rowHandle, GridColumn column, object value)
        {
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        /// <summary>Writes the active editor's value to its cell and closes the editor.</summary>
        public void CloseEditor()
        {
            if (Presenter != null)
            {
                Presenter.CloseEditor(true);
            }
        }

        /// <summary>Writes the active editor's value to its cell.</summary>
        public void PostEditor()
        {
            if (Presenter != null)
            {
                Presenter.PostEditor();
            }
        }

        public void UpdateCurrentRow()
        {
            CloseEditor();
            var row = GetRow(FocusedRowHandle) as IEditableObject;
            if (row != null)
            {
                row.EndEdit();
            }
        }

        #endregion

        #region Layout

        /// <summary>Writes the columns' layout (visibility, position, width) to an XML file with an XtraSerializer root.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            // Only each column's Name, FieldName, VisibleIndex and Width are written. Sorting,
            // grouping and view options are not stored, whereas DevExpress's layout keeps them by
            // default.
            var root = new XElement("XtraSerializer", new XAttribute("version", "1.0"), new XAttribute("LayoutVersion", OptionsLayout.LayoutVersion ?? ""));
            foreach (GridColumn column in _columns)
            {
                root.Add(new XElement("Column", new XAttribute("Name", column.Name ?? ""), new XAttribute("FieldName", column.FieldName),
                    new XAttribute("VisibleIndex", column.VisibleIndex), new XAttribute("Width", column.Width)));
            }
            using (XmlWriter writer = XmlWriter.Create(xmlFile, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
            {
                root.Save(writer);
            }
        }

        /// <summary>Gives the columns named in a file written by SaveLayoutToXml their saved layout.</summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            BeginUpdate();
            try
            {
                // The LayoutVersion attribute is not read back, so a differing version changes
                // nothing here. DevExpress compares it with OptionsLayout.LayoutVersion and raises
                // LayoutUpgrade.
                var saved = XElement.Load(xmlFile).Elements("Column")
                    .Select(e => new { Column = _columns.ColumnByName((string)e.Attribute("Name")), Index = (int)e.Attribute("VisibleIndex"), Width = (int)e.Attribute("Width") })
                    .Where(c => c.Column != null).ToList();
                foreach (var column in saved)
                {
                    column.Column.Width = column.Width;
                    column.Column.VisibleIndex = -1;
                }
                foreach (var column in saved.Where(c => c.Index >= 0).OrderBy(c => c.Index))
                {
                    column.Column.VisibleIndex = column.Index;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        #endregion

        #region Export

        /// <summary>The visible columns' headers and the rows' display texts, tab-separated.</summary>
        internal string GetRowsText(IEnumerable<int> rowHandles)
        {
            List<GridColumn> columns = GetVisibleColumns();
            var text = new StringBuilder();
            text.AppendLine(string.Join("\t", columns.Select(c => c.GetCaption())));
            foreach (int rowHandle in rowHandles)
            {
                text.AppendLine(string.Join("\t", columns.Select(c => GetRowCellDisplayText(rowHandle, c))));
            }
            return text.ToString();
        }

        /// <summary>Copies the selected rows (or the focused one) as tab-separated text.</summary>
        public void CopyToClipboard()
        {
            Clipboard.SetText(GetRowsText(GetSelectedRows()));
        }

        /// <summary>Writes the rows as tab-separated text, which Excel opens.</summary>
        public void ExportToXls(string filePath, XlsExportOptions options)
        {
            // The options argument is ignored. The file is UTF-8 tab-separated text holding a
            // header line and every row's display texts, not the binary XLS workbook that
            // DevExpress writes, and no group rows are written.
            File.WriteAllText(filePath, GetRowsText(Enumerable.Range(0, RowCount)), Encoding.UTF8);
        }

        #endregion
    }
}
