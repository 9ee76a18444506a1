/*
 * Builds the typed DataSet behind the position lists: a Positions table of spreads and a Legs
 * table of their legs, joined by the relation Positions_Legs from SpreadID to PARENTID. Both
 * tables number their rows with auto-increment primary keys starting at 1, and each wraps itself
 * in a DataTableEventBlocker exposed as TableEvents. Helper methods walk the relation in either
 * direction, so a caller holding either kind of row can reach its spread and that spread's legs.
 * Columns added with a default never hold DBNull. The rest may, and their typed getters cannot
 * return it, which the IsXNull methods let callers test first.
 */
using System;
using System.Data;
using EvleLin.Utils;

namespace EvleLin
{
    /// <summary>
    /// Spreads (Positions) and their legs (Legs), theoretical and real, as the position lists show them.
    /// </summary>
    public class PositionsControlDataSet : DataSet
    {
        // values of LegsRow.OTYPE for options (the OptionType values); -2 stock, -3 future
        public enum OTYPE
        {
            /// <summary>
            /// Each member takes the AnalyzerInterface value, so (int)OTYPE.PUT equals
            /// (int)OptionType.Put and a leg's OTYPE compares the same either way.
            /// </summary>
            PUT = (int)AnalyzerInterface.OptionType.Put,
            CALL = (int)AnalyzerInterface.OptionType.Call
        }

        // LegsRow.SIDE follows the sign of QTY: 1 buy, -1 sell, 0 closed
        public enum SIDE
        {
            CLOSE = 0
        }

        // values of LegsRow.INSTRUMENT (the InstrumentType values)
        public enum INSTRUMENT
        {
            /// <summary>
            /// STOCK equals (int)InstrumentType.Stock, so INSTRUMENT == (int)INSTRUMENT.STOCK picks
            /// out stock legs.
            /// </summary>
            STOCK = (int)AnalyzerInterface.InstrumentType.Stock
        }

        private PositionsDataTable tablePositions;
        private LegsDataTable tableLegs;

        public PositionsControlDataSet()
        {
            DataSetName = "PositionsControlDataSet";
            // Both tables must be in the set before the relation is added, because a DataRelation
            // needs its parent and child columns in tables of one DataSet.
            tablePositions = new PositionsDataTable();
            tableLegs = new LegsDataTable();
            Tables.Add(tablePositions);
            Tables.Add(tableLegs);
            // By default the relation also adds a unique constraint on SpreadID and a foreign key
            // on PARENTID. A leg's PARENTID must then be null or match an existing SpreadID, and
            // deleting a spread cascades to its legs.
            Relations.Add(new DataRelation("Positions_Legs", tablePositions.SpreadIDColumn, tableLegs.PARENTIDColumn));
            // a leg's underlying is its spread's (nothing writes it; the theoretical list shows it, integrity checks need it)
            tableLegs.Columns["USYMBOL"].Expression = "Parent(Positions_Legs).USYMBOL";
        }

        public PositionsDataTable Positions { get { return tablePositions; } }

        public LegsDataTable Legs { get { return tableLegs; } }

        /// <summary>
        /// The legs of the spread of a position or leg row.
        /// </summary>
        public LegsRow[] GetPositionLegRows(DataRow row)
        {
            // A row of neither kind, a null row, or a leg with no parent gives a null spread here,
            // and so an empty array rather than an exception.
            PositionsRow prow = GetPositionRow(row);
            if (prow == null)
                return new LegsRow[0];
            // The array is returned as GetChildRows gives it. Nothing here sorts it by LegNum, and
            // GetLegIndex counts positions in this same order.
            return prow.GetLegsRows();
        }

        /// <summary>
        /// The index of a leg in its spread, -1 if it has none.
        /// </summary>
        public int GetLegIndex(LegsRow row)
        {
            if (row == null)
                return -1;
            // For a spread whose legs come back as [A, B, C], GetLegIndex(B) is 1. A leg whose
            // PARENTID is null or matches no spread gets an empty array, so IndexOf returns -1.
            return Array.IndexOf(GetPositionLegRows(row), row);
        }

        /// <summary>
        /// The spread row of a position or leg row.
        /// </summary>
        public PositionsRow GetPositionRow(DataRow row)
        {
            // Legs are tested first. A PositionsRow passes through unchanged, and any other row,
            // or null, gives null.
            LegsRow lrow = row as LegsRow;
            if (lrow != null)
                return lrow.PositionsRow;
            return row as PositionsRow;
        }

        // a column with a default is never null: rows read from a file that lacks it get the default
        private static DataColumn AddColumn(DataTable table, string name, Type type, object defaultValue = null)
        {
            DataColumn col = table.Columns.Add(name, type);
            // Without a default the column allows DBNull, and a new row holds DBNull there until
            // it is set. Auto-increment columns are the exception, since they get their next
            // number.
            if (defaultValue != null)
            {
                col.DefaultValue = defaultValue;
                // AllowDBNull is cleared after DefaultValue is set, so new rows start valid.
                // Assigning DBNull.Value to the column later throws NoNullAllowedException.
                col.AllowDBNull = false;
            }
            return col;
        }

        public class PositionsDataTable : TypedTableBase<PositionsRow>
        {
            public PositionsDataTable()
            {
                TableName = "Positions";
                // Auto-increment from seed 1 with the default step of 1 gives the first spread
                // added SpreadID 1 and the next 2. The primary key makes FindBySpreadID a key
                // lookup and rejects duplicate IDs.
                DataColumn id = AddColumn(this, "SpreadID", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                PrimaryKey = new DataColumn[] { id };
                // A plain column on the spread. Each leg's USYMBOL is computed from it through the
                // relation.
                AddColumn(this, "USYMBOL", typeof(string));
                AddColumn(this, "UDESCRIPTION", typeof(string));
                AddColumn(this, "SEL", typeof(bool));
                AddColumn(this, "SPREADTYPE", typeof(string));
                AddColumn(this, "Side", typeof(int));
                AddColumn(this, "ACCOUNT", typeof(string));
                AddColumn(this, "Locked", typeof(bool), false);
                AddColumn(this, "FDCNKey", typeof(string));
                AddColumn(this, "Expiration", typeof(DateTime));
                AddColumn(this, "CustomName", typeof(string));
                AddColumn(this, "CustomNote", typeof(string));
                // VisiblePosition, UserPrice, UserPriceLocked and Status start at their defaults
                // and stay non-null. MktPrice has no default and starts as DBNull, which
                // IsMktPriceNull tests.
                AddColumn(this, "VisiblePosition", typeof(int), 0);
                AddColumn(this, "UserPrice", typeof(double), 0d);
                AddColumn(this, "UserPriceLocked", typeof(bool), false);
                AddColumn(this, "MktPrice", typeof(double));
                AddColumn(this, "Description", typeof(string));
                AddColumn(this, "ShortDesc", typeof(string));
                AddColumn(this, "Status", typeof(int), 0);
                // Ask is typed object, so it accepts any value or DBNull, and the Ask property
                // returns it without a cast.
                AddColumn(this, "Ask", typeof(object));
                TableEvents = new DataTableEventBlocker(this);
            }

            public DataTableEventBlocker TableEvents { get; private set; }

            /// <summary>
            /// Indexes by place in Rows, not by SpreadID: this[0] is the first row held, whatever
            /// its SpreadID.
            /// </summary>
            public PositionsRow this[int index] { get { return (PositionsRow)Rows[index]; } }

            public DataColumn SpreadIDColumn { get { return Columns["SpreadID"]; } }
            public DataColumn USYMBOLColumn { get { return Columns["USYMBOL"]; } }
            public DataColumn UDESCRIPTIONColumn { get { return Columns["UDESCRIPTION"]; } }
            public DataColumn SELColumn { get { return Columns["SEL"]; } }
            public DataColumn SPREADTYPEColumn { get { return Columns["SPREADTYPE"]; } }
            public DataColumn SideColumn { get { return Columns["Side"]; } }
            public DataColumn ACCOUNTColumn { get { return Columns["ACCOUNT"]; } }
            public DataColumn LockedColumn { get { return Columns["Locked"]; } }
            public DataColumn FDCNKeyColumn { get { return Columns["FDCNKey"]; } }
            public DataColumn ExpirationColumn { get { return Columns["Expiration"]; } }
            public DataColumn CustomNameColumn { get { return Columns["CustomName"]; } }
            public DataColumn CustomNoteColumn { get { return Columns["CustomNote"]; } }
            public DataColumn VisiblePositionColumn { get { return Columns["VisiblePosition"]; } }
            public DataColumn UserPriceColumn { get { return Columns["UserPrice"]; } }
            public DataColumn UserPriceLockedColumn { get { return Columns["UserPriceLocked"]; } }
            public DataColumn MktPriceColumn { get { return Columns["MktPrice"]; } }

            /// <summary>
            /// Rows.Find searches the primary key set in the constructor and returns null when no
            /// spread has that ID.
            /// </summary>
            public PositionsRow FindBySpreadID(int SpreadID)
            {
                return (PositionsRow)Rows.Find(SpreadID);
            }

            protected override Type GetRowType()
            {
                return typeof(PositionsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PositionsRow(builder);
            }
        }

        public class LegsDataTable : TypedTableBase<LegsRow>
        {
            public LegsDataTable()
            {
                TableName = "Legs";
                // LegID numbers legs across the whole table, starting at 1. A leg's place within
                // its own spread comes from LegNum or GetLegIndex, not from LegID.
                DataColumn id = AddColumn(this, "LegID", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                PrimaryKey = new DataColumn[] { id };
                // The child side of Positions_Legs. It has no default, so a new leg belongs to no
                // spread until PARENTID is set to a SpreadID.
                AddColumn(this, "PARENTID", typeof(int));
                AddColumn(this, "LegNum", typeof(int));
                AddColumn(this, "Sel", typeof(bool), false);
                AddColumn(this, "SIDE", typeof(int));
                AddColumn(this, "QTY", typeof(int));
                AddColumn(this, "LegSymbol", typeof(string));
                AddColumn(this, "USYMBOL", typeof(string));
                AddColumn(this, "INSTRUMENT", typeof(int));
                AddColumn(this, "OTYPE", typeof(int));
                AddColumn(this, "EXPIRATION", typeof(DateTime));
                AddColumn(this, "STRIKE", typeof(double));
                AddColumn(this, "CNTRSIZE", typeof(int));
                AddColumn(this, "Root", typeof(string));
                AddColumn(this, "StandardOption", typeof(bool));
                AddColumn(this, "ExpType", typeof(int), 0);
                AddColumn(this, "Status", typeof(int), 0);
                AddColumn(this, "LegPrice", typeof(double), 0d);
                AddColumn(this, "LegMktPrice", typeof(double)); // a calculated field: an unsubscribed leg's is null
                // These object-typed columns accept any value, and their row properties return it
                // uncast, so a DBNull comes back as is instead of throwing.
                AddColumn(this, "LegVolatility", typeof(object));
                AddColumn(this, "LegMktVolatility", typeof(object));
                // the real positions' leg columns the leg calculator fills
                AddColumn(this, "ITMAmount", typeof(object));
                AddColumn(this, "ITMPercent", typeof(object));
                AddColumn(this, "ExerciseValue", typeof(object));
                TableEvents = new DataTableEventBlocker(this);
            }

            public DataTableEventBlocker TableEvents { get; private set; }

            public LegsRow this[int index] { get { return (LegsRow)Rows[index]; } }

            public DataColumn LegIDColumn { get { return Columns["LegID"]; } }
            public DataColumn PARENTIDColumn { get { return Columns["PARENTID"]; } }
            public DataColumn LegNumColumn { get { return Columns["LegNum"]; } }
            public DataColumn SelColumn { get { return Columns["Sel"]; } }
            public DataColumn SIDEColumn { get { return Columns["SIDE"]; } }
            public DataColumn QTYColumn { get { return Columns["QTY"]; } }
            public DataColumn LegSymbolColumn { get { return Columns["LegSymbol"]; } }
            public DataColumn INSTRUMENTColumn { get { return Columns["INSTRUMENT"]; } }
            public DataColumn OTYPEColumn { get { return Columns["OTYPE"]; } }
            public DataColumn EXPIRATIONColumn { get { return Columns["EXPIRATION"]; } }
            public DataColumn STRIKEColumn { get { return Columns["STRIKE"]; } }
            public DataColumn CNTRSIZEColumn { get { return Columns["CNTRSIZE"]; } }
            public DataColumn RootColumn { get { return Columns["Root"]; } }
            public DataColumn StatusColumn { get { return Columns["Status"]; } }
            public DataColumn LegPriceColumn { get { return Columns["LegPrice"]; } }
            public DataColumn LegMktPriceColumn { get { return Columns["LegMktPrice"]; } }
            public DataColumn LegVolatilityColumn { get { return Columns["LegVolatility"]; } }
            public DataColumn LegMktVolatilityColumn { get { return Columns["LegMktVolatility"]; } }

            /// <summary>
            /// Looks the key up in the primary key index and returns null when no leg has that
            /// LegID.
            /// </summary>
            public LegsRow FindByLegID(int LegID)
            {
                return (LegsRow)Rows.Find(LegID);
            }

            protected override Type GetRowType()
            {
                return typeof(LegsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LegsRow(builder);
            }
        }

        /// <summary>
        /// Each typed getter casts this[name]. On a column without a default, a DBNull value makes
        /// the getter throw InvalidCastException, so the matching IsXNull is checked first where
        /// one exists.
        /// </summary>
        public class PositionsRow : DataRow
        {
            internal PositionsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int SpreadID { get { return (int)this["SpreadID"]; } set { this["SpreadID"] = value; } }
            public string USYMBOL { get { return (string)this["USYMBOL"]; } set { this["USYMBOL"] = value; } }
            public bool SEL { get { return (bool)this["SEL"]; } set { this["SEL"] = value; } }
            public string SPREADTYPE { get { return (string)this["SPREADTYPE"]; } set { this["SPREADTYPE"] = value; } }
            public int Side { get { return (int)this["Side"]; } set { this["Side"] = value; } }
            public string ACCOUNT { get { return (string)this["ACCOUNT"]; } set { this["ACCOUNT"] = value; } }
            public bool Locked { get { return (bool)this["Locked"]; } set { this["Locked"] = value; } }
            public string FDCNKey { get { return (string)this["FDCNKey"]; } set { this["FDCNKey"] = value; } }
            public DateTime Expiration { get { return (DateTime)this["Expiration"]; } set { this["Expiration"] = value; } }
            public int VisiblePosition { get { return (int)this["VisiblePosition"]; } set { this["VisiblePosition"] = value; } }
            public double UserPrice { get { return (double)this["UserPrice"]; } set { this["UserPrice"] = value; } }
            public bool UserPriceLocked { get { return (bool)this["UserPriceLocked"]; } set { this["UserPriceLocked"] = value; } }
            /// <summary>
            /// MktPrice has no default, so reading it before a price is stored throws.
            /// IsMktPriceNull tells the two cases apart.
            /// </summary>
            public double MktPrice { get { return (double)this["MktPrice"]; } set { this["MktPrice"] = value; } }
            // an empty spread has no description yet: read as empty (the schema's null value)
            public string Description { get { return IsNull("Description") ? "" : (string)this["Description"]; } set { this["Description"] = value; } }
            public string ShortDesc { get { return (string)this["ShortDesc"]; } set { this["ShortDesc"] = value; } }
            public int Status { get { return (int)this["Status"]; } set { this["Status"] = value; } }
            public object Ask { get { return this["Ask"]; } set { this["Ask"] = value; } }

            public bool IsUSYMBOLNull() { return IsNull("USYMBOL"); }
            public bool IsSELNull() { return IsNull("SEL"); }
            public bool IsSPREADTYPENull() { return IsNull("SPREADTYPE"); }
            public bool IsACCOUNTNull() { return IsNull("ACCOUNT"); }
            public bool IsLockedNull() { return IsNull("Locked"); }
            public bool IsMktPriceNull() { return IsNull("MktPrice"); }
            public bool IsDescriptionNull() { return IsNull("Description"); }
            public bool IsStatusNull() { return IsNull("Status"); }
            /// <summary>
            /// Stores DBNull in Expiration. After that the Expiration getter throws until a date is
            /// set again.
            /// </summary>
            public void SetExpirationNull() { this["Expiration"] = DBNull.Value; }

            public LegsRow[] GetLegsRows()
            {
                // Finds the relation by name on the row's table. The array cast holds because the
                // child table creates its rows as LegsRow through GetRowType.
                return (LegsRow[])GetChildRows(Table.ChildRelations["Positions_Legs"]);
            }
        }

        public class LegsRow : DataRow
        {
            internal LegsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// LegID, like SpreadID, is filled by auto-increment when the row is created, so it is
            /// set even on a new leg.
            /// </summary>
            public int LegID { get { return (int)this["LegID"]; } set { this["LegID"] = value; } }
            public int PARENTID { get { return (int)this["PARENTID"]; } set { this["PARENTID"] = value; } }
            public int LegNum { get { return (int)this["LegNum"]; } set { this["LegNum"] = value; } }
            public int SIDE { get { return (int)this["SIDE"]; } set { this["SIDE"] = value; } }
            public int QTY { get { return (int)this["QTY"]; } set { this["QTY"] = value; } }
            public string LegSymbol { get { return (string)this["LegSymbol"]; } set { this["LegSymbol"] = value; } }
            /// <summary>
            /// The value comes from the Parent(Positions_Legs).USYMBOL expression. It is DBNull
            /// when the leg has no parent or the spread has no symbol, which IsUSYMBOLNull tests.
            /// </summary>
            public string USYMBOL { get { return (string)this["USYMBOL"]; } set { this["USYMBOL"] = value; } }
            public int INSTRUMENT { get { return (int)this["INSTRUMENT"]; } set { this["INSTRUMENT"] = value; } }
            public int OTYPE { get { return (int)this["OTYPE"]; } set { this["OTYPE"] = value; } }
            public DateTime EXPIRATION { get { return (DateTime)this["EXPIRATION"]; } set { this["EXPIRATION"] = value; } }
            public double STRIKE { get { return (double)this["STRIKE"]; } set { this["STRIKE"] = value; } }
            public int CNTRSIZE { get { return (int)this["CNTRSIZE"]; } set { this["CNTRSIZE"] = value; } }
            public string Root { get { return (string)this["Root"]; } set { this["Root"] = value; } }
            public bool StandardOption { get { return (bool)this["StandardOption"]; } set { this["StandardOption"] = value; } }
            public int ExpType { get { return (int)this["ExpType"]; } set { this["ExpType"] = value; } }
            public int Status { get { return (int)this["Status"]; } set { this["Status"] = value; } }
            public double LegPrice { get { return (double)this["LegPrice"]; } set { this["LegPrice"] = value; } }
            public double LegMktPrice { get { return (double)this["LegMktPrice"]; } set { this["LegMktPrice"] = value; } }
            public object LegVolatility { get { return this["LegVolatility"]; } set { this["LegVolatility"] = value; } }
            public object LegMktVolatility { get { return this["LegMktVolatility"]; } set { this["LegMktVolatility"] = value; } }

            public bool IsLegNumNull() { return IsNull("LegNum"); }
            public bool IsSIDENull() { return IsNull("SIDE"); }
            public bool IsQTYNull() { return IsNull("QTY"); }
            public bool IsLegSymbolNull() { return IsNull("LegSymbol"); }
            public bool IsUSYMBOLNull() { return IsNull("USYMBOL"); }
            public bool IsINSTRUMENTNull() { return IsNull("INSTRUMENT"); }
            public bool IsOTYPENull() { return IsNull("OTYPE"); }
            public bool IsEXPIRATIONNull() { return IsNull("EXPIRATION"); }
            public bool IsSTRIKENull() { return IsNull("STRIKE"); }
            public bool IsCNTRSIZENull() { return IsNull("CNTRSIZE"); }
            public bool IsRootNull() { return IsNull("Root"); }
            public bool IsStandardOptionNull() { return IsNull("StandardOption"); }
            public bool IsStatusNull() { return IsNull("Status"); }

            /// <summary>
            /// Returns null when PARENTID is null or matches no spread. GetPositionRow and
            /// GetPositionLegRows turn that null into a null result or an empty array.
            /// </summary>
            public PositionsRow PositionsRow
            {
                get { return (PositionsRow)GetParentRow(Table.ParentRelations["Positions_Legs"]); }
            }
        }
    }
}
