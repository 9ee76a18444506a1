using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace EvleLin
{
    /// <summary>
    /// Scrolls a view by a row while a drag is held near its top or bottom edge.
    /// </summary>
    public class AutoScrollHelper
    {
        /// <summary>
        /// Height in pixels of the band at the top and bottom of the rows area that starts
        /// scrolling.
        /// </summary>
        private const int EdgeHeight = 20;
        private readonly GridView _view;
        private readonly Timer _timer = new Timer();
        private int _step;

        public AutoScrollHelper(GridView view)
        {
            _view = view;
            _timer.Tick += Timer_Tick;
        }

        public int ScrollTimerInterval
        {
            get { return _timer.Interval; }
            set { _timer.Interval = value; }
        }

        /// <summary>Starts scrolling up or down when the mouse is near an edge of the rows, stops it elsewhere.</summary>
        public void ScrollIfNeeded()
        {
            Point pt = _view.GridControl.PointToClient(Control.MousePosition);
            Rectangle rows = ((GridViewInfo)_view.GetViewInfo()).ViewRects.Client;
            // The step is reset on every call, so moving out of both bands turns the timer off.
            _step = 0;
            if (rows.Contains(pt))
            {
                // A point outside the rows area, such as over the headers or footer, gives no
                // scrolling.
                if (pt.Y < rows.Top + EdgeHeight)
                {
                    _step = -1;
                }
                else if (pt.Y > rows.Bottom - EdgeHeight)
                {
                    _step = 1;
                }
            }
            _timer.Enabled = _step != 0;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Once no mouse button is down the drag is over, so the timer stops itself rather than
            // waiting for another ScrollIfNeeded call.
            if (Control.MouseButtons == MouseButtons.None)
            {
                _timer.Stop();
                return;
            }
            // Scrolls one row per tick; a 50 ms interval scrolls about 20 rows a second.
            _view.TopRowIndex += _step;
        }
    }
}
