// Stand-in for DevExpress.XtraGrid (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A control showing the rows of its DataSource (DataMember) in its MainView, and the detail rows of each expanded
    /// master row in a grid under that row. The inner grids' mouse, paint and drag events are raised as the
    /// GridControl's own, in its coordinates.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        /// <summary>The row handle of no row.</summary>
        internal const int InvalidRowHandle = int.MinValue;

        private readonly ViewPresenter _master;
        private object _dataSource;
        private string _dataMember = "";
        private BaseView _mainView;
        private BaseView _focusedView;
        private InfoCollection _availableViews;
        private ToolTipController _toolTipController;
        private int _initCount;
        private int _updateCount;

        public GridControl()
        {
            LevelTree = new GridLevelNode();
            RepositoryItems = new RepositoryItemCollection();
            ViewCollection = new ViewRepositoryCollection(this);
            LookAndFeel = new UserLookAndFeel();
            EmbeddedNavigator = new ControlNavigator();
            _master = new ViewPresenter(this) { Dock = DockStyle.Fill };
            Controls.Add(_master);
        }

        public event EventHandler DataSourceChanged;
        public event ViewFocusEventHandler FocusedViewChanged;

        public GridLevelNode LevelTree { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public ViewRepositoryCollection ViewCollection { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public ControlNavigator EmbeddedNavigator { get; private set; }
        /// <summary>
        /// This stub only stores the menu manager, and nothing shown here reads it. In DevExpress,
        /// the grid uses its menu manager to show its menus.
        /// </summary>
        public IDXMenuManager MenuManager { get; set; }

        internal bool IsInitializing
        {
            get { return _initCount > 0; }
        }

        internal bool IsLockUpdate
        {
            get { return _updateCount > 0; }
        }

        /// <summary>The kinds of view this grid creates by name (RegisterAvailableViewsCore fills it).</summary>
        internal InfoCollection AvailableViews
        {
            get
            {
                if (_availableViews == null)
                {
                    _availableViews = new InfoCollection();
                    RegisterAvailableViewsCore(_availableViews);
                }
                return _availableViews;
            }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                BindMainView();
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set
            {
                _dataMember = value ?? "";
                BindMainView();
            }
        }

        public BaseView MainView
        {
            get
            {
                if (_mainView == null)
                {
                    BaseView view = CreateDefaultView();
                    if (view != null)
                    {
                        MainView = view;
                    }
                }
                return _mainView;
            }
            set
            {
                if (value == _mainView)
                {
                    return;
                }
                _mainView = value;
                _focusedView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    var gridView = value as GridView;
                    if (gridView != null)
                    {
                        gridView.LevelNode = LevelTree;
                    }
                }
                BindMainView();
            }
        }

        public BaseView FocusedView
        {
            get { return _focusedView ?? MainView; }
            set { SetFocusedView(value); }
        }

        /// <summary>The views shown: the main view and the detail views of its expanded rows.</summary>
        public BaseViewCollection Views
        {
            get
            {
                var views = new BaseViewCollection();
                var main = MainView as GridView;
                if (main != null)
                {
                    views.Add(main);
                    views.AddRange(main.GetExpandedDetails());
                }
                return views;
            }
        }

        public ToolTipController ToolTipController
        {
            get { return _toolTipController; }
            set
            {
                if (_toolTipController != null)
                {
                    _toolTipController.RemoveClientControl(this);
                }
                _toolTipController = value;
                if (value != null)
                {
                    value.AddClientControl(this);
                }
            }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                foreach (ViewPresenter presenter in Presenters)
                {
                    presenter.Grid.AllowDrop = value;
                }
            }
        }

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            // Only the GridView kind is registered, so CreateView gives null for any other name,
            // such as CardView or LayoutView. DevExpress's GridControl registers and creates those
            // kinds too.
            collection.Add(new GridInfoRegistrator());
        }

        /// <summary>A new view of the kind registered under the name.</summary>
        public BaseView CreateView(string viewName)
        {
            BaseInfoRegistrator registrator = AvailableViews[viewName];
            return registrator == null ? null : registrator.CreateView(this);
        }

        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        /// <summary>The view shown at a point (GridControl coordinates), or null.</summary>
        public BaseView GetViewAt(Point pt)
        {
            ViewPresenter presenter = Presenters.FirstOrDefault(p => p != _master && p.ViewBounds.Contains(pt));
            return presenter != null ? presenter.View : _master.ViewBounds.Contains(pt) ? _master.View : null;
        }

        /// <summary>The presenters of the main view and of the detail views shown.</summary>
        private IEnumerable<ViewPresenter> Presenters
        {
            get { return new[] { _master }.Concat(_master.Details); }
        }

        /// <summary>The list the main view shows: DataSource (DataMember), a DataSet's first table without one.</summary>
        private IList GetDataList()
        {
            var dataSet = _dataSource as DataSet;
            if (dataSet != null && _dataMember.Length == 0)
            {
                return dataSet.Tables.Count > 0 ? dataSet.Tables[0].DefaultView : null;
            }
            object list = _dataSource == null ? null : ListBindingHelper.GetList(_dataSource, _dataMember);
            var enumerable = list as IEnumerable;
            return list as IList ?? (enumerable == null ? null : new ArrayList(enumerable.Cast<object>().ToList()));
        }

        private void BindMainView()
        {
            if (IsInitializing || _mainView == null)
            {
                return;
            }
            var view = _mainView as ColumnView;
            if (view != null)
            {
                view.SetDataSource(GetDataList());
            }
            _master.View = _mainView as GridView;
            UpdateDetails();
        }

        /// <summary>Shows the detail views of the expanded master rows under their rows.</summary>
        internal void UpdateDetails()
        {
            _master.LayoutDetails();
        }

        internal void SetFocusedView(BaseView view)
        {
            BaseView previous = FocusedView;
            if (view == previous)
            {
                return;
            }
            _focusedView = view;
            FocusedViewChanged?.Invoke(this, new ViewFocusEventArgs(view, previous));
        }

        /// <summary>Makes the settings made so far take effect.</summary>
        public void ForceInitialize()
        {
            BindMainView();
        }

        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0)
            {
                foreach (ViewPresenter presenter in Presenters.ToList())
                {
                    presenter.SyncAll();
                }
            }
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0)
            {
                foreach (ColumnView view in ViewCollection.OfType<ColumnView>())
                {
                    view.NormalizeVisibleIndexes();
                }
                BindMainView();
            }
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            foreach (ViewPresenter presenter in Presenters)
            {
                presenter.InvalidateAll();
            }
        }

        #region Events of the inner grids, raised as the GridControl's own

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        internal void RaiseMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        internal void RaiseMouseMove(MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        internal void RaiseMouseLeave()
        {
            OnMouseLeave(EventArgs.Empty);
        }

        internal void RaiseClick(MouseEventArgs e)
        {
            OnClick(e);
            OnMouseClick(e);
        }

        internal void RaiseDoubleClick(MouseEventArgs e)
        {
            OnDoubleClick(e);
            OnMouseDoubleClick(e);
        }

        internal void RaisePaint(PaintEventArgs e)
        {
            OnPaint(e);
        }

        internal void RaiseDragEnter(DragEventArgs e)
        {
            OnDragEnter(e);
        }

        internal void RaiseDragOver(DragEventArgs e)
        {
            OnDragOver(e);
        }

        internal void RaiseDragDrop(DragEventArgs e)
        {
            OnDragDrop(e);
        }

        internal void RaiseDragLeave()
        {
            OnDragLeave(EventArgs.Empty);
        }

        #endregion
    }

    /// <summary>A level of the master-detail tree: the relation its rows come by and the view template showing them.</summary>
    public class GridLevelNode
    {
        public GridLevelNode()
        {
            Nodes = new GridLevelNodeCollection();
            RelationName = "";
        }

        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; private set; }
    }

    public class GridLevelNodeCollection : CollectionBase
    {
        public GridLevelNode this[int index]
        {
            get { return (GridLevelNode)List[index]; }
        }

        public void Add(GridLevelNode node)
        {
            List.Add(node);
        }

        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (GridLevelNode node in nodes)
            {
                List.Add(node);
            }
        }
    }

    /// <summary>The views a GridControl owns (main views and level templates).</summary>
    public class ViewRepositoryCollection : CollectionBase
    {
        private readonly GridControl _grid;

        public ViewRepositoryCollection(GridControl grid)
        {
            _grid = grid;
        }

        public BaseView this[int index]
        {
            get { return (BaseView)List[index]; }
        }

        public void Add(BaseView view)
        {
            List.Add(view);
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                List.Add(view);
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((BaseView)value).GridControl = _grid;
        }
    }

    public class BaseViewCollection : List<BaseView>
    {
    }

    public delegate void ViewFocusEventHandler(object sender, ViewFocusEventArgs e);

    public class ViewFocusEventArgs : EventArgs
    {
        public ViewFocusEventArgs(BaseView view, BaseView previousView)
        {
            View = view;
            PreviousView = previousView;
        }

        public BaseView View { get; private set; }
        public BaseView PreviousView { get; private set; }
    }

    /// <summary>The record navigator of the grid (the stand-in shows none).</summary>
    public class ControlNavigator
    {
        public Padding Margin { get; set; }
    }
}
