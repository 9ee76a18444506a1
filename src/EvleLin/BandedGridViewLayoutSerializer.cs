/*
 * Saves and restores the visibility, position and width of a DevExpress banded grid's columns in
 * the base serializer's ViewLayout. Only columns the user may show or hide from the customization
 * form are saved or changed, and they are matched by name. Other kinds of view yield a layout that
 * holds only the version, and applying a layout to them changes nothing.
 */
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using GridColumn = DevExpress.XtraGrid.Columns.GridColumn;

namespace EvleLin
{
    public class BandedGridViewLayoutSerializer : GridViewLayoutSerializer
    {
        public override GridViewLayoutSerializer.ViewLayout GetViewLayoutObject(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            GridViewLayoutSerializer.ViewLayout vl = new GridViewLayoutSerializer.ViewLayout();

            int lv;
            // A LayoutVersion that is not a whole number leaves Version at its default.
            if (int.TryParse(view.OptionsLayout.LayoutVersion, out lv))
                vl.Version = lv;

            System.Collections.Generic.List<GridViewLayoutSerializer.ViewLayout.ColumnInfo> cis = new System.Collections.Generic.List<GridViewLayoutSerializer.ViewLayout.ColumnInfo>();

            BandedGridView gv = view as BandedGridView;
            if (gv == null)
                return vl;

            foreach (BandedGridColumn gc in gv.Columns)
            {
                if (gc.OptionsColumn.ShowInCustomizationForm && gc.OptionsColumn.AllowShowHide)
                    cis.Add(new GridViewLayoutSerializer.ViewLayout.ColumnInfo()
                        {ColumnName = gc.Name, Visible = gc.Visible, VisibleIndex = gc.ColVIndex, Width = gc.Width});
            }

            vl.Columns = cis.ToArray();

            return vl;
        }

        public override void ApplyViewLayoutObject(DevExpress.XtraGrid.Views.Grid.GridView view, GridViewLayoutSerializer.ViewLayout vl)
        {
            view.BeginUpdate();

            bool prevValue = view.OptionsView.ColumnAutoWidth;
            // Auto width stays off while applying so that saved widths are not refitted. The
            // finally block restores the old setting and ends the update, even after the early
            // return below.
            view.OptionsView.ColumnAutoWidth = false;

            try
            {
                BandedGridView gv = view as BandedGridView;

                if (gv == null)
                    return;

                // Layouts are applied in ascending saved index, so lower positions are set first.
                foreach (GridViewLayoutSerializer.ViewLayout.ColumnInfo ci in vl.Columns.OrderBy(ci => ci.VisibleIndex))
                {
                    BandedGridColumn gc = (BandedGridColumn) gv.Columns.ColumnByName(ci.ColumnName);

                    if (gc != null && gc.OptionsColumn.ShowInCustomizationForm && gc.OptionsColumn.AllowShowHide)
                    {
                        gc.Visible = ci.Visible;

                        // Hidden columns keep their current ColVIndex.
                        if (ci.Visible)
                            gc.ColVIndex = ci.VisibleIndex;

                        if (RestoreColumnWidth)
                            gc.Width = ci.Width;
                    }
                }
            }
            finally
            {
                view.OptionsView.ColumnAutoWidth = prevValue;
                view.EndUpdate();
            }
        }
    }
}
