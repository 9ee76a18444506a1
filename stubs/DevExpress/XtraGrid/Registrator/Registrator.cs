// Stand-in for DevExpress.XtraGrid.Registrator (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System.Collections;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>A kind of view a GridControl can create by name (GridControl.CreateView), with its view info.</summary>
    public class BaseInfoRegistrator
    {
        public virtual string ViewName
        {
            get { return "BaseView"; }
        }

        public virtual BaseView CreateView(GridControl grid)
        {
            return new BaseView { GridControl = grid };
        }

        public virtual BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new BaseViewInfo();
        }

        public virtual BaseViewHandler CreateHandler(BaseView view)
        {
            return new BaseViewHandler(view);
        }
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName
        {
            get { return "GridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new GridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new GridViewInfo((GridView)view);
        }

        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new GridHandler((GridView)view);
        }
    }

    /// <summary>The kinds of view a GridControl knows, by name.</summary>
    public class InfoCollection : CollectionBase
    {
        public BaseInfoRegistrator this[string viewName]
        {
            get
            {
                foreach (BaseInfoRegistrator registrator in List)
                {
                    if (registrator.ViewName == viewName)
                    {
                        return registrator;
                    }
                }
                return null;
            }
        }

        public void Add(BaseInfoRegistrator registrator)
        {
            List.Add(registrator);
        }
    }
}
