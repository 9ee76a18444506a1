/*
 * Builds a DevExpress popup menu from objects whose text is a separator-delimited path, and raises
 * MenuItemClick with the original object when a leaf is chosen. Each object's text is split into a
 * chain of nodes, the chains are merged under an unnamed root, and the tree is turned recursively
 * into submenus and leaf items. Images are looked up by the English resource text matching each
 * display name. CreateMenu must run before ShowPopup, which also needs the control given to the
 * constructor.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;

using DevExpress.Utils.Menu;
using EvleLin.Utils;
using OrderEntryControls;
using EvleLin.Properties;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;

using AnalyzerInterface;

namespace EvleLin
{
    /// <summary>
    /// utilities to build popup menu supporting our menu naming convention:
    /// for sub menus => ez ; sub menu 1 ; sub menu 2 ; Tag1
    /// for plain menu item : 
    /// menu item
    /// </summary>
    public class TreePopupMenu
    {
        /// <summary>
        /// Must be set before CreateMenu. Spaces around the separator are not trimmed, so "ez ;
        /// sub" yields the name "ez " with a trailing space.
        /// </summary>
        char sepchar = ';'; 
        public char Separator
        {
            get { return sepchar; }
            set { sepchar = value; }
        }
        private DXPopupMenu popupMenu;
        public DXPopupMenu Menu
        {
            get { return popupMenu; }
        }
        private ImageCollection images;
        public ImageCollection Images
        {
            get { return images; }
            set { images = value; }
        }
        
        public TreePopupMenu(DevExpress.XtraEditors.BaseEdit control)
        {
            _control = control;
        }

        /// <summary>
        /// Each call replaces the menu held by Menu and used by ShowPopup; top-level entries are
        /// the root's children.
        /// </summary>
        public DXPopupMenu CreateMenu(object[] links)
        {
            popupMenu = new DXPopupMenu();
            var root = BuildTree(links);
            
            foreach (var child in root.AsEnumerable())
            {
                var item = CreateItem(child);
                popupMenu.Items.Add(item);
            }
            return popupMenu;
        }

        /// <summary>
        /// Without a prior CreateMenu or a control from the constructor, a plain Exception is
        /// thrown.
        /// </summary>
        public void ShowPopup(Point pt)
        {
            if (popupMenu == null)
            {
                throw new Exception("Menu was not created");
            }
            if (_control == null)
            {
                throw new Exception("Showing Menu must be assiciated with control");
            }
            ((IDXDropDownControl)popupMenu).Show(GlobalMenuManager.MenuManager, _control, pt);
        }

        /// <summary>
        /// Equality and hash use Name alone, so two nodes with the same text compare equal whatever
        /// their tag.
        /// </summary>
        private class MenuItemInfo
        {
            string name;
            object tag;
            public string Name {get {return name;}}
            public object Tag {get { return tag; }}

            public MenuItemInfo(string name, object tag)
            {
                this.name = name;
                this.tag = tag;
            }

            public override bool Equals(object obj)
            {
                var mi = obj as MenuItemInfo;
                if (mi == null)
                {
                    return false;
                }

                return mi.Name.Equals(this.Name);
            }

            public override int GetHashCode()
            {
                return this.Name.GetHashCode();
            }
        }

        /// <summary>
        /// Each link becomes a chain of nodes merged under an unnamed root with a null tag.
        /// </summary>
        private TreeNode<MenuItemInfo> BuildTree(object[] links)
        {
            TreeNode<MenuItemInfo> root = new TreeNode<MenuItemInfo>(new MenuItemInfo("", null));
            foreach(var link in links)
            {
                var subtree = BuildNode(link.ToString(), link);
                root.MergeChild(subtree);
            }
            return root;
        }

        private TreeNode<MenuItemInfo> BuildNode(string link, object tag)
        {
            // Splitting into at most two parts takes the first segment as this node's name and
            // recurses on the rest: "A;B;C" gives A → B → C, each node carrying the same original
            // object as tag. An empty first segment gives null; an empty remainder ends the chain.
            string[] ss = link.Split(new char[]{sepchar}, 2);
            if (ss.Length == 0 || String.IsNullOrEmpty(ss[0])){
                return null;
            }
            TreeNode<MenuItemInfo> item = new TreeNode<MenuItemInfo>(new MenuItemInfo(ss[0], tag));
            if (ss.Length > 1 && !String.IsNullOrEmpty(ss[1]) )
            {
                TreeNode<MenuItemInfo> subItem = BuildNode(ss[1], tag);
                if (subItem != null)
                {
                    item.AddChild(subItem);
                }
            }
            return item;
        }

        /// <summary>
        /// Leaves become clickable items; nodes with children become submenus built recursively,
        /// and only leaves get the click handler.
        /// </summary>
        private DXMenuItem CreateItem(TreeNode<MenuItemInfo> node)
        {
            if (node.ChildrenCount==0)
            {   // leaf
                return CreateMenuItem(node.Data.Name, node.Data.Tag);
            }
            var mi = CreateMenuSubItem(node.Data.Name, node.Data.Tag);
            if (mi != null)
            {
                foreach (var child in node.AsEnumerable())
                {
                    var subItem = CreateItem(child);
                    mi.Items.Add(subItem);
                }
            }
            return mi;
        }

        private DXSubMenuItem CreateMenuSubItem(string text, object tag)
        {
            return new DXSubMenuItem(text)
            {
                Tag = tag,
                Image = GetImage(text)
            };
        }

        private DXMenuItem CreateMenuItem(string text, object tag)
        {
            return new DXMenuItem(text, MenuItemClicked, GetImage(text))
            {
                Tag = tag
            };
        }

        void MenuItemClicked(object sender, EventArgs e)
        {
            var mi = sender as DXMenuItem;
            if (mi == null)
            {
                return;
            }
            // The event passes the item and its tag, which is the original object from the links
            // array.
            if (MenuItemClick != null)
            {
                MenuItemClick(mi, mi.Tag);
            }
        }

        /// <summary>
        /// Returns null when no image collection is set; the lookup key comes from
        /// GetImageKeyFromName.
        /// </summary>
        private Image GetImage(string link)
        {
            if (Images == null)
            {
                return null;
            }
            string key = GetImageKeyFromName(link);
            return Images.Images[key];
        }

        private string GetImageKeyFromName(string link)
        {
            // Reverse lookup: finds the current-culture resource whose text equals the display
            // name and returns the English string for the same key, so images can be keyed by
            // English text in any UI language. Unmatched text is used as the key itself.
            var RM = Resources.ResourceManager;
            var RMcurr = RM.GetResourceSet(CultureInfo.CurrentCulture, true, true);
            var RMen = RM.GetResourceSet(new CultureInfo("en"), true, true);

            foreach (System.Collections.DictionaryEntry o in RMcurr)
            {
                if (o.Value.ToString() == link)
                {
                    return RMen.GetString(o.Key.ToString());
                }
            }
            return link;
        }

        
        public delegate void MenuItemClickEventHandler(object sender, object link);
        public event MenuItemClickEventHandler MenuItemClick;
        BaseEdit _control;

        
        public RibbonControl Ribbon
        {
            get
            {
                return _ribbon;
            }
            set
            {
                _ribbon = value;
            }
        }
        RibbonControl _ribbon;
    }
}
