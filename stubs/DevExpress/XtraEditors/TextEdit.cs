// Stand-in for DevExpress.XtraEditors (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Drawing;

namespace DevExpress.XtraEditors
{
    /// <summary>A TextBox editor: shows the display text; typing sets EditValue to the text.</summary>
    public class TextEdit : BaseEdit
    {
        internal readonly TextBox TextBox = new TextBox { Dock = DockStyle.Fill };
        private bool _typed;

        public TextEdit()
        {
            AddInner(TextBox);
            TextBox.TextChanged += TextBox_TextChanged;
            TextBox.Leave += (s, e) => CommitText();
            TextBox.KeyDown += TextBox_KeyDown;
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        /// <summary>Whether the text box may be typed in.</summary>
        internal virtual bool TextEditable
        {
            get { return !Properties.ReadOnly; }
        }

        /// <summary>Whether EditValue follows each keystroke (else it is set when the text is committed).</summary>
        internal virtual bool EditsWhileTyping
        {
            get { return true; }
        }

        internal override void UpdateEditor()
        {
            if (!_typed || !TextBox.Focused)
            {
                // a text that cannot be typed in shows its HTML markup as plain text when AllowHtmlDraw
                string text = !TextEditable && Properties.AllowHtmlDraw == DefaultBoolean.True ? GridPainters.StripHtml(Text) : Text;
                if (TextBox.Text != text)
                {
                    TextBox.Text = text;
                }
                _typed = false;
            }
            TextBox.ReadOnly = !TextEditable;
            TextBox.CharacterCasing = Properties.CharacterCasing;
            // A MaxLength of 0 or less gives the TextBox its own limit of 32767 characters in this
            // stub, whereas in DevExpress a MaxLength of 0 leaves the text length unlimited.
            TextBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            TextBox.TextAlign = Properties.Appearance.GetHorizontalAlignment(HorizontalAlignment.Left);
            TextBox.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            TextBox.ContextMenu = Properties.ContextMenu;
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (Updating)
            {
                return;
            }
            _typed = true;
            if (EditsWhileTyping)
            {
                EditValue = ParseText(TextBox.Text);
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CommitText();
            }
            OnKeyDown(e);
        }

        /// <summary>Takes the typed text as the new EditValue and shows it formatted.</summary>
        internal void CommitText()
        {
            if (_typed)
            {
                _typed = false;
                EditValue = ParseText(TextBox.Text);
                RefreshEditor();
            }
        }
    }

    /// <summary>A text editor with buttons on the right; a click raises Properties.ButtonClick with this editor as sender.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly Panel _buttonPanel = new Panel { Dock = DockStyle.Right, Width = 0 };
        private EditorButtonCollection _shownButtons;
        private int _shownCount = -1;

        public ButtonEdit()
        {
            Controls.Add(_buttonPanel);
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        internal override bool TextEditable
        {
            get { return base.TextEditable && Properties.TextEditStyle == TextEditStyles.Standard; }
        }

        /// <summary>The buttons shown.</summary>
        internal virtual EditorButtonCollection GetButtons()
        {
            return Properties.Buttons;
        }

        internal override void UpdateEditor()
        {
            base.UpdateEditor();
            EditorButtonCollection buttons = GetButtons();
            if (buttons == _shownButtons && buttons.Count == _shownCount)
            {
                return;
            }
            _shownButtons = buttons;
            _shownCount = buttons.Count;
            _buttonPanel.Controls.Clear();
            int width = 0;
            foreach (EditorButton button in buttons)
            {
                if (!button.Visible)
                {
                    continue;
                }
                Control control = CreateButtonControl(button);
                control.Dock = DockStyle.Left;
                control.Tag = button;
                _buttonPanel.Controls.Add(control);
                control.BringToFront();
                width += control.Width;
            }
            _buttonPanel.Width = width;
        }

        /// <summary>The control standing for one editor button.</summary>
        internal virtual Control CreateButtonControl(EditorButton button)
        {
            var control = new EditorButtonControl(button);
            control.Click += (s, e) => OnButtonClick(button);
            return control;
        }

        internal virtual void OnButtonClick(EditorButton button)
        {
            Properties.RaiseButtonClick(this, button);
        }

        public override BaseControlViewInfo GetViewInfo()
        {
            var viewInfo = new ButtonEditViewInfo(Properties) { OwnerEdit = this, Bounds = ClientRectangle };
            foreach (Control control in _buttonPanel.Controls)
            {
                var bounds = new Rectangle(_buttonPanel.Left + control.Left, control.Top, control.Width, control.Height);
                viewInfo.RightButtons.Add(new EditorButtonObjectInfoArgs((EditorButton)control.Tag, bounds));
            }
            return viewInfo;
        }
    }

    /// <summary>An editor button painted by the EditorButtonPainter.</summary>
    internal class EditorButtonControl : Control
    {
        private static readonly EditorButtonPainter _painter = new EditorButtonPainter();
        private readonly EditorButton _button;

        public EditorButtonControl(EditorButton button)
        {
            _button = button;
            Width = button.Width > 0 ? button.Width : 18;
            Enabled = button.Enabled;
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _painter.DrawObject(new EditorButtonObjectInfoArgs(_button, ClientRectangle) { Cache = new GraphicsCache(e.Graphics) });
        }
    }
}
