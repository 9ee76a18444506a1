// Stand-in for DevExpress.XtraGrid.Columns (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public enum FilterPopupMode { Default, List, CheckedList, Date, DateSmart, DateAlt }

    public enum AutoFilterCondition { Default, Like, Equals, Contains }

    /// <summary>
    /// A column of a view: the field it shows (FieldName, or unbound data from CustomUnboundColumnData), its caption,
    /// place (VisibleIndex, -1 when hidden), width, editor and formats. Changes are shown at once and raise the
    /// view's ColumnChanged with the column as sender.
    /// </summary>
    public class GridColumn : Component
    {
        private string _fieldName = "";
        private string _caption = "";
        private int _visibleIndex = -1;
        private int _width = 75;
        private int _groupIndex = -1;
        private RepositoryItem _columnEdit;
        private FixedStyle _fixed;

        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            Summary = new GridColumnSummaryItemCollection();
            MinWidth = 20;
            Name = "";
        }

        /// <summary>The view whose Columns hold this column.</summary>
        internal ColumnView OwnerView { get; set; }

        /// <summary>The VisibleIndex as last set, kept as such while the view initializes.</summary>
        internal int RawVisibleIndex
        {
            get { return _visibleIndex; }
            set { _visibleIndex = value; }
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public Image Image { get; set; }
        public StringAlignment ImageAlignment { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ColumnFilterMode FilterMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public GridColumnSummaryItemCollection Summary { get; private set; }

        public ColumnView View
        {
            get { return OwnerView; }
        }

        public int ColumnHandle
        {
            get { return OwnerView == null ? -1 : OwnerView.Columns.IndexOf(this); }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                _fieldName = value ?? "";
                OnChanged();
            }
        }

        public string Caption
        {
            get { return _caption; }
            set
            {
                if (_caption == (value ?? ""))
                {
                    return;
                }
                _caption = value ?? "";
                OnChanged();
            }
        }

        public RepositoryItem ColumnEdit
        {
            get { return _columnEdit; }
            set
            {
                _columnEdit = value;
                OnChanged();
            }
        }

        public FixedStyle Fixed
        {
            get { return _fixed; }
            set
            {
                _fixed = value;
                OnChanged();
            }
        }

        public int Width
        {
            get { return _width; }
            set
            {
                if (_width == value)
                {
                    return;
                }
                _width = value;
                OnChanged();
            }
        }

        public bool Visible
        {
            get { return _visibleIndex >= 0; }
            set
            {
                if (value != Visible)
                {
                    VisibleIndex = value ? int.MaxValue : -1;
                }
            }
        }

        /// <summary>The place among the visible columns; setting it moves the column there (-1 hides it).</summary>
        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set
            {
                if (OwnerView == null)
                {
                    _visibleIndex = value < 0 ? -1 : value;
                }
                else
                {
                    OwnerView.SetColumnVisibleIndex(this, value);
                }
            }
        }

        /// <summary>The level the rows are grouped by this column at (-1: not grouped). The stand-in shows no group
        /// rows; grouped columns sort the rows first.</summary>
        public int GroupIndex
        {
            get { return _groupIndex; }
            set
            {
                if (_groupIndex == value)
                {
                    return;
                }
                _groupIndex = value;
                if (OwnerView != null)
                {
                    OwnerView.OnGroupingChanged();
                }
            }
        }

        public void Group()
        {
            if (GroupIndex < 0)
            {
                GroupIndex = OwnerView == null ? 0 : OwnerView.GroupedColumns.Count;
            }
        }

        public void UnGroup()
        {
            GroupIndex = -1;
        }

        /// <summary>The header text: the Caption, else the FieldName.</summary>
        internal string GetCaption()
        {
            return _caption.Length > 0 ? _caption : _fieldName;
        }

        internal void OnChanged()
        {
            if (OwnerView != null)
            {
                OwnerView.OnColumnChanged(this);
            }
        }

        public override string ToString()
        {
            return GetCaption();
        }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
        public bool TabStop { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public DefaultBoolean AllowFilterModeChanging { get; set; }
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public DefaultBoolean FilterBySortField { get; set; }
        public FilterPopupMode FilterPopupMode { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
        public DefaultBoolean ImmediateUpdatePopupDateFilterOnCheck { get; set; }
    }

    /// <summary>The columns of a view, by position, FieldName (the string indexer) or Name.</summary>
    public class GridColumnCollection : CollectionBase
    {
        public GridColumnCollection(ColumnView view)
        {
            View = view;
        }

        public ColumnView View { get; private set; }

        public GridColumn this[int index]
        {
            get { return (GridColumn)List[index]; }
        }

        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        public GridColumn Add(GridColumn column)
        {
            List.Add(column);
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                List.Add(column);
            }
        }

        /// <summary>Adds a hidden column for the field.</summary>
        public GridColumn AddField(string fieldName)
        {
            GridColumn column = CreateColumn();
            column.FieldName = fieldName;
            column.Name = "col" + fieldName;
            return Add(column);
        }

        /// <summary>A new column of the kind the view shows.</summary>
        protected virtual GridColumn CreateColumn()
        {
            return new GridColumn();
        }

        public void Remove(GridColumn column)
        {
            List.Remove(column);
        }

        public int IndexOf(GridColumn column)
        {
            return List.IndexOf(column);
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn column in List)
            {
                if (column.FieldName == fieldName)
                {
                    return column;
                }
            }
            return null;
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn column in List)
            {
                if (column.Name == name)
                {
                    return column;
                }
            }
            return null;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            var column = (GridColumn)value;
            column.OwnerView = View;
            View.OnColumnAdded(column);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            var column = (GridColumn)value;
            if (column.Visible)
            {
                column.VisibleIndex = -1;
            }
            column.OwnerView = null;
            View.OnColumnChanged(null);
        }

        protected override void OnClearComplete()
        {
            View.OnColumnChanged(null);
        }
    }

    /// <summary>A column the rows are sorted by, and the direction.</summary>
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>The sort of a view, first column first; each change re-sorts the rows and raises EndSorting.</summary>
    public class GridColumnSortInfoCollection : CollectionBase
    {
        private readonly ColumnView _view;
        private bool _batch;

        public GridColumnSortInfoCollection(ColumnView view)
        {
            _view = view;
        }

        public GridColumnSortInfo this[int index]
        {
            get { return (GridColumnSortInfo)List[index]; }
        }

        public void Add(GridColumnSortInfo info)
        {
            List.Add(info);
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            _batch = true;
            try
            {
                foreach (GridColumnSortInfo info in infos)
                {
                    List.Add(info);
                }
            }
            finally
            {
                _batch = false;
            }
            _view.OnSortChanged();
        }

        public void ClearAndAddRange(GridColumnSortInfo[] infos)
        {
            _batch = true;
            try
            {
                Clear();
            }
            finally
            {
                _batch = false;
            }
            AddRange(infos);
        }

        /// <summary>The direction the column sorts in, None when it does not.</summary>
        internal ColumnSortOrder GetSortOrder(GridColumn column)
        {
            foreach (GridColumnSortInfo info in List)
            {
                if (info.Column == column)
                {
                    return info.SortOrder;
                }
            }
            return ColumnSortOrder.None;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            Changed();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            Changed();
        }

        protected override void OnClearComplete()
        {
            Changed();
        }

        private void Changed()
        {
            if (!_batch)
            {
                _view.OnSortChanged();
            }
        }
    }

    /// <summary>A filter condition offered in a column's filter drop-down (the stand-in shows none).</summary>
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo(string filterString, string displayText)
        {
            FilterString = filterString;
            DisplayText = displayText;
        }

        public string FilterString { get; private set; }
        public string DisplayText { get; private set; }
    }
}
