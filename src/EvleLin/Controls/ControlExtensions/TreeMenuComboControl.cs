using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;

namespace EvleLin.Controls.ControlExtensions
{
    /// <summary>
    /// A combo whose drop-down is a tree menu of links (TreePopupMenu: "menu;sub menu;item" names).
    /// Picking a link makes it the SelectedItem and the EditValue.
    /// </summary>
    public class TreeMenuComboControl : ButtonEdit
    {
        private readonly TreePopupMenu _menu;
        private object[] _links = new object[0];

        public TreeMenuComboControl()
        {
            _menu = new TreePopupMenu(this);
            _menu.MenuItemClick += (sender, link) => SelectLink(link);
            Properties.ButtonClick += (sender, e) => _menu.ShowPopup(new Point(0, Height));
        }

        public ImageCollection Images
        {
            get { return _menu.Images; }
            set { _menu.Images = value; }
        }

        public object SelectedItem { get; private set; }

        public DXPopupMenu CreateMenu(object[] links)
        {
            _links = links;
            return _menu.CreateMenu(links);
        }

        /// <summary>
        /// Selects the link of that name.
        /// </summary>
        public void SelectItem(string name)
        {
            object link = _links.FirstOrDefault(l => l.ToString() == name);
            if (link != null)
            {
                SelectLink(link);
            }
        }

        private void SelectLink(object link)
        {
            SelectedItem = link;
            EditValue = link;
        }
    }
}
