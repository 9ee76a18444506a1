/*
 * Keeps an underlier ticker grid and its dataset in step: each column added to the view gets a
 * matching hidden, object-typed column in the dataset's UnderlierTicker table. The constructor
 * rejects null arguments, stores the dataset and then adds the calculator columns. The default
 * layout shows a fixed set of market fields and moves Position after them.
 */
using System;
using System.Data;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using MarketDataEngine;
using EvleLin;
using DevExpress.XtraGrid.Views.Grid;
using EvleLin.Controls;
using DevExpress.XtraGrid.Views.Base;

namespace EvleLin.Controls.UnderlierControl
{
    public class UnderlierContolColumnManager : GridColumnManager
    {
        private UnderlierTickerControlDataSet _dataSet;

        public UnderlierContolColumnManager(GridView view, GridCustomization gc, MarketDataSpreadCalculator calc, UnderlierTickerControlDataSet dataSet) : base(view, gc, calc)
        {
                    if (view == null
                     || gc == null
                     || calc == null
                     || dataSet == null)
                    {
                        throw new ArgumentException();
                    }
                    // The dataset is stored before AddCalculatorColumns, so any AddColumn call
                    // made from there can read it.
                    _dataSet = dataSet;
                    AddCalculatorColumns();
         }

        public override GridColumn AddColumn(string FieldName, string caption, bool visible, int visibleIndex = -1)
        {
            // Adding only a missing name avoids the duplicate-name exception
            // DataColumnCollection.Add raises when the same field is added twice.
            if (!_dataSet.UnderlierTicker.Columns.Contains(FieldName))
            {
                DataColumn col = new DataColumn(FieldName, typeof(object), null, System.Data.MappingType.Hidden);
                _dataSet.UnderlierTicker.Columns.Add(col);
            }
            return base.AddColumn(FieldName, caption, visible);
        }

        public override void InitDefaultLayout() 
        {
            // Forces the grid to build its columns so the ShowColumn calls below find them.
            View.GridControl.ForceInitialize();
            ShowColumn(OptionsCache.Instrument.Names.Last.FieldName, true);
            ShowColumn(OptionsCache.Instrument.Names.NetChg.FieldName, true);
            ShowColumn(OptionsCache.Instrument.Names.Bid.FieldName, true);
            ShowColumn(OptionsCache.Instrument.Names.Ask.FieldName, true);
            ShowColumn(OptionsCache.Instrument.Names.High.FieldName, true);
            ShowColumn(OptionsCache.Instrument.Names.Low.FieldName, true);
            ShowColumn(OptionsCache.Instrument.Names.Volume.FieldName, true);
            ShowColumn(OptionsCache.Instrument.Names.HstVolatility.FieldName, true);
            GridColumn posColumn = this.View.Columns.ColumnByFieldName("Position");
            if (posColumn != null)
            {
                // With eight visible columns this sets index 9, past the end, so Position lands
                // last.
                posColumn.VisibleIndex = this.View.VisibleColumns.Count + 1;
            }
            base.InitDefaultLayout();
        }
    }
}
