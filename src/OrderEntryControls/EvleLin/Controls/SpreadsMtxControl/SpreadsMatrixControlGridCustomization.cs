/*
 * Customises the spreads-matrix grid: the ordinary grid menu hook is left empty, and the control
 * settings menu is the standard one with its best-fit entry removed.
 */
using System.Linq;
using AnalyzerInterface;
using OrderEntryControls;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace EvleLin.Controls.SpreadsMtxControl
{
    public class SpreadsMatrixControlGridCustomization : GridCustomization
    {
        private readonly SpreadsMartixControl _owner;

        public SpreadsMatrixControlGridCustomization(SpreadsMartixControl owner, GridView v, HelpConstants.ActivePanelEnum helpID)
            : base(v, helpID)
        {
            _owner = owner;
        }

        /// <summary>
        /// The empty body means this hook shows no menu for this grid.
        /// </summary>
        protected override void DoShowMenu(GridHitInfo hi)
        {
        }

        public override void ShowControlSettingsMenu(System.Drawing.Point pt, System.Windows.Forms.Control ctl)
        {
            // A new menu is built on each call, so the best-fit removal applies to every showing.
            var menu = new SpreadsMatrixControlSettingsMenu(this);
            menu.CreateItems();
            ((IDXDropDownControl)menu).Show(GlobalMenuManager.MenuManager, ctl, pt);
        }
    }

    public class SpreadsMatrixControlSettingsMenu : ControlSettingsMenu
    {
        public SpreadsMatrixControlSettingsMenu(SpreadsMatrixControlGridCustomization owner) : base(owner) {}

        public override void CreateItems()
        {
            base.CreateItems();

            // Finds the entry tagged with BestFitTag and removes it; if there is none, the menu is
            // left as built.
            var bestFitMenu = Items.FirstOrDefault(i => (string)i.Tag == BestFitTag);
            if (bestFitMenu != null) Items.Remove(bestFitMenu);
        }
    }
}
