// Stand-in for DevExpress.XtraVerticalGrid (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum LayoutViewStyle { SingleRecordView }

    public enum ShowButtonModeEnum { ShowAlways }

    public class VGridAppearanceCollection
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject RecordValue { get; } = new AppearanceObject();
    }

    public class VGridOptionsBehavior
    {
        public bool ResizeRowHeaders { get; set; } = true;
        public bool UseDefaultEditorsCollection { get; set; } = true;
    }

    public class VGridOptionsView
    {
        public bool ShowFocusedFrame { get; set; } = true;
    }

    /// <summary>Walks the rows of a grid, parents before their children.</summary>
    public class VGridRowsIterator
    {
        private readonly VGridControl _grid;

        internal VGridRowsIterator(VGridControl grid)
        {
            _grid = grid;
        }

        public void DoOperation(RowOperation operation)
        {
            DoOperation(_grid.Rows, operation);
        }

        private static void DoOperation(VGridRows rows, RowOperation operation)
        {
            foreach (BaseRow row in rows)
            {
                operation.Execute(row);
                DoOperation(row.ChildRows, operation);
            }
        }
    }

    /// <summary>
    /// A vertical grid: one line per shown row (a category row is a header, an editor row a caption and an editor, a
    /// multi-editor row several side by side), each cell showing its field of record 0 of DataSource[DataMember] in an
    /// editor made from its RowEdit (a cell without one shows its text). A user edit raises CellValueChanging, is posted
    /// through PostEditorCore (which writes it with SetCellValue) and so raises CellValueChanged.
    /// </summary>
    public class VGridControl : UserControl, ISupportInitialize
    {
        private const int Indent = 14;
        private readonly Dictionary<RowProperties, BaseEdit> _editors = new Dictionary<RowProperties, BaseEdit>();
        private readonly List<Line> _lines = new List<Line>();
        private HashSet<BaseEdit> _shown = new HashSet<BaseEdit>();
        private object _dataSource;
        private string _dataMember = "";
        private DataTable _table;
        private bool _initializing;
        private bool _loading;
        private bool _layingOut;
        private BaseRow _focusedRow;
        private int _focusedCell;
        private RowProperties _postedCell;
        private BaseEdit _cancelledEditor;

        public VGridControl()
        {
            Rows = new VGridRows(this);
            RepositoryItems = new RepositoryItemCollection();
            Appearance = new VGridAppearanceCollection();
            OptionsBehavior = new VGridOptionsBehavior();
            OptionsView = new VGridOptionsView();
            RowsIterator = new VGridRowsIterator(this);
            RowHeaderWidth = 100;
            RecordWidth = 100;
            AutoScroll = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomDataEventHandler CustomUnboundData;
        public event CancelEventHandler ShowingEditor;

        public VGridRows Rows { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public VGridAppearanceCollection Appearance { get; private set; }
        public VGridOptionsBehavior OptionsBehavior { get; private set; }
        public VGridOptionsView OptionsView { get; private set; }
        public VGridRowsIterator RowsIterator { get; private set; }
        /// <summary>
        /// BorderStyle, LayoutStyle, ShowButtonMode and RecordsInterval are stored but never read
        /// by this stub, which always lays out a single record; DevExpress applies each of them.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public LayoutViewStyle LayoutStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public int RecordsInterval { get; set; }
        public int RecordWidth { get; set; }
        public int RowHeaderWidth { get; set; }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Bind();
            }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set
            {
                _dataMember = value ?? "";
                Bind();
            }
        }

        public BaseRow FocusedRow
        {
            // Read-only in this stub; in DevExpress FocusedRow can also be set to move the focus
            // to a row.
            get { return _focusedRow; }
        }

        public int FocusedRecordCellIndex
        {
            get { return _focusedCell; }
        }

        private int LineHeight
        {
            get { return Font.Height + 8; }
        }

        private int HeaderWidth
        {
            get { return VisibleWidth * RowHeaderWidth / Math.Max(1, RowHeaderWidth + RecordWidth); }
        }

        /// <summary>The width left of the vertical scroll bar (Mono's ClientSize keeps it).</summary>
        private int VisibleWidth
        {
            get { return Math.Min(ClientSize.Width, DisplayRectangle.Width); }
        }

        #region Values

        public object GetCellValue(BaseRow row, int recordIndex)
        {
            return GetValue(row.Properties, recordIndex);
        }

        public object GetCellValue(MultiEditorRow row, int recordIndex, int cellIndex)
        {
            return GetValue(row.PropertiesCollection[cellIndex], recordIndex);
        }

        public void SetCellValue(BaseRow row, int recordIndex, object value)
        {
            SetValue(row.Properties, recordIndex, value);
        }

        public void SetCellValue(MultiEditorRow row, int recordIndex, int cellIndex, object value)
        {
            SetValue(row.PropertiesCollection[cellIndex], recordIndex, value);
        }

        private DataRow GetDataRow(int recordIndex)
        {
            return _table != null && recordIndex >= 0 && recordIndex < _table.Rows.Count ? _table.Rows[recordIndex] : null;
        }

        /// <summary>A bound cell's field of the record; an unbound cell's value as CustomUnboundData gives it.</summary>
        private object GetValue(RowProperties cell, int recordIndex)
        {
            if (cell == null)
            {
                return null;
            }
            if (cell.UnboundType != UnboundColumnType.Bound)
            {
                var e = new CustomDataEventArgs(cell.Row, true, cell.Value);
                CustomUnboundData?.Invoke(this, e);
                return e.Value;
            }
            DataRow row = GetDataRow(recordIndex);
            return row != null && row.Table.Columns.Contains(cell.FieldName) ? row[cell.FieldName] : cell.Value;
        }

        /// <summary>Writes the value to the cell's field (an unbound cell keeps it) and raises CellValueChanged.</summary>
        private void SetValue(RowProperties cell, int recordIndex, object value)
        {
            DataRow row = GetDataRow(recordIndex);
            if (cell.UnboundType == UnboundColumnType.Bound && row != null && row.Table.Columns.Contains(cell.FieldName))
            {
                row[cell.FieldName] = value ?? DBNull.Value;
                value = row[cell.FieldName];
            }
            else
            {
                // An unbound cell keeps the new value in its own Value, and CustomUnboundData is
                // not raised for it; DevExpress raises CustomUnboundData with IsSetData so that
                // the handler stores the value.
                cell.Value = value;
                LoadValues();
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(cell.Row, recordIndex, cell.Row.Cells.IndexOf(cell), value));
        }

        /// <summary>Posts the value of the editor being edited; true when done.</summary>
        protected virtual bool PostEditorCore(bool causeValidation)
        {
            // causeValidation is ignored and the value is written without any validating step,
            // unlike DevExpress, which validates the editor's value before posting it.
            if (_postedCell != null)
            {
                SetValue(_postedCell, 0, _editors[_postedCell].EditValue);
            }
            return true;
        }

        /// <summary>Takes what is typed or dropped down in the editors.</summary>
        public void CloseEditor()
        {
            // Every cell with a RowEdit keeps its own editor on screen in this stub, so closing
            // means only committing each one; DevExpress has a single active in-place editor,
            // which CloseEditor hides after posting its value.
            foreach (BaseEdit edit in new List<BaseEdit>(_shown))
            {
                (edit as PopupBaseEdit)?.ClosePopup();
                (edit as TextEdit)?.CommitText();
            }
        }

        private void Bind()
        {
            if (_table != null)
            {
                _table.ColumnChanged -= Table_Changed;
                _table.RowChanged -= Table_Changed;
                _table.TableCleared -= Table_Changed;
            }
            var dataSet = _dataSource as DataSet;
            // Only a DataTable, or the table of a DataSet named by DataMember, is bound here; any
            // other source leaves the grid without data, whereas DevExpress also binds other list
            // sources such as an IList or a BindingSource.
            _table = dataSet == null ? _dataSource as DataTable : dataSet.Tables.Contains(_dataMember) ? dataSet.Tables[_dataMember] : null;
            if (_table != null)
            {
                _table.ColumnChanged += Table_Changed;
                _table.RowChanged += Table_Changed;
                _table.TableCleared += Table_Changed;
            }
            LoadValues();
        }

        private void Table_Changed(object sender, EventArgs e)
        {
            LoadValues();
        }

        /// <summary>Shows the current values in the editors and the cells drawn.</summary>
        private void LoadValues()
        {
            bool loading = _loading;
            _loading = true;
            try
            {
                foreach (BaseEdit edit in new List<BaseEdit>(_shown))
                {
                    // Editors always show record 0 here; DevExpress shows the focused record and
                    // lets the user move between records.
                    edit.EditValue = GetValue((RowProperties)edit.Tag, 0);
                }
            }
            finally
            {
                _loading = loading;
            }
            Invalidate();
        }

        private void Editor_EditValueChanged(object sender, EventArgs e)
        {
            var edit = sender as BaseEdit;
            if (_loading || edit == null || !_shown.Contains(edit))
            {
                return;
            }
            if (edit == _cancelledEditor)
            {
                LoadValues();
                return;
            }
            var cell = (RowProperties)edit.Tag;
            int cellIndex = cell.Row.Cells.IndexOf(cell);
            FocusCell(cell.Row, cellIndex);
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(cell.Row, 0, cellIndex, edit.EditValue));
            _postedCell = cell;
            try
            {
                PostEditorCore(true);
            }
            finally
            {
                _postedCell = null;
            }
            LoadValues();
        }

        #endregion

        #region Focus

        private void FocusCell(BaseRow row, int cellIndex)
        {
            if (!row.OptionsRow.AllowFocus)
            {
                return;
            }
            _focusedCell = cellIndex;
            if (row != _focusedRow)
            {
                _focusedRow = row;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(row));
            }
            Invalidate();
        }

        /// <summary>Entering an editor focuses its cell and asks ShowingEditor; a cancelled editor takes no edits.</summary>
        private void Editor_Enter(object sender, EventArgs e)
        {
            var edit = (BaseEdit)sender;
            var cell = (RowProperties)edit.Tag;
            FocusCell(cell.Row, cell.Row.Cells.IndexOf(cell));
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            // Cancelling ShowingEditor leaves the editor visible and usable in this stub, and its
            // edits are only undone when they arrive; in DevExpress cancelling it keeps the editor
            // from opening at all.
            _cancelledEditor = args.Cancel ? edit : null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int y = e.Y - AutoScrollPosition.Y;
            int index = y / LineHeight;
            if (y < 0 || index >= _lines.Count)
            {
                return;
            }
            Line line = _lines[index];
            int glyphX = line.Level * Indent;
            if (HasChildrenShown(line.Row) && e.X >= glyphX && e.X < glyphX + Indent)
            {
                line.Row.Expanded = !line.Row.Expanded;
                return;
            }
            IList<RowProperties> cells = line.Row.Cells;
            int cellIndex = 0;
            for (int c = 0; c < cells.Count; c++)
            {
                if (HeaderBounds(index, c).Contains(e.X, y) || CellBounds(index, c).Contains(e.X, y))
                {
                    cellIndex = c;
                }
            }
            FocusCell(line.Row, cellIndex);
        }

        #endregion

        #region Layout and painting

        private struct Line
        {
            public BaseRow Row;
            public int Level;
        }

        internal void OnRowsChanged()
        {
            if (!_initializing)
            {
                LayoutRows();
            }
        }

        /// <summary>Lists the rows shown, places an editor over each cell that has a RowEdit and loads the values.</summary>
        private void LayoutRows()
        {
            if (_layingOut)
            {
                return;
            }
            _layingOut = true;
            int width = VisibleWidth;
            try
            {
                _lines.Clear();
                AddLines(Rows, 0);
                var shown = new HashSet<BaseEdit>();
                for (int i = 0; i < _lines.Count; i++)
                {
                    IList<RowProperties> cells = _lines[i].Row.Cells;
                    for (int c = 0; c < cells.Count; c++)
                    {
                        BaseEdit edit = GetEditor(cells[c]);
                        if (edit == null)
                        {
                            continue;
                        }
                        Rectangle bounds = CellBounds(i, c);
                        bounds.Offset(AutoScrollPosition);
                        edit.Bounds = Rectangle.Inflate(bounds, -1, -1);
                        edit.Enabled = _lines[i].Row.Enabled && !cells[c].ReadOnly;
                        edit.Visible = true;
                        shown.Add(edit);
                    }
                }
                foreach (BaseEdit edit in _editors.Values)
                {
                    edit.Visible = shown.Contains(edit);
                }
                _shown = shown;
                AutoScrollMinSize = new Size(0, _lines.Count * LineHeight);
            }
            finally
            {
                _layingOut = false;
            }
            if (VisibleWidth != width)
            {
                LayoutRows();
                return;
            }
            LoadValues();
        }

        private void AddLines(VGridRows rows, int level)
        {
            foreach (BaseRow row in rows)
            {
                if (!row.Visible)
                {
                    continue;
                }
                _lines.Add(new Line { Row = row, Level = level });
                if (row.Expanded)
                {
                    AddLines(row.ChildRows, level + 1);
                }
            }
        }

        private static bool HasChildrenShown(BaseRow row)
        {
            foreach (BaseRow child in row.ChildRows)
            {
                if (child.Visible)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The editor of a cell, made from its RowEdit (null without one).</summary>
        private BaseEdit GetEditor(RowProperties cell)
        {
            BaseEdit edit;
            if (_editors.TryGetValue(cell, out edit))
            {
                if (edit.Properties == cell.RowEdit)
                {
                    return edit;
                }
                _editors.Remove(cell);
                edit.Dispose();
            }
            if (cell.RowEdit == null)
            {
                return null;
            }
            edit = cell.RowEdit.CreateEditor();
            edit.Tag = cell;
            edit.Enter += Editor_Enter;
            edit.EditValueChanged -= Editor_EditValueChanged;
            edit.EditValueChanged += Editor_EditValueChanged;
            _editors[cell] = edit;
            Controls.Add(edit);
            return edit;
        }

        /// <summary>The caption part of cell c of line i (unscrolled).</summary>
        private Rectangle HeaderBounds(int i, int c)
        {
            return Part((_lines[i].Level + 1) * Indent, HeaderWidth, i, c, true);
        }

        /// <summary>The value part of cell c of line i (unscrolled).</summary>
        private Rectangle CellBounds(int i, int c)
        {
            return Part(HeaderWidth, VisibleWidth, i, c, false);
        }

        /// <summary>Shares left..right out among the cells of line i by their widths.</summary>
        private Rectangle Part(int left, int right, int i, int c, bool header)
        {
            IList<RowProperties> cells = _lines[i].Row.Cells;
            int total = 0;
            int before = 0;
            int own = 0;
            for (int k = 0; k < cells.Count; k++)
            {
                var multi = cells[k] as MultiEditorRowProperties;
                int weight = multi == null ? 1 : header ? multi.Width : multi.CellWidth;
                before += k < c ? weight : 0;
                own = k == c ? weight : own;
                total += weight;
            }
            int end = before + own;
            total = Math.Max(1, total);
            int x1 = left + (right - left) * before / total;
            int x2 = left + (right - left) * end / total;
            return new Rectangle(x1, i * LineHeight, Math.Max(0, x2 - x1), LineHeight);
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            OnRowsChanged();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(Appearance.Empty.BackColor.IsEmpty ? BackColor : Appearance.Empty.BackColor);
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            Color valueBack = Appearance.RecordValue.BackColor.IsEmpty ? SystemColors.Window : Appearance.RecordValue.BackColor;
            Color valueFore = Appearance.RecordValue.ForeColor.IsEmpty ? SystemColors.WindowText : Appearance.RecordValue.ForeColor;
            int width = VisibleWidth;
            using (var boldFont = new Font(Font, FontStyle.Bold))
            using (var valueBrush = new SolidBrush(valueBack))
            using (var textBrush = new SolidBrush(valueFore))
            {
                for (int i = 0; i < _lines.Count; i++)
                {
                    Line line = _lines[i];
                    BaseRow row = line.Row;
                    int top = i * LineHeight;
                    int x = line.Level * Indent;
                    var bounds = new Rectangle(0, top, width, LineHeight);
                    Color fore = !row.Enabled ? SystemColors.GrayText : row == _focusedRow ? SystemColors.HighlightText : ForeColor;
                    if (row is CategoryRow)
                    {
                        g.FillRectangle(SystemBrushes.ControlDark, bounds);
                        TextRenderer.DrawText(g, row.Properties.Caption, boldFont, new Rectangle(x + Indent, top, width - x - Indent, LineHeight), SystemColors.ControlLightLight,
                            TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                    else
                    {
                        g.FillRectangle(row == _focusedRow ? SystemBrushes.Highlight : SystemBrushes.Control, 0, top, HeaderWidth, LineHeight);
                        g.FillRectangle(valueBrush, HeaderWidth, top, width - HeaderWidth, LineHeight);
                        IList<RowProperties> cells = row.Cells;
                        for (int c = 0; c < cells.Count; c++)
                        {
                            TextRenderer.DrawText(g, cells[c].Caption, Font, HeaderBounds(i, c), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                            if (cells[c].RowEdit == null)
                            {
                                string text = cells[c].Format.GetDisplayText(GetValue(cells[c], 0));
                                g.DrawString(text, Font, textBrush, Rectangle.Inflate(CellBounds(i, c), -3, 0), row.Appearance.GetStringFormat());
                            }
                        }
                        g.DrawLine(SystemPens.ControlDark, HeaderWidth, top, HeaderWidth, top + LineHeight);
                    }
                    if (HasChildrenShown(row))
                    {
                        var glyph = new Rectangle(x + 3, top + (LineHeight - 9) / 2, 8, 8);
                        g.FillRectangle(SystemBrushes.Window, glyph);
                        g.DrawRectangle(SystemPens.ControlDarkDark, glyph);
                        g.DrawLine(SystemPens.ControlText, glyph.Left + 2, glyph.Top + 4, glyph.Right - 2, glyph.Top + 4);
                        if (!row.Expanded)
                        {
                            g.DrawLine(SystemPens.ControlText, glyph.Left + 4, glyph.Top + 2, glyph.Left + 4, glyph.Bottom - 2);
                        }
                    }
                    g.DrawLine(SystemPens.ControlDark, 0, top + LineHeight - 1, width, top + LineHeight - 1);
                }
            }
        }

        #endregion

        /// <summary>Shows the settings of the editors and the current values again.</summary>
        public override void Refresh()
        {
            foreach (BaseEdit edit in _shown)
            {
                edit.RefreshEditor();
            }
            LoadValues();
            base.Refresh();
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            LayoutRows();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DataSource = null;
            }
            base.Dispose(disposing);
        }
    }
}
