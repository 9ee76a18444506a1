// Stand-in for DevExpress.XtraGrid.Views.Base (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public enum ScrollVisibility { Never, Always, Auto }

    /// <summary>The object a cell tooltip is shown for.</summary>
    public class CellToolTipInfo
    {
        public CellToolTipInfo(int rowHandle, GridColumn column, string cellName)
        {
            RowHandle = rowHandle;
            Column = column;
            CellName = cellName;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public string CellName { get; private set; }
    }

    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
    }

    /// <summary>The visible columns of a view, in display order.</summary>
    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase
    {
        public GridColumnReadOnlyCollection(ICollection columns)
        {
            InnerList.AddRange(columns);
        }

        public GridColumn this[int index]
        {
            get { return (GridColumn)InnerList[index]; }
        }

        public int IndexOf(GridColumn column)
        {
            return InnerList.IndexOf(column);
        }
    }

    /// <summary>The filter of a view (the stand-in filters nothing: the expression is empty).</summary>
    public class ViewFilter : CollectionBase
    {
        public string Expression
        {
            // The getter ignores any items added to this collection, so Expression stays empty
            // however the collection is filled, unlike DevExpress, where a view filter's
            // expression reflects the filter conditions applied to the view.
            get { return ""; }
        }
    }

    public class OptionsLayoutGrid
    {
        public string LayoutVersion { get; set; } = "";
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    public class ColumnEventArgs : EventArgs
    {
        public ColumnEventArgs(GridColumn column)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>Asks for (IsGetData) or hands over (IsSetData) the value of an unbound column in a row.</summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            Value = value;
            IsGetData = isGetData;
        }

        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Row { get; private set; }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }

        public bool IsSetData
        {
            get { return !IsGetData; }
        }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex, int groupRowHandle)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
            ListSourceRowIndex = listSourceRowIndex;
            GroupRowHandle = groupRowHandle;
        }

        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; private set; }
        public int GroupRowHandle { get; private set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    /// <summary>Compares two rows by a column whose SortMode is Custom; Result is for ascending order.</summary>
    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, object rowObject1, object rowObject2,
            int listSourceRowIndex1, int listSourceRowIndex2, ColumnSortOrder sortOrder)
        {
            Column = column;
            Value1 = value1;
            Value2 = value2;
            RowObject1 = rowObject1;
            RowObject2 = rowObject2;
            ListSourceRowIndex1 = listSourceRowIndex1;
            ListSourceRowIndex2 = listSourceRowIndex2;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public object RowObject1 { get; private set; }
        public object RowObject2 { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    /// <summary>Lets a handler paint an element: Graphics, Bounds and Appearance; Handled skips the default painting.</summary>
    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
        }

        public GraphicsCache Cache { get; private set; }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }

        public Graphics Graphics
        {
            get { return Cache.Graphics; }
        }
    }

    /// <summary>Custom painting of an element described by Info; Painter.DrawObject(Info) paints it the default way.</summary>
    public class CustomDrawObjectEventArgs : CustomDrawEventArgs
    {
        public CustomDrawObjectEventArgs(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs info, AppearanceObject appearance)
            : base(cache, info.Bounds, appearance)
        {
            Painter = painter;
            Info = info;
        }

        public ObjectPainter Painter { get; private set; }
        public ObjectInfoArgs Info { get; private set; }
    }

    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public class RowObjectCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, int rowHandle, ObjectPainter painter, ObjectInfoArgs info, AppearanceObject appearance)
            : base(cache, painter, info, appearance)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    /// <summary>Custom painting of a cell; a changed DisplayText is what the default painting shows.</summary>
    public class RowCellCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, int rowHandle, GridColumn column, object cellValue, string displayText,
            ObjectPainter painter, ObjectInfoArgs info, AppearanceObject appearance)
            : base(cache, painter, info, appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            DisplayText = displayText;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
    }

    /// <summary>Where a dragged column would drop (the stand-in drags no columns).</summary>
    public class PositionInfo
    {
        public int Index { get; set; }
        public bool Valid { get; set; }
    }

    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

    public class DragObjectOverEventArgs : EventArgs
    {
        public DragObjectOverEventArgs(object dragObject, PositionInfo dropInfo)
        {
            DragObject = dragObject;
            DropInfo = dropInfo;
        }

        public object DragObject { get; private set; }
        public PositionInfo DropInfo { get; private set; }
    }
}
