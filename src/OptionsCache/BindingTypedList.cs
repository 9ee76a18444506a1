/*
 * Backs a grid with records whose columns are named at run time rather than being properties.
 * TypedBindingList keeps each record both in the list and in an id index, and its insert, set,
 * remove and clear overrides keep the two in step. As ITypedList it hands the grid one
 * FieldDescriptor per column, which reads and writes the record's FieldValue of that name. Columns
 * added later are announced with a list-changed event so the grid can fetch the descriptors again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace OptionsCache.BindingTypedList
{
    /// <summary>
    /// The value of a record's field.
    /// </summary>
    public class FieldValue
    {
        public object ValueAsObject { get; set; }

        public override string ToString()
        {
            // Convert.ToString gives an empty string while no value is set.
            return Convert.ToString(ValueAsObject);
        }
    }

    /// <summary>
    /// A record of a TypedBindingList: its id and a value per column.
    /// </summary>
    public class Record
    {
        private readonly Dictionary<string, FieldValue> _fields = new Dictionary<string, FieldValue>();

        public Record(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }

        /// <summary>The field of a column.</summary>
        public FieldValue this[string column]
        {
            get
            {
                FieldValue field;
                // A field is created on the first read or write of its column, so any column name
                // works and later calls get the same FieldValue.
                if (!_fields.TryGetValue(column, out field))
                {
                    field = new FieldValue();
                    _fields.Add(column, field);
                }
                return field;
            }
        }
    }

    /// <summary>
    /// A list of records kept by id, with named columns: bound to a grid, each column shows the ValueAsObject of its
    /// field in the records.
    /// </summary>
    public abstract class TypedBindingList<TRecord> : BindingList<TRecord>, ITypedList where TRecord : Record
    {
        private readonly List<string> _columns;
        /// <summary>
        /// Id index behind Find; an id inserted twice points at the later record.
        /// </summary>
        private readonly Dictionary<int, TRecord> _records = new Dictionary<int, TRecord>();

        protected TypedBindingList(params string[] columns)
        {
            // ToList copies the names, so AddColumn grows this list without touching the caller's
            // array.
            _columns = columns.ToList();
        }

        /// <summary>A new record, not in the list yet.</summary>
        public abstract TRecord NewRecord(int id);

        /// <summary>The record of the id, or null.</summary>
        public TRecord Find(int id)
        {
            TRecord record;
            return _records.TryGetValue(id, out record) ? record : null;
        }

        public bool ContainsColumn(string column)
        {
            return _columns.Contains(column);
        }

        public void AddColumn(string column)
        {
            if (ContainsColumn(column))
            {
                return;
            }
            _columns.Add(column);
            // PropertyDescriptorAdded tells a bound grid to call GetItemProperties again and so
            // pick up the new column; a repeated name has already returned above without raising
            // the event.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, (PropertyDescriptor)null));
        }

        protected override void InsertItem(int index, TRecord item)
        {
            // Records are indexed as they enter the list, so Find sees them at once.
            _records[item.Id] = item;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, TRecord item)
        {
            // The old id is removed first: when the new record has the same id, the reverse order
            // would drop it from the index.
            _records.Remove(this[index].Id);
            _records[item.Id] = item;
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            _records.Remove(this[index].Id);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            _records.Clear();
            base.ClearItems();
        }

        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // One descriptor per column, in the order the columns were added; listAccessors is not
            // used.
            return new PropertyDescriptorCollection(_columns.Select(c => (PropertyDescriptor)new FieldDescriptor(c)).ToArray());
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(TRecord).Name;
        }

        /// <summary>A column: reads and writes the ValueAsObject of its field.</summary>
        private class FieldDescriptor : PropertyDescriptor
        {
            public FieldDescriptor(string column) : base(column, null)
            {
            }

            public override Type ComponentType
            {
                get { return typeof(TRecord); }
            }

            public override Type PropertyType
            {
                get { return typeof(object); }
            }

            public override bool IsReadOnly
            {
                get { return false; }
            }

            public override object GetValue(object component)
            {
                // Through the indexer, a column the record never set reads as null and leaves an
                // empty field behind.
                return ((Record)component)[Name].ValueAsObject;
            }

            public override void SetValue(object component, object value)
            {
                ((Record)component)[Name].ValueAsObject = value;
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override void ResetValue(object component)
            {
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }
    }
}
