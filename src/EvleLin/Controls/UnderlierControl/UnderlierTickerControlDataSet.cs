/*
 * Keeps the quote bar's underliers in a typed DataSet whose single table, UnderlierTicker, the
 * constructor creates and adds. The table declares seven columns, with Bid, Ask and Position typed
 * object so they accept any value. Because GetRowType and NewRowFromBuilder are overridden, every
 * new row is an UnderlierTickerRow. Callers get one from NewUnderlierTickerRow, set it through the
 * typed properties and add it with AddUnderlierTickerRow.
 */
using System;
using System.Data;

namespace EvleLin.Controls.UnderlierControl
{
    /// <summary>
    /// The underliers the quote bar shows, one row each; the quote columns are added by the column manager.
    /// </summary>
    public class UnderlierTickerControlDataSet : DataSet
    {
        /// <summary>
        /// The only table, created once in the constructor and exposed read-only by
        /// UnderlierTicker.
        /// </summary>
        private UnderlierTickerDataTable tableUnderlierTicker;

        public UnderlierTickerControlDataSet()
        {
            DataSetName = "UnderlierTickerControlDataSet";
            tableUnderlierTicker = new UnderlierTickerDataTable();
            Tables.Add(tableUnderlierTicker);
        }

        public UnderlierTickerDataTable UnderlierTicker { get { return tableUnderlierTicker; } }

        public class UnderlierTickerDataTable : TypedTableBase<UnderlierTickerRow>
        {
            public UnderlierTickerDataTable()
            {
                TableName = "UnderlierTicker";
                Columns.Add("SYMBOL", typeof(string));
                Columns.Add("DISPLAYSYMBOL", typeof(string));
                Columns.Add("UDESCRIPTION", typeof(string));
                Columns.Add("Expiration", typeof(DateTime));
                Columns.Add("Bid", typeof(object));
                Columns.Add("Ask", typeof(object));
                Columns.Add("Position", typeof(object));
            }

            /// <summary>
            /// The cast holds because NewRowFromBuilder builds every row of this table as an
            /// UnderlierTickerRow.
            /// </summary>
            public UnderlierTickerRow this[int index] { get { return (UnderlierTickerRow)Rows[index]; } }

            public DataColumn SYMBOLColumn { get { return Columns["SYMBOL"]; } }
            public DataColumn BidColumn { get { return Columns["Bid"]; } }
            public DataColumn AskColumn { get { return Columns["Ask"]; } }

            public UnderlierTickerRow NewUnderlierTickerRow()
            {
                return (UnderlierTickerRow)NewRow();
            }

            public void AddUnderlierTickerRow(UnderlierTickerRow row)
            {
                Rows.Add(row);
            }

            protected override Type GetRowType()
            {
                return typeof(UnderlierTickerRow);
            }

            /// <summary>
            /// Called from NewRow; without it the casts in NewUnderlierTickerRow and the indexer
            /// would fail.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new UnderlierTickerRow(builder);
            }
        }

        public class UnderlierTickerRow : DataRow
        {
            internal UnderlierTickerRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The string getters cast the stored value directly, so reading an unset field throws
            /// InvalidCastException (DBNull is not a string); check IsSYMBOLNull before reading
            /// SYMBOL.
            /// </summary>
            public string SYMBOL { get { return (string)this["SYMBOL"]; } set { this["SYMBOL"] = value; } }
            public string DISPLAYSYMBOL { get { return (string)this["DISPLAYSYMBOL"]; } set { this["DISPLAYSYMBOL"] = value; } }
            public string UDESCRIPTION { get { return (string)this["UDESCRIPTION"]; } set { this["UDESCRIPTION"] = value; } }
            /// <summary>
            /// Returned as object, not DateTime, so an unset expiration comes back as DBNull.Value
            /// instead of throwing.
            /// </summary>
            public object Expiration { get { return this["Expiration"]; } set { this["Expiration"] = value; } }

            public bool IsSYMBOLNull() { return IsNull("SYMBOL"); }
        }
    }
}
