// Stand-in for DevExpress.XtraEditors.Controls (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An item list that tells its editor when it changes, so the editor shows it.</summary>
    public class ItemCollectionBase<T> : Collection<T>
    {
        internal event EventHandler Changed;

        public void AddRange(ICollection items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }
    }

    public class ComboBoxItemCollection : ItemCollectionBase<object>
    {
    }

    public class ComboBoxItem
    {
        public ComboBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    /// <summary>A combo item: the text shown and the edit value it stands for.</summary>
    public class ImageComboBoxItem : ComboBoxItem
    {
        public ImageComboBoxItem(string description, object value) : base(value)
        {
            Description = description;
        }

        public string Description { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        /// <summary>The item whose value equals the given edit value, or null.</summary>
        internal ImageComboBoxItem GetItem(object value)
        {
            foreach (object item in this)
            {
                var imageItem = item as ImageComboBoxItem;
                if (imageItem != null && Equals(imageItem.Value, value))
                {
                    return imageItem;
                }
            }
            return null;
        }
    }

    public class CheckedListBoxItem
    {
        private CheckState _checkState;

        /// <summary>
        /// enabled is ignored, so every item stays checkable. DevExpress keeps it as the item's
        /// Enabled, and a disabled item cannot be toggled by the user.
        /// </summary>
        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)
        {
            Value = value;
            Description = description;
            _checkState = checkState;
        }

        internal CheckedListBoxItemCollection Collection { get; set; }

        public object Value { get; set; }
        public string Description { get; set; }

        public CheckState CheckState
        {
            get { return _checkState; }
            set
            {
                _checkState = value;
                Collection?.OnChanged();
            }
        }

        public override string ToString()
        {
            return Description;
        }
    }

    public class CheckedListBoxItemCollection : ItemCollectionBase<CheckedListBoxItem>
    {
        protected override void InsertItem(int index, CheckedListBoxItem item)
        {
            item.Collection = this;
            base.InsertItem(index, item);
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : ItemCollectionBase<RadioGroupItem>
    {
    }

    /// <summary>A column of a lookup editor's drop-down list.</summary>
    public class LookUpColumnInfo
    {
        /// <summary>
        /// Only fieldName is kept. DevExpress uses width and caption for the drop-down column's
        /// width and header text.
        /// </summary>
        public LookUpColumnInfo(string fieldName, int width, string caption)
        {
            FieldName = fieldName;
        }

        /// <summary>
        /// caption, width, formatType, visible and alignment are ignored, so a column with visible
        /// false still counts as shown. DevExpress applies each of them to the column.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName;
            FormatString = formatString;
        }

        public string FieldName { get; private set; }
        public string FormatString { get; set; }
    }

    public class LookUpColumnInfoCollection : ItemCollectionBase<LookUpColumnInfo>
    {
        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo column in this)
                {
                    if (column.FieldName == fieldName)
                    {
                        return column;
                    }
                }
                return null;
            }
        }
    }
}
