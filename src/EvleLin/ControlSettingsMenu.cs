/*
 * Builds a popup menu of grid commands whose items all send their clicks to one handler on the
 * owning GridCustomization, which can tell them apart by their Tag strings. The constructor only
 * stores the owner, so CreateItems must be called to fill the menu.
 */
using System;
using System.Drawing;
using DevExpress.Utils.Menu;

namespace EvleLin
{
    public class ControlSettingsMenu : DXPopupMenu
    {
        /// <summary>
        /// These strings are the items' Tag values; most captions come from resources, so the tags
        /// stay fixed whatever text is shown.
        /// </summary>
        public const string FormatColumnsTag = "Format Columns";
        public const string BestFitTag = "Best Fit (All Columns)";
        public const string HelpTag = "Help";
        public const string ExportToExcel = "Export To Excel";
        public const string CopyAllRows = "Copy All Rows";
        public const string CollapseAllTag = "Collapse All";

        protected GridCustomization _owner;

        public ControlSettingsMenu(GridCustomization owner)
        {
            _owner = owner;
        }

        protected DXMenuItem CreateMenuItem(string caption, EventHandler eh, Image image, object tag, bool enable, bool beginGroup = false)
        {
            var item = new DXMenuItem(caption, eh, image) { Tag = tag, Enabled = enable, BeginGroup = beginGroup };
            return item;
        }

        public virtual void CreateItems()
        {
            // Clearing first lets CreateItems run again without duplicating the six items.
            Items.Clear();
            Items.Add(CreateMenuItem(Properties.Resources.FormatColumns, _owner.OnItemClick, AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Properties.Resources.Columns), FormatColumnsTag, true));
            Items.Add(CreateMenuItem(Properties.Resources.BestFit, _owner.OnItemClick, null, BestFitTag, true));
            // This item uses its tag constant as its caption, so its text is not taken from
            // resources.
            Items.Add(CreateMenuItem(CollapseAllTag, _owner.OnItemClick, null, CollapseAllTag, true));
            Items.Add(CreateMenuItem(Properties.Resources.CopyAllRows, _owner.OnItemClick, null, CopyAllRows, true));
            Items.Add(CreateMenuItem(Properties.Resources.ExportToExcel, _owner.OnItemClick, null, ExportToExcel, true));
            var image = AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Properties.Resources.Help);
            Items.Add(CreateMenuItem(Properties.Resources.HELPF1, _owner.OnItemClick, image, HelpTag, true));
        }
    }
}
