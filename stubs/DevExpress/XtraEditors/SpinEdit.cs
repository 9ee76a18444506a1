// Stand-in for DevExpress.XtraEditors (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A numeric editor: EditValue is a decimal, shown with DisplayFormat; its first button is the up/down pair,
    /// the Up/Down keys and the wheel spin it too.
    /// </summary>
    public class SpinEdit : ButtonEdit
    {
        private static readonly EditorButtonCollection _defaultButtons = new EditorButtonCollection { new EditorButton() };

        public SpinEdit()
        {
            TextBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    Spin(e.KeyCode == Keys.Up);
                    e.Handled = true;
                }
            };
            TextBox.MouseWheel += (s, e) => Spin(e.Delta > 0);
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSpinEdit();
        }

        internal override bool EditsWhileTyping
        {
            get { return false; }
        }

        /// <summary>
        /// Typed in unless read-only or DisableTextEditor: EvleLin's chain filter hides its spin editors' text editor
        /// and yet checks their typed input with a RegEx mask.
        /// </summary>
        internal override bool TextEditable
        {
            get { return !Properties.ReadOnly && Properties.TextEditStyle != TextEditStyles.DisableTextEditor; }
        }

        public decimal Value
        {
            get { return EditValue is decimal ? (decimal)EditValue : 0m; }
            set { EditValue = value; }
        }

        internal override object ConvertEditValue(object value)
        {
            if (value == null || value is DBNull)
            {
                return value;
            }
            decimal number;
            if (value is string)
            {
                return decimal.TryParse((string)value, NumberStyles.Any, CultureInfo.CurrentCulture, out number) ? (object)number : null;
            }
            return value is IConvertible ? Convert.ToDecimal(value, CultureInfo.CurrentCulture) : value;
        }

        /// <summary>
        /// Typed text as a number, unless its RegEx mask or the editor's range refuses it (the display text of the current
        /// value keeps it).
        /// </summary>
        internal override object ParseText(string text)
        {
            if (text == Text)
            {
                return EditValue;
            }
            decimal number;
            bool refused = Properties.Mask.MaskType == MaskType.RegEx && !Regex.IsMatch(text, "^(?:" + Properties.Mask.EditMask + ")$");
            if (refused || !decimal.TryParse(text.Replace("%", ""), NumberStyles.Any, CultureInfo.CurrentCulture, out number)
                || Properties.Clamp(number) != number)
            {
                return EditValue;
            }
            return Properties.IsFloatValue ? number : Math.Round(number);
        }

        internal void Spin(bool up)
        {
            if (Properties.ReadOnly)
            {
                return;
            }
            CommitText();
            OnUserEdit(Properties.Clamp(Value + (up ? Properties.Increment : -Properties.Increment)));
        }

        internal override EditorButtonCollection GetButtons()
        {
            return Properties.Buttons.Count > 0 ? Properties.Buttons : _defaultButtons;
        }

        internal override Control CreateButtonControl(EditorButton button)
        {
            return button.Index == 0 ? new SpinButtons(this) : base.CreateButtonControl(button);
        }

        /// <summary>The up and down arrows, one above the other.</summary>
        private class SpinButtons : Control
        {
            private readonly SpinEdit _owner;

            public SpinButtons(SpinEdit owner)
            {
                _owner = owner;
                Width = 16;
                SetStyle(ControlStyles.ResizeRedraw, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                int half = Height / 2;
                ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(0, 0, Width, half), ScrollButton.Up, ButtonState.Flat);
                ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(0, half, Width, Height - half), ScrollButton.Down, ButtonState.Flat);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                _owner.Spin(e.Y < Height / 2);
            }
        }
    }
}
