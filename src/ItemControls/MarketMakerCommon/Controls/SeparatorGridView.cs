/*
 * Extends the min-row-height grid with one optional custom row separator. The view holds a
 * RowSeparatorInfo that names a row handle and a height. The view info checks it whenever a
 * separator height is requested and falls back to the base height for every other row. The
 * registrator ties both classes to the name "SeparatorGridView" and keeps the inherited grid
 * handler.
 */
using System.ComponentModel;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using OrderEntryControls;

namespace EvleLin
{
    public class SeparatorGridView : MinRowHeightGridView
    {
        public SeparatorGridView():this(null) { }
        public SeparatorGridView(DevExpress.XtraGrid.GridControl gc) : base (gc)
        {
        }

        protected override string ViewName { get { return "SeparatorGridView"; } }

        [Browsable(false)]
        public RowSeparatorInfo Separator { get; set; }
    }

    public class SeparatorGridViewInfo : MinRowHeightGridViewInfo
    {
        public SeparatorGridViewInfo(DevExpress.XtraGrid.Views.Grid.GridView view) : base(view) { }

        /// <summary>
        /// Expects its view to be a SeparatorGridView. With Separator = new RowSeparatorInfo(10,
        /// 5), row handle 5 gets 10 and every other row gets the base height; setting Separator to
        /// null restores the base height everywhere.
        /// </summary>
        protected override int GetRowSeparatorHeight(int rowHandle, bool isGroupRow)
        {
            SeparatorGridView vw = this.View as SeparatorGridView;
            if (vw.Separator != null && vw.Separator.RowHandle == rowHandle)
                return vw.Separator.Height;
            return base.GetRowSeparatorHeight(rowHandle, isGroupRow);
        }
    }

    public class SeparatorGridInfoRegistrator : MinRowHeightGridInfoRegistrator
    {
        public override string ViewName { get { return "SeparatorGridView"; } }
        public override BaseView CreateView(GridControl grid) { return new SeparatorGridView(grid); }
        public override BaseViewInfo CreateViewInfo(BaseView view) { return new SeparatorGridViewInfo(view as DevExpress.XtraGrid.Views.Grid.GridView); }
    }

    public class RowSeparatorInfo
    {
        public RowSeparatorInfo(int height, int rowHandle)
        {
            this.Height = height;
            this.RowHandle = rowHandle;
        }

        public int Height { get; set; }
        public int RowHandle { get; set; }
    }
}
