/*
 * Grid control that registers the separator view on top of the min-row-height views and creates it
 * by name as its default view, so that name must match SeparatorGridInfoRegistrator.ViewName.
 */
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid;
using OrderEntryControls;
using DevExpress.XtraGrid.Views.Base;

namespace EvleLin
{
    public class SeparatorGridControl : MinRowHeightGridControl
    {
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new SeparatorGridInfoRegistrator());
        }
        protected override BaseView CreateDefaultView() { return CreateView("SeparatorGridView"); }
    }
}
