using System.Data;
using DevExpress.XtraGrid.Columns;
using EvleLin.Utils;

namespace EvleLin.Controls.PositionsControl.SpreadClickHandling
{
    /// <summary>
    /// Selection of the positions grid: spread and leg check boxes kept in step, plus the check mark in the selection column header.
    /// </summary>
    public class PositionGridSelectionHandler : MasterDetailSelectionHandler
    {
        public GridCheckMarkHeader ChkHeader { get; private set; }

        public PositionGridSelectionHandler(GridColumn selColumn, DataColumn chkParent, DataColumn chkChild, DataRelation relation)
            : base(chkParent, chkChild, relation)
        {
            ChkHeader = new GridCheckMarkHeader(selColumn, chkParent);
        }
    }
}
