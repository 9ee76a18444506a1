/*
 * Keeps a grid view's columns and its backing DataTable in step: AddColumn first ensures a hidden,
 * object-typed table column exists, then lets the base manager build the grid column. The
 * constructor rejects any null argument, stores the table and then adds the calculator columns.
 * Custom total and group summaries can be attached per field.
 */
namespace EvleLin.Controls.RealPositionsControl
{
    using DevExpress.Data;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using MarketDataEngine;
    using System;
    using System.Data;

    public class RealPositionsContolColumnManager : GridColumnManager
    {
        private DataTable _dataTable;

        public RealPositionsContolColumnManager(GridView view, GridCustomization gc, 
                MarketDataSpreadCalculator calc,
                DataTable dataTable)
            : base(view, gc, calc)
        {
            if(view == null || gc == null || calc == null || dataTable == null)
            {
                throw new ArgumentException();
            }

            // Assigned before AddCalculatorColumns, since AddColumn and AddColumnToDataset read
            // this table.
            this._dataTable = dataTable;
            AddCalculatorColumns();
        }

        public override GridColumn AddColumn(string FieldName, string caption, bool visible, int visibleIndex = -1)
        {
            AddColumnToDataset(FieldName);
            return base.AddColumn(FieldName, caption, visible, visibleIndex);
        }

        public void AddColumnToDataset(string FieldName)
        {
            // Existing names are skipped, so adding the same field twice leaves one data column.
            if (!_dataTable.Columns.Contains(FieldName))
            {
                var column = new DataColumn(FieldName, typeof(object), null, MappingType.Hidden);
                this._dataTable.Columns.Add(column);
            }
        }

        private void AddSummary(string field)
        {
            GridColumn col = this.View.Columns[field];

            // Both checks keep repeated calls from adding duplicate summary items for a field.
            if (col.Summary[field] == null)
                col.Summary.Add(new GridColumnSummaryItem(SummaryItemType.Custom, field, AnalyzerInterface.FormattersFactory.GreeksFormatProvider.Format, field));

            if (this.View.GroupSummary[field] == null)
                this.View.GroupSummary.Add(new GridGroupSummaryItem(SummaryItemType.Custom, field, col, AnalyzerInterface.FormattersFactory.GreeksFormatProvider.Format, field));
        }
    }
}
