// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>What is at a point of a view.</summary>
    public class BaseHitInfo
    {
        public Point HitPoint { get; internal set; }
    }

    public class ColumnViewInfo : BaseViewInfo
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None, Column, ColumnButton, ColumnEdge, ColumnPanel, ColumnRowIndicator, RowCell, RowIndicator, Row, RowEdge,
        RowPreview, RowGroup, EmptyRow, EmptyGridSpace, Footer, GroupPanel, GroupPanelColumn
    }

    /// <summary>What is at a point of a grid view: the row (RowHandle), the column, and the kind of element.</summary>
    public class GridHitInfo : BaseHitInfo
    {
        public GridHitInfo(GridView view, Point hitPoint)
        {
            View = view;
            HitPoint = hitPoint;
            RowHandle = GridControl.InvalidRowHandle;
        }

        public GridView View { get; private set; }
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }

        public bool InRow
        {
            get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.Row || HitTest == GridHitTest.RowEdge; }
        }

        public bool InRowCell
        {
            get { return HitTest == GridHitTest.RowCell; }
        }

        public bool InColumn
        {
            get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnEdge; }
        }

        public bool InGroupRow
        {
            get { return InRow && View != null && View.IsGroupRow(RowHandle); }
        }
    }

    /// <summary>A row as shown: its bounds in GridControl coordinates and appearance.</summary>
    public class GridRowInfo : ObjectInfoArgs
    {
        public GridRowInfo(int rowHandle, Rectangle bounds, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Bounds = bounds;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public class GridDataRowInfo : GridRowInfo
    {
        public GridDataRowInfo(int rowHandle, Rectangle bounds, AppearanceObject appearance) : base(rowHandle, bounds, appearance)
        {
        }
    }

    /// <summary>A group row to paint: its expand button, value (EditValue) and texts.</summary>
    public class GridGroupRowInfo : GridRowInfo
    {
        public GridGroupRowInfo(int rowHandle, Rectangle bounds, AppearanceObject appearance) : base(rowHandle, bounds, appearance)
        {
        }

        public Rectangle ButtonBounds { get; set; }
        public object EditValue { get; set; }
        public string GroupText { get; set; }
        public string GroupValueText { get; set; }
        internal bool Expanded { get; set; }
    }

    public class GridCellInfo
    {
        public Rectangle CellValueRect { get; set; }
    }

    /// <summary>The column headers as shown, by column.</summary>
    public class GridColumnsInfo
    {
        private readonly GridViewInfo _viewInfo;

        internal GridColumnsInfo(GridViewInfo viewInfo)
        {
            _viewInfo = viewInfo;
        }

        public GridColumnInfoArgs this[GridColumn column]
        {
            get
            {
                ViewPresenter presenter = _viewInfo.View.Presenter;
                Rectangle bounds = presenter == null ? Rectangle.Empty : presenter.GetHeaderBounds(column);
                return bounds.IsEmpty ? null : new GridColumnInfoArgs(column) { Bounds = bounds, Caption = column.GetCaption(), CaptionRect = bounds };
            }
        }
    }

    /// <summary>The parts of a view as shown, in GridControl coordinates.</summary>
    public class GridViewRects
    {
        public Rectangle Bounds { get; internal set; }
        public Rectangle Client { get; internal set; }
        public Rectangle ColumnPanel { get; internal set; }
        public Rectangle Footer { get; internal set; }
        public Rectangle GroupPanel { get; internal set; }
        public int IndicatorWidth { get; internal set; }
    }

    /// <summary>A Graphics to measure with.</summary>
    public class GraphicsInfo
    {
        private static readonly Graphics _measure = Graphics.FromImage(new Bitmap(1, 1));
        private Graphics _graphics;

        public Graphics Graphics
        {
            get { return _graphics ?? _measure; }
        }

        public GraphicsCache Cache
        {
            get { return new GraphicsCache(Graphics); }
        }

        public Graphics AddGraphics(Graphics graphics)
        {
            _graphics = graphics;
            return Graphics;
        }

        public void ReleaseGraphics()
        {
            _graphics = null;
        }
    }

    /// <summary>
    /// The geometry of a grid view as its GridControl shows it (all in GridControl coordinates), and the row
    /// height (CalcMinRowHeight) custom views may override.
    /// </summary>
    public class GridViewInfo : ColumnViewInfo
    {
        public GridViewInfo(GridView view)
        {
            View = view;
            GInfo = new GraphicsInfo();
            ColumnsInfo = new GridColumnsInfo(this);
        }

        public GridView View { get; private set; }
        public GraphicsInfo GInfo { get; private set; }
        public GridColumnsInfo ColumnsInfo { get; private set; }

        public GridViewAppearances PaintAppearance
        {
            get { return View.Appearance; }
        }

        public int LevelIndent
        {
            get { return 0; }
        }

        protected int CellValueVIndent
        {
            get { return 1; }
        }

        public override Rectangle Bounds
        {
            get { return View.Presenter == null ? Rectangle.Empty : View.Presenter.ViewBounds; }
        }

        public GridViewRects ViewRects
        {
            get { return View.Presenter == null ? new GridViewRects() : View.Presenter.GetViewRects(); }
        }

        /// <summary>The row as shown, or null when it is not on screen.</summary>
        public GridRowInfo GetGridRowInfo(int rowHandle)
        {
            Rectangle bounds = View.Presenter == null ? Rectangle.Empty : View.Presenter.GetRowBounds(rowHandle);
            return bounds.IsEmpty ? null : new GridDataRowInfo(rowHandle, bounds, View.Appearance.Row);
        }

        /// <summary>
        /// The graphics, rowHandle and level arguments are ignored, so every row gets the larger of
        /// minHeight and CalcMinRowHeight. For example, a row font 13 pixels high with minHeight 0
        /// gives 19. With RowAutoHeight, DevExpress sizes each row to its content.
        /// </summary>
        public int CalcRowHeight(Graphics graphics, int rowHandle, int level, int minHeight)
        {
            return Math.Max(minHeight, CalcMinRowHeight());
        }

        /// <summary>The height the view needs to show all its rows, headers and footer.</summary>
        public int CalcRealViewHeight(Rectangle viewRect, bool calcMaxHeight)
        {
            GridViewRects rects = ViewRects;
            return rects.ColumnPanel.Height + rects.Footer.Height + View.RowCount * CalcMinRowHeight() + 2;
        }

        internal int GetMinRowHeight()
        {
            return CalcMinRowHeight();
        }

        protected virtual int CalcMinRowHeight()
        {
            return PaintAppearance.Row.FontHeight + 6;
        }

        /// <summary>The space under a row (the stand-in leaves none).</summary>
        protected virtual int GetRowSeparatorHeight(int rowHandle, bool isGroupRow)
        {
            return 0;
        }

        protected virtual GridCellInfo CalcRowCellDrawInfoCore(GridDataRowInfo ri, GridColumnInfoArgs ci, GridCellInfo cell,
            GridColumnInfoArgs nextColumn, bool calcEditInfo, GridRow nextRow, bool allowCache)
        {
            // Returns cell unchanged, with nothing computed for it, so an override that relies on
            // base gets back the CellValueRect it passed in.
            return cell;
        }

        protected virtual void CreateCellEditViewInfo(GridCellInfo cell, bool allowCache)
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    using DevExpress.XtraGrid.Views.Base.Handler;

    public class GridHandler : BaseViewHandler
    {
        public GridHandler(GridView view) : base(view)
        {
        }
    }
}
