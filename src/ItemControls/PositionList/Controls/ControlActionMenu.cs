/*
 * Popup menu that offers column formatting, best fit, copying all rows, Excel export and help for
 * a grid, with every item sending its click to the owner's OnItemClick. Items are told apart by
 * their Tag, one of the string constants below, not by their caption, which comes from resources.
 * CreateItems clears the list first, so calling it again rebuilds the items instead of duplicating
 * them.
 */
using System;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization.Controls;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using EvleLin.Properties;
using DevExpress.XtraEditors.Repository;
using System.Drawing.Drawing2D;
using DevExpress.Utils.Menu;
using AnalyzerInterface;

namespace EvleLin
{

    public class ControlActionMenu : DevExpress.Utils.Menu.DXPopupMenu
    {
        internal const string FormatColumnsTag = "Format Columns";
        internal const string BestFitTag = "Best Fit (All Columns)";
        internal const string HelpTag = "Help";
        internal const string ExportToExcel = "Export To Excel";
        internal const string CopyAllRows = "Copy All Rows";

        public ControlActionMenu(GridCustomization owner ) 
        {
            _owner = owner;
        }

        protected GridCustomization _owner;

        /// <summary>
        /// Builds one item with its click handler, optional image, tag and enabled state;
        /// beginGroup puts a separator before the item.
        /// </summary>
        protected DevExpress.Utils.Menu.DXMenuItem CreateMenuItem(string caption, EventHandler eh, Image image, object tag, 
            bool enable, bool beginGroup = false)
        {
            DXMenuItem res = new DXMenuItem(caption, eh, image);
            res.Tag = tag;
            res.Enabled = enable;
            res.BeginGroup = beginGroup;
            return res;
        }

        /// <summary>
        /// Virtual, so a derived menu can supply a different set of items.
        /// </summary>
        public virtual void CreateItems()
        {
            Items.Clear();

            Items.Add(CreateMenuItem(Resources.FormatColumns, _owner.OnItemClick, ColorHelper.MakeTransparentByTopLeft(Resources.Columns), FormatColumnsTag, true));
            Items.Add(CreateMenuItem(Resources.BestFit, _owner.OnItemClick, null, BestFitTag, true));
            Items.Add(CreateMenuItem(Resources.CopyAllRows, _owner.OnItemClick, null, CopyAllRows, true));
            Items.Add(CreateMenuItem(Resources.ExportToExcel, _owner.OnItemClick, null, ExportToExcel, true));
            Image imgHelp = ColorHelper.MakeTransparentByTopLeft(Resources.Help);
            Items.Add(CreateMenuItem(Resources.HELPF1, _owner.OnItemClick, imgHelp, HelpTag,  true));
        }
    }
}
