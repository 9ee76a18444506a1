using OptionsCache.BindingTypedList;

namespace EvleLin
{
    /// <summary>
    /// The rows of the spreads matrix: one per put/call spread pair, keyed by the call spread's id; the calculated
    /// fields' columns are added as CALL_field and PUT_field.
    /// </summary>
    public class SpreadsMatrixControlDataSet : TypedBindingList<SpreadsMatrixControlDataSet.SpreadMtxRow>
    {
        public SpreadsMatrixControlDataSet()
            : base("CALL_Symbol", "CALL_SpreadID", "CALL_Position", "CALL_Bid", "CALL_Ask", "STRIKE", "EXPIRATION",
                   "PUT_Bid", "PUT_Ask", "PUT_Position", "PUT_SpreadID", "PUT_Symbol")
        {
        }

        public override SpreadMtxRow NewRecord(int id)
        {
            return new SpreadMtxRow(id);
        }

        public class SpreadMtxRow : Record
        {
            public SpreadMtxRow(int id) : base(id)
            {
            }

            public StrikesContainer Strike
            {
                get { return this["STRIKE"].ValueAsObject as StrikesContainer; }
                set { this["STRIKE"].ValueAsObject = value; }
            }

            public ExpirationsContainer Expiration
            {
                get { return this["EXPIRATION"].ValueAsObject as ExpirationsContainer; }
                set { this["EXPIRATION"].ValueAsObject = value; }
            }
        }
    }
}
