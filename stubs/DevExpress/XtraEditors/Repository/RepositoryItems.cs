// Stand-in for DevExpress.XtraEditors.Repository (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
        }

        public DefaultBoolean AllowNullInput { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public MaskProperties Mask { get; private set; }
        public int MaxLength { get; set; }

        internal override BaseEdit CreateEditInstance()
        {
            return new TextEdit();
        }

        internal override string FormatValue(object value)
        {
            if (Mask.UseMaskAsDisplayFormat && Mask.MaskType == MaskType.Numeric && value is IFormattable)
            {
                // a "P" mask shows the value as it is, in percent points (5 for 5%); "p" multiplies a fraction by 100
                if (Mask.EditMask.StartsWith("P", StringComparison.Ordinal))
                {
                    value = Convert.ToDecimal(value, CultureInfo.InvariantCulture) / 100;
                }
                return ((IFormattable)value).ToString(Mask.EditMask, CultureInfo.CurrentCulture);
            }
            return base.FormatValue(value);
        }
    }

    /// <summary>A text editor with buttons; a click on one raises ButtonClick.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += OnPropertiesChanged;
        }

        public event ButtonPressedEventHandler ButtonClick;

        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public EditorButtonCollection Buttons { get; private set; }

        public TextEditStyles TextEditStyle
        {
            get { return _textEditStyle; }
            set
            {
                _textEditStyle = value;
                OnPropertiesChanged();
            }
        }

        internal void RaiseButtonClick(object sender, EditorButton button)
        {
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button));
        }

        internal override BaseEdit CreateEditInstance()
        {
            return new ButtonEdit();
        }

        public override BaseEditViewInfo CreateViewInfo()
        {
            return new ButtonEditViewInfo(this);
        }
    }

    /// <summary>
    /// This stub has no time settings of its own and creates a plain ButtonEdit, unlike DevExpress,
    /// where this item edits times in a TimeEdit.
    /// </summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        /// <summary>
        /// PopupBaseEdit.ShowPopup in this stub reads neither flag, so the drop-down gets no size
        /// grip or close button, unlike DevExpress, which adds them when these are set.
        /// </summary>
        public bool PopupSizeable { get; set; }
        public bool ShowPopupCloseButton { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() : this(new ComboBoxItemCollection())
        {
        }

        internal RepositoryItemComboBox(ComboBoxItemCollection items)
        {
            Items = items;
            Items.Changed += OnPropertiesChanged;
        }

        public ComboBoxItemCollection Items { get; private set; }

        internal override BaseEdit CreateEditInstance()
        {
            return new ComboBoxEdit();
        }
    }

    /// <summary>A combo whose items pair a description with the edit value it stands for.</summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox() : base(new ImageComboBoxItemCollection())
        {
        }

        public new ImageComboBoxItemCollection Items
        {
            get { return (ImageComboBoxItemCollection)base.Items; }
        }

        internal override BaseEdit CreateEditInstance()
        {
            return new ImageComboBoxEdit();
        }

        internal override string FormatValue(object value)
        {
            ImageComboBoxItem item = Items.GetItem(value);
            return item != null ? item.Description : base.FormatValue(value);
        }
    }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
        public bool IsFloatValue { get; set; } = true;
    }

    /// <summary>
    /// A numeric editor spun by Increment between MinValue and MaxValue (no limit while both are 0); its mask is
    /// Numeric unless set otherwise.
    /// </summary>
    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        public RepositoryItemSpinEdit()
        {
            Mask.MaskType = MaskType.Numeric;
        }

        public decimal Increment { get; set; } = 1m;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }

        internal decimal Clamp(decimal value)
        {
            if (MinValue == 0m && MaxValue == 0m)
            {
                return value;
            }
            return Math.Max(MinValue, Math.Min(MaxValue, value));
        }

        internal override BaseEdit CreateEditInstance()
        {
            return new SpinEdit();
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; } = "";
        public CheckStyles CheckStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureUnchecked { get; set; }
        public int RadioGroupIndex { get; set; } = -1;

        internal override BaseEdit CreateEditInstance()
        {
            return new CheckEdit();
        }

        internal override string FormatValue(object value)
        {
            return "";
        }
    }

    /// <summary>A colour editor; its value is a Color, or an ARGB int when StoreColorAsInteger.</summary>
    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public bool ShowSystemColors { get; set; } = true;
        public bool ShowWebColors { get; set; } = true;
        public bool StoreColorAsInteger { get; set; }

        internal static Color ToColor(object value)
        {
            if (value is Color)
            {
                return (Color)value;
            }
            if (value is int)
            {
                return Color.FromArgb((int)value);
            }
            return Color.Empty;
        }

        internal override BaseEdit CreateEditInstance()
        {
            return new ColorEdit();
        }

        internal override string FormatValue(object value)
        {
            Color color = ToColor(value);
            return color.IsEmpty ? NullText : color.IsNamedColor ? color.Name : "#" + color.ToArgb().ToString("X8");
        }
    }

    /// <summary>A date editor: short date text and a calendar drop-down, limited to MinValue..MaxValue.</summary>
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            CalendarTimeProperties = new RepositoryItemTimeEdit();
            VistaTimeProperties = CalendarTimeProperties;
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "d";
            MinValue = DateTime.MinValue;
            MaxValue = DateTime.MaxValue;
        }

        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }
        public RepositoryItemTimeEdit VistaTimeProperties { get; private set; }
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public bool ShowToday { get; set; } = true;
        public bool ShowWeekNumbers { get; set; }

        internal override BaseEdit CreateEditInstance()
        {
            return new DateEdit();
        }
    }

    /// <summary>A drop-down list of the DataSource rows: shows DisplayMember, edits ValueMember.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
        }

        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public LookUpColumnInfoCollection Columns { get; private set; }
        public BestFitMode BestFitMode { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool ShowFooter { get; set; } = true;
        public bool ShowHeader { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public bool ShowPopupShadow { get; set; } = true;

        /// <summary>The rows of the DataSource.</summary>
        internal IList GetRows()
        {
            return DataSource == null ? new object[0] : ListBindingHelper.GetList(DataSource, null) as IList ?? new object[0];
        }

        internal object GetMember(object row, string member)
        {
            if (string.IsNullOrEmpty(member))
            {
                return row;
            }
            // the row's own properties: a DataSource of objects (object[]) lists none
            PropertyDescriptor property = row == null ? null : TypeDescriptor.GetProperties(row).Find(member, true);
            return property == null ? null : property.GetValue(row);
        }

        internal object GetRowByValue(object value)
        {
            foreach (object row in GetRows())
            {
                if (Equals(GetMember(row, ValueMember), value))
                {
                    return row;
                }
            }
            return null;
        }

        internal override BaseEdit CreateEditInstance()
        {
            return new LookUpEdit();
        }

        internal override string FormatValue(object value)
        {
            object row = value == null || value is DBNull ? null : GetRowByValue(value);
            return row == null ? base.FormatValue(value) : DisplayFormat.GetDisplayText(GetMember(row, DisplayMember));
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }

        internal override BaseEdit CreateEditInstance()
        {
            return new PopupContainerEdit();
        }
    }

    /// <summary>A drop-down of check boxes; the edit value lists the checked values, comma separated.</summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupContainerEdit
    {
        public RepositoryItemCheckedComboBoxEdit()
        {
            Items = new CheckedListBoxItemCollection();
            Items.Changed += OnPropertiesChanged;
        }

        public CheckedListBoxItemCollection Items { get; private set; }
        public bool SelectAllItemVisible { get; set; } = true;
        public bool ShowButtons { get; set; } = true;

        internal override BaseEdit CreateEditInstance()
        {
            return new CheckedComboBoxEdit();
        }

        /// <summary>
        /// This stub ignores the value passed and joins the descriptions of the items whose
        /// CheckState is Checked, unlike DevExpress, which builds the text from the edit value.
        /// </summary>
        internal override string FormatValue(object value)
        {
            var checkedItems = new ArrayList();
            foreach (CheckedListBoxItem item in Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    checkedItems.Add(item.Description);
                }
            }
            return string.Join(", ", (string[])checkedItems.ToArray(typeof(string)));
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.Changed += OnPropertiesChanged;
        }

        public RadioGroupItemCollection Items { get; private set; }

        internal override BaseEdit CreateEditInstance()
        {
            return new RadioGroup();
        }
    }

    public enum ScrollThumbStyle { Rectangle, ArrowDownRight }

    /// <summary>A slider between Minimum and Maximum.</summary>
    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int _minimum;
        private int _maximum = 10;

        public event TrackBarValueToolTipEventHandler BeforeShowValueToolTip;

        public bool HighlightSelectedRange { get; set; }
        public ScrollThumbStyle ScrollThumbStyle { get; set; }
        public bool ShowValueToolTip { get; set; }
        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;

        public int Minimum
        {
            get { return _minimum; }
            set
            {
                _minimum = value;
                OnPropertiesChanged();
            }
        }

        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>The tip shown for the value: its text, then what BeforeShowValueToolTip makes of it.</summary>
        internal string GetValueToolTip(object sender, object value)
        {
            var e = new TrackBarValueToolTipEventArgs(new ToolTipControllerShowEventArgs { ToolTip = Convert.ToString(value) });
            BeforeShowValueToolTip?.Invoke(sender, e);
            return e.ShowArgs.ToolTip;
        }

        internal override BaseEdit CreateEditInstance()
        {
            return new TrackBarControl();
        }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
        internal override BaseEdit CreateEditInstance()
        {
            return new ZoomTrackBarControl();
        }
    }

    public class RepositoryItemRangeTrackBar : RepositoryItemTrackBar
    {
        internal override BaseEdit CreateEditInstance()
        {
            return new RangeTrackBarControl();
        }
    }

    /// <summary>The two ends of a range track bar's selection.</summary>
    public struct TrackBarRange
    {
        public TrackBarRange(int minimum, int maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public int Minimum { get; set; }
        public int Maximum { get; set; }

        public override string ToString()
        {
            return Minimum + " - " + Maximum;
        }
    }
}
