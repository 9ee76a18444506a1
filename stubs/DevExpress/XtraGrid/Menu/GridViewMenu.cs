// Stand-in for DevExpress.XtraGrid.Menu (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>A context menu of a view: Init(hitInfo) builds its items (CreateItems), Show(point) shows it on the GridControl.</summary>
    public class ViewMenu : DXPopupMenu
    {
        public ViewMenu(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }
        public object HitInfo { get; private set; }

        public void Init(object hitInfo)
        {
            HitInfo = hitInfo;
            Items.Clear();
            CreateItems();
        }

        protected virtual void CreateItems()
        {
        }

        /// <summary>Shows the menu at a point in GridControl coordinates.</summary>
        public void Show(Point pos)
        {
            Show(null, View.GridControl, pos);
        }
    }

    /// <summary>
    /// A grid view menu; its items (CreateMenuItem) call OnMenuItemClick, which by default raises the view's
    /// GridMenuItemClick (RaiseClickEvent).
    /// </summary>
    public class GridViewMenu : ViewMenu
    {
        public GridViewMenu(GridView view) : base(view)
        {
        }

        public new GridView View
        {
            get { return (GridView)base.View; }
        }

        protected DXMenuItem CreateMenuItem(string caption, Image image, object tag, bool enabled, bool beginGroup = false)
        {
            return new DXMenuItem(caption, OnMenuItemClick, image) { Tag = tag, Enabled = enabled, BeginGroup = beginGroup };
        }

        protected DXMenuCheckItem CreateMenuCheckItem(string caption, bool check, Image image, object tag, bool enabled, bool beginGroup = false)
        {
            return new DXMenuCheckItem(caption, check, image, OnMenuItemClick) { Tag = tag, Enabled = enabled, BeginGroup = beginGroup };
        }

        protected virtual void OnMenuItemClick(object sender, EventArgs e)
        {
            RaiseClickEvent(sender, e);
        }

        /// <summary>Raises the view's GridMenuItemClick for the item; true when a handler handled it.</summary>
        protected bool RaiseClickEvent(object sender, EventArgs e)
        {
            var hitInfo = HitInfo as GridHitInfo;
            var args = new GridMenuItemClickEventArgs(hitInfo == null ? null : hitInfo.Column, null, null, SummaryItemType.None, "",
                GridMenuType.Column, sender as DXMenuItem);
            View.RaiseGridMenuItemClick(args);
            return args.Handled;
        }
    }

    /// <summary>The images of the grid's built-in menus (the stand-in has none: each is null).</summary>
    public static class GridMenuImages
    {
        public static ImageCollection Column { get; } = new ImageCollection();
    }
}
