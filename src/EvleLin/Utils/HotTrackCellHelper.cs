/*
 * Highlights the cell, whole row, or chosen bands of one row that the caller marks as tracked, by
 * changing the back colour in the view's RowCellStyle event. TrackCell, TrackRow and Reset store
 * the target and refresh both the old and new targets, so the style handler runs again for them.
 * Moving the mouse out of the view calls Reset. IsCellTracked repeats the style handler's matching
 * rules and has to stay in step with it.
 */
using System.Drawing;
using AnalyzerInterface;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;


namespace EvleLin.Utils
{

    public class HotTrackCellHelper
    {
        private GridColumn _column;
        private GridView _view;
        private int _rowHandle = -1;

        private GridBand[] _bands;
        private Color? _clr;

        public HotTrackCellHelper(GridView view)
        {
            _view = view;
            view.RowCellStyle += new RowCellStyleEventHandler(view_RowCellStyle);
            view.MouseLeave += new System.EventHandler(view_MouseLeave);
        }

        public void Reset()
        {

            // A cell highlight needs only its own refresh; band or whole-row highlights refresh
            // the row.
            if (_rowHandle >= 0)
            {
                if (_column != null && _bands == null)
                {
                    _view.RefreshRowCell(_rowHandle, _column);
                }
                else
                {
                    _view.RefreshRow(_rowHandle);
                }
            }
            _rowHandle = -1;
            _column = null;
            _bands = null;
        }

        public void TrackCell(int RowHandle, GridColumn col)
        {
            // Tracking the same cell again does nothing and avoids needless repaints.
            if (_rowHandle == RowHandle && _column == col)
                return;

            if (_rowHandle >= 0 && _column != null)
                _view.RefreshRowCell(_rowHandle, _column);

            _rowHandle = RowHandle;
            _column = col;
            // Bands are cleared here, so a null column leaves both null, which the style handler
            // treats as whole-row tracking.
            _bands = null;

            if (_rowHandle >= 0 && _column != null)
                _view.RefreshRowCell(_rowHandle, _column);
        }

        public void TrackRow(int RowHandle, GridBand[] bands = null, Color? clr = null)
        {
            // Refreshing the old row also clears any cell highlight left in it.
            if (_rowHandle >= 0)
                _view.RefreshRow(_rowHandle);

            _rowHandle = RowHandle;
            _bands = bands;
            _column = null;
            _clr = clr;

            if (_rowHandle >= 0)
                _view.RefreshRow(_rowHandle);
        }

        private void view_MouseLeave(object sender, System.EventArgs e)
        {
            this.Reset();
        }

        private void view_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // A negative row handle means nothing is tracked.
            if (_rowHandle < 0 || e.RowHandle != _rowHandle)
                return;

            if (_column != null && e.Column == _column)
            {
                // Bright backgrounds (brightness above 0.5) get a shade of 0.15 and darker ones
                // 0.2. Band highlights use 0.2 and 0.25 instead, unless a colour was passed to
                // TrackRow.
                e.Appearance.BackColor = ColorHelper.Shade(e.Appearance.BackColor, e.Appearance.BackColor.GetBrightness() > 0.5 ? 0.15f : 0.2f);
            }
            else if (_bands != null && e.Column is BandedGridColumn && System.Array.Exists<GridBand>(_bands, b => (e.Column as BandedGridColumn).OwnerBand == b))
            {
                if (_clr != null)
                    e.Appearance.BackColor = (Color) _clr;
                else
                    e.Appearance.BackColor = ColorHelper.Shade(e.Appearance.BackColor, e.Appearance.BackColor.GetBrightness() > 0.5 ? 0.2f : 0.25f);
            }
            else if (_bands == null && _column == null)
            {
                e.Appearance.BackColor = ColorHelper.Shade(e.Appearance.BackColor, e.Appearance.BackColor.GetBrightness() > 0.5 ? 0.15f : 0.2f);
            }
        }

        public bool IsCellTracked(int RowHandle, GridColumn col)
        {
            if (_rowHandle < 0 || RowHandle != _rowHandle)
                return false;

            if (_column != null && col == _column)
            {
                return true;
            }
            else if (_bands != null && col is BandedGridColumn && System.Array.Exists<GridBand>(_bands, b => (col as BandedGridColumn).OwnerBand == b))
            {
                return true;
            }
            else if (_bands == null && _column == null)
            {
                return true;
            }
            return false;
        }

    }
}
