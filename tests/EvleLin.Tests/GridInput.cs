using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

// one test at a time: Mono's WinForms deadlocks when two threads make controls at once
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvleLin.Tests
{
    /// <summary>
    /// The user's mouse on a grid, as the tests' input: finds the cell of a row and column on screen and sends it the
    /// mouse events a click or a drag gives, so the control under test reacts through its own view events; clicks
    /// the items of the context menu it shows.
    /// </summary>
    internal static class GridInput
    {
        /// <summary>
        /// Set by the ThreadException handler and read by DoEvents.
        /// </summary>
        private static Exception _thrown;

        static GridInput()
        {
            // an exception in a window's message handling fails the test instead of closing every form
            Application.ThreadException += (sender, e) => _thrown = e.Exception;
        }

        /// <summary>Lets the windows handle their messages; rethrows what their handlers threw.</summary>
        public static void DoEvents()
        {
            // Cleared first, so an exception from an earlier pump is not thrown a second time.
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
            // Lets the form create its handles and lay out before the tests hit-test its cells.
            DoEvents();
            return form;
        }

        /// <summary>Clicks the cell of a row handle and column field name with a mouse button.</summary>
        public static void Click(GridView view, int rowHandle, string fieldName, MouseButtons button = MouseButtons.Left)
        {
            DoEvents();
            var cell = Cell(view, rowHandle, fieldName);
            // Sent in the order a real click gives them.
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                Mouse(cell.Grid, name, cell.Center, button);
            DoEvents();
        }

        /// <summary>
        /// The shown cell that the view's own hit test names as that row and column, aimed at the row's top part (a
        /// master row's detail lies under its cells).
        /// </summary>
        private static (DataGridView Grid, Point Center) Cell(GridView view, int rowHandle, string fieldName)
        {
            // The point is aimed at half the template row height, so a tall master row is hit in
            // its cells rather than in its detail. The view's hit test must agree on both the row
            // and the column.
            var cells = from grid in Grids(view.GridControl)
                        where grid.Visible
                        from row in Enumerable.Range(0, grid.RowCount)
                        from DataGridViewColumn c in grid.Columns
                        let bounds = grid.GetCellDisplayRectangle(c.Index, row, false)
                        let center = new Point(bounds.X + bounds.Width / 2, bounds.Y + Math.Min(bounds.Height, grid.RowTemplate.Height) / 2)
                        let hit = view.CalcHitInfo(view.GridControl.PointToClient(grid.PointToScreen(center)))
                        where !bounds.IsEmpty && hit.RowHandle == rowHandle && hit.Column != null && hit.Column.FieldName == fieldName
                        select (grid, center);
            // Throws InvalidOperationException when no shown cell matches.
            return cells.First();
        }

        /// <summary>
        /// Drags one cell onto another with the left button: pressed on the first, moved onto the second, released
        /// there. The drag runs the window system's own loop until the release, so the pointer is put on the target
        /// and the moves and the release are posted to it from another thread while that loop runs.
        /// </summary>
        public static void Drag(GridView view, int fromRow, string fromField, int toRow, string toField)
        {
            DoEvents();
            var from = Cell(view, fromRow, fromField);
            var to = Cell(view, toRow, toField);
            Point target = to.Grid.PointToScreen(to.Center);
            IntPtr window = to.Grid.Handle;
            // The pointer is put on the target before the press, because the drag loop reads the
            // real pointer position.
            Cursor.Position = target;
            Mouse(from.Grid, "OnMouseDown", from.Center);
            var pointer = new System.Threading.Thread(() =>
            {
                // 0x200 is WM_MOUSEMOVE and 0x202 is WM_LBUTTONUP. The first move is 5 pixels off
                // the target so the second one is a real change of position.
                foreach (var step in new[] { (0x200, 5), (0x200, 0), (0x202, 0) }) // moves, then the release
                {
                    // Gives the drag loop time to start and to take each message before the next
                    // one.
                    System.Threading.Thread.Sleep(200);
                    // Y goes in the high 16 bits and X in the low 16 bits; for example, x = 300
                    // and y = 200 give 0x00C8012C.
                    var position = (IntPtr)((target.Y << 16) | (target.X + step.Item2));
                    AnalyzerInterface.Utils.NativeInterops.PostMessage(window, step.Item1, IntPtr.Zero, position);
                }
            });
            pointer.Start();
            // This move starts the drag, which blocks in the drag loop until the posted release,
            // so the thread must already be running.
            Mouse(from.Grid, "OnMouseMove", to.Center);
            pointer.Join();
            // the drop reaches the target after the drag loop
            for (int i = 0; i < 10; i++)
            {
                System.Threading.Thread.Sleep(20);
                DoEvents();
            }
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
            // The name must be a protected method of Control that takes MouseEventArgs; otherwise
            // GetMethod gives null and the call throws. A click count of 1 and a wheel delta of 0
            // are used.
            typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, at.X, at.Y, 0) });
        }

        /// <summary>A key pressed in the focused control as the message loop hands it: its parents' dialog keys first.</summary>
        public static void Key(Control focused, Keys key)
        {
            const int WM_KEYDOWN = 0x100;
            var m = Message.Create(focused.Handle, WM_KEYDOWN, (IntPtr)key, IntPtr.Zero);
            // PreProcessMessage returns true when a parent took the key as a dialog key; only
            // otherwise does the control's own WndProc get it.
            if (!focused.PreProcessMessage(ref m))
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(focused, new object[] { m });
            DoEvents();
        }

        /// <summary>The item at a path of captions (sub-menus first) in the context menu on screen.</summary>
        public static ToolStripMenuItem MenuItem(params string[] path)
        {
            // Mono keeps every ToolStrip in ToolStripManager's list
            var strips = (IEnumerable<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // OfType skips references whose targets are gone. The last visible menu is taken as
            // the one opened most recently.
            var menu = strips.Select(s => s.Target).OfType<ContextMenuStrip>().Last(m => m.Visible);
            ToolStripMenuItem item = null;
            foreach (string caption in path)
                item = (item == null ? menu.Items : item.DropDownItems).OfType<ToolStripMenuItem>().Single(i => i.Text == caption);
            return item;
        }

        /// <summary>Clicks the item at a path of captions in the context menu on screen, as the user does; the menu then closes.</summary>
        public static void Choose(params string[] path)
        {
            ToolStripMenuItem item = MenuItem(path);
            if (!item.Enabled)
                throw new InvalidOperationException(item.Text + " is disabled");
            ToolStrip menu = item.Owner;
            // Climbs from a sub-menu through each owner item up to the root menu.
            while (menu is ToolStripDropDown && ((ToolStripDropDown)menu).OwnerItem != null)
                menu = ((ToolStripDropDown)menu).OwnerItem.Owner;
            item.PerformClick();
            ((ContextMenuStrip)menu).Close();
            DoEvents();
        }

        /// <summary>Answers the next modal dialog (a confirm box) once it shows.</summary>
        public static void Answer(DialogResult answer)
        {
            // Must be called before the dialog opens, since showing it blocks. The timer polls
            // until a modal form appears.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null)
                    return;
                // Disposed on the first modal form found, so only one dialog is answered. Setting
                // DialogResult closes a modal form.
                timer.Dispose();
                box.DialogResult = answer;
            };
            timer.Start();
        }

        /// <summary>
        /// Shows a modal dialog while the user acts on it: at each timer tick the current step runs until it returns
        /// true. A message box that opens meanwhile is closed, its text added to messages. Rethrows what a step threw.
        /// </summary>
        public static T RunModal<T>(Func<T> show, List<string> messages, params Func<bool>[] steps)
        {
            // Ticks count every tick with no message box, across all steps: 500 ticks of 20 ms
            // give the whole dialog about 10 seconds, including the time after the last step until
            // it closes.
            int step = 0, ticks = 0;
            Exception thrown = null;
            using (var timer = new Timer { Interval = 20 })
            {
                timer.Tick += (sender, e) =>
                {
                    try
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                        if (box != null)
                        {
                            // Reads the text from a private field of Mono's message box form.
                            messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                            box.Close();
                        }
                        else if (++ticks > 500)
                            throw new TimeoutException("step " + step + " of the dialog never ended");
                        else if (step < steps.Length && steps[step]())
                            step++;
                    }
                    catch (Exception ex)
                    {
                        thrown = ex;
                        timer.Stop();
                        // Closing the modal forms lets show return, so the exception can be
                        // rethrown.
                        Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                    }
                };
                timer.Start();
                // The dialog runs its own message loop, and the timer ticks inside it.
                T result = show();
                if (thrown != null)
                    throw new TargetInvocationException(thrown);
                return result;
            }
        }

        /// <summary>
        /// Depth first, so grids nested in child controls are found too.
        /// </summary>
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
