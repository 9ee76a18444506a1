/*
 * Holds the user's settings as a typed DataSet with a single Settings table. The table constructor
 * defines each column through Add, which takes the column's type from its default value. A new row
 * therefore starts with every default already filled in. Typed column accessors and the
 * SettingsRow properties read and write by column name and cast to the type the default fixed.
 * Enum-valued settings are stored as their int values, and colors as ARGB ints.
 */
using System;
using System.Data;
using System.Drawing;
using AnalyzerInterface;

namespace EvleLin.Controls.SettingsControl
{
    /// <summary>
    /// The user's settings: one row, every column with its default value.
    /// </summary>
    public class SettingsDataSet : DataSet
    {
        private SettingsDataTable tableSettings;

        public SettingsDataSet()
        {
            DataSetName = "SettingsDataSet";
            // Tables.Add gives the table its DataSet. DataSetName is the root name the set uses
            // when it is written or read as XML.
            tableSettings = new SettingsDataTable();
            Tables.Add(tableSettings);
        }

        public SettingsDataTable Settings { get { return tableSettings; } }

        /// <summary>
        /// A typed table over SettingsRow. GetRowType and NewRowFromBuilder make NewRow, the
        /// indexer and Rows yield SettingsRow instances.
        /// </summary>
        public class SettingsDataTable : TypedTableBase<SettingsRow>
        {
            public SettingsDataTable()
            {
                TableName = "Settings";
                // Enum settings store the enum's int value, so this column's type is Int32 and the
                // matching row property returns an int that the caller casts back to the enum.
                Add("InterestRateType", (int)InterestRateTypeId.Fixed);
                // The literal decides the column type: 2d makes a Double column. Writing 2 would
                // make an Int32 column, and the (double) unboxing casts in SettingsRow would then
                // throw InvalidCastException.
                Add("InterestRateFixedValue", 2d);
                Add("InterestRateAutoValue", 0d);
                Add("InterestRateSliderPos", 0);
                Add("InterestRateFrom", 0d);
                Add("InterestRateTo", 10d);
                Add("InterestRateAllowTrim", false);
                Add("StockVolatilityType", (int)StockVolatilityTypeId.vix);
                Add("StockVolatilityFixedValue", 30d);
                Add("StockVolatilitySliderRange", (int)StockVolSliderRangeId.Pct10);
                Add("StockVolatilitySliderPos", 0);
                Add("StockVolatilityTrimValue", 0d);
                Add("StockVolatilityAllowTrim", false);
                Add("StockVolatilityAdjustment", 0d);
                Add("BarsBack", 20);
                Add("OptVolatilityType", (int)OptionVolatilityTypeId.real);
                Add("OptVolatilityFixedValue", 30d);
                Add("OptVolatilitySliderRange", (int)OptVolSliderRangeId.Pct10);
                Add("OptVolatilitySliderPos", 0);
                Add("OptVolatilityTrimValue", 0d);
                Add("OptVolatilityAllowTrim", false);
                Add("PricingModel", (int)PricingModelId.BlackScholes);
                Add("UseMidAsPrice", false);
                Add("FractionsAsDecimals", (int)PriceFormatType.Decimals);
                Add("SymbolSelectorMruSize", 10);
                Add("GraphType", (int)ChartTypeId.Graph2D);
                Add("GraphPositionsOfType", (int)GraphPositionsType.All);
                Add("DateRangeType", (int)DateRangeTypeId.Earliest_Latest);
                // DateFrom and DateTo are computed when the table is built, so the defaults depend
                // on the day the DataSet is created. DateTo is 30 days after DateFrom. For
                // example, a table built on the 1st of a 31-day month defaults DateTo to the 31st.
                Add("DateFrom", DateTime.Today);
                Add("DateTo", DateTime.Today.AddDays(30));
                Add("ShowProbabilityCone", false);
                Add("StandardDeviations", 1d);
                Add("ShowCrossPoints", false);
                Add("NumPlots", (int)NumPlotsType.Two);
                // the plot dates are positions on a slider of PlotsDateSliderSteps steps
                Add("PlotsDateSliderSteps", 100);
                // With 100 steps, Plot1Date 0 and Plot2Date 100 sit at the slider's two ends, and
                // Plot3Date 33 and Plot4Date 66 split it roughly into thirds.
                Add("Plot1Date", 0);
                Add("Plot2Date", 100);
                Add("Plot3Date", 33);
                Add("Plot4Date", 66);
                // Colors are stored as ToArgb ints, and Color.FromArgb(int) turns them back into a
                // Color. FromArgb with three components sets alpha to 255, so the stored int has
                // its top byte set and is negative as an Int32.
                Add("Plot1Color", Color.FromArgb(248, 231, 28).ToArgb());
                Add("Plot2Color", Color.FromArgb(30, 127, 241).ToArgb());
                Add("Plot3Color", Color.FromArgb(73, 140, 0).ToArgb());
                Add("Plot4Color", Color.FromArgb(184, 6, 126).ToArgb());
                // The proximity settings hold the enum's int value.
                // StrikeProximityDescriptionBinder and ExpirationProximityDescriptionBinder turn
                // such an int back into NumStrikes or NumExpirations to show its description.
                Add("ProximityOnStrikes", (int)NumStrikes.Twenty);
                Add("ProximityOnExpirations", (int)NumExpirations.Four);
                Add("ProximityOnFutures", (int)ProxFutures.Two);
                Add("ExpectedMoveCalculationMode", (int)ExpectedMoveCalculation.ImpliedVolatility);
                Add("UpdateRate", (int)UpdateRate.OneSecond);
                Add("ShowWeekleys", true);
                Add("ShowQuarterlys", true);
                Add("ShowNonStandard", false);
                Add("ShowMinis", false);
                Add("QuickTradingMode", false);
                Add("ShowPositionsForAllAccounts", false);
                Add("LongTips", false);
                Add("SingleSymbolRealPositions", false);
                Add("ShowFuturesData", false);
                Add("ShowQuantityMultiplier", false);
                Add("GreeksDecimals", 2);
                Add("ProbDecimals", 2);
                // Add reads the column type from the default, so no default may be null. An empty
                // string gives a String column whose unset value reads as text, not DBNull.
                Add("OrderEntryAccount", "");
                Add("FuturesOrderEntryAccount", "");
                // the version of the settings' layout: SettingsDataModel upgrades older files to it
                Add("Version", 4);
                Add("Skin", "Dark");
                Add("Font", "8");
            }

            /// <summary>
            /// Columns.Add returns the new column, so its DefaultValue is set in the same
            /// expression. A null default throws on GetType, and a name already in the table makes
            /// Columns.Add throw DuplicateNameException.
            /// </summary>
            private void Add(string name, object defaultValue)
            {
                Columns.Add(name, defaultValue.GetType()).DefaultValue = defaultValue;
            }

            /// <summary>
            /// Raised after a batch of settings changed at once.
            /// </summary>
            public event Action OnBatch;

            /// <summary>
            /// Indexes Rows by position. The cast holds because NewRowFromBuilder creates each of
            /// the table's rows as a SettingsRow. An index past the last row, including index 0 on
            /// an empty table, throws IndexOutOfRangeException.
            /// </summary>
            public SettingsRow this[int index] { get { return (SettingsRow)Rows[index]; } }

            /// <summary>
            /// Each accessor looks its column up by name on every call. A name the table does not
            /// hold gives null instead of an exception.
            /// </summary>
            public DataColumn InterestRateTypeColumn { get { return Columns["InterestRateType"]; } }
            public DataColumn InterestRateFixedValueColumn { get { return Columns["InterestRateFixedValue"]; } }
            public DataColumn InterestRateAutoValueColumn { get { return Columns["InterestRateAutoValue"]; } }
            public DataColumn StockVolatilityTypeColumn { get { return Columns["StockVolatilityType"]; } }
            public DataColumn StockVolatilityFixedValueColumn { get { return Columns["StockVolatilityFixedValue"]; } }
            public DataColumn StockVolatilityAdjustmentColumn { get { return Columns["StockVolatilityAdjustment"]; } }
            public DataColumn BarsBackColumn { get { return Columns["BarsBack"]; } }
            public DataColumn OptVolatilityTypeColumn { get { return Columns["OptVolatilityType"]; } }
            public DataColumn OptVolatilityFixedValueColumn { get { return Columns["OptVolatilityFixedValue"]; } }
            public DataColumn PricingModelColumn { get { return Columns["PricingModel"]; } }
            public DataColumn UseMidAsPriceColumn { get { return Columns["UseMidAsPrice"]; } }
            public DataColumn FractionsAsDecimalsColumn { get { return Columns["FractionsAsDecimals"]; } }
            public DataColumn SymbolSelectorMruSizeColumn { get { return Columns["SymbolSelectorMruSize"]; } }
            public DataColumn DateRangeTypeColumn { get { return Columns["DateRangeType"]; } }
            public DataColumn DateFromColumn { get { return Columns["DateFrom"]; } }
            public DataColumn DateToColumn { get { return Columns["DateTo"]; } }
            public DataColumn NumPlotsColumn { get { return Columns["NumPlots"]; } }
            public DataColumn Plot1DateColumn { get { return Columns["Plot1Date"]; } }
            public DataColumn Plot2DateColumn { get { return Columns["Plot2Date"]; } }
            public DataColumn Plot3DateColumn { get { return Columns["Plot3Date"]; } }
            public DataColumn Plot4DateColumn { get { return Columns["Plot4Date"]; } }
            public DataColumn Plot1ColorColumn { get { return Columns["Plot1Color"]; } }
            public DataColumn Plot2ColorColumn { get { return Columns["Plot2Color"]; } }
            public DataColumn Plot3ColorColumn { get { return Columns["Plot3Color"]; } }
            public DataColumn Plot4ColorColumn { get { return Columns["Plot4Color"]; } }
            public DataColumn ProximityOnExpirationsColumn { get { return Columns["ProximityOnExpirations"]; } }
            public DataColumn ProximityOnFuturesColumn { get { return Columns["ProximityOnFutures"]; } }
            public DataColumn ExpectedMoveCalculationModeColumn { get { return Columns["ExpectedMoveCalculationMode"]; } }
            public DataColumn UpdateRateColumn { get { return Columns["UpdateRate"]; } }
            public DataColumn QuickTradingModeColumn { get { return Columns["QuickTradingMode"]; } }
            public DataColumn ShowFuturesDataColumn { get { return Columns["ShowFuturesData"]; } }
            public DataColumn ShowQuantityMultiplierColumn { get { return Columns["ShowQuantityMultiplier"]; } }
            public DataColumn GreeksDecimalsColumn { get { return Columns["GreeksDecimals"]; } }
            public DataColumn ProbDecimalsColumn { get { return Columns["ProbDecimals"]; } }
            public DataColumn VersionColumn { get { return Columns["Version"]; } }
            public DataColumn SkinColumn { get { return Columns["Skin"]; } }
            public DataColumn FontColumn { get { return Columns["Font"]; } }

            /// <summary>
            /// NewRow builds a detached row with every column at its default. The row joins the
            /// table only once it is added to Rows.
            /// </summary>
            public SettingsRow NewSettingsRow()
            {
                return (SettingsRow)NewRow();
            }

            /// <summary>
            /// GetRowType tells the DataTable which row class it holds. Together with
            /// NewRowFromBuilder, this makes the table's rows come back as SettingsRow.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(SettingsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SettingsRow(builder);
            }
        }

        /// <summary>
        /// Typed accessors over the row's columns. Each getter unboxes this[name] to the column's
        /// type. A column here accepts DBNull, and a DBNull stored in one makes its getter throw
        /// InvalidCastException.
        /// </summary>
        public class SettingsRow : DataRow
        {
            internal SettingsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The enum-valued settings come back as plain ints. A reader converts one, for example
            /// (InterestRateTypeId)row.InterestRateType.
            /// </summary>
            public int InterestRateType { get { return (int)this["InterestRateType"]; } set { this["InterestRateType"] = value; } }
            public double InterestRateFixedValue { get { return (double)this["InterestRateFixedValue"]; } set { this["InterestRateFixedValue"] = value; } }
            public int StockVolatilityType { get { return (int)this["StockVolatilityType"]; } set { this["StockVolatilityType"] = value; } }
            public double StockVolatilityFixedValue { get { return (double)this["StockVolatilityFixedValue"]; } set { this["StockVolatilityFixedValue"] = value; } }
            public int StockVolatilitySliderRange { get { return (int)this["StockVolatilitySliderRange"]; } set { this["StockVolatilitySliderRange"] = value; } }
            public double StockVolatilityTrimValue { get { return (double)this["StockVolatilityTrimValue"]; } set { this["StockVolatilityTrimValue"] = value; } }
            public double StockVolatilityAdjustment { get { return (double)this["StockVolatilityAdjustment"]; } set { this["StockVolatilityAdjustment"] = value; } }
            public int OptVolatilityType { get { return (int)this["OptVolatilityType"]; } set { this["OptVolatilityType"] = value; } }
            public double OptVolatilityFixedValue { get { return (double)this["OptVolatilityFixedValue"]; } set { this["OptVolatilityFixedValue"] = value; } }
            public int OptVolatilitySliderRange { get { return (int)this["OptVolatilitySliderRange"]; } set { this["OptVolatilitySliderRange"] = value; } }
            public double OptVolatilityTrimValue { get { return (double)this["OptVolatilityTrimValue"]; } set { this["OptVolatilityTrimValue"] = value; } }
            public bool UseMidAsPrice { get { return (bool)this["UseMidAsPrice"]; } set { this["UseMidAsPrice"] = value; } }
            public int DateRangeType { get { return (int)this["DateRangeType"]; } set { this["DateRangeType"] = value; } }
            /// <summary>
            /// The default comes from DateTime.Today, so its time part is midnight. Values set
            /// later keep whatever time they are given.
            /// </summary>
            public DateTime DateFrom { get { return (DateTime)this["DateFrom"]; } set { this["DateFrom"] = value; } }
            public DateTime DateTo { get { return (DateTime)this["DateTo"]; } set { this["DateTo"] = value; } }
            public int NumPlots { get { return (int)this["NumPlots"]; } set { this["NumPlots"] = value; } }
            /// <summary>
            /// The PlotNDate positions are read against this step count. With the default 100,
            /// Plot3Date 33 lies 33 percent of the way along the slider.
            /// </summary>
            public int PlotsDateSliderSteps { get { return (int)this["PlotsDateSliderSteps"]; } set { this["PlotsDateSliderSteps"] = value; } }
            public int Plot1Date { get { return (int)this["Plot1Date"]; } set { this["Plot1Date"] = value; } }
            public int Plot2Date { get { return (int)this["Plot2Date"]; } set { this["Plot2Date"] = value; } }
            public int Plot3Date { get { return (int)this["Plot3Date"]; } set { this["Plot3Date"] = value; } }
            public int Plot4Date { get { return (int)this["Plot4Date"]; } set { this["Plot4Date"] = value; } }
            /// <summary>
            /// Returns the stored ARGB int. Color.FromArgb(row.Plot1Color) turns it back into a
            /// Color.
            /// </summary>
            public int Plot1Color { get { return (int)this["Plot1Color"]; } set { this["Plot1Color"] = value; } }
            public int Plot2Color { get { return (int)this["Plot2Color"]; } set { this["Plot2Color"] = value; } }
            public int Plot3Color { get { return (int)this["Plot3Color"]; } set { this["Plot3Color"] = value; } }
            public int Plot4Color { get { return (int)this["Plot4Color"]; } set { this["Plot4Color"] = value; } }
            public int ProximityOnExpirations { get { return (int)this["ProximityOnExpirations"]; } set { this["ProximityOnExpirations"] = value; } }
            /// <summary>
            /// The account columns default to an empty string, so reading an unset account gives ""
            /// rather than throwing.
            /// </summary>
            public string OrderEntryAccount { get { return (string)this["OrderEntryAccount"]; } set { this["OrderEntryAccount"] = value; } }
            public string FuturesOrderEntryAccount { get { return (string)this["FuturesOrderEntryAccount"]; } set { this["FuturesOrderEntryAccount"] = value; } }
            public int Version { get { return (int)this["Version"]; } set { this["Version"] = value; } }
            public string Skin { get { return (string)this["Skin"]; } set { this["Skin"] = value; } }
            public string Font { get { return (string)this["Font"]; } set { this["Font"] = value; } }
        }
    }
}
