/*
 * Fills the action menu of a spread matrix grid customization with four items: format columns,
 * copy all rows, export to Excel and help. Every item calls the owner's OnItemClick, which tells
 * them apart by the tag constant passed with each entry.
 */
using EvleLin;
using System.Drawing;
using EvleLin.Properties;

namespace EvleLin.Controls.SpreadsMtxControl
{
    public class SpreadsMatrixControlControlActionMenu : ControlActionMenu
    {
        internal const string TitleRowPropertiesTag = "Title Row Properties";

        public SpreadsMatrixControlControlActionMenu(SpreadsMatrixControlGridCustomization owner)
            : base(owner)
        {
        }

        public override void CreateItems()
        {
            // Clearing first lets CreateItems run repeatedly without the four entries piling up as
            // duplicates.
            Items.Clear();

            // Only the format-columns and help entries get an icon; the copy and export entries
            // pass null for the image.
            Items.Add(CreateMenuItem(Resources.FormatColumns, _owner.OnItemClick, ColorHelper.MakeTransparentByTopLeft(Resources.Columns), FormatColumnsTag, true));
            Items.Add(CreateMenuItem(Resources.CopyAllRows, _owner.OnItemClick, null, CopyAllRows, true,false));
            Items.Add(CreateMenuItem(Resources.ExportToExcel, _owner.OnItemClick, null, ExportToExcel, true, false));
            Image imgHelp = ColorHelper.MakeTransparentByTopLeft(Resources.Help);
            Items.Add(CreateMenuItem(Resources.HELPF1, _owner.OnItemClick, imgHelp, HelpTag, true, false));
        }
    }
}
