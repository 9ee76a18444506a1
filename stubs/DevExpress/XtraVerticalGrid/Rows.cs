// Stand-in for DevExpress.XtraVerticalGrid.Rows (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public enum SeparatorKind { String }

    /// <summary>One line of a VGridControl; its ChildRows show under it while it is Expanded.</summary>
    public abstract class BaseRow : Component
    {
        private bool _visible = true;
        private bool _enabled = true;
        private bool _expanded = true;

        protected BaseRow()
        {
            ChildRows = new VGridRows(this);
            Appearance = new AppearanceObject();
            OptionsRow = new VGridOptionsRow();
        }

        public string Name { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public VGridRows ChildRows { get; private set; }
        public VGridOptionsRow OptionsRow { get; private set; }

        /// <summary>The properties of the row's (first) cell.</summary>
        public abstract RowProperties Properties { get; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                OnChanged();
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                OnChanged();
            }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                _expanded = value;
                OnChanged();
            }
        }

        /// <summary>The collection holding this row.</summary>
        internal VGridRows Owner { get; set; }

        internal VGridControl Grid
        {
            get { return Owner == null ? null : Owner.Grid ?? (Owner.ParentRow == null ? null : Owner.ParentRow.Grid); }
        }

        /// <summary>The cells of the row, left to right.</summary>
        internal abstract IList<RowProperties> Cells { get; }

        internal void OnChanged()
        {
            Grid?.OnRowsChanged();
        }
    }

    /// <summary>A header grouping the rows under it.</summary>
    public class CategoryRow : BaseRow
    {
        private readonly RowProperties _properties;

        public CategoryRow()
        {
            _properties = new RowProperties { Row = this };
        }

        public override RowProperties Properties
        {
            get { return _properties; }
        }

        internal override IList<RowProperties> Cells
        {
            get { return new RowProperties[0]; }
        }
    }

    /// <summary>A row with one cell: a caption and the editor of its field.</summary>
    public class EditorRow : BaseRow
    {
        private readonly RowProperties _properties;

        public EditorRow()
        {
            _properties = new RowProperties { Row = this };
        }

        public override RowProperties Properties
        {
            get { return _properties; }
        }

        internal override IList<RowProperties> Cells
        {
            get { return new[] { _properties }; }
        }
    }

    /// <summary>A row with several cells side by side.</summary>
    public class MultiEditorRow : BaseRow
    {
        public MultiEditorRow()
        {
            PropertiesCollection = new MultiEditorRowPropertiesCollection(this);
        }

        public MultiEditorRowPropertiesCollection PropertiesCollection { get; private set; }
        /// <summary>
        /// Stored only; this stub draws no separator between the cells, while DevExpress puts the
        /// separator text between the cells of a multi-editor row.
        /// </summary>
        public SeparatorKind SeparatorKind { get; set; }

        public override RowProperties Properties
        {
            get { return PropertiesCollection.Count > 0 ? PropertiesCollection[0] : null; }
        }

        internal override IList<RowProperties> Cells
        {
            get { return new List<RowProperties>(PropertiesCollection); }
        }
    }

    /// <summary>A cell: its caption, the field it shows of the data source and the editor it is edited with.</summary>
    public class RowProperties
    {
        private string _caption = "";
        private string _fieldName = "";
        private bool _readOnly;
        private RepositoryItem _rowEdit;

        public RowProperties()
        {
            Format = new FormatInfo();
        }

        public BaseRow Row { get; internal set; }
        public string CustomizationCaption { get; set; }
        public FormatInfo Format { get; private set; }
        /// <summary>
        /// Kept but never shown by this stub; DevExpress shows it as the hint of the row header.
        /// </summary>
        public string ToolTip { get; set; }
        public UnboundColumnType UnboundType { get; set; }

        /// <summary>The value of an unbound cell.</summary>
        public object Value { get; set; }

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                OnChanged();
            }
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

        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                OnChanged();
            }
        }

        public RepositoryItem RowEdit
        {
            get { return _rowEdit; }
            set
            {
                _rowEdit = value;
                OnChanged();
            }
        }

        private void OnChanged()
        {
            Row?.OnChanged();
        }
    }

    /// <summary>A cell of a MultiEditorRow; Width shares out the header, CellWidth the value area.</summary>
    public class MultiEditorRowProperties : RowProperties
    {
        public int Width { get; set; } = 100;
        public int CellWidth { get; set; } = 100;
    }

    public class MultiEditorRowPropertiesCollection : Collection<MultiEditorRowProperties>
    {
        private readonly MultiEditorRow _row;

        internal MultiEditorRowPropertiesCollection(MultiEditorRow row)
        {
            _row = row;
        }

        public void AddRange(MultiEditorRowProperties[] properties)
        {
            foreach (MultiEditorRowProperties item in properties)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, MultiEditorRowProperties item)
        {
            item.Row = _row;
            base.InsertItem(index, item);
            _row.OnChanged();
        }
    }

    /// <summary>The rows of a grid or the child rows of a row.</summary>
    public class VGridRows : Collection<BaseRow>
    {
        internal VGridRows(BaseRow parentRow)
        {
            ParentRow = parentRow;
        }

        internal VGridRows(VGridControl grid)
        {
            Grid = grid;
        }

        internal BaseRow ParentRow { get; private set; }
        internal VGridControl Grid { get; private set; }

        public void AddRange(BaseRow[] rows)
        {
            foreach (BaseRow row in rows)
            {
                Add(row);
            }
        }

        protected override void InsertItem(int index, BaseRow item)
        {
            item.Owner = this;
            base.InsertItem(index, item);
            item.OnChanged();
        }
    }

    public class VGridOptionsRow
    {
        public bool AllowFocus { get; set; } = true;
        /// <summary>
        /// AllowMove and AllowSize are stored but never checked in this stub, where rows can't be
        /// dragged or resized at all, while DevExpress lets the user move and resize rows unless
        /// these are false.
        /// </summary>
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
    }

    /// <summary>What RowsIterator.DoOperation does to each row.</summary>
    public abstract class RowOperation
    {
        /// <summary>
        /// This stub's RowOperation has only Execute, so VGridRowsIterator always walks every row
        /// and every child; the DevExpress class also has overridable members that let an operation
        /// skip a row's children or stop the walk.
        /// </summary>
        public abstract void Execute(BaseRow row);
    }
}
