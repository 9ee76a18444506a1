using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace EvleLin
{
    /// <summary>
    /// The grid of the spreads matrix.
    /// </summary>
    public class SpreadsMatrixGridControl : GridControl
    {
    }

    /// <summary>
    /// The banded view of the spreads matrix: the calls, strike and puts bands.
    /// </summary>
    public class SpreadsMatrixGridView : BandedGridView
    {
        protected override string ViewName
        {
            get { return "SpreadsMatrixGridView"; }
        }
    }
}
