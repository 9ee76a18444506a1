// Stand-in for DevExpress.XtraGrid.Views.Base (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A view of a GridControl: the rows it shows and the events raised on it. Mouse events come with the view as
    /// sender and GridControl coordinates (DXMouseEventArgs: a handler may set Handled to skip the default action).
    /// A detail view (IsDetailView) shows the rows of one master row (SourceRow) of its ParentView.
    /// </summary>
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;
        private BaseViewInfo _viewInfo;
        private int _initCount;
        private int _updateCount;

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseLeave;
        public event EventHandler Click;
        public event EventHandler DoubleClick;

        public string Name { get; set; }
        public string PaintStyleName { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public BaseView ParentView { get; internal set; }

        /// <summary>The master row a detail view shows the rows of.</summary>
        public object SourceRow { get; internal set; }

        /// <summary>The ViewPresenter showing this view, if shown.</summary>
        internal ViewPresenter Presenter { get; set; }

        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                _gridControl = value;
                _viewInfo = null;
            }
        }

        public bool IsDetailView
        {
            get { return ParentView != null; }
        }

        public int SourceRowHandle
        {
            get { return ParentView == null ? GridControl.InvalidRowHandle : ((ColumnView)ParentView).GetRowHandleOf(SourceRow); }
        }

        protected virtual string ViewName
        {
            get { return "BaseView"; }
        }

        internal string RegistrationName
        {
            get { return ViewName; }
        }

        /// <summary>Set between BeginInit and EndInit, or while the grid initializes.</summary>
        internal bool IsInitializing
        {
            get { return _initCount > 0 || (_gridControl != null && _gridControl.IsInitializing); }
        }

        internal bool IsLockUpdate
        {
            get { return _updateCount > 0 || IsInitializing || (_gridControl != null && _gridControl.IsLockUpdate); }
        }

        public virtual int RowCount
        {
            get { return 0; }
        }

        public virtual int DataRowCount
        {
            get { return RowCount; }
        }

        public virtual bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount;
        }

        public virtual void RefreshData()
        {
        }

        /// <summary>The geometry of the view as shown, for painting and hit-testing.</summary>
        public BaseViewInfo GetViewInfo()
        {
            if (_viewInfo == null)
            {
                BaseInfoRegistrator registrator = _gridControl == null ? null : _gridControl.AvailableViews[ViewName];
                _viewInfo = registrator != null ? registrator.CreateViewInfo(this) : CreateDefaultViewInfo();
            }
            return _viewInfo;
        }

        internal virtual BaseViewInfo CreateDefaultViewInfo()
        {
            return new BaseViewInfo();
        }

        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0)
            {
                LayoutChanged();
            }
        }

        public void BeginDataUpdate()
        {
            BeginUpdate();
        }

        public void EndDataUpdate()
        {
            RefreshData();
            EndUpdate();
        }

        public void Invalidate()
        {
            if (Presenter != null)
            {
                Presenter.InvalidateAll();
            }
        }

        /// <summary>Shows the view anew after settings or data changed.</summary>
        public virtual void LayoutChanged()
        {
            if (Presenter != null && !IsLockUpdate)
            {
                Presenter.SyncAll();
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
                OnEndInit();
            }
        }

        internal virtual void OnEndInit()
        {
            LayoutChanged();
        }

        /// <summary>Makes this view raise the source view's event handlers too (detail views of a level template).</summary>
        internal void CopyEvents(BaseView source)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                if (!type.IsInstanceOfType(source))
                {
                    continue;
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(this, field.GetValue(source));
                    }
                }
            }
        }

        internal DXMouseEventArgs RaiseMouseDown(MouseEventArgs e)
        {
            DXMouseEventArgs args = DXMouseEventArgs.GetMouseArgs(e);
            MouseDown?.Invoke(this, args);
            return args;
        }

        internal DXMouseEventArgs RaiseMouseUp(MouseEventArgs e)
        {
            DXMouseEventArgs args = DXMouseEventArgs.GetMouseArgs(e);
            MouseUp?.Invoke(this, args);
            return args;
        }

        internal void RaiseMouseMove(MouseEventArgs e)
        {
            MouseMove?.Invoke(this, DXMouseEventArgs.GetMouseArgs(e));
        }

        internal void RaiseMouseLeave()
        {
            MouseLeave?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseClick(MouseEventArgs e)
        {
            Click?.Invoke(this, DXMouseEventArgs.GetMouseArgs(e));
        }

        internal void RaiseDoubleClick(MouseEventArgs e)
        {
            DoubleClick?.Invoke(this, DXMouseEventArgs.GetMouseArgs(e));
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base.Handler
{
    /// <summary>Handles the input of a view (the stand-in's grids handle it themselves).</summary>
    public class BaseViewHandler
    {
        public BaseViewHandler(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    using System.Drawing;

    /// <summary>The geometry of a view as shown, in GridControl coordinates.</summary>
    public class BaseViewInfo
    {
        public virtual Rectangle Bounds
        {
            get { return Rectangle.Empty; }
        }
    }
}
