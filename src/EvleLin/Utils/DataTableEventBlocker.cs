/*
 * Wraps a DataTable and re-raises its column-change, row-add and row-deleting events, with two
 * separate ways to hold them back: a nestable counter for column changes and an on/off flag for
 * row events. ManualRowModified and ManualAllRowsModified never come from the table; they fire
 * only through RaiseRowModified and RaiseAllRowsModified, which ignore both blocks.
 */
using System.Data;

namespace EvleLin.Utils
{
    public class DataTableEventBlocker
    {
        private int lockCounter = 0;
        private bool blockRowEvents = false;

        public delegate void RowEventHandler(object sender, DataRow prow);
        public delegate void AllRowsEventHandler(object sender);
        public event RowEventHandler ManualRowModified;
        public event AllRowsEventHandler ManualAllRowsModified;
        public event RowEventHandler RowAdded;
        public event RowEventHandler RowDeleting;
        public event DataColumnChangeEventHandler ColumnChanged;

        public DataTable Table { get; private set; }
        /// <summary>
        /// Calls nest: BlockEvents twice and then UnBlockEvents once leaves the counter at 1, so
        /// column changes stay held back until a second UnBlockEvents.
        /// </summary>
        public int BlockEvents() { lockCounter++; return lockCounter; }
        public int UnBlockEvents() { lockCounter--; return lockCounter; }
        public bool IsBlocked { get { return lockCounter > 0; } }

        public DataTableEventBlocker(DataTable dt)
        {
            AttachTable(dt);
        }

        public void AttachTable(DataTable dt)
        {
            // Handlers come off the old table first, so it stops feeding this object and a
            // re-attached table is not subscribed twice.
            if (Table != null)
            {
                Table.ColumnChanged -= table_ColumnChanged;
                Table.RowChanged -= table_RowChanged; 
                Table.RowDeleting -= Table_RowDeleting;
            }
            Table = dt;
            Table.ColumnChanged += table_ColumnChanged;
            Table.RowChanged += table_RowChanged;
            Table.RowDeleting += Table_RowDeleting;
        }

        public void BlockRowEvents(bool block)
        {
            // This flag is not counted: one call with false re-enables row events, however many
            // times true was set.
            blockRowEvents = block;
        }

        public void RaiseRowModified(DataRow prow)
        {
            if (ManualRowModified != null)
                ManualRowModified(Table, prow);
        }

        public void RaiseAllRowsModified()
        {
            if (ManualAllRowsModified != null)
                ManualAllRowsModified(Table);
        }

        private void table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Column changes pass only when the counter is exactly zero. The original sender is
            // passed on, while the row events send Table instead.
            if (lockCounter == 0)
            {
                if (ColumnChanged != null)
                    ColumnChanged(sender, e);
            }
        }

        private void Table_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            if (blockRowEvents == false)
            {
                if (RowDeleting != null)
                    RowDeleting(Table, e.Row);
            }
        }

        private void table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only additions are forwarded; every other RowChanged action is dropped.
            if (e.Action == DataRowAction.Add)
            {
                if (blockRowEvents == false)
                {
                    if (RowAdded != null)
                        RowAdded(Table, e.Row);
                }
            }
        }
    }
}
