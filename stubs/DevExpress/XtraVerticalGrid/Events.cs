// Stand-in for DevExpress.XtraVerticalGrid.Events (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public delegate void CustomDataEventHandler(object sender, CustomDataEventArgs e);

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, int recordIndex, int cellIndex, object value)
        {
            Row = row;
            RecordIndex = recordIndex;
            CellIndex = cellIndex;
            Value = value;
        }

        public BaseRow Row { get; private set; }
        public int RecordIndex { get; private set; }
        public int CellIndex { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>Asks for (IsGetData) the value of an unbound cell.</summary>
    public class CustomDataEventArgs : EventArgs
    {
        public CustomDataEventArgs(BaseRow row, bool isGetData, object value)
        {
            Row = row;
            IsGetData = isGetData;
            Value = value;
        }

        public BaseRow Row { get; private set; }
        public bool IsGetData { get; private set; }
        public object Value { get; set; }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(BaseRow row)
        {
            Row = row;
        }

        public BaseRow Row { get; private set; }
    }
}
