using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

// one test at a time: Mono's WinForms deadlocks when two threads make controls at once
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvleLin.Tests
{
    /// <summary>
    /// The user's mouse on a grid, as the tests' input: finds the cell of a row and column on screen and sends it the
    /// mouse events a click gives, so the control under test reacts through its own view events.
    /// </summary>
    internal static class GridInput
    {
        private static Exception _thrown;

        static GridInput()
        {
            // an exception in a window's message handling fails the test instead of closing every form
            Application.ThreadException += (sender, e) => _thrown = e.Exception;
        }

        /// <summary>Lets the windows handle their messages; rethrows what their handlers threw.</summary>
        public static void DoEvents()
        {
            _thrown = null;
            Application.DoEvents();
            if (_thrown != null)
                throw new TargetInvocationException(_thrown);
        }

        /// <summary>Shows a control in a form large enough for its rows, as the host does.</summary>
        public static Form Show(Control control, int width = 1000, int height = 700)
        {
            var form = new Form { Width = width, Height = height };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            DoEvents();
            return form;
        }

        /// <summary>Clicks the cell of a row handle and column field name with a mouse button (row handle -1: the column's header).</summary>
        public static void Click(GridView view, int rowHandle, string fieldName, MouseButtons button = MouseButtons.Left)
        {
            DoEvents();
            // the shown cell that the view's own hit test names as that row and column
            var cells = from grid in Grids(view.GridControl)
                        where grid.Visible && grid.RowCount > rowHandle
                        from DataGridViewColumn c in grid.Columns
                        let bounds = grid.GetCellDisplayRectangle(c.Index, rowHandle, false)
                        let center = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2)
                        let hit = view.CalcHitInfo(view.GridControl.PointToClient(grid.PointToScreen(center)))
                        where !bounds.IsEmpty && (rowHandle < 0 ? hit.InColumn : hit.RowHandle == rowHandle)
                            && hit.Column != null && hit.Column.FieldName == fieldName
                        select new { grid, center };
            var cell = cells.First();
            var e = new MouseEventArgs(button, 1, cell.center.X, cell.center.Y, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(cell.grid, new object[] { e });
            }
            DoEvents();
        }

        /// <summary>The context menu shown (Mono keeps the tool strips it made in ToolStripManager.toolstrips).</summary>
        public static ContextMenuStrip ShownMenu()
        {
            var strips = (List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return strips.Select(s => s.Target).OfType<ContextMenuStrip>().Last(s => s.Visible);
        }

        /// <summary>Clicks the item of the shown context menu with that caption; the menu closes.</summary>
        public static void ClickMenuItem(string caption)
        {
            ContextMenuStrip menu = ShownMenu();
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == caption).PerformClick();
            menu.Close();
            DoEvents();
        }

        private static IEnumerable<DataGridView> Grids(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is DataGridView grid)
                    yield return grid;
                foreach (DataGridView inner in Grids(child))
                    yield return inner;
            }
        }
    }
}
