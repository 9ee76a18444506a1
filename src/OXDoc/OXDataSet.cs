/*
 * Holds the order server's data as a typed DataSet put together by hand: the constructor creates
 * the four table classes, adds them to the set and then links Orders to Order_Legs by OrderID.
 * Each table class declares its columns in its constructor and overrides GetRowType and
 * NewRowFromBuilder, so NewRow and the relation hand back the matching row class. The row classes
 * read and write cells by column name with casts, and offer IsNull checks for some columns that
 * may be empty. One DataEvents object per set is shared, is reachable from the Accounts table too,
 * and raises its event with the set as sender.
 */
using System;
using System.Data;

namespace OXDoc
{
    /// <summary>
    /// The order server's data (accounts, orders with their legs, real positions) as the controls read it.
    /// The host fills the tables and calls DataEvents.SetDataReady when they are complete.
    /// </summary>
    public class OXDataSet : DataSet
    {
        /// <summary>
        /// Created once in the constructor and never replaced; the public properties return these
        /// same instances, so rows added through them land in this set.
        /// </summary>
        private AccountsDataTable tableAccounts;
        private OrdersDataTable tableOrders;
        private Order_LegsDataTable tableOrder_Legs;
        private RealPositionsDataTable tableRealPositions;

        public OXDataSet()
        {
            DataSetName = "OXDataSet";
            // Created with the set itself as owner, so SetDataReady passes this OXDataSet as the
            // sender of OnDataReady.
            DataEvents = new DataEvents(this);
            tableAccounts = new AccountsDataTable();
            tableOrders = new OrdersDataTable();
            tableOrder_Legs = new Order_LegsDataTable();
            tableRealPositions = new RealPositionsDataTable();
            // The tables must be in the set before the relation is added, because the relations
            // collection rejects columns of tables that belong to no set or to another one; adding
            // also sets each table's DataSet, which AccountsDataTable.DataEvents casts to reach
            // this object.
            Tables.Add(tableAccounts);
            Tables.Add(tableOrders);
            Tables.Add(tableOrder_Legs);
            Tables.Add(tableRealPositions);
            // With these arguments the relation also creates constraints: a unique constraint on
            // Orders.OrderID and a foreign key on Order_Legs.OrderID, so while constraints are
            // enforced a second order with the same OrderID, or a leg whose non-null OrderID
            // matches no order, is rejected. GetOrder_LegsRows looks the relation up by this exact
            // name.
            Relations.Add(new DataRelation("Orders_Order_Legs", tableOrders.Columns["OrderID"], tableOrder_Legs.Columns["OrderID"]));
        }

        public DataEvents DataEvents { get; private set; }

        public AccountsDataTable Accounts { get { return tableAccounts; } }

        public OrdersDataTable Orders { get { return tableOrders; } }

        public Order_LegsDataTable Order_Legs { get { return tableOrder_Legs; } }

        public RealPositionsDataTable RealPositions { get { return tableRealPositions; } }

        /// <summary>
        /// TypedTableBase makes the table enumerable as AccountsRow; the two overrides below are
        /// what make its rows that class.
        /// </summary>
        public class AccountsDataTable : TypedTableBase<AccountsRow>
        {
            public AccountsDataTable()
            {
                TableName = "Accounts";
                Columns.Add("AC_AccountName", typeof(string));
                Columns.Add("AC_Alias", typeof(string));
                // Given a default so a new row holds false instead of DBNull and the AC_ShowAlias
                // getter's cast works; the other three columns start as DBNull, and their getters
                // throw InvalidCastException until set.
                Columns.Add("AC_ShowAlias", typeof(bool)).DefaultValue = false;
                Columns.Add("AC_Type", typeof(int));
            }

            // the data set's DataEvents: its sender is the OXDataSet
            public DataEvents DataEvents { get { return ((OXDataSet)DataSet).DataEvents; } }

            /// <summary>
            /// Together with NewRowFromBuilder this makes NewRow and row loading produce
            /// AccountsRow, which the typed properties rely on.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(AccountsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AccountsRow(builder);
            }
        }

        public class OrdersDataTable : TypedTableBase<OrdersRow>
        {
            public OrdersDataTable()
            {
                TableName = "Orders";
                Columns.Add("OrderID", typeof(string));
                Columns.Add("UniqueID", typeof(int));
                Columns.Add("Account", typeof(string));
                Columns.Add("AccountAlias", typeof(string));
                Columns.Add("Symbol", typeof(string));
                // Only SymbolBasecode, FillQuantity and Advanced have defaults; every other Orders
                // column starts as DBNull in a new row, and its typed getter, where one exists,
                // throws until the value is set.
                Columns.Add("SymbolBasecode", typeof(int)).DefaultValue = 0;
                Columns.Add("Underlier", typeof(string));
                Columns.Add("SpreadName", typeof(string));
                Columns.Add("Category", typeof(string));
                Columns.Add("OrderType", typeof(string));
                Columns.Add("Duration", typeof(string));
                Columns.Add("Route", typeof(string));
                Columns.Add("Status", typeof(int));
                Columns.Add("Side", typeof(string));
                // The side is stored twice, as text in Side and as a number here, and only SideInt
                // has a typed property in OrdersRow.
                Columns.Add("SideInt", typeof(int));
                Columns.Add("Quantity", typeof(int));
                Columns.Add("FillQuantity", typeof(int)).DefaultValue = 0;
                Columns.Add("FillPrice", typeof(double));
                Columns.Add("LimitPrice", typeof(double));
                Columns.Add("StopPrice", typeof(double));
                // Mid and Ask accept values of any type and have no typed property; readers go
                // through the row indexer and must handle DBNull themselves.
                Columns.Add("Mid", typeof(object));
                Columns.Add("Ask", typeof(object));
                // For the date columns OrdersRow offers IsExpirationDateNull, IsActivationTimeNull
                // and IsActivationEndTimeNull, to be checked before the getters, since an unset
                // date is DBNull.
                Columns.Add("ExpirationDate", typeof(DateTime));
                Columns.Add("EnteredTime", typeof(DateTime));
                Columns.Add("Advanced", typeof(string)).DefaultValue = "";
                Columns.Add("ActivationCondition", typeof(string));
                Columns.Add("ActivationTime", typeof(DateTime));
                Columns.Add("ActivationEndTime", typeof(DateTime));
                Columns.Add("Originator", typeof(string));
                Columns.Add("GroupName", typeof(string));
                Columns.Add("TriggeredBy", typeof(string));
            }

            protected override Type GetRowType()
            {
                return typeof(OrdersRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new OrdersRow(builder);
            }
        }

        public class Order_LegsDataTable : TypedTableBase<Order_LegsRow>
        {
            public Order_LegsDataTable()
            {
                TableName = "Order_Legs";
                // Child key of the relation: a leg belongs to the order with the same value, and a
                // leg with a null OrderID is skipped by the foreign key check and is the child row
                // of no order.
                Columns.Add("OrderID", typeof(string));
                Columns.Add("Symbol", typeof(string));
                Columns.Add("Underlier", typeof(string));
                Columns.Add("Type", typeof(string));
                Columns.Add("Side", typeof(int));
                Columns.Add("Quantity", typeof(int));
                // Defaults to 0, so a new leg reads as unfilled; Quantity and Side have no default
                // and throw in their getters until set.
                Columns.Add("QuantityFilled", typeof(int)).DefaultValue = 0;
                Columns.Add("ExpirationDate", typeof(DateTime));
            }

            /// <summary>
            /// The framework builds typed row arrays from this type, which is why the
            /// Order_LegsRow[] cast in OrdersRow.GetOrder_LegsRows succeeds.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(Order_LegsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new Order_LegsRow(builder);
            }
        }

        public class RealPositionsDataTable : TypedTableBase<RealPositionsRow>
        {
            public RealPositionsDataTable()
            {
                TableName = "RealPositions";
                Columns.Add("RP_Account", typeof(string));
                Columns.Add("RP_Symbol", typeof(string));
                Columns.Add("RP_USYMBOL", typeof(string));
                Columns.Add("RP_InstrumentType", typeof(int));
                Columns.Add("RP_SIDE", typeof(int));
                // Quantity, average price and open P/L default to zero, so their getters return 0
                // on a new row instead of throwing; RP_SIDE and the other columns start as DBNull.
                Columns.Add("RP_Quantity", typeof(int)).DefaultValue = 0;
                Columns.Add("RP_AvgPrice", typeof(double)).DefaultValue = 0d;
                Columns.Add("RP_OpenPL", typeof(double)).DefaultValue = 0d;
            }

            /// <summary>
            /// Returns the DataColumn object itself, found by name, for callers that work with the
            /// column rather than with one row's value.
            /// </summary>
            public DataColumn RP_QuantityColumn { get { return Columns["RP_Quantity"]; } }

            protected override Type GetRowType()
            {
                return typeof(RealPositionsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RealPositionsRow(builder);
            }
        }

        /// <summary>
        /// The row constructors are internal and take a DataRowBuilder, so rows come from the
        /// table's NewRowFromBuilder, through NewRow or loading.
        /// </summary>
        public class AccountsRow : DataRow
        {
            internal AccountsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Each property reads the cell by column name and casts it; a DBNull cell makes the
            /// getter throw InvalidCastException, and the setter relies on the column's own type
            /// check.
            /// </summary>
            public string AC_AccountName { get { return (string)this["AC_AccountName"]; } set { this["AC_AccountName"] = value; } }
            public string AC_Alias { get { return (string)this["AC_Alias"]; } set { this["AC_Alias"] = value; } }
            public bool AC_ShowAlias { get { return (bool)this["AC_ShowAlias"]; } set { this["AC_ShowAlias"] = value; } }
            public int AC_Type { get { return (int)this["AC_Type"]; } set { this["AC_Type"] = value; } }
        }

        public class OrdersRow : DataRow
        {
            internal OrdersRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string OrderID { get { return (string)this["OrderID"]; } set { this["OrderID"] = value; } }
            public int UniqueID { get { return (int)this["UniqueID"]; } set { this["UniqueID"] = value; } }
            public string Account { get { return (string)this["Account"]; } set { this["Account"] = value; } }
            public string Symbol { get { return (string)this["Symbol"]; } set { this["Symbol"] = value; } }
            public int SymbolBasecode { get { return (int)this["SymbolBasecode"]; } set { this["SymbolBasecode"] = value; } }
            public string Underlier { get { return (string)this["Underlier"]; } set { this["Underlier"] = value; } }
            public string Category { get { return (string)this["Category"]; } set { this["Category"] = value; } }
            public string OrderType { get { return (string)this["OrderType"]; } set { this["OrderType"] = value; } }
            public string Duration { get { return (string)this["Duration"]; } set { this["Duration"] = value; } }
            public string Route { get { return (string)this["Route"]; } set { this["Route"] = value; } }
            public int Status { get { return (int)this["Status"]; } set { this["Status"] = value; } }
            public int SideInt { get { return (int)this["SideInt"]; } set { this["SideInt"] = value; } }
            public int Quantity { get { return (int)this["Quantity"]; } set { this["Quantity"] = value; } }
            public int FillQuantity { get { return (int)this["FillQuantity"]; } set { this["FillQuantity"] = value; } }
            public double LimitPrice { get { return (double)this["LimitPrice"]; } set { this["LimitPrice"] = value; } }
            public double StopPrice { get { return (double)this["StopPrice"]; } set { this["StopPrice"] = value; } }
            public DateTime ExpirationDate { get { return (DateTime)this["ExpirationDate"]; } set { this["ExpirationDate"] = value; } }
            public string Advanced { get { return (string)this["Advanced"]; } set { this["Advanced"] = value; } }
            public string ActivationCondition { get { return (string)this["ActivationCondition"]; } set { this["ActivationCondition"] = value; } }
            public DateTime ActivationTime { get { return (DateTime)this["ActivationTime"]; } set { this["ActivationTime"] = value; } }
            public DateTime ActivationEndTime { get { return (DateTime)this["ActivationEndTime"]; } set { this["ActivationEndTime"] = value; } }

            /// <summary>
            /// Null checks exist only for some optional columns; call the matching one before a
            /// getter whose column has no default.
            /// </summary>
            public bool IsCategoryNull() { return IsNull("Category"); }
            public bool IsLimitPriceNull() { return IsNull("LimitPrice"); }
            public bool IsStopPriceNull() { return IsNull("StopPrice"); }
            public bool IsExpirationDateNull() { return IsNull("ExpirationDate"); }
            public bool IsActivationConditionNull() { return IsNull("ActivationCondition"); }
            public bool IsActivationTimeNull() { return IsNull("ActivationTime"); }
            public bool IsActivationEndTimeNull() { return IsNull("ActivationEndTime"); }

            /// <summary>
            /// Follows the relation named in the OXDataSet constructor; an order without legs gives
            /// an empty array, not null.
            /// </summary>
            public Order_LegsRow[] GetOrder_LegsRows()
            {
                return (Order_LegsRow[])GetChildRows(Table.ChildRelations["Orders_Order_Legs"]);
            }
        }

        public class Order_LegsRow : DataRow
        {
            internal Order_LegsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Symbol { get { return (string)this["Symbol"]; } set { this["Symbol"] = value; } }
            /// <summary>
            /// An int here, unlike the string Side column of Orders.
            /// </summary>
            public int Side { get { return (int)this["Side"]; } set { this["Side"] = value; } }
            public int Quantity { get { return (int)this["Quantity"]; } set { this["Quantity"] = value; } }
            public int QuantityFilled { get { return (int)this["QuantityFilled"]; } set { this["QuantityFilled"] = value; } }

            public bool IsSymbolNull() { return IsNull("Symbol"); }
        }

        public class RealPositionsRow : DataRow
        {
            internal RealPositionsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string RP_Account { get { return (string)this["RP_Account"]; } set { this["RP_Account"] = value; } }
            public string RP_Symbol { get { return (string)this["RP_Symbol"]; } set { this["RP_Symbol"] = value; } }
            public string RP_USYMBOL { get { return (string)this["RP_USYMBOL"]; } set { this["RP_USYMBOL"] = value; } }
            public int RP_InstrumentType { get { return (int)this["RP_InstrumentType"]; } set { this["RP_InstrumentType"] = value; } }
            public int RP_SIDE { get { return (int)this["RP_SIDE"]; } set { this["RP_SIDE"] = value; } }
            public int RP_Quantity { get { return (int)this["RP_Quantity"]; } set { this["RP_Quantity"] = value; } }
            public double RP_AvgPrice { get { return (double)this["RP_AvgPrice"]; } set { this["RP_AvgPrice"] = value; } }
            public double RP_OpenPL { get { return (double)this["RP_OpenPL"]; } set { this["RP_OpenPL"] = value; } }

            /// <summary>
            /// The only null check in this row class; the other columns without defaults must be
            /// set before their getters are read.
            /// </summary>
            public bool IsRP_USYMBOLNull() { return IsNull("RP_USYMBOL"); }
        }
    }
}
