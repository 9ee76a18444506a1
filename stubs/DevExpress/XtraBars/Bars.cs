// Stand-in for DevExpress.XtraBars (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    /// <summary>A menu command with a caption and a tag; raises ItemClick.</summary>
    public class BarItem : Component
    {
        public event ItemClickEventHandler ItemClick;

        public string Caption { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// A click raises only this item's ItemClick; DevExpress also raises the ItemClick event of
        /// the BarManager that owns the item, and this stub has no such manager.
        /// </summary>
        internal void OnClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>A list of bar items shown as a ContextMenuStrip.</summary>
    public class PopupMenu : Component
    {
        private readonly List<BarItem> _items = new List<BarItem>();

        public DefaultBoolean DrawMenuSideStrip { get; set; }

        public void AddItem(BarItem item)
        {
            _items.Add(item);
        }

        public void ClearLinks()
        {
            _items.Clear();
        }

        public void ShowPopup(Point screenPosition)
        {
            var strip = new ContextMenuStrip { ShowImageMargin = DrawMenuSideStrip != DefaultBoolean.False };
            foreach (BarItem item in _items)
            {
                BarItem clicked = item;
                strip.Items.Add(item.Caption, null, (s, e) => clicked.OnClick());
            }
            strip.Closed += (s, e) => strip.BeginInvoke((MethodInvoker)strip.Dispose);
            strip.Show(screenPosition);
        }
    }
}
