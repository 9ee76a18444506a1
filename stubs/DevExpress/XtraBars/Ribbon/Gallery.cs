// Stand-in for DevExpress.XtraBars.Ribbon (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon.Gallery;

namespace DevExpress.XtraBars.Ribbon
{
    public enum GallerySizeMode { None, Vertical }

    public enum GalleryItemGroupCaptionAlignment { Left, Center }

    public class RibbonControl : Control
    {
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item)
        {
            Item = item;
        }

        public GalleryItem Item { get; private set; }
    }

    /// <summary>An image with a caption in a gallery; in a SingleRadio gallery checking one unchecks the others.</summary>
    public class GalleryItem
    {
        private bool _checked;

        internal GalleryItemGroup Group { get; set; }

        public string Caption { get; set; }
        public Image Image { get; set; }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                GalleryControlGallery gallery = Group == null ? null : Group.Gallery;
                if (gallery != null)
                {
                    gallery.OnItemChecked(this);
                }
            }
        }
    }

    public class GalleryItemCollection : Collection<GalleryItem>
    {
        private readonly GalleryItemGroup _group;

        internal GalleryItemCollection(GalleryItemGroup group)
        {
            _group = group;
        }

        public void AddRange(GalleryItem[] items)
        {
            foreach (GalleryItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, GalleryItem item)
        {
            item.Group = _group;
            base.InsertItem(index, item);
        }
    }

    public class GalleryItemGroup
    {
        public GalleryItemGroup()
        {
            Items = new GalleryItemCollection(this);
        }

        internal GalleryControlGallery Gallery { get; set; }

        public string Caption { get; set; }
        public GalleryItemGroupCaptionAlignment CaptionAlignment { get; set; }
        public GalleryItemCollection Items { get; private set; }
    }

    public class GalleryItemGroupCollection : Collection<GalleryItemGroup>
    {
        private readonly GalleryControlGallery _gallery;

        internal GalleryItemGroupCollection(GalleryControlGallery gallery)
        {
            _gallery = gallery;
        }

        public void AddRange(GalleryItemGroup[] groups)
        {
            foreach (GalleryItemGroup group in groups)
            {
                Add(group);
            }
        }

        protected override void InsertItem(int index, GalleryItemGroup group)
        {
            group.Gallery = _gallery;
            base.InsertItem(index, group);
        }
    }

    /// <summary>The groups and items of a GalleryControl; raises ItemClick.</summary>
    public class GalleryControlGallery
    {
        private readonly GalleryControl _control;

        internal GalleryControlGallery(GalleryControl control)
        {
            _control = control;
            Groups = new GalleryItemGroupCollection(this);
            ColumnCount = 1;
        }

        public event GalleryItemClickEventHandler ItemClick;

        public GalleryItemGroupCollection Groups { get; private set; }
        public GallerySizeMode AutoSize { get; set; }
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public bool FixedImageSize { get; set; }
        public ItemCheckMode ItemCheckMode { get; set; }
        public bool ShowItemText { get; set; }
        /// <summary>
        /// AutoSize, RowCount, FixedImageSize and ShowScrollBar are only stored and never read
        /// here: items are laid out by ColumnCount alone, and no scroll bar is drawn, whereas the
        /// DevExpress gallery honors these settings and scrolls.
        /// </summary>
        public ShowScrollBar ShowScrollBar { get; set; }

        internal void OnItemChecked(GalleryItem item)
        {
            if (item.Checked && ItemCheckMode == ItemCheckMode.SingleRadio)
            {
                foreach (GalleryItemGroup group in Groups)
                {
                    foreach (GalleryItem other in group.Items)
                    {
                        if (other != item && other.Checked)
                        {
                            other.Checked = false;
                        }
                    }
                }
            }
            _control.Invalidate();
        }

        internal void OnItemClick(GalleryItem item)
        {
            if (ItemCheckMode == ItemCheckMode.SingleRadio)
            {
                item.Checked = true;
            }
            ItemClick?.Invoke(this, new GalleryItemClickEventArgs(item));
        }
    }

    /// <summary>Draws the gallery's groups: a caption, then the items in ColumnCount columns; a click raises ItemClick.</summary>
    public class GalleryControl : Control, ISupportInitialize
    {
        public GalleryControl()
        {
            Gallery = new GalleryControlGallery(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public GalleryControlGallery Gallery { get; private set; }
        public int DesignGalleryGroupIndex { get; set; }
        public int DesignGalleryItemIndex { get; set; }

        /// <summary>Calls the action for each item with where it is drawn.</summary>
        private void ForEachItem(Action<GalleryItemGroup, Rectangle, GalleryItem, Rectangle> action)
        {
            int y = 0;
            int columns = Math.Max(1, Gallery.ColumnCount);
            int cellWidth = ClientSize.Width / columns;
            foreach (GalleryItemGroup group in Gallery.Groups)
            {
                var caption = new Rectangle(0, y, ClientSize.Width, Font.Height + 6);
                action(group, caption, null, Rectangle.Empty);
                y = caption.Bottom;
                int cellHeight = 0;
                foreach (GalleryItem item in group.Items)
                {
                    cellHeight = Math.Max(cellHeight, (item.Image == null ? 0 : item.Image.Height) + Font.Height + 12);
                }
                for (int i = 0; i < group.Items.Count; i++)
                {
                    var cell = new Rectangle(i % columns * cellWidth, y + i / columns * cellHeight, cellWidth, cellHeight);
                    action(group, caption, group.Items[i], cell);
                }
                y += (group.Items.Count + columns - 1) / columns * cellHeight;
            }
        }

        /// <summary>
        /// Only checked items are highlighted. There is no hover state here, while the DevExpress
        /// gallery highlights the item under the mouse.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            ForEachItem((group, caption, item, cell) =>
            {
                if (item == null)
                {
                    e.Graphics.FillRectangle(SystemBrushes.ControlLight, caption);
                    TextRenderer.DrawText(e.Graphics, group.Caption, Font, caption, ForeColor,
                        group.CaptionAlignment == GalleryItemGroupCaptionAlignment.Center ? TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter : TextFormatFlags.VerticalCenter);
                    return;
                }
                cell.Inflate(-3, -3);
                if (item.Checked)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, cell);
                }
                if (item.Image != null)
                {
                    e.Graphics.DrawImage(item.Image, cell.X + (cell.Width - item.Image.Width) / 2, cell.Y + 3, item.Image.Width, item.Image.Height);
                }
                if (Gallery.ShowItemText)
                {
                    TextRenderer.DrawText(e.Graphics, item.Caption, Font, Rectangle.FromLTRB(cell.Left, cell.Bottom - Font.Height - 4, cell.Right, cell.Bottom),
                        item.Checked ? SystemColors.HighlightText : ForeColor, TextFormatFlags.HorizontalCenter);
                }
            });
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            GalleryItem clicked = null;
            ForEachItem((group, caption, item, cell) =>
            {
                if (item != null && cell.Contains(e.Location))
                {
                    clicked = item;
                }
            });
            if (clicked != null)
            {
                Gallery.OnItemClick(clicked);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The inner part of a GalleryControl in the designer; the GalleryControl draws itself.</summary>
    public class GalleryControlClient : Control
    {
        private GalleryControl _galleryControl;

        public GalleryControl GalleryControl
        {
            get { return _galleryControl; }
            // Setting the gallery hides this client, whereas in DevExpress the client is the
            // visible area that shows the gallery's items. Here the GalleryControl paints them
            // itself.
            set
            {
                _galleryControl = value;
                Visible = false;
            }
        }
    }
}
