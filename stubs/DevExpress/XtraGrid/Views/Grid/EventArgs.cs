// Stand-in for DevExpress.XtraGrid.Views.Grid (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// There is no CheckBoxRowSelect here, which the DevExpress GridMultiSelectMode also has.
    /// </summary>
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public enum GroupDrawMode { Default, Standard, Office2003, Office }

    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public enum GridMenuType { User, Summary, Column, Group, Row }

    /// <summary>A data row of a grid view (used by the view-info overrides).</summary>
    public class GridRow
    {
        public int RowHandle { get; set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>A click on a cell: the mouse arguments (GridControl coordinates), the row and the column.</summary>
    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>The appearance a cell is about to be painted with; a handler may change it.</summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>Asks for the editor of one cell; RepositoryItem starts as the column's ColumnEdit.</summary>
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : RowObjectCustomDrawEventArgs
    {
        public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, int rowHandle, ObjectPainter painter, IndicatorObjectInfoArgs info, AppearanceObject appearance)
            : base(cache, rowHandle, painter, info, appearance)
        {
        }

        public new IndicatorObjectInfoArgs Info
        {
            get { return (IndicatorObjectInfoArgs)base.Info; }
        }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, GridColumn column, ObjectPainter painter, GridColumnInfoArgs info, AppearanceObject appearance)
            : base(cache, painter, info, appearance)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }

        public new GridColumnInfoArgs Info
        {
            get { return (GridColumnInfoArgs)base.Info; }
        }
    }

    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);

    public class FooterCellCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public FooterCellCustomDrawEventArgs(GraphicsCache cache, int rowHandle, GridColumn column, ObjectPainter painter, FooterCellInfoArgs info, AppearanceObject appearance)
            : base(cache, painter, info, appearance)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }

        public new FooterCellInfoArgs Info
        {
            get { return (FooterCellInfoArgs)base.Info; }
        }
    }

    public delegate void RowGroupRowCellEventHandler(object sender, RowGroupRowCellEventArgs e);

    /// <summary>Custom painting of a group summary shown under its column in a group row.</summary>
    public class RowGroupRowCellEventArgs : CustomDrawObjectEventArgs
    {
        public RowGroupRowCellEventArgs(GraphicsCache cache, GridGroupSummaryItem summaryItem, object value, ObjectPainter painter, ObjectInfoArgs info, AppearanceObject appearance)
            : base(cache, painter, info, appearance)
        {
            SummaryItem = summaryItem;
            Value = value;
        }

        public GridGroupSummaryItem SummaryItem { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
    }

    public delegate void MasterRowGetLevelDefaultViewEventHandler(object sender, MasterRowGetLevelDefaultViewEventArgs e);

    /// <summary>Lets a handler give the view a master row's detail rows are shown in.</summary>
    public class MasterRowGetLevelDefaultViewEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowGetLevelDefaultViewEventArgs(int rowHandle, int relationIndex, BaseView defaultView)
            : base(rowHandle, relationIndex)
        {
            DefaultView = defaultView;
        }

        public BaseView DefaultView { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>Raised on a right click on the view; the stand-in has no built-in menus, so Allow changes nothing.</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridHitInfo hitInfo)
        {
            MenuType = menuType;
            HitInfo = hitInfo;
            Allow = true;
        }

        public GridMenuType MenuType { get; private set; }
        public GridHitInfo HitInfo { get; private set; }
        public bool Allow { get; set; }
    }

    public delegate void GridMenuItemClickEventHandler(object sender, GridMenuItemClickEventArgs e);

    /// <summary>A click on an item of a grid menu (raised by GridViewMenu.RaiseClickEvent).</summary>
    public class GridMenuItemClickEventArgs : EventArgs
    {
        public GridMenuItemClickEventArgs(GridColumn column, GridSummaryItemCollection summaryItems, GridSummaryItem summaryItem,
            SummaryItemType summaryType, string summaryFormat, GridMenuType menuType, DXMenuItem item)
        {
            Column = column;
            SummaryItems = summaryItems;
            SummaryItem = summaryItem;
            SummaryType = summaryType;
            SummaryFormat = summaryFormat;
            MenuType = menuType;
            DXMenuItem = item;
        }

        public GridColumn Column { get; private set; }
        public GridSummaryItemCollection SummaryItems { get; private set; }
        public GridSummaryItem SummaryItem { get; private set; }
        public SummaryItemType SummaryType { get; private set; }
        public string SummaryFormat { get; private set; }
        public GridMenuType MenuType { get; private set; }
        public DXMenuItem DXMenuItem { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>An entry of a column's filter drop-down.</summary>
    public class FilterItem
    {
        public FilterItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; private set; }
        public object Value { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public delegate void FilterPopupListBoxEventHandler(object sender, FilterPopupListBoxEventArgs e);

    /// <summary>The entries of a column's filter drop-down (never raised: the stand-in shows no filter drop-downs).</summary>
    public class FilterPopupListBoxEventArgs : EventArgs
    {
        public FilterPopupListBoxEventArgs(GridColumn column, RepositoryItemComboBox comboBox)
        {
            Column = column;
            ComboBox = comboBox;
        }

        public GridColumn Column { get; private set; }
        public RepositoryItemComboBox ComboBox { get; private set; }
    }
}
