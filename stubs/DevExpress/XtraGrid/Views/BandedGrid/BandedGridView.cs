// Stand-in for DevExpress.XtraGrid.Views.BandedGrid (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A grid view whose columns sit in bands; shown as plain columns, band by band (no band headers).</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection(this);
        }

        public BandedGridView(GridControl grid) : this()
        {
            GridControl = grid;
        }

        public GridBandCollection Bands { get; private set; }

        public new BandedGridColumnCollection Columns
        {
            get { return (BandedGridColumnCollection)base.Columns; }
        }

        protected override string ViewName
        {
            get { return "BandedGridView"; }
        }

        internal override GridColumnCollection CreateColumnCollection()
        {
            return new BandedGridColumnCollection(this);
        }

        /// <summary>The visible columns of the visible bands, band by band.</summary>
        internal override List<GridColumn> GetVisibleColumns()
        {
            // With no bands every visible column is shown here, while DevExpress shows a banded
            // view's columns only through the bands they belong to.
            if (Bands.Count == 0)
            {
                return base.GetVisibleColumns();
            }
            return Bands.Cast<GridBand>().Where(b => b.Visible).OrderBy(b => b.VisibleIndex)
                .SelectMany(b => b.Columns.Cast<GridColumn>().Where(c => c.Visible)).ToList();
        }
    }

    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; internal set; }

        /// <summary>The place of the column among the visible columns of its band; set, it moves the column there.</summary>
        public int ColVIndex
        {
            get { return OwnerBand == null || !Visible ? -1 : OwnerBand.Columns.Cast<GridColumn>().Where(c => c.Visible).ToList().IndexOf(this); }
            set { OwnerBand.Columns.MoveTo(value, this); }
        }
    }

    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(BandedGridView view) : base(view)
        {
        }

        public new BandedGridColumn this[int index]
        {
            get { return (BandedGridColumn)base[index]; }
        }

        public new BandedGridColumn this[string fieldName]
        {
            get { return (BandedGridColumn)base[fieldName]; }
        }

        protected override GridColumn CreateColumn()
        {
            return new BandedGridColumn();
        }
    }

    public class OptionsBand
    {
        public bool AllowHotTrack { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowPress { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>A band: a group of columns, in order.</summary>
    public class GridBand : Component
    {
        private int _visibleIndex;

        public GridBand()
        {
            AppearanceHeader = new AppearanceObject();
            OptionsBand = new OptionsBand();
            Columns = new GridBandColumnCollection(this);
            Caption = "";
            Name = "";
            Width = 75;
        }

        internal BandedGridView View { get; set; }

        public string Name { get; set; }
        public string Caption { get; set; }
        public int MinWidth { get; set; }
        public int Width { get; set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public OptionsBand OptionsBand { get; private set; }
        public GridBandColumnCollection Columns { get; private set; }

        public bool Visible
        {
            get { return _visibleIndex >= 0; }
            set { VisibleIndex = value ? 0 : -1; }
        }

        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set
            {
                _visibleIndex = value;
                OnChanged();
            }
        }

        internal void OnChanged()
        {
            if (View != null)
            {
                View.OnColumnChanged(null);
            }
        }
    }

    public class GridBandCollection : CollectionBase
    {
        private readonly BandedGridView _view;

        public GridBandCollection(BandedGridView view)
        {
            _view = view;
        }

        public GridBand this[int index]
        {
            get { return (GridBand)List[index]; }
        }

        public GridBand Add(GridBand band)
        {
            List.Add(band);
            return band;
        }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand band in bands)
            {
                List.Add(band);
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((GridBand)value).View = _view;
            _view.OnColumnChanged(null);
        }
    }

    /// <summary>The columns of a band, in display order.</summary>
    public class GridBandColumnCollection : CollectionBase
    {
        private readonly GridBand _band;

        public GridBandColumnCollection(GridBand band)
        {
            _band = band;
        }

        public BandedGridColumn this[int index]
        {
            get { return (BandedGridColumn)List[index]; }
        }

        public void Add(BandedGridColumn column)
        {
            if (column.OwnerBand != null && column.OwnerBand != _band)
            {
                column.OwnerBand.Columns.List.Remove(column);
            }
            List.Add(column);
        }

        /// <summary>
        /// Moves the column to a place among the band's shown columns, as its ColVIndex counts them (past them: after
        /// the last one).
        /// </summary>
        public void MoveTo(int newIndex, BandedGridColumn column)
        {
            List.Remove(column);
            List<GridColumn> shown = List.Cast<GridColumn>().Where(c => c.Visible).ToList();
            int index = shown.Count == 0 ? System.Math.Min(System.Math.Max(0, newIndex), List.Count)
                : newIndex < shown.Count ? List.IndexOf(shown[System.Math.Max(0, newIndex)]) : List.IndexOf(shown[shown.Count - 1]) + 1;
            List.Insert(index, column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((BandedGridColumn)value).OwnerBand = _band;
            _band.OnChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            _band.OnChanged();
        }
    }
}
