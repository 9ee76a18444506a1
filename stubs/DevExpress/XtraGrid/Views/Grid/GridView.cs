// Stand-in for DevExpress.XtraGrid.Views.Grid (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// A table view: shown by its GridControl in a DataGridView whose cells it paints (RowCellStyle, custom draw
    /// events, CustomColumnDisplayText). Master-detail: a master row whose level (GridControl.LevelTree) has a
    /// relation, or an object row with a list property that has rows, can be expanded; its detail view is a copy of
    /// the level template (or the view MasterRowGetLevelDefaultView gives) bound to the row's child rows.
    /// Grouped columns group the rows: a group row (negative handle) heads the rows of each value, shown when expanded.
    /// </summary>
    public class GridView : ColumnView
    {
        private readonly Dictionary<object, GridView> _details = new Dictionary<object, GridView>();
        private readonly HashSet<object> _expanded = new HashSet<object>();
        private bool _summariesDirty = true;
        private int _pendingGroupCount = -1;

        public GridView()
        {
            Appearance = new GridViewAppearances();
            OptionsBehavior = new GridOptionsBehavior { Owner = this };
            OptionsCustomization = new GridOptionsCustomization { Owner = this };
            OptionsDetail = new GridOptionsDetail { Owner = this };
            OptionsEditForm = new GridOptionsEditForm { Owner = this };
            OptionsFilter = new GridOptionsFilter { Owner = this };
            OptionsFind = new GridOptionsFind { Owner = this };
            OptionsMenu = new GridOptionsMenu { Owner = this };
            OptionsNavigation = new GridOptionsNavigation { Owner = this };
            OptionsSelection = new GridOptionsSelection { Owner = this };
            OptionsView = new GridOptionsView { Owner = this };
            GroupSummary = new GridGroupSummaryItemCollection();
            IndicatorWidth = -1;
            FooterPanelHeight = -1;
            BestFitMaxRowCount = -1;
            GroupFormat = "";
        }

        public GridView(GridControl grid) : this()
        {
            GridControl = grid;
        }

        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellClickEventHandler RowCellClick;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event RowObjectCustomDrawEventHandler CustomDrawFooter;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event GridMenuItemClickEventHandler GridMenuItemClick;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event MasterRowGetLevelDefaultViewEventHandler MasterRowGetLevelDefaultView;
        public event EventHandler ColumnPositionChanged;
        public event ColumnEventHandler ColumnWidthChanged;
        public event EventHandler EndGrouping;
        public event EventHandler LeftCoordChanged;

        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;

#pragma warning disable CS0067 // never raised: the stand-in has no group footers, group row cells, column dragging or filter drop-downs
        public event FooterCellCustomDrawEventHandler CustomDrawRowFooterCell;
        public event RowGroupRowCellEventHandler CustomDrawGroupRowCell;
        public event DragObjectOverEventHandler DragObjectOver;
        public event FilterPopupListBoxEventHandler ShowFilterPopupListBox;
#pragma warning restore CS0067

        public GridViewAppearances Appearance { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsDetail OptionsDetail { get; private set; }
        public GridOptionsEditForm OptionsEditForm { get; private set; }
        public GridOptionsFilter OptionsFilter { get; private set; }
        public GridOptionsFind OptionsFind { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsNavigation OptionsNavigation { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridGroupSummaryItemCollection GroupSummary { get; private set; }
        public int BestFitMaxRowCount { get; set; }
        public int FixedLineWidth { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int FooterPanelHeight { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public string GroupFormat { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public int IndicatorWidth { get; set; }

        /// <summary>The level of the LevelTree this view shows (its nodes are the detail levels).</summary>
        internal GridLevelNode LevelNode { get; set; }

        /// <summary>The level template a detail view is a copy of.</summary>
        internal GridView LevelTemplate { get; private set; }

        /// <summary>
        /// This stub returns the Appearance object itself, whereas in DevExpress PaintAppearance is
        /// a separate object holding the appearance settings actually used for painting, combined
        /// with the paint style's defaults.
        /// </summary>
        public GridViewAppearances PaintAppearance
        {
            get { return Appearance; }
        }

        protected override string ViewName
        {
            get { return "GridView"; }
        }

        internal override BaseViewInfo CreateDefaultViewInfo()
        {
            return new GridViewInfo(this);
        }

        /// <summary>The number of grouped columns; setting it groups by the first SortInfo columns (once there are as many).</summary>
        public int GroupCount
        {
            get { return GroupedColumns.Count; }
            set
            {
                _pendingGroupCount = value;
                OnSortInfoChanged();
            }
        }

        internal override void OnSortInfoChanged()
        {
            if (_pendingGroupCount < 0 || SortInfo.Count < _pendingGroupCount)
            {
                return;
            }
            int count = _pendingGroupCount;
            _pendingGroupCount = -1;
            for (int i = 0; i < SortInfo.Count; i++)
            {
                SortInfo[i].Column.GroupIndex = i < count ? i : -1;
            }
        }

        /// <summary>The horizontal scroll position.</summary>
        public int LeftCoord
        {
            get { return Presenter == null ? 0 : Presenter.Grid.HorizontalScrollingOffset; }
            set
            {
                if (Presenter != null && Presenter.Grid.ColumnCount > 0)
                {
                    Presenter.Grid.ScrollHorizontally(Math.Max(0, value));
                }
            }
        }

        /// <summary>The row shown at the top (the vertical scroll position).</summary>
        public int TopRowIndex
        {
            get { return Presenter == null ? 0 : Math.Max(0, Presenter.Grid.FirstDisplayedScrollingRowIndex); }
            set
            {
                if (Presenter != null && Presenter.Grid.RowCount > 0)
                {
                    Presenter.Grid.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(value, Presenter.Grid.RowCount - 1));
                }
            }
        }

        /// <summary>Makes this view show the source's columns and options, and raise its handlers if copyEvents.</summary>
        public void Assign(GridView source, bool copyEvents)
        {
            ShareColumns(source);
            Appearance = source.Appearance;
            foreach (PropertyInfo options in typeof(GridView).GetProperties().Where(p => typeof(ViewOptionsBase).IsAssignableFrom(p.PropertyType)))
            {
                CopyProperties(options.GetValue(source), options.GetValue(this));
            }
            IndicatorWidth = source.IndicatorWidth;
            FooterPanelHeight = source.FooterPanelHeight;
            HorzScrollVisibility = source.HorzScrollVisibility;
            VertScrollVisibility = source.VertScrollVisibility;
            if (copyEvents)
            {
                CopyEvents(source);
            }
        }

        private static void CopyProperties(object source, object target)
        {
            foreach (PropertyInfo property in source.GetType().GetProperties())
            {
                if (property.CanRead && property.CanWrite)
                {
                    property.SetValue(target, property.GetValue(source));
                }
            }
        }

        #region Hit testing and geometry

        /// <summary>What is at a point given in GridControl coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            return Presenter != null ? Presenter.CalcHitInfo(pt) : new GridHitInfo(this, pt);
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        public void InvalidateColumnHeader(GridColumn column)
        {
            if (Presenter != null)
            {
                Presenter.InvalidateCell(GridControl.InvalidRowHandle, column);
            }
        }

        /// <summary>The visible columns, less those grouped unless OptionsView.ShowGroupedColumns (as in DevExpress).</summary>
        internal override List<GridColumn> GetVisibleColumns()
        {
            return base.GetVisibleColumns().Where(c => c.GroupIndex < 0 || OptionsView.ShowGroupedColumns).ToList();
        }

        /// <summary>Sizes the visible columns to their header and cell texts.</summary>
        public void BestFitColumns()
        {
            BeginUpdate();
            try
            {
                foreach (GridColumn column in GetVisibleColumns())
                {
                    int width = TextRenderer.MeasureText(column.GetCaption(), column.AppearanceHeader.Font).Width + 16;
                    int rows = BestFitMaxRowCount > 0 ? Math.Min(BestFitMaxRowCount, RowCount) : RowCount;
                    for (int i = 0; i < rows; i++)
                    {
                        width = Math.Max(width, TextRenderer.MeasureText(GetRowCellDisplayText(i, column), Appearance.Row.Font).Width + 8);
                    }
                    column.Width = Math.Max(column.MinWidth, column.MaxWidth > 0 ? Math.Min(width, column.MaxWidth) : width);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        #endregion

        #region Painting

        /// <summary>The appearance of a cell: the default colours, row, column, highlight, then what RowCellStyle handlers make of it.</summary>
        internal AppearanceObject GetCellAppearance(int rowHandle, GridColumn column, object value, bool highlighted)
        {
            var appearance = new AppearanceObject { BackColor = SystemColors.Window, ForeColor = SystemColors.ControlText };
            CopyAppearance(Appearance.Row, appearance);
            CopyAppearance(column.AppearanceCell, appearance);
            if (highlighted)
            {
                appearance.BackColor = Color.FromArgb(197, 222, 249);
                appearance.ForeColor = SystemColors.ControlText;
            }
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(rowHandle, column, value, appearance));
            return appearance;
        }

        /// <summary>Copies the settings made in one appearance onto another.</summary>
        internal static void CopyAppearance(AppearanceObject source, AppearanceObject target)
        {
            if (!source.BackColor.IsEmpty)
            {
                target.BackColor = source.BackColor;
            }
            if (!source.ForeColor.IsEmpty)
            {
                target.ForeColor = source.ForeColor;
            }
            if (!ReferenceEquals(source.Font, AppearanceObject.DefaultFont))
            {
                target.Font = source.Font;
            }
            if (source.TextOptions.HAlignment != HorzAlignment.Default)
            {
                target.TextOptions.HAlignment = source.TextOptions.HAlignment;
            }
            if (source.TextOptions.WordWrap != WordWrap.Default)
            {
                target.TextOptions.WordWrap = source.TextOptions.WordWrap;
            }
        }

        /// <summary>The editor of a cell: the column's, or what CustomRowCellEdit(ForEditing) handlers give.</summary>
        internal RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column, bool forEditing)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, e);
            if (forEditing)
            {
                CustomRowCellEditForEditing?.Invoke(this, e);
            }
            return e.RepositoryItem;
        }

        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            CustomDrawCell?.Invoke(this, e);
        }

        internal void RaiseCustomDrawRowIndicator(RowIndicatorCustomDrawEventArgs e)
        {
            CustomDrawRowIndicator?.Invoke(this, e);
        }

        internal void RaiseCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e)
        {
            CustomDrawColumnHeader?.Invoke(this, e);
        }

        internal void RaiseCustomDrawEmptyForeground(CustomDrawEventArgs e)
        {
            CustomDrawEmptyForeground?.Invoke(this, e);
        }

        internal void RaiseCustomDrawFooter(RowObjectCustomDrawEventArgs e)
        {
            CustomDrawFooter?.Invoke(this, e);
        }

        internal void RaiseCustomDrawFooterCell(FooterCellCustomDrawEventArgs e)
        {
            CustomDrawFooterCell?.Invoke(this, e);
        }

        #endregion

        #region Mouse and menus

        internal void RaiseRowCellClick(RowCellClickEventArgs e)
        {
            RowCellClick?.Invoke(this, e);
        }

        internal void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            PopupMenuShowing?.Invoke(this, e);
        }

        internal void RaiseGridMenuItemClick(GridMenuItemClickEventArgs e)
        {
            GridMenuItemClick?.Invoke(this, e);
        }

        internal void RaiseColumnWidthChanged(GridColumn column)
        {
            ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(column));
        }

        internal void RaiseLeftCoordChanged()
        {
            LeftCoordChanged?.Invoke(this, EventArgs.Empty);
        }

        internal override void OnColumnPositionChanged(GridColumn column)
        {
            ColumnPositionChanged?.Invoke(column, EventArgs.Empty);
        }

        #endregion

        #region Selection

        public GridCell[] GetSelectedCells()
        {
            if (Presenter == null)
            {
                return new GridCell[0];
            }
            return Presenter.Grid.SelectedCells.Cast<DataGridViewCell>().OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex)
                .Select(c => new GridCell(GetShownRowHandle(c.RowIndex), Presenter.GetColumn(c.ColumnIndex))).Where(c => IsDataRowHandle(c.RowHandle)).ToArray();
        }

        /// <summary>Selects the cells from one row and column to another, both included.</summary>
        public void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn)
        {
            if (Presenter != null)
            {
                Presenter.SelectCells(startRowHandle, startColumn, endRowHandle, endColumn);
            }
        }

        #endregion

        #region Grouping

        /// <summary>A group row: the rows with one value of its level's grouped column, under its parent group.</summary>
        private sealed class GroupRow
        {
            public int Level;
            public object Value;
            public int ParentHandle;
            public int FirstRow;
            public int RowCount;
            public object[] Path;
        }

        /// <summary>The group rows in the order shown; the handle of the one at index i is -1 - i.</summary>
        private readonly List<GroupRow> _groups = new List<GroupRow>();

        /// <summary>The value paths of the expanded groups, kept while the rows are read anew.</summary>
        private readonly List<object[]> _expandedGroups = new List<object[]>();
        private readonly Dictionary<int, Hashtable> _groupSummaries = new Dictionary<int, Hashtable>();
        private List<int> _shown;

        /// <summary>Groups the sorted rows by the grouped columns, level by level.</summary>
        internal override void OnRowsRead()
        {
            _groups.Clear();
            _groupSummaries.Clear();
            _shown = null;
            AddGroups(GroupedColumns.Cast<GridColumn>().ToList(), 0, GridControl.InvalidRowHandle, new object[0], 0, RowCount);
        }

        private void AddGroups(List<GridColumn> grouped, int level, int parentHandle, object[] parentPath, int first, int end)
        {
            if (level >= grouped.Count)
            {
                return;
            }
            for (int start = first; start < end;)
            {
                object value = GetRowCellValue(start, grouped[level]);
                int stop = start + 1;
                while (stop < end && Equals(GetRowCellValue(stop, grouped[level]), value))
                {
                    stop++;
                }
                var group = new GroupRow { Level = level, Value = value, ParentHandle = parentHandle, FirstRow = start, RowCount = stop - start };
                group.Path = parentPath.Concat(new[] { value }).ToArray();
                _groups.Add(group);
                AddGroups(grouped, level + 1, -_groups.Count, group.Path, start, stop);
                start = stop;
            }
        }

        private GroupRow GetGroup(int rowHandle)
        {
            EnsureRows();
            int index = -1 - rowHandle;
            return rowHandle < 0 && index < _groups.Count ? _groups[index] : null;
        }

        /// <summary>The handles of the rows shown: group rows, and the rows of expanded groups whose parents are expanded.</summary>
        private List<int> GetShownRows()
        {
            EnsureRows();
            if (_shown == null)
            {
                _shown = new List<int>();
                int levels = GroupCount;
                for (int i = 0; i < _groups.Count; i++)
                {
                    GroupRow group = _groups[i];
                    GroupRow parent = GetGroup(group.ParentHandle);
                    if (parent != null && !(IsExpanded(parent) && _shown.Contains(group.ParentHandle)))
                    {
                        continue;
                    }
                    _shown.Add(-1 - i);
                    if (group.Level == levels - 1 && IsExpanded(group))
                    {
                        _shown.AddRange(Enumerable.Range(group.FirstRow, group.RowCount));
                    }
                }
                if (_groups.Count == 0)
                {
                    _shown.AddRange(Enumerable.Range(0, RowCount));
                }
            }
            return _shown;
        }

        internal override int ShownRowCount
        {
            get { return GetShownRows().Count; }
        }

        internal override int GetShownRowHandle(int index)
        {
            List<int> shown = GetShownRows();
            return index >= 0 && index < shown.Count ? shown[index] : GridControl.InvalidRowHandle;
        }

        internal override int GetShownIndex(int rowHandle)
        {
            return GetShownRows().IndexOf(rowHandle);
        }

        private bool IsExpanded(GroupRow group)
        {
            return _expandedGroups.Any(path => path.SequenceEqual(group.Path));
        }

        /// <summary>Data rows, and group rows (negative handles).</summary>
        public override bool IsValidRowHandle(int rowHandle)
        {
            return base.IsValidRowHandle(rowHandle) || IsGroupRow(rowHandle);
        }

        public bool IsGroupRow(int rowHandle)
        {
            return GetGroup(rowHandle) != null;
        }

        /// <summary>The group row a row is in; InvalidRowHandle for a top-level row.</summary>
        public int GetParentRowHandle(int rowHandle)
        {
            GroupRow group = GetGroup(rowHandle);
            if (group != null)
            {
                return group.ParentHandle;
            }
            int index = IsDataRowHandle(rowHandle) ? _groups.FindLastIndex(g => g.Level == GroupCount - 1 && g.FirstRow <= rowHandle) : -1;
            return index < 0 ? GridControl.InvalidRowHandle : -1 - index;
        }

        public int GetRowLevel(int rowHandle)
        {
            GroupRow group = GetGroup(rowHandle);
            return group != null ? group.Level : GroupCount;
        }

        /// <summary>The first data row of a group row (a data row's handle is returned as is).</summary>
        public int GetDataRowHandleByGroupRowHandle(int groupRowHandle)
        {
            GroupRow group = GetGroup(groupRowHandle);
            return group != null ? group.FirstRow : groupRowHandle;
        }

        public bool GetRowExpanded(int rowHandle)
        {
            GroupRow group = GetGroup(rowHandle);
            return group != null && IsExpanded(group);
        }

        public void SetRowExpanded(int rowHandle, bool expanded)
        {
            SetRowExpanded(rowHandle, expanded, false);
        }

        /// <summary>Expands or collapses a group row (recursive: its child groups too).</summary>
        public void SetRowExpanded(int rowHandle, bool expanded, bool recursive)
        {
            GroupRow group = GetGroup(rowHandle);
            if (group == null)
            {
                return;
            }
            foreach (GroupRow row in recursive ? _groups.Where(g => g.Path.Take(group.Path.Length).SequenceEqual(group.Path)) : new[] { group })
            {
                _expandedGroups.RemoveAll(path => path.SequenceEqual(row.Path));
                if (expanded)
                {
                    _expandedGroups.Add(row.Path);
                }
            }
            _shown = null;
            LayoutChanged();
        }

        public void ExpandGroupRow(int rowHandle)
        {
            SetRowExpanded(rowHandle, true);
        }

        public void ExpandAllGroups()
        {
            EnsureRows();
            _expandedGroups.Clear();
            _expandedGroups.AddRange(_groups.Select(g => g.Path));
            _shown = null;
            LayoutChanged();
        }

        public void CollapseAllGroups()
        {
            _expandedGroups.Clear();
            _shown = null;
            LayoutChanged();
        }

        internal override void OnGroupingChanged()
        {
            base.OnGroupingChanged();
            if (!IsInitializing)
            {
                EndGrouping?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The values of the group summaries of a group row, by item.</summary>
        public Hashtable GetGroupSummaryValues(int rowHandle)
        {
            GroupRow group = GetGroup(rowHandle);
            if (group == null)
            {
                return new Hashtable();
            }
            Hashtable values;
            if (!_groupSummaries.TryGetValue(rowHandle, out values))
            {
                // stored first: a custom summary that asks for its group's values meanwhile gets those computed before it
                values = _groupSummaries[rowHandle] = new Hashtable();
                foreach (GridSummaryItem item in GroupSummary)
                {
                    values[item] = CalcSummary(item, Columns.ColumnByFieldName(item.FieldName), group.FirstRow, group.RowCount, rowHandle, group.Level);
                }
            }
            return values;
        }

        public object GetGroupSummaryValue(int rowHandle, GridGroupSummaryItem item)
        {
            return GetGroupSummaryValues(rowHandle)[item];
        }

        /// <summary>A group row as painted: its value, the value's text and GroupFormat's text.</summary>
        internal GridGroupRowInfo GetGroupRowInfo(int rowHandle, Rectangle bounds, AppearanceObject appearance)
        {
            GroupRow group = GetGroup(rowHandle);
            GridColumn column = GroupedColumns[group.Level];
            string valueText = GetGroupValueText(column, group.Value, group.FirstRow, rowHandle);
            Hashtable summaries = GetGroupSummaryValues(rowHandle);
            bool aligned = OptionsBehavior.AlignGroupSummaryInGroupRow == DefaultBoolean.True;
            string summaryText = string.Join(" ", GroupSummary.Cast<GridSummaryItem>().Where(i => !aligned || (i as GridGroupSummaryItem)?.ShowInGroupColumnFooter?.Visible != true)
                .Select(i => i.GetDisplayText(summaries[i], false)).Where(t => t.Length > 0));
            int indent = group.Level * 16;
            return new GridGroupRowInfo(rowHandle, bounds, appearance)
            {
                ButtonBounds = new Rectangle(bounds.Left + indent + 4, bounds.Top + (bounds.Height - 9) / 2, 9, 9),
                EditValue = group.Value,
                GroupValueText = valueText,
                GroupText = string.Format(GroupFormat.Length == 0 ? "{0}: {1} {2}" : GroupFormat, column.GetCaption(), valueText, summaryText),
                Expanded = IsExpanded(group)
            };
        }

        internal void RaiseCustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            CustomDrawGroupRow?.Invoke(this, e);
        }

        internal void RaiseCustomDrawGroupRowCell(RowGroupRowCellEventArgs e)
        {
            CustomDrawGroupRowCell?.Invoke(this, e);
        }

        #endregion

        #region Summaries

        internal override void OnRowsChanged(bool reread)
        {
            _summariesDirty = true;
            _groupSummaries.Clear();
            base.OnRowsChanged(reread);
        }

        public void UpdateSummary()
        {
            _summariesDirty = true;
            Invalidate();
        }

        /// <summary>Calculates the footer summaries of the columns if the rows changed since.</summary>
        internal void EnsureSummaries()
        {
            if (!_summariesDirty)
            {
                return;
            }
            _summariesDirty = false;
            foreach (GridColumn column in Columns)
            {
                foreach (GridSummaryItem item in column.Summary)
                {
                    GridColumn source = Columns.ColumnByFieldName(item.FieldName) ?? (item.FieldName.Length > 0 ? new GridColumn { FieldName = item.FieldName } : column);
                    item.SummaryValue = CalcSummary(item, source, 0, RowCount, GridControl.InvalidRowHandle, 0);
                }
            }
        }

        /// <summary>
        /// A summary over rows (from first, count of them): a total one (groupRowHandle InvalidRowHandle) or a group
        /// row's; Custom ones by the Start, Calculate and Finalize handler calls.
        /// </summary>
        private object CalcSummary(GridSummaryItem item, GridColumn column, int first, int count, int groupRowHandle, int groupLevel)
        {
            if (item.SummaryType == SummaryItemType.Custom)
            {
                bool total = groupRowHandle == GridControl.InvalidRowHandle;
                var e = new CustomSummaryEventArgs { Item = item, IsTotalSummary = total, IsGroupSummary = !total, GroupRowHandle = groupRowHandle, GroupLevel = groupLevel };
                e.SummaryProcess = CustomSummaryProcess.Start;
                CustomSummaryCalculate?.Invoke(this, e);
                e.SummaryProcess = CustomSummaryProcess.Calculate;
                for (int i = first; i < first + count; i++)
                {
                    e.FieldValue = GetRowCellValue(i, column);
                    e.Row = GetRow(i);
                    CustomSummaryCalculate?.Invoke(this, e);
                }
                e.SummaryProcess = CustomSummaryProcess.Finalize;
                CustomSummaryCalculate?.Invoke(this, e);
                return e.TotalValue;
            }
            // This stub computes only Count, as the number of rows, and Custom: Sum, Min, Max,
            // Average and the other types give null here, unlike DevExpress, which calculates them
            // from the column's values.
            return item.SummaryType == SummaryItemType.Count ? (object)count : null;
        }

        #endregion

        #region Master-detail

        /// <summary>
        /// The name of the relation of a detail level of this view, or null; the relations of an object row are its
        /// list properties (those with rows), named by the level or taken in their order.
        /// </summary>
        private string GetRelationName(object row, int relationIndex)
        {
            var rowView = row as DataRowView;
            if (rowView == null && row != null && relationIndex >= 0)
            {
                string level = LevelNode != null && relationIndex < LevelNode.Nodes.Count ? LevelNode.Nodes[relationIndex].RelationName : "";
                IEnumerable<PropertyDescriptor> lists = TypeDescriptor.GetProperties(row).Cast<PropertyDescriptor>()
                    .Where(p => p.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(p.PropertyType));
                PropertyDescriptor list = string.IsNullOrEmpty(level) ? lists.ElementAtOrDefault(relationIndex) : lists.FirstOrDefault(p => p.Name == level);
                var rows = list == null ? null : list.GetValue(row) as IList;
                return rows != null && rows.Count > 0 ? list.Name : null;
            }
            if (LevelNode == null || relationIndex < 0 || relationIndex >= LevelNode.Nodes.Count || row == null)
            {
                return null;
            }
            string name = LevelNode.Nodes[relationIndex].RelationName;
            DataRelationCollection relations = rowView.Row.Table.ChildRelations;
            if (string.IsNullOrEmpty(name) && relations.Count > 0)
            {
                return relations[0].RelationName;
            }
            return relations.Contains(name) ? name : null;
        }

        public bool GetMasterRowExpanded(int rowHandle)
        {
            object row = GetRow(rowHandle);
            return row != null && _expanded.Contains(AsDataRow(row) ?? row);
        }

        /// <summary>Whether a row has detail rows to expand.</summary>
        internal bool IsMasterRow(int rowHandle)
        {
            return GetRelationName(GetRow(rowHandle), 0) != null;
        }

        /// <summary>Expands a master row (one with a detail level); raises MasterRowExpanded.</summary>
        public void SetMasterRowExpanded(int rowHandle, bool expanded)
        {
            object row = GetRow(rowHandle);
            if (row == null || expanded == GetMasterRowExpanded(rowHandle))
            {
                return;
            }
            if (!expanded)
            {
                _expanded.Remove(AsDataRow(row) ?? row);
            }
            else if (GetRelationName(row, 0) != null)
            {
                _expanded.Add(AsDataRow(row) ?? row);
                MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, 0));
            }
            if (GridControl != null)
            {
                GridControl.UpdateDetails();
            }
        }

        public void CollapseMasterRow(int rowHandle)
        {
            SetMasterRowExpanded(rowHandle, false);
        }

        public void CollapseAllDetails()
        {
            _expanded.Clear();
            if (GridControl != null)
            {
                GridControl.UpdateDetails();
            }
        }

        /// <summary>The view showing the detail rows of an expanded master row, or null.</summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            object row = GetRow(rowHandle);
            object key = AsDataRow(row) ?? row;
            if (row == null || !_expanded.Contains(key) || relationIndex != 0)
            {
                return null;
            }
            GridView detail;
            if (!_details.TryGetValue(key, out detail))
            {
                detail = CreateDetailView(row, rowHandle, relationIndex);
                if (detail == null)
                {
                    return null;
                }
                _details.Add(key, detail);
            }
            return detail;
        }

        /// <summary>A copy of the level template (or the view a MasterRowGetLevelDefaultView handler gives) showing the row's child rows.</summary>
        private GridView CreateDetailView(object row, int rowHandle, int relationIndex)
        {
            string relationName = GetRelationName(row, relationIndex);
            GridLevelNode node = LevelNode != null && relationIndex < LevelNode.Nodes.Count ? LevelNode.Nodes[relationIndex] : null;
            var template = node == null ? null : node.LevelTemplate as GridView;
            var e = new MasterRowGetLevelDefaultViewEventArgs(rowHandle, relationIndex, template);
            MasterRowGetLevelDefaultView?.Invoke(this, e);
            var detail = e.DefaultView as GridView;
            if (detail == null || detail == template)
            {
                detail = template == null ? new GridView() : (GridView)Activator.CreateInstance(template.GetType());
                if (template != null)
                {
                    detail.Assign(template, true);
                    detail.LevelTemplate = template;
                }
            }
            detail.GridControl = GridControl;
            detail.ParentView = this;
            detail.SourceRow = row;
            detail.LevelNode = node;
            var rowView = row as DataRowView;
            detail.SetDataSource(rowView != null ? rowView.CreateChildView(relationName) : (IList)TypeDescriptor.GetProperties(row)[relationName].GetValue(row));
            return detail;
        }

        /// <summary>The detail views of the expanded rows that are still rows of this view.</summary>
        internal IEnumerable<GridView> GetExpandedDetails()
        {
            foreach (object row in _details.Keys.ToList())
            {
                var dataRow = row as DataRow;
                if (dataRow != null ? dataRow.RowState == DataRowState.Detached || dataRow.RowState == DataRowState.Deleted
                    : FindRowHandle(row) == GridControl.InvalidRowHandle)
                {
                    _details[row].StopSharingColumns();
                    _details.Remove(row);
                    _expanded.Remove(row);
                }
            }
            return _details.Where(d => _expanded.Contains(d.Key)).Select(d => d.Value).ToList();
        }

        #endregion
    }
}
