/*
 * Registers a custom grid view type with a DevExpress grid control so the control can create it by
 * name. The control adds a registrator to its collection of available views, and the registrator
 * maps the name TreeLikeGridView to new TreeLikeGridView instances built on that grid.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace EvleLin.Controls.ControlExtensions
{
    /// <summary>
    /// A grid whose rows open onto detail rows shown like tree branches (TreeLikeGridView).
    /// </summary>
    public class TreeLikeGridControl : GridControl
    {
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            // Calling the base first keeps the standard views registered beside the new one.
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new TreeLikeGridInfoRegistrator());
        }
    }

    public class TreeLikeGridInfoRegistrator : GridInfoRegistrator
    {
        /// <summary>
        /// The registrator and the view both return TreeLikeName, so the name a view reports
        /// matches the name it was registered under.
        /// </summary>
        public override string ViewName { get { return TreeLikeGridView.TreeLikeName; } }
        public override BaseView CreateView(GridControl grid) { return new TreeLikeGridView(grid); }
    }

    public class TreeLikeGridView : GridView
    {
        public const string TreeLikeName = "TreeLikeGridView";
        public TreeLikeGridView() { }
        public TreeLikeGridView(GridControl grid) : base(grid) { }
        protected override string ViewName { get { return TreeLikeName; } }
    }
}
