/*
 * Grid customization for the position list that keeps its owning control and gives DoShowMenu an
 * empty body, so calling that method on this class shows nothing.
 */
using DevExpress.XtraGrid.Views.Grid;
using AnalyzerInterface;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


namespace EvleLin
{
    public class PositionListGridCustomization : GridCustomization
    {
        private PositionListControl _control;

        public PositionListGridCustomization(GridView v, HelpConstants.ActivePanelEnum helpID, PositionListControl owner)
            : base(v, helpID)
        {
            _control = owner;
        }
        protected override void DoShowMenu(GridHitInfo hi)
        {

        }
    }
}
