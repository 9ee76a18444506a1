/*
 * Builds the column manager for the leg rows of the real positions grid: it keeps the given data
 * table and then adds the calculator columns.
 */
using System;
using System.Data;
using AnalyzerInterface;
using MarketDataEngine;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace EvleLin.Controls.RealPositionsControl
{
    public class RealPositionsContolLegColumnManager : GridColumnManager
    {
        
        private DataTable _dataTable;
        public RealPositionsContolLegColumnManager(GridView view, GridCustomization gc, MarketDataSpreadCalculator calc, DataTable dataTable)
            : base(view, gc, calc)
        {
            // Any null argument throws an unnamed ArgumentException before the table is stored or
            // any columns are added.
            if (view == null || gc == null || calc == null || dataTable == null)
            {
                throw new ArgumentException();
            }
            _dataTable = dataTable;
            AddCalculatorColumns();
        }
    }
    
}
