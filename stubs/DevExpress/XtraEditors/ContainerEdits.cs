// Stand-in for DevExpress.XtraEditors (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>The panel a PopupContainerEdit drops down.</summary>
    public class PopupContainerControl : PanelControl
    {
    }

    /// <summary>
    /// Drops down Properties.PopupControl; when ClosePopup closes it, QueryResultValue gives the new EditValue (closed
    /// otherwise, by Escape or a click outside, it leaves EditValue as it was).
    /// </summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        public event QueryResultValueEventHandler QueryResultValue;

        public new RepositoryItemPopupContainerEdit Properties
        {
            get { return (RepositoryItemPopupContainerEdit)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupContainerEdit();
        }

        internal override bool TextEditable
        {
            get { return false; }
        }

        internal override Control CreatePopupControl()
        {
            return Properties.PopupControl;
        }

        internal override void OnPopupClosed(Control popup, bool accepted)
        {
            if (!accepted)
            {
                return;
            }
            var e = new QueryResultValueEventArgs(EditValue);
            QueryResultValue?.Invoke(this, e);
            EditValue = e.Value;
        }
    }

    /// <summary>A drop-down of check boxes over Properties.Items; EditValue lists the checked values.</summary>
    public class CheckedComboBoxEdit : PopupContainerEdit
    {
        public new RepositoryItemCheckedComboBoxEdit Properties
        {
            get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckedComboBoxEdit();
        }

        internal override Control CreatePopupControl()
        {
            var list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, BorderStyle = BorderStyle.FixedSingle, Font = Font };
            LayOutWhenShown(list);
            list.ItemCheck += (s, e) =>
            {
                if (!Updating)
                {
                    Properties.Items[e.Index].CheckState = e.NewValue;
                }
            };
            return list;
        }

        internal override void OnPopupOpening(Control popup)
        {
            var list = (CheckedListBox)popup;
            Updating = true;
            list.Items.Clear();
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                list.Items.Add(item, item.CheckState);
            }
            Updating = false;
            list.Size = new Size(Width, Math.Max(list.Items.Count, 1) * list.ItemHeight + 6);
        }

        internal override void OnPopupClosed(Control popup, bool accepted)
        {
            var values = new List<string>();
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    values.Add(Convert.ToString(item.Value));
                }
            }
            // The checked values are always joined with a comma and a space in this stub;
            // DevExpress builds this string with Properties.SeparatorChar, which is a comma by
            // default.
            EditValue = string.Join(", ", values.ToArray());
        }
    }

    /// <summary>A colour editor: the text shows the colour, the button opens a ColorDialog.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        public new RepositoryItemColorEdit Properties
        {
            get { return (RepositoryItemColorEdit)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemColorEdit();
        }

        internal override bool TextEditable
        {
            get { return false; }
        }

        internal override void UpdateEditor()
        {
            base.UpdateEditor();
            Color color = RepositoryItemColorEdit.ToColor(EditValue);
            TextBox.BackColor = color.IsEmpty || color.A == 0 ? SystemColors.Window : Color.FromArgb(255, color);
            TextBox.ForeColor = TextBox.BackColor.GetBrightness() < 0.5f ? Color.White : Color.Black;
        }

        internal override Control CreatePopupControl()
        {
            return null;
        }

        /// <summary>
        /// The button opens the standard WinForms ColorDialog in this stub, whereas DevExpress's
        /// ColorEdit drops down its own colour palette popup.
        /// </summary>
        internal override void OnButtonClick(EditorButton button)
        {
            if (Properties.ReadOnly)
            {
                return;
            }
            using (var dialog = new ColorDialog { Color = RepositoryItemColorEdit.ToColor(EditValue), FullOpen = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OnUserEdit(Properties.StoreColorAsInteger ? (object)dialog.Color.ToArgb() : dialog.Color);
                }
            }
        }
    }
}
