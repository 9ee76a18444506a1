using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace EvleLin
{
    /// <summary>
    /// Makes a drag cursor showing the dragged row.
    /// </summary>
    public class DragImageHelper
    {
        public DragImageHelper(GridView view)
        {
        }

        /// <summary>A cursor with the picture of the row (null: the row is not shown).</summary>
        public Cursor GetDragCursor(GridView view, int rowHandle, Point pt)
        {
            GridRowInfo info = ((GridViewInfo)view.GetViewInfo()).GetGridRowInfo(rowHandle);
            // No row info means the row is not shown, so no cursor is made.
            if (info == null)
            {
                return null;
            }
            Rectangle row = info.Bounds;
            Control grid = view.GridControl;
            using (var whole = new Bitmap(grid.Width, grid.Height))
            using (var image = new Bitmap(row.Width, row.Height))
            {
                // DrawToBitmap renders the whole control, so the full grid is drawn first and the
                // row is cut out below.
                grid.DrawToBitmap(whole, new Rectangle(Point.Empty, grid.Size));
                using (Graphics g = Graphics.FromImage(image))
                {
                    // Copies only the row's rectangle to the image's top-left corner, so the
                    // cursor holds that row alone.
                    g.DrawImage(whole, 0, 0, row, GraphicsUnit.Pixel);
                }
                return new Cursor(image.GetHicon());
            }
        }
    }
}
