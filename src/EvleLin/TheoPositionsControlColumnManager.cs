/*
 * Manages the positions grid's columns and, for each grid column it adds, makes sure a column of
 * the same field name exists in the Positions table. Calculator columns are added at construction.
 */
using System;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using MarketDataEngine;
using AnalyzerInterface;

namespace EvleLin
{
    public class TheoPositionsContolColumnManager : GridColumnManager
    {
        PositionsControlDataSet _dataSet;
        public TheoPositionsContolColumnManager(GridView view, GridCustomization gc, MarketDataSpreadCalculator calc, PositionsControlDataSet dataSet)
            : base(view, gc, calc)
        {
            // Any null argument throws ArgumentException.
            if (view == null || gc == null || calc == null || dataSet == null)
            {
                throw new ArgumentException();
            }
            // _dataSet is assigned before AddCalculatorColumns, so the data set is available if
            // that call goes through AddColumn.
            _dataSet = dataSet;

            AddCalculatorColumns();
        }

        public override DevExpress.XtraGrid.Columns.GridColumn AddColumn(string FieldName, string caption, bool visible, int visibleIndex = -1)
        {
            AddColumnToDataset(FieldName);
            return base.AddColumn(FieldName, caption, visible);
        }

        public void AddColumnToDataset(string FieldName)
        {
            // Adding is skipped when the name already exists, so repeated calls are harmless; new
            // columns are object-typed and hidden.
            if (!_dataSet.Positions.Columns.Contains(FieldName))
            {
                System.Data.DataColumn col = new System.Data.DataColumn(FieldName, typeof(object), null, System.Data.MappingType.Hidden);
                _dataSet.Positions.Columns.Add(col);
            }
        }
    }
}
