/*
 * Grid column manager for position legs; it adds nothing to GridColumnManager and only passes the
 * view and customization to its base.
 */
using DevExpress.XtraGrid.Views.Grid;
using MarketDataEngine;
using AnalyzerInterface;


namespace EvleLin
{
    public class TheoPositionsContolLegColumnManager : GridColumnManager
    {
        public TheoPositionsContolLegColumnManager(GridView view, GridCustomization gc)
            : base(view, gc)
        {
        }
    }

    
}
