// Stand-in for DevExpress.Utils.Menu (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>Who shows menus for the application; the stand-in menus show themselves.</summary>
    public interface IDXMenuManager
    {
    }

    public interface IDXDropDownControl
    {
        void Show(IDXMenuManager manager, Control control, Point pos);
    }

    /// <summary>A menu command: caption, image and tag; raises Click with itself as sender.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() : this("")
        {
        }

        public DXMenuItem(string caption) : this(caption, null)
        {
        }

        public DXMenuItem(string caption, EventHandler click) : this(caption, click, null)
        {
        }

        public DXMenuItem(string caption, EventHandler click, Image image)
        {
            Caption = caption;
            Image = image;
            Enabled = true;
            if (click != null)
            {
                Click += click;
            }
        }

        public event EventHandler Click;

        public string Caption { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; }
        public bool BeginGroup { get; set; }

        protected internal virtual void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal virtual ToolStripItem CreateToolStripItem()
        {
            return new ToolStripMenuItem(Caption, Image, (s, e) => OnClick()) { Enabled = Enabled };
        }

        /// <summary>Adds the items to a WinForms menu, with a separator before each group.</summary>
        internal static void FillToolStrip(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem item in items)
            {
                if (item.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                target.Add(item.CreateToolStripItem());
            }
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler click)
            : base(caption, click, image)
        {
            Checked = check;
        }

        public bool Checked { get; set; }

        protected internal override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = (ToolStripMenuItem)base.CreateToolStripItem();
            item.Checked = Checked;
            return item;
        }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() : this("")
        {
        }

        public DXSubMenuItem(string caption) : base(caption)
        {
            Items = new DXMenuItemCollection();
        }

        public DXMenuItemCollection Items { get; private set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled };
            FillToolStrip(item.DropDownItems, Items);
            return item;
        }
    }

    /// <summary>A menu shown as a ContextMenuStrip.</summary>
    public class DXPopupMenu : DXSubMenuItem, IDXDropDownControl
    {
        /// <summary>
        /// In this stub the manager argument is ignored and the menu always shows as a plain
        /// ContextMenuStrip, whereas DevExpress hands the menu to a non-null manager to show it.
        /// </summary>
        public void Show(IDXMenuManager manager, Control control, Point pos)
        {
            var strip = new ContextMenuStrip();
            FillToolStrip(strip.Items, Items);
            strip.Closed += (s, e) => control.BeginInvoke((MethodInvoker)strip.Dispose);
            strip.Show(control, pos);
        }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }
}
