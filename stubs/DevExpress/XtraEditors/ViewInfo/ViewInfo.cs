// Stand-in for DevExpress.XtraEditors.ViewInfo (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Where the parts of a control are, for painting and hit-testing.</summary>
    public class BaseControlViewInfo
    {
        public Rectangle Bounds { get; set; }

        public virtual void CalcViewInfo(Graphics g)
        {
        }
    }

    public class BaseEditViewInfo : BaseControlViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        internal RepositoryItem Item { get; private set; }
        public BaseEdit OwnerEdit { get; set; }
    }

    /// <summary>The bounds of a button editor's buttons: taken from the editor, or laid out at the right of Bounds.</summary>
    public class ButtonEditViewInfo : BaseEditViewInfo
    {
        private static readonly EditorButtonPainter _painter = new EditorButtonPainter();

        public ButtonEditViewInfo(RepositoryItemButtonEdit item) : base(item)
        {
            RightButtons = new EditorButtonObjectCollection();
        }

        internal new RepositoryItemButtonEdit Item
        {
            get { return (RepositoryItemButtonEdit)base.Item; }
        }

        public EditorButtonObjectCollection RightButtons { get; private set; }

        public override void CalcViewInfo(Graphics g)
        {
            RightButtons.Clear();
            int right = Bounds.Right;
            for (int i = Item.Buttons.Count - 1; i >= 0; i--)
            {
                EditorButton button = Item.Buttons[i];
                if (!button.Visible)
                {
                    continue;
                }
                // a button with a caption is as wide as it (within the editor)
                int width = button.Width > 0 ? button.Width : string.IsNullOrEmpty(button.Caption) ? 18
                    : Math.Min(Bounds.Width, TextRenderer.MeasureText(button.Caption, AppearanceObject.DefaultFont).Width + 8);
                right -= width;
                RightButtons.Insert(0, new EditorButtonObjectInfoArgs(button, new Rectangle(right, Bounds.Top, width, Bounds.Height)));
            }
        }

        public EditorButtonObjectInfoArgs ButtonInfoByButton(EditorButton button)
        {
            foreach (EditorButtonObjectInfoArgs info in RightButtons)
            {
                if (info.Button == button)
                {
                    return info;
                }
            }
            return null;
        }

        public ObjectPainter GetButtonPainter(EditorButtonObjectInfoArgs info)
        {
            return _painter;
        }
    }

    public class EditorButtonObjectCollection : Collection<EditorButtonObjectInfoArgs>
    {
    }
}
