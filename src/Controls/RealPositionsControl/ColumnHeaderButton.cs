/*
 * A grid column's header is drawn as a button, and a left click inside that button raises
 * ButtonClick. The constructor subscribes to the view's header drawing and mouse-down events.
 * Drawing paints the header without its caption and then the button, inset by one pixel. The mouse
 * handler tests clicks against GetButtonRect, which applies the same inset, so the clickable area
 * matches the painted button.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace EvleLin.Controls.RealPositionsControl
{
    /// <summary>
    /// A button drawn over a column's header; a left click on it raises ButtonClick.
    /// </summary>
    public class ColumnHeaderButton
    {
        private readonly GridColumn _column;
        private readonly EditorButton _button;
        private readonly GridView _view;

        public ColumnHeaderButton(GridColumn column, EditorButton button)
        {
            _column = column;
            _button = button;
            // The cast requires the column to belong to a GridView.
            _view = (GridView)column.View;
            _view.CustomDrawColumnHeader += View_CustomDrawColumnHeader;
            _view.MouseDown += View_MouseDown;
        }

        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>The button's bounds in the grid control (empty while the header is not shown).</summary>
        public Rectangle GetButtonRect()
        {
            GridColumnInfoArgs header = ((GridViewInfo)_view.GetViewInfo()).ColumnsInfo[_column];
            Rectangle bounds = header == null ? Rectangle.Empty : header.Bounds;
            if (!bounds.IsEmpty)
            {
                // The one-pixel inset matches the drawing in View_CustomDrawColumnHeader.
                bounds.Inflate(-1, -1);
            }
            return bounds;
        }

        private void View_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column != _column)
            {
                return;
            }
            // The caption is cleared before the header background is painted, so no text shows
            // under the button.
            e.Info.Caption = "";
            e.Painter.DrawObject(e.Info);
            Rectangle bounds = e.Bounds;
            bounds.Inflate(-1, -1);
            new EditorButtonPainter().DrawObject(new EditorButtonObjectInfoArgs(_button, bounds) { Cache = e.Cache });
            e.Handled = true;
        }

        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            // Right clicks, clicks on a disabled button and clicks outside the button pass through
            // to the grid untouched.
            if (e.Button != MouseButtons.Left || !_button.Enabled || !GetButtonRect().Contains(e.Location))
            {
                return;
            }
            // Marking the event handled keeps the view from also treating the click as an ordinary
            // header click.
            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            if (ButtonClick != null)
            {
                ButtonClick(this, new ButtonPressedEventArgs(_button));
            }
        }
    }
}
