// Stand-in for DevExpress.XtraLayout (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using LayoutPadding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom }

    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    /// <summary>
    /// An item of a layout: its Location and Size (designer values, relative to its group's content) and the
    /// caption text drawn left of its control. Text can be data-bound.
    /// </summary>
    public class BaseLayoutItem : Component, ISupportInitialize, IBindableComponent
    {
        private string _text = "";
        private BindingContext _bindingContext;
        private ControlBindingsCollection _dataBindings;

        /// <summary>Where the layout placed the item, in LayoutControl client coordinates.</summary>
        internal Rectangle Bounds;

        internal LayoutControl Owner { get; set; }

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public bool AllowHotTrack { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        /// <summary>
        /// MinSize, SizeConstraintsType and TextAlignMode are stored, but Arrange never reads them,
        /// so a small control shrinks items below MinSize. In DevExpress, a Custom
        /// SizeConstraintsType keeps the item within its MinSize and MaxSize.
        /// </summary>
        public Size MinSize { get; set; }
        public LayoutPadding Padding { get; set; } = new LayoutPadding(2, 2, 2, 2);
        public LayoutPadding Spacing { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? "";
                Owner?.Invalidate();
            }
        }

        public BindingContext BindingContext
        {
            get { return _bindingContext ?? (_bindingContext = new BindingContext()); }
            set { _bindingContext = value; }
        }

        public ControlBindingsCollection DataBindings
        {
            get { return _dataBindings ?? (_dataBindings = new ControlBindingsCollection(this)); }
        }

        public event EventHandler BindingContextChanged;

        /// <summary>Whether the caption is drawn (a SimpleLabelItem's caption is its whole content).</summary>
        internal virtual bool ShowsText
        {
            get { return TextVisible && _text.Length > 0; }
        }

        internal virtual void Arrange(Rectangle bounds, SizeF scale)
        {
            Bounds = bounds;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            BindingContextChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        internal override bool ShowsText
        {
            get { return false; }
        }
    }

    public class SimpleLabelItem : BaseLayoutItem
    {
    }

    /// <summary>An item holding one control, placed right of the item's caption.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public int ImageToTextDistance { get; set; }
        public int TextToControlDistance { get; set; } = 5;

        internal int TextWidth
        {
            // Takes TextSize.Width whatever TextAlignMode is. DevExpress applies TextSize only
            // with CustomSize and otherwise sizes the caption from its text.
            get { return !TextVisible ? 0 : TextSize.Width + TextToControlDistance; }
        }

        internal override void Arrange(Rectangle bounds, SizeF scale)
        {
            base.Arrange(bounds, scale);
            if (Control == null)
            {
                return;
            }
            Rectangle r = Rectangle.FromLTRB(bounds.Left + Padding.Left + TextWidth, bounds.Top + Padding.Top,
                bounds.Right - Padding.Right, bounds.Bottom - Padding.Bottom);
            Control.SetBounds(r.X, r.Y, Math.Max(0, r.Width), Math.Max(0, r.Height));
        }
    }

    /// <summary>A group of items, with a bordered caption unless GroupBordersVisible is false.</summary>
    public class LayoutGroup : BaseLayoutItem
    {
        public LayoutGroup()
        {
            Items = new LayoutGroupItemCollection();
            AppearanceGroup = new AppearanceObject();
            GroupBordersVisible = true;
        }

        public LayoutGroupItemCollection Items { get; private set; }
        public AppearanceObject AppearanceGroup { get; private set; }
        public LayoutPadding CaptionImagePadding { get; set; }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; }

        internal override bool ShowsText
        {
            get { return false; }
        }

        /// <summary>Places the items: the designer layout, stretched to the group's size.</summary>
        internal override void Arrange(Rectangle bounds, SizeF scale)
        {
            base.Arrange(bounds, scale);
            int contentWidth = 0, contentHeight = 0;
            foreach (BaseLayoutItem item in Items)
            {
                contentWidth = Math.Max(contentWidth, item.Location.X + item.Size.Width);
                contentHeight = Math.Max(contentHeight, item.Location.Y + item.Size.Height);
            }
            // the border and caption take what the items leave of the group's designer size
            int side = Math.Max(0, (Size.Width - contentWidth) / 2);
            int top = Math.Max(0, Size.Height - contentHeight - side);
            var content = new Rectangle(bounds.X + (int)(side * scale.Width), bounds.Y + (int)(top * scale.Height),
                bounds.Width - (int)(2 * side * scale.Width), bounds.Height - (int)((top + side) * scale.Height));
            var itemScale = new SizeF(contentWidth == 0 ? 1 : (float)content.Width / contentWidth,
                contentHeight == 0 ? 1 : (float)content.Height / contentHeight);
            foreach (BaseLayoutItem item in Items)
            {
                item.Owner = Owner;
                int left = content.X + (int)Math.Round(item.Location.X * itemScale.Width);
                int right = content.X + (int)Math.Round((item.Location.X + item.Size.Width) * itemScale.Width);
                int y = content.Y + (int)Math.Round(item.Location.Y * itemScale.Height);
                int bottom = content.Y + (int)Math.Round((item.Location.Y + item.Size.Height) * itemScale.Height);
                item.Arrange(Rectangle.FromLTRB(left, y, right, bottom), itemScale);
            }
        }

        internal void Paint(Graphics g, Font font, Color foreColor)
        {
            if (GroupBordersVisible && this != Owner.Root)
            {
                ControlPaint.DrawBorder(g, Bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                if (TextVisible)
                {
                    using (var bold = new Font(font, FontStyle.Bold))
                    {
                        TextRenderer.DrawText(g, Text, bold, new Rectangle(Bounds.X + 4, Bounds.Y + 2, Bounds.Width - 8, font.Height + 4), foreColor,
                            AppearanceGroup.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
                    }
                }
            }
            foreach (BaseLayoutItem item in Items)
            {
                var group = item as LayoutGroup;
                if (group != null)
                {
                    group.Paint(g, font, foreColor);
                }
                else if (item.ShowsText)
                {
                    var itemText = new Rectangle(item.Bounds.X + item.Padding.Left, item.Bounds.Y, item is LayoutControlItem
                        ? Math.Max(item.TextSize.Width, 1) : item.Bounds.Width, item.Bounds.Height);
                    TextRenderer.DrawText(g, item.Text, font, itemText, foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                }
            }
        }
    }

    public class LayoutControlGroup : LayoutGroup
    {
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }
    }

    public class HiddenItemsCollection : LayoutGroupItemCollection
    {
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class OptionsView
    {
        public bool UseDefaultDragAndDropRendering { get; set; }
    }

    /// <summary>
    /// A panel that places the controls of its Root group's items where their layout items say, stretched to
    /// its size, and draws the items' captions and the groups' borders.
    /// </summary>
    public class LayoutControl : ContainerControl, ISupportInitialize, IStyleController
    {
        public LayoutControl()
        {
            HiddenItems = new HiddenItemsCollection();
            OptionsCustomizationForm = new OptionsCustomizationForm();
            OptionsView = new OptionsView();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public LayoutControlGroup Root { get; set; }
        public HiddenItemsCollection HiddenItems { get; private set; }
        /// <summary>
        /// Stored only. In DevExpress, this turns the right-click customization menu on or off.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }
        public OptionsView OptionsView { get; private set; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (Root == null || Root.Size.Width == 0 || Root.Size.Height == 0)
            {
                return;
            }
            Root.Owner = this;
            Root.Arrange(ClientRectangle, new SizeF((float)ClientSize.Width / Root.Size.Width, (float)ClientSize.Height / Root.Size.Height));
            foreach (BaseLayoutItem item in HiddenItems)
            {
                var controlItem = item as LayoutControlItem;
                if (controlItem != null && controlItem.Control != null)
                {
                    controlItem.Control.Visible = false;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Root != null && Root.Owner == this)
            {
                Root.Paint(e.Graphics, Font, ForeColor);
            }
        }

        public override void Refresh()
        {
            PerformLayout();
            base.Refresh();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            PerformLayout();
        }
    }
}
