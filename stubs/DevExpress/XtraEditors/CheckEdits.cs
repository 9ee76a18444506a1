// Stand-in for DevExpress.XtraEditors (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A CheckBox editor: EditValue is a bool (Checked), the caption is Properties.Caption.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox _checkBox = new CheckBox { Dock = DockStyle.Fill };
        private bool _shownChecked;

        public CheckEdit()
        {
            AddInner(_checkBox);
            _checkBox.CheckedChanged += (s, e) => OnUserEdit(_checkBox.Checked);
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        [Bindable(true)]
        public bool Checked
        {
            // In this stub any EditValue that is not a bool reads as unchecked; DevExpress's
            // CheckEdit maps EditValue through Properties.ValueChecked, ValueUnchecked and
            // ValueGrayed and can show a grayed state, which this stub lacks.
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        internal override void UpdateEditor()
        {
            _checkBox.Checked = Checked;
            _checkBox.Text = Properties.Caption;
            _checkBox.AutoCheck = !Properties.ReadOnly;
            _checkBox.CheckAlign = Properties.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            if (Checked != _shownChecked)
            {
                _shownChecked = Checked;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>Radio buttons for Properties.Items; EditValue is the chosen item's value.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly Panel _panel = new Panel { Dock = DockStyle.Fill };
        private int _selectedIndex = -1;
        private int _shownCount = -1;

        public RadioGroup()
        {
            AddInner(_panel);
            _panel.Resize += (s, e) => LayoutButtons();
        }

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemRadioGroup Properties
        {
            get { return (RepositoryItemRadioGroup)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRadioGroup();
        }

        [Bindable(true)]
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value == _selectedIndex || value < -1 || value >= Properties.Items.Count)
                {
                    return;
                }
                _selectedIndex = value;
                object itemValue = value >= 0 ? Properties.Items[value].Value : null;
                if (Equals(itemValue, EditValue))
                {
                    RefreshEditor();
                }
                else
                {
                    EditValue = itemValue;
                }
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override void UpdateEditor()
        {
            if (Properties.Items.Count != _shownCount)
            {
                _shownCount = Properties.Items.Count;
                _panel.Controls.Clear();
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    var button = new RadioButton { Text = Properties.Items[i].Description, AutoCheck = false, Tag = i };
                    button.Click += (s, e) =>
                    {
                        if (!Properties.ReadOnly)
                        {
                            SelectedIndex = (int)((Control)s).Tag;
                        }
                    };
                    _panel.Controls.Add(button);
                }
                LayoutButtons();
            }
            if (_selectedIndex < 0 || _selectedIndex >= Properties.Items.Count || !Equals(Properties.Items[_selectedIndex].Value, EditValue))
            {
                int index = -1;
                for (int i = 0; i < Properties.Items.Count && index < 0; i++)
                {
                    if (Equals(Properties.Items[i].Value, EditValue))
                    {
                        index = i;
                    }
                }
                if ((index >= 0 || EditValue != null) && index != _selectedIndex)
                {
                    _selectedIndex = index;
                    SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            for (int i = 0; i < _panel.Controls.Count; i++)
            {
                ((RadioButton)_panel.Controls[i]).Checked = i == _selectedIndex;
            }
        }

        /// <summary>
        /// The buttons are always stacked in one column, each taking an equal slice of the panel's
        /// height; DevExpress's RadioGroup can arrange its items in several columns through
        /// Properties.Columns.
        /// </summary>
        private void LayoutButtons()
        {
            int count = _panel.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                int top = _panel.Height * i / count;
                _panel.Controls[i].SetBounds(2, top, _panel.Width - 4, _panel.Height * (i + 1) / count - top);
            }
        }
    }
}
