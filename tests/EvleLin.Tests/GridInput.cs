using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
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

        /// <summary>Clicks the cell of a row handle and column field name with a mouse button.</summary>
        public static void Click(GridView view, int rowHandle, string fieldName, MouseButtons button = MouseButtons.Left)
        {
            DoEvents();
            // the shown cell that the view's own hit test names as that row and column (a master row's detail lies under its cells)
            var cells = from grid in Grids(view.GridControl)
                        where grid.Visible && grid.RowCount > rowHandle
                        from DataGridViewColumn c in grid.Columns
                        let bounds = grid.GetCellDisplayRectangle(c.Index, rowHandle, false)
                        let center = new Point(bounds.X + bounds.Width / 2, bounds.Y + Math.Min(bounds.Height, grid.RowTemplate.Height) / 2)
                        let hit = view.CalcHitInfo(view.GridControl.PointToClient(grid.PointToScreen(center)))
                        where !bounds.IsEmpty && hit.RowHandle == rowHandle && hit.Column != null && hit.Column.FieldName == fieldName
                        select new { grid, center };
            var cell = cells.First();
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                Mouse(cell.grid, name, cell.center, button);
            DoEvents();
        }

        /// <summary>Clicks a column's header (found by the view's own hit test) with a mouse button.</summary>
        public static void ClickHeader(GridView view, GridColumn column, MouseButtons button = MouseButtons.Left)
        {
            DoEvents();
            var header = (from grid in Grids(view.GridControl)
                          where grid.Visible
                          from DataGridViewColumn c in grid.Columns
                          let bounds = grid.GetCellDisplayRectangle(c.Index, -1, false)
                          let center = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2)
                          where !bounds.IsEmpty && view.CalcHitInfo(view.GridControl.PointToClient(grid.PointToScreen(center))).Column == column
                          select new { grid, center }).First();
            Mouse(header.grid, "OnMouseDown", header.center, button);
            Mouse(header.grid, "OnMouseUp", header.center, button);
            DoEvents();
        }

        /// <summary>One mouse event ("OnMouseDown", "OnMouseMove", ...) at a point of a control.</summary>
        public static void Mouse(Control control, string name, Point at, MouseButtons button = MouseButtons.Left)
        {
            typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, at.X, at.Y, 0) });
        }

        /// <summary>A key pressed in the focused control as the message loop hands it: its parents' dialog keys first.</summary>
        public static void Key(Control focused, Keys key)
        {
            const int WM_KEYDOWN = 0x100;
            var m = Message.Create(focused.Handle, WM_KEYDOWN, (IntPtr)key, IntPtr.Zero);
            if (!focused.PreProcessMessage(ref m))
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(focused, new object[] { m });
            DoEvents();
        }

        /// <summary>Clicks the item of a menu found by its captions (a sub-menu's first), as the user does.</summary>
        public static void Choose(DXSubMenuItem menu, params string[] captions)
        {
            DXMenuItem item = captions.Aggregate((DXMenuItem)menu, (m, caption) => ((DXSubMenuItem)m).Items.Single(i => i.Caption == caption));
            if (!item.Enabled)
                throw new InvalidOperationException(item.Caption + " is disabled");
            typeof(DXMenuItem).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, null);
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

        /// <summary>Answers the next modal dialog (a confirm box) once it shows.</summary>
        public static void Answer(DialogResult answer)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null)
                    return;
                timer.Dispose();
                box.DialogResult = answer;
            };
            timer.Start();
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
