using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvleLin.Controls.SpreadsMtxControl;
using MarketDataEngine;

namespace EvleLin
{
    /// <summary>
    /// The bands and fixed columns of the spreads matrix the column manager places the calculated fields in.
    /// </summary>
    public class SpreadsMatrixColumnSet
    {
        public GridBand GridBandCalls { get; set; }
        public GridBand GridBandPuts { get; set; }
        public GridColumn colEXPIRATION { get; set; }
        public GridColumn colSTRIKE { get; set; }
    }

    /// <summary>
    /// The columns of the spreads matrix: a calculated field shows twice, as CALL_field in the calls band (left of
    /// Bid and Ask) and PUT_field in the puts band (right of Bid and Ask); the calculator and the Format Columns
    /// dialog know it by its field name, and both columns show and hide together.
    /// </summary>
    public class SpreadsMatrixControlColumnManager : GridColumnManager
    {
        private const string CallPrefix = "CALL_";
        private const string PutPrefix = "PUT_";

        private readonly SpreadsMatrixControlDataSet _dataSet;
        private readonly SpreadsMatrixColumnSet _columnSet;

        public SpreadsMatrixControlColumnManager(GridView view, SpreadsMatrixControlGridCustomization gc, MarketDataSpreadCalculator calc,
            SpreadsMatrixControlDataSet dataSet, SpreadsMatrixColumnSet columnSet)
            : base(view, gc, calc)
        {
            _dataSet = dataSet;
            _columnSet = columnSet;
            _serializer = new BandedGridViewLayoutSerializer();
            AddCalculatorColumns();
        }

        /// <summary>The field name of a matrix column (CALL_Delta, PUT_Delta: Delta).</summary>
        public static string RemovePrefix(string fieldName)
        {
            if (fieldName.StartsWith(CallPrefix))
            {
                return fieldName.Substring(CallPrefix.Length);
            }
            return fieldName.StartsWith(PutPrefix) ? fieldName.Substring(PutPrefix.Length) : fieldName;
        }

        public override GridColumn AddColumn(string FieldName, string caption, bool visible, int visibleIndex = -1)
        {
            string field = RemovePrefix(FieldName);
            if (string.IsNullOrEmpty(caption))
            {
                caption = Calculator.GetCaption(field);
            }
            _dataSet.AddColumn(CallPrefix + field);
            _dataSet.AddColumn(PutPrefix + field);
            GridColumn col = base.AddColumn(CallPrefix + field, caption, visible);
            base.AddColumn(PutPrefix + field, caption, visible);
            Calculator.ActivateField(field, col.Visible);
            return col;
        }

        public override void ShowColumn(string FieldName, bool show)
        {
            string field = RemovePrefix(FieldName);
            base.ShowColumn(CallPrefix + field, show);
            base.ShowColumn(PutPrefix + field, show);
            Calculator.ActivateField(field, show);
        }

        protected override GridColumn AddViewColumn(GridView view, string FieldName, string caption, bool visible = true, int index = -1)
        {
            var col = (BandedGridColumn)base.AddViewColumn(view, FieldName, caption, visible, index);
            if (col.OwnerBand == null)
            {
                bool call = FieldName.StartsWith(CallPrefix);
                GridBand band = call ? _columnSet.GridBandCalls : _columnSet.GridBandPuts;
                band.Columns.Add(col);
                int shown = band.Columns.Cast<GridColumn>().Count(c => c.Visible && c != col);
                band.Columns.MoveTo(call ? shown - 2 : 2, col);
            }
            return col;
        }
    }
}
