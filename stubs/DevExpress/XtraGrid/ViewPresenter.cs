// Stand-in for DevExpress.XtraGrid (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Shows one grid view in a DataGridView in virtual mode, whose cells it paints from the view (appearance,
    /// display text, custom draw events); its rows are the view's shown rows (group rows painted across the grid).
    /// The grid's mouse input raises the view's mouse events (GridControl coordinates), RowCellClick, sorting,
    /// group and master row expansion and editing: a cell is edited in its repository item's editor, hosted over
    /// the cell. A footer bar under the grid shows the column summaries. The detail view of an expanded master row
    /// is shown by a presenter of its own laid over the lower part of that row.
    /// </summary>
    internal sealed class ViewPresenter : Panel
    {
        private static readonly RepositoryItem _defaultEdit = new RepositoryItemTextEdit();
        private readonly GridControl _gridControl;
        private readonly FooterBar _footer;
        private readonly List<GridColumn> _columns = new List<GridColumn>();
        private readonly Dictionary<GridView, ViewPresenter> _details = new Dictionary<GridView, ViewPresenter>();
        private GridView _view;
        private bool _syncing;
        private bool _widthFromGrid;
        private bool _refreshPosted;
        private bool _mouseDownHandled;
        private GridHitInfo _mouseDownHit;
        private bool _layingOutDetails;
        private BaseEdit _editor;
        private int _editRowHandle;
        private object _editRow;
        private GridColumn _editColumn;
        private bool _editReadOnly;
        private object _editValue; // the cell's value when its editor opened
        private object _editorValue; // the editor's value then, as the field's type

        public ViewPresenter(GridControl gridControl)
        {
            _gridControl = gridControl;
            Grid = new ViewGrid(this) { Dock = DockStyle.Fill };
            _footer = new FooterBar(this) { Dock = DockStyle.Bottom, Visible = false };
            Controls.Add(Grid);
            Controls.Add(_footer);
        }

        internal ViewGrid Grid { get; private set; }

        internal BaseEdit ActiveEditor
        {
            get { return _editor; }
        }

        internal GridView View
        {
            get { return _view; }
            set
            {
                if (_view == value)
                {
                    return;
                }
                CloseEditor(false);
                if (_view != null && _view.Presenter == this)
                {
                    _view.Presenter = null;
                }
                _view = value;
                if (value != null)
                {
                    value.Presenter = this;
                }
                SyncAll();
            }
        }

        internal GridColumn GetColumn(int index)
        {
            return index >= 0 && index < _columns.Count ? _columns[index] : null;
        }

        #region Showing the view

        /// <summary>Shows the view's columns, options and rows anew.</summary>
        internal void SyncAll()
        {
            if (_widthFromGrid || (_view != null && _view.IsLockUpdate))
            {
                return;
            }
            if (_view != null && IsHandleCreated)
            {
                _view.PopulateColumnsIfNone();
            }
            _syncing = true;
            try
            {
                List<GridColumn> columns = _view == null ? new List<GridColumn>()
                    : _view.GetVisibleColumns().OrderBy(ColumnView.FixedPlace).ToList();
                if (!columns.SequenceEqual(_columns))
                {
                    CloseEditor(true);
                    Grid.Columns.Clear();
                    _columns.Clear();
                    _columns.AddRange(columns);
                    foreach (GridColumn column in columns)
                    {
                        Grid.Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable });
                    }
                }
                if (_view == null)
                {
                    Grid.RowCount = 0;
                    _footer.Visible = false;
                    return;
                }
                for (int i = 0; i < columns.Count; i++)
                {
                    GridColumn column = columns[i];
                    DataGridViewColumn shown = Grid.Columns[i];
                    shown.HeaderText = column.GetCaption();
                    shown.ToolTipText = column.ToolTip ?? "";
                    shown.MinimumWidth = Math.Max(2, column.MinWidth);
                    // Only Left-fixed columns are frozen here; a column with Fixed set to Right
                    // scrolls with the others in this stub, while DevExpress keeps Right-fixed
                    // columns at the right edge of the view.
                    shown.Frozen = column.Fixed == FixedStyle.Left;
                    bool resizable = _view.OptionsCustomization.AllowColumnResizing && column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth;
                    shown.Resizable = resizable ? DataGridViewTriState.True : DataGridViewTriState.False;
                }
                Grid.ColumnHeadersVisible = _view.OptionsView.ShowColumnHeaders;
                Grid.ColumnHeadersHeight = ViewGrid.HeaderHeight + BandPanelHeight;
                Grid.RowHeadersVisible = _view.OptionsView.ShowIndicator;
                Grid.ScrollBars = (_view.HorzScrollVisibility == ScrollVisibility.Never ? ScrollBars.None : ScrollBars.Horizontal)
                    | (_view.VertScrollVisibility == ScrollVisibility.Never ? ScrollBars.None : ScrollBars.Vertical);
                Grid.RowHeadersWidth = Math.Max(_view.IndicatorWidth > 4 ? _view.IndicatorWidth : 0, _view.LevelNode != null && _view.LevelNode.Nodes.Count > 0 ? 26 : 18);
                bool cells = _view.OptionsSelection.MultiSelect && _view.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect;
                Grid.SelectionMode = cells ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
                Grid.MultiSelect = _view.OptionsSelection.MultiSelect;
                var viewInfo = _view.GetViewInfo() as GridViewInfo;
                int rowHeight = Math.Max(8, viewInfo == null ? 20 : viewInfo.GetMinRowHeight());
                if (Grid.RowTemplate.Height != rowHeight)
                {
                    Grid.RowCount = 0;
                    Grid.RowTemplate.Height = rowHeight;
                }
                _footer.Visible = _view.OptionsView.ShowFooter;
                _footer.Height = _view.FooterPanelHeight > 0 ? _view.FooterPanelHeight : _view.Appearance.FooterPanel.FontHeight + 10;
            }
            finally
            {
                _syncing = false;
            }
            RefreshRows();
        }

        /// <summary>
        /// Sizes the shown columns: to their Width, or with ColumnAutoWidth to the grid's width in proportion to it
        /// (FixedWidth columns keep theirs).
        /// </summary>
        internal void ApplyColumnWidths()
        {
            if (_view == null || _columns.Count != Grid.ColumnCount)
            {
                return;
            }
            bool auto = _view.OptionsView.ColumnAutoWidth;
            int available = Grid.ClientSize.Width - (Grid.RowHeadersVisible ? Grid.RowHeadersWidth : 0)
                - (Grid.VerticalScrollBarVisible ? SystemInformation.VerticalScrollBarWidth : 0) - 1;
            int weights = _columns.Where(c => !c.OptionsColumn.FixedWidth).Sum(c => Math.Max(1, c.Width));
            int free = available - _columns.Where(c => c.OptionsColumn.FixedWidth).Sum(c => c.Width);
            bool wasSyncing = _syncing;
            _syncing = true;
            try
            {
                int used = 0, weightsUsed = 0;
                for (int i = 0; i < _columns.Count; i++)
                {
                    GridColumn column = _columns[i];
                    int width = column.Width;
                    if (auto && !column.OptionsColumn.FixedWidth && free > 0)
                    {
                        weightsUsed += Math.Max(1, column.Width);
                        int end = (int)((long)free * weightsUsed / weights);
                        width = end - used;
                        used = end;
                    }
                    Grid.Columns[i].Width = Math.Max(Grid.Columns[i].MinimumWidth, width);
                }
            }
            finally
            {
                _syncing = wasSyncing;
            }
        }

        /// <summary>Has the rows shown anew once the current messages are handled.</summary>
        internal void RequestRefresh()
        {
            if (!IsHandleCreated || _refreshPosted)
            {
                return;
            }
            _refreshPosted = true;
            BeginInvoke((MethodInvoker)delegate
            {
                _refreshPosted = false;
                RefreshRows();
            });
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SyncAll();
        }

        /// <summary>Shows the view's rows: their number, the focused one, the cells.</summary>
        private void RefreshRows()
        {
            if (_view == null || _view.IsLockUpdate || IsDisposed)
            {
                return;
            }
            _view.EnsureRows();
            if (_editor != null && (_view.GetDataRow(_editRowHandle) ?? _view.GetRow(_editRowHandle)) != _editRow)
            {
                CloseEditor(false); // its row is gone or moved
            }
            SyncRowCount();
            ApplyColumnWidths();
            LayoutDetails();
            SyncCurrentCell();
            InvalidateAll();
        }

        /// <summary>
        /// Gives the grid a row for each row the view shows; SelectAll asks for it even while the view is locked for
        /// update, as DevExpress selects the view's rows, not those last painted.
        /// </summary>
        internal void SyncRowCount()
        {
            int count = Grid.ColumnCount == 0 ? 0 : _view.ShownRowCount;
            if (Grid.RowCount != count)
            {
                _syncing = true;
                try
                {
                    Grid.RowCount = count;
                }
                finally
                {
                    _syncing = false;
                }
                if (_view.IsDetailView)
                {
                    _gridControl.UpdateDetails();
                }
            }
        }

        /// <summary>The presenters of the detail views shown under the rows.</summary>
        internal IEnumerable<ViewPresenter> Details
        {
            get { return _details.Values; }
        }

        /// <summary>
        /// Shows the detail view of each expanded master row under the row: the row grows by the detail's height
        /// and a presenter of the detail is laid over that part; the presenters of details no longer shown go.
        /// </summary>
        internal void LayoutDetails()
        {
            if (_layingOutDetails || _view == null || _view.IsLockUpdate || _gridControl.IsLockUpdate || IsDisposed)
            {
                return;
            }
            _layingOutDetails = true;
            try
            {
                var shown = new List<GridView>();
                // a master: rows of a level with detail levels, or object rows with lists of rows
                bool master = !_view.IsDetailView;
                for (int row = 0; master && row < Grid.RowCount; row++)
                {
                    // Only the detail at relation index 0 is shown in this stub; DevExpress shows
                    // a tab for each relation when a master row has several details.
                    var detail = _view.GetDetailView(_view.GetShownRowHandle(row), 0) as GridView;
                    int height = Grid.RowTemplate.Height;
                    if (detail != null)
                    {
                        // The detail grows the master row by the height of all its rows, header
                        // and footer, with no limit; DevExpress caps a detail's height by the
                        // master view's DetailHeight and scrolls the rest.
                        height += GetDetailPresenter(detail).PreferredHeight;
                        shown.Add(detail);
                    }
                    if (Grid.Rows.SharedRow(row).Height != height)
                    {
                        Grid.Rows[row].Height = height;
                    }
                }
                foreach (GridView gone in _details.Keys.Except(shown).ToList())
                {
                    ViewPresenter presenter = _details[gone];
                    _details.Remove(gone);
                    presenter.View = null;
                    Grid.Controls.Remove(presenter);
                    presenter.Dispose();
                }
                PlaceDetails();
            }
            finally
            {
                _layingOutDetails = false;
            }
        }

        private ViewPresenter GetDetailPresenter(GridView detail)
        {
            ViewPresenter presenter;
            if (!_details.TryGetValue(detail, out presenter))
            {
                presenter = new ViewPresenter(_gridControl);
                presenter.Grid.AllowDrop = _gridControl.AllowDrop;
                _details.Add(detail, presenter);
                Grid.Controls.Add(presenter);
            }
            if (detail.LevelTemplate != null)
            {
                detail.CopyEvents(detail.LevelTemplate);
            }
            presenter.View = detail;
            return presenter;
        }

        /// <summary>The height showing all the rows with the column headers and the footer.</summary>
        private int PreferredHeight
        {
            get { return (Grid.ColumnHeadersVisible ? Grid.ColumnHeadersHeight : 0) + Grid.RowCount * Grid.RowTemplate.Height + (_footer.Visible ? _footer.Height : 0) + 2; }
        }

        /// <summary>Lays each detail presenter over the lower part of its master row; hidden while the row is not shown.</summary>
        private void PlaceDetails()
        {
            int left = Grid.RowHeadersVisible ? Grid.RowHeadersWidth : 0;
            int width = Math.Max(0, Grid.ClientSize.Width - left - (Grid.VerticalScrollBarVisible ? SystemInformation.VerticalScrollBarWidth : 0));
            foreach (KeyValuePair<GridView, ViewPresenter> detail in _details)
            {
                int row = _view.GetShownIndex(detail.Key.SourceRowHandle);
                Rectangle bounds = row >= 0 && row < Grid.RowCount ? Grid.GetRowDisplayRectangle(row, false) : Rectangle.Empty;
                detail.Value.Visible = !bounds.IsEmpty;
                if (!bounds.IsEmpty)
                {
                    detail.Value.Bounds = new Rectangle(left, bounds.Top + Grid.RowTemplate.Height, width, bounds.Height - Grid.RowTemplate.Height);
                }
            }
        }

        /// <summary>Moves the grid's current cell to the view's focused row and column.</summary>
        internal void SyncCurrentCell()
        {
            if (_view == null || Grid.ColumnCount == 0)
            {
                return;
            }
            int row = _view.GetShownIndex(_view.FocusedRowHandle);
            int column = Math.Max(0, _columns.IndexOf(_view.FocusedColumn));
            if (row < 0 || row >= Grid.RowCount)
            {
                return;
            }
            DataGridViewCell current = Grid.CurrentCell;
            if (current != null && current.RowIndex == row && (current.ColumnIndex == column || _view.FocusedColumn == null))
            {
                return;
            }
            _syncing = true;
            try
            {
                Grid.CurrentCell = Grid[column, row];
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                _syncing = false;
            }
        }

        internal void SyncSortGlyphs()
        {
            Grid.Invalidate();
        }

        internal void InvalidateAll()
        {
            Grid.Invalidate();
            _footer.Invalidate();
        }

        internal void InvalidateRow(int rowHandle)
        {
            int row = _view.GetShownIndex(rowHandle);
            if (row >= 0 && row < Grid.RowCount)
            {
                Grid.InvalidateRow(row);
            }
        }

        /// <summary>Repaints a cell (row InvalidRowHandle: the column header).</summary>
        internal void InvalidateCell(int rowHandle, GridColumn column)
        {
            int index = _columns.IndexOf(column);
            int row = rowHandle == GridControl.InvalidRowHandle ? -1 : _view.GetShownIndex(rowHandle);
            if (index >= 0 && (row >= 0 || rowHandle == GridControl.InvalidRowHandle) && row < Grid.RowCount)
            {
                Grid.InvalidateCell(index, row);
            }
        }

        internal void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn)
        {
            int column1 = _columns.IndexOf(startColumn), column2 = _columns.IndexOf(endColumn);
            int start = _view.GetShownIndex(startRowHandle), end = _view.GetShownIndex(endRowHandle);
            for (int row = Math.Max(0, Math.Min(start, end)); row <= Math.Max(start, end) && row < Grid.RowCount; row++)
            {
                for (int column = Math.Max(0, Math.Min(column1, column2)); column <= Math.Max(column1, column2); column++)
                {
                    Grid[column, row].Selected = true;
                }
            }
        }

        #endregion

        #region Geometry (GridControl coordinates)

        /// <summary>Where this presenter's origin is in the GridControl (a detail's lies in its master's grid).</summary>
        private Point Origin
        {
            get
            {
                Point origin = Point.Empty;
                for (Control control = this; control != null && control != _gridControl; control = control.Parent)
                {
                    origin.Offset(control.Left, control.Top);
                }
                return origin;
            }
        }

        /// <summary>Where the inner grid's origin is in the GridControl.</summary>
        private Point Offset
        {
            get { return new Point(Origin.X + Grid.Left, Origin.Y + Grid.Top); }
        }

        private Rectangle ToGridControl(Rectangle bounds)
        {
            if (bounds.IsEmpty)
            {
                return bounds;
            }
            bounds.Offset(Offset);
            return bounds;
        }

        internal Rectangle ViewBounds
        {
            get { return Visible ? new Rectangle(Origin, Size) : Rectangle.Empty; }
        }

        internal Rectangle GetRowBounds(int rowHandle)
        {
            int row = _view.GetShownIndex(rowHandle);
            return row >= 0 && row < Grid.RowCount ? ToGridControl(RowPart(Grid.GetRowDisplayRectangle(row, false))) : Rectangle.Empty;
        }

        internal Rectangle GetHeaderBounds(GridColumn column)
        {
            int index = _columns.IndexOf(column);
            return index < 0 || !Grid.ColumnHeadersVisible ? Rectangle.Empty : ToGridControl(HeaderPart(Grid.GetCellDisplayRectangle(index, -1, false)));
        }

        /// <summary>The height of the band panel over the column headers: a banded view's bands show there.</summary>
        private int BandPanelHeight
        {
            get
            {
                var banded = _view as BandedGridView;
                return banded != null && banded.Bands.Count > 0 ? ViewGrid.HeaderHeight : 0;
            }
        }

        /// <summary>The part of a column header cell the column's header takes (the band panel lies over it).</summary>
        private Rectangle HeaderPart(Rectangle bounds)
        {
            return new Rectangle(bounds.Left, bounds.Top + BandPanelHeight, bounds.Width, bounds.Height - BandPanelHeight);
        }

        /// <summary>The part of a row's bounds its cells take (a master row's detail lies under it).</summary>
        private Rectangle RowPart(Rectangle bounds)
        {
            bounds.Height = Math.Min(bounds.Height, Grid.RowTemplate.Height);
            return bounds;
        }

        internal GridViewRects GetViewRects()
        {
            int header = Grid.ColumnHeadersVisible ? Grid.ColumnHeadersHeight : 0;
            return new GridViewRects
            {
                Bounds = ViewBounds,
                Client = ToGridControl(Grid.ClientRectangle),
                ColumnPanel = header == 0 ? Rectangle.Empty : ToGridControl(new Rectangle(0, 0, Grid.Width, header)),
                Footer = _footer.Visible ? new Rectangle(Origin.X + _footer.Left, Origin.Y + _footer.Top, _footer.Width, _footer.Height) : Rectangle.Empty,
                IndicatorWidth = Grid.RowHeadersVisible ? Grid.RowHeadersWidth : 0
            };
        }

        /// <summary>What is at a point of the GridControl.</summary>
        internal GridHitInfo CalcHitInfo(Point pt)
        {
            var info = new GridHitInfo(_view, pt);
            Point p = new Point(pt.X - Offset.X, pt.Y - Offset.Y);
            if (_footer.Visible && _footer.Bounds.Contains(new Point(pt.X - Origin.X, pt.Y - Origin.Y)))
            {
                info.HitTest = GridHitTest.Footer;
                info.Column = GetColumn(Grid.HitTest(p.X, Grid.ColumnHeadersHeight + 1).ColumnIndex);
                return info;
            }
            if (!Grid.ClientRectangle.Contains(p))
            {
                return info;
            }
            DataGridView.HitTestInfo hit = Grid.HitTest(p.X, p.Y);
            if (hit.RowIndex >= 0 && p.Y >= Grid.GetRowDisplayRectangle(hit.RowIndex, false).Top + Grid.RowTemplate.Height)
            {
                return info; // the detail shown under the row
            }
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.RowHandle = _view.GetShownRowHandle(hit.RowIndex);
                    bool groupRow = _view.IsGroupRow(info.RowHandle);
                    info.HitTest = groupRow ? GridHitTest.Row : GridHitTest.RowCell;
                    info.Column = groupRow ? null : GetColumn(hit.ColumnIndex);
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    if (p.Y < BandPanelHeight)
                    {
                        break; // a band, not a column
                    }
                    info.HitTest = GridHitTest.Column;
                    info.Column = GetColumn(hit.ColumnIndex);
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.HitTest = GridHitTest.RowIndicator;
                    info.RowHandle = _view.GetShownRowHandle(hit.RowIndex);
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.HitTest = GridHitTest.ColumnButton;
                    break;
                default:
                    info.HitTest = p.Y >= (Grid.ColumnHeadersVisible ? Grid.ColumnHeadersHeight : 0) ? GridHitTest.EmptyRow : GridHitTest.None;
                    break;
            }
            return info;
        }

        #endregion

        #region Painting

        internal void PaintCell(DataGridViewCellPaintingEventArgs e)
        {
            if (_view == null || e.RowIndex >= Grid.RowCount || e.ColumnIndex >= _columns.Count)
            {
                return;
            }
            var cache = new GraphicsCache(e.Graphics);
            Rectangle bounds = RowPart(e.CellBounds);
            if (e.RowIndex >= 0 && bounds.Height < e.CellBounds.Height)
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.CellBounds);
            }
            if (e.RowIndex < 0 && e.ColumnIndex >= 0)
            {
                PaintHeader(e, cache);
            }
            else if (e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                PaintIndicator(e, bounds, cache);
            }
            else if (e.RowIndex >= 0 && _view.IsGroupRow(_view.GetShownRowHandle(e.RowIndex)))
            {
                e.Handled = true; // HandleRowPainted paints the whole group row
            }
            else if (e.RowIndex >= 0 && _view.IsValidRowHandle(_view.GetShownRowHandle(e.RowIndex)))
            {
                PaintDataCell(e, bounds, cache, _view.GetShownRowHandle(e.RowIndex));
            }
        }

        private void PaintHeader(DataGridViewCellPaintingEventArgs e, GraphicsCache cache)
        {
            GridColumn column = _columns[e.ColumnIndex];
            PaintBandPart(e, cache, column as BandedGridColumn);
            var appearance = new AppearanceObject();
            GridView.CopyAppearance(_view.Appearance.HeaderPanel, appearance);
            GridView.CopyAppearance(column.AppearanceHeader, appearance);
            string caption = column.OptionsColumn.ShowCaption ? column.GetCaption() : "";
            Rectangle bounds = HeaderPart(e.CellBounds);
            // With AllowHtmlDrawHeaders the caption goes through GridPainters.StripHtml and is
            // drawn as plain text; DevExpress draws the HTML formatting instead.
            var info = new GridColumnInfoArgs(column)
            {
                Bounds = bounds,
                Cache = cache,
                Caption = _view.OptionsView.AllowHtmlDrawHeaders ? GridPainters.StripHtml(caption) : caption,
                CaptionRect = Rectangle.Inflate(bounds, -4, 0),
                Appearance = appearance
            };
            Data.ColumnSortOrder order = _view.SortInfo.GetSortOrder(column);
            if (order != Data.ColumnSortOrder.None)
            {
                info.SortDescending = order == Data.ColumnSortOrder.Descending;
                info.InnerElements.Add(new DrawElementInfo(new SortedShapeObjectPainter()));
            }
            var args = new ColumnHeaderCustomDrawEventArgs(cache, column, GridPainters.Header, info, appearance);
            _view.RaiseCustomDrawColumnHeader(args);
            if (!args.Handled)
            {
                GridPainters.Header.DrawObject(info);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Paints the part of the band panel over a column header: the column's band spans the shown columns of the
        /// band, its caption centred over them.
        /// </summary>
        private void PaintBandPart(DataGridViewCellPaintingEventArgs e, GraphicsCache cache, BandedGridColumn column)
        {
            if (BandPanelHeight == 0 || column == null || column.OwnerBand == null)
            {
                return;
            }
            GridBand band = column.OwnerBand;
            Rectangle bounds = Rectangle.Empty;
            for (int i = 0; i < _columns.Count; i++)
            {
                Rectangle shown = Grid.GetColumnDisplayRectangle(i, false);
                if ((_columns[i] as BandedGridColumn)?.OwnerBand == band && !shown.IsEmpty)
                {
                    bounds = bounds.IsEmpty ? shown : Rectangle.Union(bounds, shown);
                }
            }
            bounds = new Rectangle(bounds.Left, e.CellBounds.Top, bounds.Width, BandPanelHeight);
            var appearance = new AppearanceObject();
            GridView.CopyAppearance(_view.Appearance.HeaderPanel, appearance);
            GridView.CopyAppearance(band.AppearanceHeader, appearance);
            var info = new GridColumnInfoArgs(column)
            {
                Bounds = bounds,
                Cache = cache,
                Caption = band.OptionsBand.ShowCaption ? band.Caption : "",
                CaptionRect = Rectangle.Inflate(bounds, -4, 0),
                Appearance = appearance
            };
            Region clip = e.Graphics.Clip;
            e.Graphics.SetClip(new Rectangle(e.CellBounds.Left, bounds.Top, e.CellBounds.Width, bounds.Height), System.Drawing.Drawing2D.CombineMode.Intersect);
            GridPainters.Header.DrawObject(info);
            e.Graphics.Clip = clip;
        }

        private void PaintIndicator(DataGridViewCellPaintingEventArgs e, Rectangle bounds, GraphicsCache cache)
        {
            int rowHandle = _view.GetShownRowHandle(e.RowIndex);
            int master = !_view.IsMasterRow(rowHandle) ? 0 : _view.GetMasterRowExpanded(rowHandle) ? 2 : 1;
            var info = new IndicatorObjectInfoArgs
            {
                Bounds = bounds,
                Cache = cache,
                IsRowIndicator = true,
                ImageIndex = rowHandle == _view.FocusedRowHandle ? 0 : -1,
                MasterState = master
            };
            var args = new RowIndicatorCustomDrawEventArgs(cache, rowHandle, GridPainters.Indicator, info, new AppearanceObject());
            _view.RaiseCustomDrawRowIndicator(args);
            if (!args.Handled)
            {
                GridPainters.Indicator.DrawObject(info);
            }
            e.Handled = true;
        }

        private void PaintDataCell(DataGridViewCellPaintingEventArgs e, Rectangle bounds, GraphicsCache cache, int rowHandle)
        {
            GridColumn column = _columns[e.ColumnIndex];
            object value = _view.GetRowCellValue(rowHandle, column);
            bool focusedRow = rowHandle == _view.FocusedRowHandle;
            bool highlighted = (e.State & DataGridViewElementStates.Selected) != 0 || (focusedRow && _view.OptionsSelection.EnableAppearanceFocusedRow);
            AppearanceObject appearance = _view.GetCellAppearance(rowHandle, column, value, highlighted);
            RepositoryItem item = _view.GetRowCellRepositoryItem(rowHandle, column, false) ?? (value is bool ? new RepositoryItemCheckEdit() : null);
            string text = item is RepositoryItemCheckEdit ? "" : _view.GetRowCellDisplayText(rowHandle, column);
            var info = new ObjectInfoArgs { Bounds = bounds, Cache = cache };
            var args = new RowCellCustomDrawEventArgs(cache, rowHandle, column, value, text, GridPainters.None, info, appearance);
            // the background is painted first: what a CustomDrawCell handler paints stays
            using (var brush = new SolidBrush(appearance.BackColor.IsEmpty ? SystemColors.Window : appearance.BackColor))
            {
                cache.Graphics.FillRectangle(brush, bounds);
            }
            _view.RaiseCustomDrawCell(args);
            if (!args.Handled)
            {
                bool buttons = ShowsButtons(rowHandle, column);
                DrawCell(cache, bounds, args.Appearance, args.DisplayText, item, value, buttons);
            }
            e.Handled = true;
        }

        /// <summary>Whether a cell shows its editor's buttons (ShowButtonMode of the column, else of the view).</summary>
        private bool ShowsButtons(int rowHandle, GridColumn column)
        {
            ShowButtonModeEnum mode = column.ShowButtonMode != ShowButtonModeEnum.Default ? column.ShowButtonMode : _view.OptionsView.ShowButtonMode;
            switch (mode)
            {
                case ShowButtonModeEnum.ShowAlways: return true;
                case ShowButtonModeEnum.ShowOnlyInEditor: return false;
                case ShowButtonModeEnum.ShowForFocusedRow: return rowHandle == _view.FocusedRowHandle;
                default: return rowHandle == _view.FocusedRowHandle && column == _view.FocusedColumn;
            }
        }

        private void DrawCell(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, string text, RepositoryItem item, object value, bool showButtons)
        {
            Graphics g = cache.Graphics;
            using (var pen = new Pen(Grid.GridColor))
            {
                g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                g.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
            }
            if (item is RepositoryItemCheckEdit)
            {
                var box = new Rectangle(bounds.Left + (bounds.Width - 13) / 2, bounds.Top + (bounds.Height - 13) / 2, 13, 13);
                ButtonState state = (IsChecked(value) ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat;
                if (((RepositoryItemCheckEdit)item).RadioGroupIndex >= 0)
                {
                    ControlPaint.DrawRadioButton(g, box, state);
                }
                else
                {
                    ControlPaint.DrawCheckBox(g, box, state);
                }
                return;
            }
            Rectangle textBounds = Rectangle.Inflate(bounds, -2, 0);
            var buttonEdit = item as RepositoryItemButtonEdit;
            if (buttonEdit != null && showButtons)
            {
                ButtonEditViewInfo viewInfo = GetButtonsInfo(buttonEdit, bounds);
                foreach (EditorButtonObjectInfoArgs button in viewInfo.RightButtons)
                {
                    button.Cache = cache;
                    viewInfo.GetButtonPainter(button).DrawObject(button);
                    textBounds.Width = Math.Min(textBounds.Width, button.Bounds.Left - textBounds.Left);
                }
            }
            if (item != null && item.AllowHtmlDraw == DefaultBoolean.True)
            {
                // An editor with AllowHtmlDraw gets its text through GridPainters.StripHtml and
                // drawn plain; DevExpress renders the HTML formatting in the cell.
                text = GridPainters.StripHtml(text);
            }
            bool number = value is IConvertible && !(value is string) && !(value is bool) && !(value is DateTime) && !(value is DBNull) && !(value is char);
            GridPainters.DrawText(g, text, appearance, textBounds, number ? HorzAlignment.Far : HorzAlignment.Near);
        }

        private static bool IsChecked(object value)
        {
            return value is bool && (bool)value;
        }

        /// <summary>The buttons of a button editor laid out at the right of a cell.</summary>
        private static ButtonEditViewInfo GetButtonsInfo(RepositoryItemButtonEdit item, Rectangle cell)
        {
            var viewInfo = (ButtonEditViewInfo)item.CreateViewInfo();
            viewInfo.Bounds = Rectangle.Inflate(cell, -1, -1);
            viewInfo.CalcViewInfo(null);
            return viewInfo;
        }

        /// <summary>Paints a group row across the grid: CustomDrawGroupRow, else its default painting.</summary>
        internal void HandleRowPainted(DataGridViewRowPostPaintEventArgs e)
        {
            int rowHandle = _view == null ? GridControl.InvalidRowHandle : _view.GetShownRowHandle(e.RowIndex);
            if (_view == null || !_view.IsGroupRow(rowHandle))
            {
                return;
            }
            int left = Grid.RowHeadersVisible ? Grid.RowHeadersWidth : 0;
            var bounds = new Rectangle(left, e.RowBounds.Top, Math.Max(0, Grid.ClientSize.Width - left), e.RowBounds.Height);
            var appearance = new AppearanceObject { BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText };
            GridView.CopyAppearance(_view.Appearance.GroupRow, appearance);
            var cache = new GraphicsCache(e.Graphics);
            GridGroupRowInfo info = _view.GetGroupRowInfo(rowHandle, bounds, appearance);
            info.Cache = cache;
            var args = new RowObjectCustomDrawEventArgs(cache, rowHandle, GridPainters.GroupRow, info, appearance);
            _view.RaiseCustomDrawGroupRow(args);
            if (!args.Handled)
            {
                GridPainters.GroupRow.DrawObject(info);
            }
            if (_view.OptionsBehavior.AlignGroupSummaryInGroupRow == DefaultBoolean.True)
            {
                PaintGroupSummaryCells(cache, rowHandle, bounds, appearance);
            }
        }

        /// <summary>The group summaries shown under their columns: CustomDrawGroupRowCell, else the summary's text.</summary>
        private void PaintGroupSummaryCells(GraphicsCache cache, int rowHandle, Rectangle rowBounds, AppearanceObject rowAppearance)
        {
            System.Collections.Hashtable values = _view.GetGroupSummaryValues(rowHandle);
            foreach (GridSummaryItem summary in _view.GroupSummary)
            {
                var item = summary as GridGroupSummaryItem;
                int index = item == null ? -1 : _columns.IndexOf(item.ShowInGroupColumnFooter);
                Rectangle shown = index < 0 ? Rectangle.Empty : Grid.GetColumnDisplayRectangle(index, false);
                if (shown.IsEmpty)
                {
                    continue;
                }
                var cellAppearance = new AppearanceObject();
                GridView.CopyAppearance(rowAppearance, cellAppearance);
                var info = new ObjectInfoArgs { Bounds = new Rectangle(shown.Left, rowBounds.Top, shown.Width, rowBounds.Height), Cache = cache };
                object value = values[item];
                var args = new RowGroupRowCellEventArgs(cache, item, value, GridPainters.None, info, cellAppearance);
                _view.RaiseCustomDrawGroupRowCell(args);
                if (!args.Handled)
                {
                    GridPainters.DrawText(cache.Graphics, item.GetDisplayText(value, false), cellAppearance, Rectangle.Inflate(info.Bounds, -3, 0), HorzAlignment.Far);
                }
            }
        }

        /// <summary>
        /// Raises CustomDrawEmptyForeground when there are no rows, then the GridControl's Paint; the details follow
        /// their rows as scrolled.
        /// </summary>
        internal void HandleGridPainted(PaintEventArgs e)
        {
            PlaceDetails();
            if (_view != null && _view.RowCount == 0)
            {
                int top = Grid.ColumnHeadersVisible ? Grid.ColumnHeadersHeight : 0;
                var bounds = new Rectangle(0, top, Grid.ClientSize.Width, Math.Max(0, Grid.ClientSize.Height - top));
                var appearance = new AppearanceObject();
                GridView.CopyAppearance(_view.Appearance.Row, appearance);
                _view.RaiseCustomDrawEmptyForeground(new CustomDrawEventArgs(new GraphicsCache(e.Graphics), bounds, appearance));
            }
            Point offset = Offset;
            System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(-offset.X, -offset.Y);
            Rectangle clip = e.ClipRectangle;
            clip.Offset(offset);
            _gridControl.RaisePaint(new PaintEventArgs(e.Graphics, clip));
            e.Graphics.Restore(state);
        }

        /// <summary>The footer: CustomDrawFooter, then each column's first summary (CustomDrawFooterCell).</summary>
        internal void PaintFooter(Graphics g)
        {
            if (_view == null)
            {
                return;
            }
            _view.EnsureSummaries();
            var cache = new GraphicsCache(g);
            var appearance = new AppearanceObject { BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText };
            GridView.CopyAppearance(_view.Appearance.FooterPanel, appearance);
            var info = new ObjectInfoArgs { Bounds = _footer.ClientRectangle, Cache = cache };
            var args = new RowObjectCustomDrawEventArgs(cache, GridControl.InvalidRowHandle, GridPainters.Footer, info, appearance);
            _view.RaiseCustomDrawFooter(args);
            if (!args.Handled)
            {
                GridPainters.Footer.DrawObject(info);
            }
            for (int i = 0; i < _columns.Count; i++)
            {
                GridColumn column = _columns[i];
                Rectangle shown = Grid.GetColumnDisplayRectangle(i, false);
                if (column.Summary.Count == 0 || shown.IsEmpty)
                {
                    continue;
                }
                // Only a column's first summary item is painted; DevExpress shows each of a
                // column's summary items in the footer.
                GridSummaryItem item = column.Summary[0];
                var cellAppearance = new AppearanceObject();
                GridView.CopyAppearance(appearance, cellAppearance);
                var cell = new FooterCellInfoArgs
                {
                    Bounds = new Rectangle(shown.Left + 1, 2, shown.Width - 2, _footer.Height - 4),
                    Cache = cache,
                    Value = item.SummaryValue,
                    DisplayText = item.GetDisplayText(item.SummaryValue, false),
                    Appearance = cellAppearance
                };
                var cellArgs = new FooterCellCustomDrawEventArgs(cache, GridControl.InvalidRowHandle, column, GridPainters.FooterCell, cell, cellAppearance);
                _view.RaiseCustomDrawFooterCell(cellArgs);
                if (!cellArgs.Handled)
                {
                    GridPainters.FooterCell.DrawObject(cell);
                }
            }
        }

        #endregion

        #region Input

        private DXMouseEventArgs ToGridControl(MouseEventArgs e)
        {
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X + Offset.X, e.Y + Offset.Y, e.Delta);
        }

        /// <summary>Raises MouseDown; false when a handler handled it (the grid then does nothing).</summary>
        internal bool HandleMouseDown(MouseEventArgs e)
        {
            if (_view == null)
            {
                return true;
            }
            _gridControl.SetFocusedView(_view);
            DXMouseEventArgs args = ToGridControl(e);
            _gridControl.RaiseMouseDown(args);
            _view.RaiseMouseDown(args);
            _mouseDownHandled = args.Handled;
            _mouseDownHit = CalcHitInfo(args.Location);
            if (!args.Handled)
            {
                CloseEditor(true);
            }
            return !args.Handled;
        }

        internal void HandleMouseUp(MouseEventArgs e)
        {
            if (_view != null)
            {
                DXMouseEventArgs args = ToGridControl(e);
                _gridControl.RaiseMouseUp(args);
                _view.RaiseMouseUp(args);
            }
        }

        internal void HandleMouseMove(MouseEventArgs e)
        {
            if (_view != null)
            {
                DXMouseEventArgs args = ToGridControl(e);
                _gridControl.RaiseMouseMove(args);
                _view.RaiseMouseMove(args);
            }
        }

        internal void HandleMouseLeave()
        {
            if (_view != null)
            {
                _gridControl.RaiseMouseLeave();
                _view.RaiseMouseLeave();
            }
        }

        /// <summary>A click: Click, then editing or RowCellClick, group or master row expansion, or PopupMenuShowing.</summary>
        internal void HandleMouseClick(MouseEventArgs e)
        {
            if (_view == null || _mouseDownHandled)
            {
                return;
            }
            DXMouseEventArgs args = ToGridControl(e);
            _gridControl.RaiseClick(args);
            _view.RaiseClick(args);
            GridHitInfo hit = CalcHitInfo(args.Location);
            // a press released on another cell clicks neither
            if (hit.InRowCell && hit.RowHandle == _mouseDownHit.RowHandle && hit.Column == _mouseDownHit.Column)
            {
                // a click that edits the cell goes to its editor, not to RowCellClick
                if (e.Button != MouseButtons.Left || !ShowEditor(hit.RowHandle, hit.Column, e.Location))
                {
                    _view.RaiseRowCellClick(new RowCellClickEventArgs(args, hit.RowHandle, hit.Column));
                }
            }
            else if (hit.InGroupRow && e.Button == MouseButtons.Left)
            {
                // Any left click on a group row toggles its expansion here; DevExpress toggles on
                // the row's expand button or a double click, and a plain click only focuses the
                // row.
                _view.SetRowExpanded(hit.RowHandle, !_view.GetRowExpanded(hit.RowHandle));
            }
            else if (hit.HitTest == GridHitTest.RowIndicator && e.Button == MouseButtons.Left)
            {
                _view.SetMasterRowExpanded(hit.RowHandle, !_view.GetMasterRowExpanded(hit.RowHandle));
                InvalidateRow(hit.RowHandle);
            }
            if (e.Button == MouseButtons.Right)
            {
                GridMenuType type = hit.InColumn ? GridMenuType.Column : hit.HitTest == GridHitTest.Footer ? GridMenuType.Summary
                    : hit.InRow ? GridMenuType.Row : GridMenuType.User;
                _view.RaisePopupMenuShowing(new PopupMenuShowingEventArgs(type, hit));
            }
        }

        internal void HandleMouseDoubleClick(MouseEventArgs e)
        {
            if (_view == null || _mouseDownHandled)
            {
                return;
            }
            DXMouseEventArgs args = ToGridControl(e);
            _gridControl.RaiseDoubleClick(args);
            _view.RaiseDoubleClick(args);
            GridHitInfo hit = CalcHitInfo(args.Location);
            if (hit.InRowCell)
            {
                _view.RaiseRowCellClick(new RowCellClickEventArgs(args, hit.RowHandle, hit.Column));
            }
        }

        internal void HandleHeaderClick(DataGridViewCellMouseEventArgs e)
        {
            GridColumn column = GetColumn(e.ColumnIndex);
            if (_view != null && column != null && e.Button == MouseButtons.Left && _view.OptionsCustomization.AllowSort && e.Y >= BandPanelHeight)
            {
                _view.SortByUser(column);
            }
        }

        internal void HandleCurrentCellChanged()
        {
            DataGridViewCell current = Grid.CurrentCell;
            if (_syncing || _view == null || current == null)
            {
                return;
            }
            GridColumn column = GetColumn(current.ColumnIndex);
            int rowHandle = _view.GetShownRowHandle(current.RowIndex);
            if (_editor != null && (rowHandle != _editRowHandle || column != _editColumn))
            {
                CloseEditor(true);
            }
            _view.OnUserFocusedCell(rowHandle, column);
            Grid.Invalidate();
        }

        /// <summary>A width the user set: becomes the column's Width (with ColumnAutoWidth, all shown widths do).</summary>
        internal void HandleColumnWidthChanged(DataGridViewColumn shown)
        {
            _footer.Invalidate();
            GridColumn column = GetColumn(shown.Index);
            if (_syncing || _view == null || column == null)
            {
                return;
            }
            _widthFromGrid = true;
            try
            {
                for (int i = 0; i < _columns.Count; i++)
                {
                    if (i == shown.Index || _view.OptionsView.ColumnAutoWidth)
                    {
                        _columns[i].Width = Grid.Columns[i].Width;
                    }
                }
            }
            finally
            {
                _widthFromGrid = false;
            }
            ApplyColumnWidths();
            _view.RaiseColumnWidthChanged(column);
        }

        internal void HandleScroll(ScrollEventArgs e)
        {
            CloseEditor(true);
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll && _view != null)
            {
                _footer.Invalidate();
                _view.RaiseLeftCoordChanged();
            }
        }

        internal void HandleSelectionChanged()
        {
            if (!_syncing && _view != null)
            {
                _view.RaiseSelectionChanged();
            }
        }

        internal void HandleEnter()
        {
            if (_view != null)
            {
                _gridControl.SetFocusedView(_view);
            }
        }

        internal GridControl GridControl
        {
            get { return _gridControl; }
        }

        #endregion

        #region Editing

        /// <summary>
        /// Edits a cell if the view, the column and ShowingEditor allow it (true then): a check box toggles at once
        /// (a radio one only checks); other editors are shown over the cell, and a click on one of a button editor's
        /// buttons presses it. A read-only view or column shows its editors (their buttons work) but keeps its values.
        /// </summary>
        private bool ShowEditor(int rowHandle, GridColumn column, Point location)
        {
            // This method is private and is called only from HandleMouseClick, so in this stub a
            // cell is edited only from a left click; DevExpress also opens the editor from the
            // keyboard, for example with F2, Enter or by typing.
            if (!_view.OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit || !_view.RaiseShowingEditor())
            {
                return false;
            }
            object value = _view.GetRowCellValue(rowHandle, column);
            RepositoryItem item = _view.GetRowCellRepositoryItem(rowHandle, column, true) ?? (value is bool ? new RepositoryItemCheckEdit() : _defaultEdit);
            bool readOnly = _view.OptionsBehavior.ReadOnly || column.OptionsColumn.ReadOnly;
            var check = item as RepositoryItemCheckEdit;
            if (check != null)
            {
                if (readOnly)
                {
                    return false;
                }
                bool isChecked = !IsChecked(value);
                if (isChecked || check.RadioGroupIndex < 0)
                {
                    _view.RaiseCellValueChanging(rowHandle, column, isChecked);
                    _view.SetRowCellValue(rowHandle, column, isChecked);
                }
                return true;
            }
            Rectangle cell = RowPart(Grid.GetCellDisplayRectangle(_columns.IndexOf(column), _view.GetShownIndex(rowHandle), false));
            if (cell.IsEmpty)
            {
                return false;
            }
            BaseEdit editor = item.CreateEditInstance();
            editor.EditValue = value;
            editor.AttachProperties(item);
            _editReadOnly = readOnly;
            editor.Bounds = cell;
            _editor = editor;
            _editRowHandle = rowHandle;
            _editValue = value;
            _editorValue = _view.ConvertToFieldType(column, editor.EditValue);
            _editRow = _view.GetDataRow(rowHandle) ?? _view.GetRow(rowHandle);
            _editColumn = column;
            Grid.Controls.Add(editor);
            editor.EditValueChanged += Editor_EditValueChanged;
            editor.KeyDown += Editor_KeyDown;
            editor.Leave += Editor_Leave;
            var textEdit = editor as TextEdit;
            (textEdit != null ? textEdit.TextBox : (Control)editor).Focus();
            _view.RaiseShownEditor();
            var buttonEdit = editor as ButtonEdit;
            var buttons = item as RepositoryItemButtonEdit;
            if (buttonEdit != null && buttons != null)
            {
                foreach (EditorButtonObjectInfoArgs button in GetButtonsInfo(buttons, cell).RightButtons)
                {
                    if (button.Bounds.Contains(location) && button.Button.Enabled)
                    {
                        buttonEdit.OnButtonClick(button.Button);
                        break;
                    }
                }
            }
            return true;
        }

        private void Editor_EditValueChanged(object sender, EventArgs e)
        {
            if (sender == _editor)
            {
                _view.RaiseCellValueChanging(_editRowHandle, _editColumn, _editor.EditValue);
            }
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                CloseEditor(e.KeyCode == Keys.Enter);
                Grid.Focus();
            }
        }

        /// <summary>Closes the editor once focus has left it (not for its own popup).</summary>
        private void Editor_Leave(object sender, EventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                var popup = _editor as PopupBaseEdit;
                if (_editor == sender && (popup == null || !popup.IsPopupOpen) && !_editor.ContainsFocus)
                {
                    CloseEditor(true);
                }
            });
        }

        /// <summary>
        /// Writes the editor's value to its cell (after ValidatingEditor) if it changed. As in DevExpress, a modified
        /// editor is validated even when its value already reached the cell (a CellValueChanging handler wrote it); a
        /// value refused gives the cell back its value from before the edit.
        /// </summary>
        internal void PostEditor()
        {
            if (_editor != null)
            {
                Post(_editor, _editRowHandle, _editColumn);
            }
        }

        private void Post(BaseEdit editor, int rowHandle, GridColumn column)
        {
            var textEdit = editor as TextEdit;
            if (textEdit != null)
            {
                textEdit.CommitText();
            }
            if (_editReadOnly)
            {
                return;
            }
            object value = _view.ConvertToFieldType(column, editor.EditValue), old = _view.GetRowCellValue(rowHandle, column);
            bool bothEmpty = (value == null || value is DBNull) && (old == null || old is DBNull);
            // unchanged: the editor's value as the cell's, or as it opened on the cell left as it was
            if (!_view.IsValidRowHandle(rowHandle) || bothEmpty || Equals(value, old) && Equals(value, _editValue)
                || Equals(value, _editorValue) && Equals(old, _editValue))
            {
                return;
            }
            var e = new BaseContainerValidateEditorEventArgs(value);
            value = _view.RaiseValidatingEditor(e) ? e.Value : _editValue;
            if (!Equals(value, old))
            {
                _view.SetRowCellValue(rowHandle, column, value);
            }
        }

        /// <summary>Closes the editor, writing its value first if post.</summary>
        internal void CloseEditor(bool post)
        {
            BaseEdit editor = _editor;
            if (editor == null)
            {
                return;
            }
            // text typed but not yet taken raises CellValueChanging first, as a value typed does
            var textEdit = editor as TextEdit;
            if (post && textEdit != null)
            {
                textEdit.CommitText();
            }
            if (_editor != editor)
            {
                return;
            }
            _editor = null;
            if (post && _view != null)
            {
                Post(editor, _editRowHandle, _editColumn);
            }
            editor.EditValueChanged -= Editor_EditValueChanged;
            editor.KeyDown -= Editor_KeyDown;
            editor.Leave -= Editor_Leave;
            editor.AttachProperties(editor.CreateRepositoryItem());
            Grid.Controls.Remove(editor);
            editor.Dispose();
        }

        #endregion
    }

    /// <summary>The DataGridView of a ViewPresenter: hands its painting and input to the presenter.</summary>
    internal sealed class ViewGrid : DataGridView
    {
        internal const int HeaderHeight = 22;

        private readonly ViewPresenter _presenter;

        public ViewGrid(ViewPresenter presenter)
        {
            _presenter = presenter;
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = HeaderHeight;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.None;
            ShowCellToolTips = false;
            StandardTab = true;
            DoubleBuffered = true;
            VerticalScrollBar.VisibleChanged += (s, e) => _presenter.ApplyColumnWidths();
        }

        /// <summary>Enter and Escape go to the cell's editor, which closes (the grid does not move to the next row).</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if (_presenter.ActiveEditor != null && (key == Keys.Enter || key == Keys.Escape))
            {
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (!e.Handled)
            {
                _presenter.PaintCell(e);
            }
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            _presenter.HandleRowPainted(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _presenter.HandleGridPainted(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_presenter.HandleMouseDown(e))
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _presenter.HandleMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _presenter.HandleMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _presenter.HandleMouseLeave();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            _presenter.HandleMouseClick(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            _presenter.HandleMouseDoubleClick(e);
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            _presenter.HandleHeaderClick(e);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            _presenter.HandleCurrentCellChanged();
        }

        /// <summary>Scrolls to a horizontal offset (Mono's grid scrolls only from its scroll bar's Scroll event, which this raises).</summary>
        internal void ScrollHorizontally(int offset)
        {
            HorizontalScrollingOffset = offset;
            typeof(DataGridView).GetMethod("OnHScrollBarScroll", BindingFlags.Instance | BindingFlags.NonPublic)?
                .Invoke(this, new object[] { HorizontalScrollBar, new ScrollEventArgs(ScrollEventType.ThumbPosition, offset) });
        }

        internal bool VerticalScrollBarVisible
        {
            get { return VerticalScrollBar.Visible; }
        }

        /// <summary>Rows that all fit show from the first (Mono keeps them scrolled as they were in a smaller grid).</summary>
        protected override void OnResize(EventArgs e)
        {
            if (Rows.GetRowsHeight(DataGridViewElementStates.Visible) + (ColumnHeadersVisible ? ColumnHeadersHeight : 0) <= ClientSize.Height)
            {
                VerticalScrollBar.Value = 0;
            }
            base.OnResize(e);
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            if (_presenter != null)
            {
                _presenter.ApplyColumnWidths();
            }
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            _presenter.HandleColumnWidthChanged(e.Column);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            _presenter.HandleScroll(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            _presenter.HandleSelectionChanged();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            _presenter.HandleEnter();
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            _presenter.GridControl.RaiseDragEnter(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            _presenter.GridControl.RaiseDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            _presenter.GridControl.RaiseDragDrop(e);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            _presenter.GridControl.RaiseDragLeave();
        }
    }

    /// <summary>The footer bar under a view's grid.</summary>
    internal sealed class FooterBar : Control
    {
        private readonly ViewPresenter _presenter;

        public FooterBar(ViewPresenter presenter)
        {
            _presenter = presenter;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _presenter.PaintFooter(e.Graphics);
        }
    }
}
