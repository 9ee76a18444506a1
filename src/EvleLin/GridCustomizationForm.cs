/*
 * Lets the user pick and order the grid's shown columns. The caller fills both lists with
 * SetLeftList and SetRightList, shows the dialog, and after OK reads the shown columns back in
 * order from GetRightList. Add and Remove move the selected items between the lists, while Up and
 * Down reorder one item in the right list. The lists hold the caller's objects unchanged and
 * display each one by its ToString. CreateOkCancelButtons is internal, so other dialogs in the
 * assembly can reuse it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace EvleLin
{
    /// <summary>
    /// The Format Columns dialog: the columns that can be shown on the left, the columns shown on the right, in
    /// their order.
    /// </summary>
    public class GridCustomizationForm : XtraForm
    {
        /// <summary>
        /// MultiExtended lets Shift and Ctrl select several columns for a single Add or Remove.
        /// </summary>
        private readonly ListBox _left = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };
        private readonly ListBox _right = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };

        public GridCustomizationForm()
        {
            Text = Properties.Resources.FormatColumns;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(460, 320);

            var moves = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(0, 40, 0, 0) };
            moves.Controls.Add(CreateButton("Add >", (s, e) => Move(_left, _right)));
            moves.Controls.Add(CreateButton("< Remove", (s, e) => Move(_right, _left)));
            moves.Controls.Add(CreateButton("Up", (s, e) => Shift(-1)));
            moves.Controls.Add(CreateButton("Down", (s, e) => Shift(1)));

            Control buttons = CreateOkCancelButtons(this);

            var lists = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Padding = new Padding(8) };
            lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            lists.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            lists.Controls.Add(_left, 0, 0);
            lists.Controls.Add(moves, 1, 0);
            lists.Controls.Add(_right, 2, 0);
            // WinForms docks controls from the last added to the first, so the bottom-docked
            // buttons claim the bottom edge before the Fill table takes the remaining space.
            Controls.Add(lists);
            Controls.Add(buttons);
        }

        public void SetLeftList(List<object> items)
        {
            Fill(_left, items);
        }

        public void SetRightList(List<object> items)
        {
            Fill(_right, items);
        }

        /// <summary>The columns to show, in their order.</summary>
        public List<object> GetRightList()
        {
            return _right.Items.Cast<object>().ToList();
        }

        /// <summary>
        /// Replaces the whole list, so calling a setter again does not append.
        /// </summary>
        private static void Fill(ListBox list, List<object> items)
        {
            list.Items.Clear();
            list.Items.AddRange(items.ToArray());
        }

        /// <summary>The OK and Cancel buttons of a dialog, at its bottom right; Enter and Escape press them.</summary>
        internal static Control CreateOkCancelButtons(Form form)
        {
            // DialogResult on each button closes a modal dialog with that result, so no click
            // handlers are needed.
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // With RightToLeft flow, the first control added sits at the right edge: Cancel is
            // rightmost and OK is to its left.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return buttons;
        }

        private static Button CreateButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, Width = 80 };
            button.Click += click;
            return button;
        }

        private static void Move(ListBox from, ListBox to)
        {
            // The selection is copied first because removing items changes SelectedItems while it
            // is enumerated; moved items go to the end of the target list.
            foreach (object item in from.SelectedItems.Cast<object>().ToList())
            {
                from.Items.Remove(item);
                to.Items.Add(item);
            }
        }

        /// <summary>Moves the selected shown column up (-1) or down (1).</summary>
        private void Shift(int step)
        {
            int index = _right.SelectedIndex;
            // Returns when nothing is selected or the move would pass either end. Example: with 4
            // items, index 0 and step -1 does nothing, but index 2 and step -1 moves the item to
            // 1.
            if (index < 0 || index + step < 0 || index + step >= _right.Items.Count)
            {
                return;
            }
            object item = _right.Items[index];
            _right.Items.RemoveAt(index);
            _right.Items.Insert(index + step, item);
            // Setting SelectedIndex in a multi-select list adds to the selection, so clearing
            // first leaves only the moved item selected.
            _right.ClearSelected();
            _right.SelectedIndex = index + step;
        }
    }
}
