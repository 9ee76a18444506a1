// Stand-in for DevExpress.XtraEditors (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A button editor whose Combo button (or a click on its read-only text) drops a control down.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private static readonly List<PopupBaseEdit> _openPopups = new List<PopupBaseEdit>();
        private static readonly EditorButtonCollection _defaultButtons = new EditorButtonCollection { new EditorButton(ButtonPredefines.Combo) };
        private ToolStripDropDown _dropDown;
        private ToolStripControlHost _host;

        public PopupBaseEdit()
        {
            TextBox.MouseDown += (s, e) =>
            {
                if (!TextEditable)
                {
                    ShowPopup();
                }
            };
        }

        /// <summary>Raised before the drop-down shows (to fill it); Cancel keeps it closed.</summary>
        public event CancelEventHandler QueryPopUp;

        public new RepositoryItemPopupBase Properties
        {
            get { return (RepositoryItemPopupBase)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupBase();
        }

        internal override bool EditsWhileTyping
        {
            get { return false; }
        }

        public bool IsPopupOpen
        {
            get { return _dropDown != null && _dropDown.Visible; }
        }

        internal override EditorButtonCollection GetButtons()
        {
            return Properties.Buttons.Count > 0 ? Properties.Buttons : _defaultButtons;
        }

        /// <summary>The control the drop-down shows (made once).</summary>
        internal virtual Control CreatePopupControl()
        {
            return null;
        }

        /// <summary>Fills and sizes the drop-down control before it shows.</summary>
        internal virtual void OnPopupOpening(Control popup)
        {
        }

        /// <summary>Takes the value chosen in the drop-down; accepted: closed by ClosePopup (not by Escape or a click outside).</summary>
        internal virtual void OnPopupClosed(Control popup, bool accepted)
        {
        }

        public void ShowPopup()
        {
            if (IsPopupOpen || Properties.ReadOnly)
            {
                return;
            }
            var query = new CancelEventArgs();
            QueryPopUp?.Invoke(this, query);
            if (query.Cancel)
            {
                return;
            }
            if (_dropDown == null)
            {
                Control popup = CreatePopupControl();
                if (popup == null)
                {
                    return;
                }
                _host = new ToolStripControlHost(popup) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false };
                _dropDown = new ToolStripDropDown { Padding = Padding.Empty };
                _dropDown.Items.Add(_host);
                _dropDown.Closing += DropDown_Closing;
                _dropDown.Closed += DropDown_Closed;
            }
            OnPopupOpening(_host.Control);
            _host.Size = _host.Control.Size;
            _openPopups.Add(this);
            _dropDown.Show(this, new Point(0, Height));
        }

        public void ClosePopup()
        {
            if (IsPopupOpen)
            {
                _dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
            }
        }

        private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // stays open while the drop-down of an editor inside it is open
            if (e.CloseReason != ToolStripDropDownCloseReason.CloseCalled &&
                _openPopups.Exists(p => p != this && _host.Control.Contains(p)))
            {
                e.Cancel = true;
            }
        }

        private void DropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            _openPopups.Remove(this);
            _openPopups.FindAll(p => _host.Control.Contains(p)).ForEach(p => p.ClosePopup());
            OnPopupClosed(_host.Control, e.CloseReason == ToolStripDropDownCloseReason.CloseCalled);
        }

        internal override void OnButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo)
            {
                ShowPopup();
            }
            else
            {
                base.OnButtonClick(button);
            }
        }

        /// <summary>A drop-down list sized to the editor.</summary>
        internal ListBox CreateList(Action<int> choose)
        {
            var list = new ListBox { IntegralHeight = false, BorderStyle = BorderStyle.FixedSingle, Font = Font };
            LayOutWhenShown(list);
            list.MouseClick += (s, e) =>
            {
                int index = list.IndexFromPoint(e.Location);
                if (index >= 0)
                {
                    ClosePopup();
                    choose(index);
                }
            };
            return list;
        }

        /// <summary>Mono's ListBox lays its items out only when resized while shown.</summary>
        internal static void LayOutWhenShown(ListBox list)
        {
            list.VisibleChanged += (s, e) =>
            {
                if (list.Visible)
                {
                    list.Height--;
                    list.Height++;
                }
            };
        }

        internal void SizeList(ListBox list)
        {
            // This stub shows at most 12 rows (for example, 30 items give 12 * ItemHeight + 4
            // pixels), unlike DevExpress, whose drop-downs take their row count from DropDownRows,
            // 7 by default.
            list.Size = new Size(Width, Math.Min(Math.Max(list.Items.Count, 1), 12) * list.ItemHeight + 4);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _dropDown != null)
            {
                _dropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A drop-down list of Properties.Items; EditValue is the item chosen (or the text typed).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private int _selectedIndex = -1;

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        public int SelectedIndex
        {
            get { return IndexOfValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? GetItemValue(Properties.Items[value]) : null; }
        }

        public object SelectedItem
        {
            get
            {
                int index = SelectedIndex;
                return index >= 0 ? Properties.Items[index] : null;
            }
        }

        /// <summary>The edit value an item stands for.</summary>
        internal virtual object GetItemValue(object item)
        {
            return item;
        }

        private int IndexOfValue(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (Equals(GetItemValue(Properties.Items[i]), value))
                {
                    return i;
                }
            }
            return -1;
        }

        internal override object ParseText(string text)
        {
            foreach (object item in Properties.Items)
            {
                if (Convert.ToString(item) == text)
                {
                    return GetItemValue(item);
                }
            }
            return text;
        }

        internal override void UpdateEditor()
        {
            base.UpdateEditor();
            int index = SelectedIndex;
            if (index != _selectedIndex)
            {
                _selectedIndex = index;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override Control CreatePopupControl()
        {
            return CreateList(index => OnUserEdit(GetItemValue(Properties.Items[index])));
        }

        internal override void OnPopupOpening(Control popup)
        {
            var list = (ListBox)popup;
            list.Items.Clear();
            foreach (object item in Properties.Items)
            {
                list.Items.Add(item);
            }
            list.SelectedIndex = SelectedIndex;
            SizeList(list);
        }
    }

    /// <summary>A combo of ImageComboBoxItems: shows an item's Description, edits its Value.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public new RepositoryItemImageComboBox Properties
        {
            get { return (RepositoryItemImageComboBox)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemImageComboBox();
        }

        internal override object GetItemValue(object item)
        {
            var imageItem = item as ImageComboBoxItem;
            return imageItem != null ? imageItem.Value : item;
        }
    }

    /// <summary>A drop-down list of the DataSource rows: shows DisplayMember, edits ValueMember.</summary>
    public class LookUpEdit : PopupBaseEdit
    {
        public new RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEdit();
        }

        /// <summary>
        /// In this stub the text can't be typed into, so a click on it only opens the list, unlike
        /// DevExpress, whose LookUpEdit searches the rows as the user types.
        /// </summary>
        internal override bool TextEditable
        {
            get { return false; }
        }

        internal override Control CreatePopupControl()
        {
            return CreateList(index => OnUserEdit(Properties.GetMember(Properties.GetRows()[index], Properties.ValueMember)));
        }

        /// <summary>
        /// This stub's drop-down is a one-column list of display texts that ignores ShowHeader,
        /// ShowFooter and the other Columns, unlike DevExpress, which shows the Columns as a grid
        /// with a header.
        /// </summary>
        internal override void OnPopupOpening(Control popup)
        {
            var list = (ListBox)popup;
            list.Items.Clear();
            LookUpColumnInfo column = Properties.Columns[Properties.DisplayMember];
            foreach (object row in Properties.GetRows())
            {
                // as the display member's column formats it, else as the editor does
                object value = Properties.GetMember(row, Properties.DisplayMember);
                list.Items.Add(column != null && !string.IsNullOrEmpty(column.FormatString) ? string.Format("{0:" + column.FormatString + "}", value)
                    : Properties.DisplayFormat.GetDisplayText(value));
            }
            SizeList(list);
        }
    }

    /// <summary>A date editor with a calendar drop-down; DateTime is EditValue as a date.</summary>
    public class DateEdit : PopupBaseEdit
    {
        private DateTime _shownDate;

        public event EventHandler DateTimeChanged;

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemDateEdit();
        }

        [System.ComponentModel.Bindable(true)]
        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        internal override object ConvertEditValue(object value)
        {
            var text = value as string;
            return text != null ? ParseText(text) : value;
        }

        internal override object ParseText(string text)
        {
            DateTime date;
            return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? (object)date : null;
        }

        internal override void UpdateEditor()
        {
            base.UpdateEditor();
            if (DateTime != _shownDate)
            {
                _shownDate = DateTime;
                DateTimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override Control CreatePopupControl()
        {
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            calendar.DateSelected += (s, e) =>
            {
                ClosePopup();
                OnUserEdit(e.Start);
            };
            return calendar;
        }

        internal override void OnPopupOpening(Control popup)
        {
            var calendar = (MonthCalendar)popup;
            calendar.MaxDate = Properties.MaxValue < DateTimePicker.MaximumDateTime ? Properties.MaxValue : DateTimePicker.MaximumDateTime;
            calendar.MinDate = Properties.MinValue > DateTimePicker.MinimumDateTime ? Properties.MinValue : DateTimePicker.MinimumDateTime;
            calendar.ShowWeekNumbers = Properties.ShowWeekNumbers;
            calendar.ShowToday = Properties.ShowToday;
            if (EditValue is DateTime)
            {
                calendar.SetDate(DateTime);
            }
            calendar.Size = calendar.PreferredSize;
        }
    }
}
