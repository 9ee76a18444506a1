/*
 * Supplies a grid control that registers an extra view type whose minimum row height comes from
 * measured text plus a settable pad, and whose cell value areas are grown vertically. The control
 * adds a registrator next to the base ones. The registrator pairs the view with its view info,
 * which does the measuring, and with the standard grid handler. The view info reads the pad by
 * casting its view to MinRowHeightGridView, so it works only with that view or a subclass.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Grid.Handler;

namespace OrderEntryControls
{
    public class MinRowHeightGridControl : GridControl
    {
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new MinRowHeightGridInfoRegistrator());
        }
    }

    public class MinRowHeightGridInfoRegistrator : GridInfoRegistrator
    {
        /// <summary>
        /// Must equal MinRowHeightName, the name the view reports, so that a view created by name
        /// is matched to this registrator.
        /// </summary>
        public override string ViewName { get { return "MinRowHeightGridView"; } }
        public override BaseView CreateView(GridControl grid) { return new MinRowHeightGridView(grid); }
        public override BaseViewInfo CreateViewInfo(BaseView view) { return new MinRowHeightGridViewInfo(view as MinRowHeightGridView); }
        public override BaseViewHandler CreateHandler(BaseView view) { return new GridHandler(view as DevExpress.XtraGrid.Views.Grid.GridView); }

    }

    public class MinRowHeightGridView : GridView
    {
        public const string MinRowHeightName = "MinRowHeightGridView";
        /// <summary>
        /// Extra height added to the measured text size in CalcMinRowHeight; it defaults to 4.
        /// </summary>
        public int RowHeightPad { get { return pad; } set { pad = value; } } private int pad = 4;
        public MinRowHeightGridView(DevExpress.XtraGrid.GridControl grid) : base(grid) { }
        public MinRowHeightGridView() { }
        protected override string ViewName { get { return MinRowHeightName; } }
    }

    public class MinRowHeightGridViewInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo
    {
        public MinRowHeightGridViewInfo(DevExpress.XtraGrid.Views.Grid.GridView view) : base(view) { }

        protected override int CalcMinRowHeight()
        {
            // Measures the sample text "Gq" with no width limit, rounds the Width of the measured
            // size to an int and adds the pad: a measured 14.6 becomes 15, and with the default
            // pad of 4 the result is 19.
            return Convert.ToInt32(this.PaintAppearance.Row.CalcTextSize(this.GInfo.Cache, "Gq", int.MaxValue).Width)
                       + ((MinRowHeightGridView)this.View).RowHeightPad;
        }

        protected override DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo CalcRowCellDrawInfoCore(DevExpress.XtraGrid.Views.Grid.ViewInfo.GridDataRowInfo ri,
            DevExpress.XtraGrid.Drawing.GridColumnInfoArgs ci, DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cell, DevExpress.XtraGrid.Drawing.GridColumnInfoArgs nextColumn, 
            bool calcEditInfo, DevExpress.XtraGrid.Views.Grid.GridRow nextRow, bool allowCache)
        {
             DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo res = base.CalcRowCellDrawInfoCore(ri, ci, cell, nextColumn, calcEditInfo, nextRow, allowCache);
            if (ci.Column != null)
            {
                // Only cells bound to a column get here. Inflate(0, n) grows the rectangle by n at
                // both top and bottom, and the edit info is then rebuilt so the editor is laid out
                // in the taller area.
                cell.CellValueRect.Inflate(0, base.CellValueVIndent);
                if (calcEditInfo) CreateCellEditViewInfo(cell, true);
            }
            return res;
        }
       

    }
}
