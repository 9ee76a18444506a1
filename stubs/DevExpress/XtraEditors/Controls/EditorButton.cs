// Stand-in for DevExpress.XtraEditors.Controls (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A button of a button editor; its Index is its place in the editor's Buttons.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Caption = "";
            Width = -1;
            Enabled = true;
            Visible = true;
        }

        /// <summary>
        /// isLeft, imageLocation, shortcut, appearance, toolTip, superTip and
        /// enableImageTransparency are dropped here. So the button never sits left of the text and
        /// never answers a key shortcut, unlike DevExpress.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            Image = image;
            Tag = tag;
        }

        internal EditorButtonCollection Collection { get; set; }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }

        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        /// <summary>What the button shows when it has no caption or image of its own.</summary>
        internal string GetText()
        {
            if (!string.IsNullOrEmpty(Caption) || Image != null)
            {
                return Caption;
            }
            switch (Kind)
            {
                case ButtonPredefines.Delete: return "\u2715";
                case ButtonPredefines.Clear: return "x";
                case ButtonPredefines.OK: return "OK";
                case ButtonPredefines.Ellipsis: return "...";
                default: return "";
            }
        }
    }

    public class EditorButtonCollection : ItemCollectionBase<EditorButton>
    {
        protected override void InsertItem(int index, EditorButton item)
        {
            item.Collection = this;
            base.InsertItem(index, item);
        }
    }
}
