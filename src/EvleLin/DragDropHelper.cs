/*
 * Adds row drag-and-drop to a DevExpress master-detail grid: master rows are spreads (positions)
 * and detail rows are their legs, and each drop becomes edits to the bound DataRows. A left press
 * over a row that CanDragFrom approves is stored. Moving past the system drag size starts
 * DoDragDrop with that GridHitInfo. DragOver finds the target row and picks a DragDropInfo.How
 * mode from the pointer height and the view kinds, and Paint draws the matching marker. DragDrop
 * turns that mode into a move, merge or reparent call, each wrapped in Begin/End events.
 * _DragDropInfo carries state between these handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using System.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using AnalyzerInterface;
using DevExpress.XtraGrid.Views.Base;
using System.Data;

namespace EvleLin
{
    class DragDropHelper
    {
        /// <summary>
        /// Holds the state of one drag gesture, shared by the mouse handlers, the drag events and
        /// Paint. Clear resets it after every drop.
        /// </summary>
        public class DragDropInfo
        {
            public enum How
            {
                /// <summary>
                /// Set when the pointer lies exactly on one of the quarter-height boundaries of the
                /// target row, so no band in grid_DragOver matches.
                /// </summary>
                Nowere,
                BelowLeg,    // Под ногой
                AboveLeg,    // Над ногой
                MergeLegToLeg,    // Слить ногу с ногой
                MoveLegToSpread,  // Перемещение ноги в спред
                AboveSpread,
                BelowSpread,
                MergeSpreads
            }

            /// <summary>
            /// Hit info from the left press that may start a drag. It is non-null only between an
            /// approved MouseDown and the start of DoDragDrop.
            /// </summary>
            public GridHitInfo downHitInfo;
            /// <summary>
            /// int.MinValue means "no target row". grid_Paint draws nothing while it holds that
            /// value.
            /// </summary>
            private int dropTargetRowHandle = int.MinValue;
            public GridView dropTargetView;
            public GridView dropSourceView;
            /// <summary>
            /// Worked out on every DragOver and read again in DragDrop. The drop therefore acts on
            /// the mode of the last DragOver event, not on a fresh calculation.
            /// </summary>
            public How HowToDrop;

            /// <summary>
            /// Every assignment repaints the target view and its parent view. That is how a changed
            /// drop marker appears, and how a stale one is erased when the handle is reset.
            /// </summary>
            public int DropTargetRowHandle
            {
                get { return dropTargetRowHandle; }
                set
                {
                    dropTargetRowHandle = value;
                    if (dropTargetView != null)
                    {
                        dropTargetView.Invalidate();
                        if (dropTargetView.ParentView != null)
                        {
                            dropTargetView.ParentView.Invalidate();
                        }
                    }
                }
            }

            /// <summary>
            /// Assigning through the property, not the field, makes the reset also repaint the last
            /// target view before dropTargetView is set to null.
            /// </summary>
            public void Clear()
            {
                downHitInfo = null;
                dropSourceView = null;
                DropTargetRowHandle = int.MinValue;
                dropTargetView = null;
            }
        }

        // Позволено ли Draging элемента
        public delegate bool CanDragFromEventHandler(GridView view, GridHitInfo hi);

        // Позволено ли перетаскивание элемента в данный таргет
        public delegate bool AllovDropOverEventHandler(DevExpress.XtraGrid.Views.Grid.GridView sourceView, DataRow sourceRow, DataRow targetRow);

        /// <summary>
        /// Raised before a master (position) row is removed from its table by DeletePositionRow.
        /// </summary>
        public delegate void BeginDeletePositionEventHandler(DataRow row);

        public delegate void EndDeletePositionEventHandler();

        public delegate void BeginDeleteLegEventHandler(DataRow row);

        /// <summary>
        /// Receives the parent id of the removed leg, read before the row was deleted.
        /// </summary>
        public delegate void EndDeleteLegEventHandler(int PositionID);

        /// <summary>
        /// Shared by BeginLegMove and EndLegMove: the leg row plus the parent spread ids it came
        /// from and goes to.
        /// </summary>
        public delegate void LegMoveEventHandler(DataRow row, int SpreadIdFrom, int SpreadIdTo);

        /// <summary>
        /// PositionFrom is the row handle of the dragged spread and PositionTo is the requested new
        /// position index.
        /// </summary>
        public delegate void SpreadMoveEventHandler(DataRow row, int PositionFrom, int PositionTo);

        public delegate void BeginSpreadMergeEventHandler(int idFrom, int idTo);

        public delegate void EndSpreadMergeEventHandler(int idTo);

        /// <summary>
        /// If no handler is attached, no row counts as draggable, because both mouse handlers
        /// require a handler that returns true.
        /// </summary>
        public event CanDragFromEventHandler CanDragFrom;
        public event BeginDeletePositionEventHandler BeginDeletePosition;
        public event EndDeletePositionEventHandler EndDeletePosition;
        public event BeginDeleteLegEventHandler BeginDeleteLeg;
        public event EndDeleteLegEventHandler EndDeleteLeg;
        /// <summary>
        /// Optional veto asked on every DragOver. If it returns false, the effect stays None and no
        /// marker is shown.
        /// </summary>
        public event AllovDropOverEventHandler CanDropOver;
        public event LegMoveEventHandler BeginLegMove;
        public event LegMoveEventHandler EndLegMove;
        public event SpreadMoveEventHandler BeginSpreadMove;
        public event SpreadMoveEventHandler EndSpreadMove;
        public event BeginSpreadMergeEventHandler BeginSpreadMerge;
        public event EndSpreadMergeEventHandler EndSpreadMerge;

        /// <summary>
        /// Single instance shared by every attached view. Only one drag can be tracked at a time.
        /// </summary>
        protected DragDropInfo _DragDropInfo = new DragDropInfo();
        private AutoScrollHelper autoScrollHelper;

        /// <summary>
        /// Columns of the leg and spread tables that the edit methods read and write. The casts in
        /// the code expect the leg symbol to be a string and the ids, quantities and positions to
        /// be int.
        /// </summary>
        private DataColumn _colLegSymbol;
        private DataColumn _colParentId;
        private DataColumn _colLegQty;
        private DataColumn _colLegNumber;
        private DataColumn _colSpreadId;
        private DataColumn _colSpreadPosition;

        /// <summary>
        /// childView is the detail (leg) view. Its GridControl receives the drag events, and both
        /// the child view and the control's MainView get the mouse handlers, so drags can start
        /// from either level.
        /// </summary>
        public DragDropHelper(GridView childView, DataColumn colLegSymbol, DataColumn colParentId, DataColumn colLegQty, DataColumn colLegNumber, DataColumn colSpreadId, DataColumn colSpreadPosition)
        {
            _colLegSymbol = colLegSymbol;
            _colParentId = colParentId;
            _colLegQty = colLegQty;
            _colLegNumber = colLegNumber;
            _colSpreadId = colSpreadId;
            _colSpreadPosition = colSpreadPosition;

            // события грида
            childView.GridControl.DragLeave += new EventHandler(grid_DragLeave);
            childView.GridControl.DragOver += new DragEventHandler(grid_DragOver);
            childView.GridControl.DragDrop += new DragEventHandler(grid_DragDrop);
            childView.GridControl.Paint += new PaintEventHandler(grid_Paint);
            childView.GridControl.GiveFeedback += new GiveFeedbackEventHandler(grid_GiveFeedback);

            // события позиции
            childView.MouseMove += new MouseEventHandler(View_MouseMove);
            childView.MouseDown += new MouseEventHandler(View_MouseDown);

            // события грида
            childView.GridControl.MainView.MouseMove += new MouseEventHandler(View_MouseMove);
            childView.GridControl.MainView.MouseDown += new MouseEventHandler(View_MouseDown);

            // Crating autoscroll helper and setting its needed properties.
            autoScrollHelper = new AutoScrollHelper(childView.GridControl.MainView as GridView);
            // The interval is in milliseconds, so the grid scrolls at most about every 400 ms
            // while the pointer is held near an edge.
            autoScrollHelper.ScrollTimerInterval = 400;

            imageHelper = new DragImageHelper(childView);

            UseRowImageCursor = false;

        }

        public bool UseRowImageCursor { get; set; }

        /// <summary>
        /// Shared static pens: white for leg insertion lines and light blue for spread insertion
        /// lines.
        /// </summary>
        static readonly Pen LegDropLinePen = new Pen(Color.White, 2);
        static readonly Pen SpreadDropLinePen = new Pen(Color.LightBlue, 2);

        /// <summary>
        /// Row-image cursor built when a drag starts. grid_GiveFeedback uses it only when
        /// UseRowImageCursor is on.
        /// </summary>
        Cursor _dragRowCursor = null;
        DragImageHelper imageHelper;

        /// <summary>
        /// Draws a 10-pixel plus sign near the left edge of r. For a row at (0,40) with height 20,
        /// the horizontal stroke runs from (2,50) to (12,50) and the vertical stroke from (7,45) to
        /// (7,55).
        /// </summary>
        static void DrawPlus(Graphics g, Rectangle r, Color color)
        {
            Pen pen = new Pen(color, 2);

            Point p71 = new Point(r.X + 2, r.Y + r.Height / 2);
            Point p72 = new Point(r.X + 12, r.Y + r.Height / 2);
            Point p81 = new Point(r.X + 7, r.Y + r.Height / 2 - 5);
            Point p82 = new Point(r.X + 7, r.Y + r.Height / 2 + 5);
            g.DrawLine(pen, p71, p72);
            g.DrawLine(pen, p81, p82);
        }

        /// <summary>
        /// Merge marker: the whole row is covered with a semi-transparent dark blue fill (alpha
        /// 150), and a plus is drawn in the row's fore colour.
        /// </summary>
        static void DrawMerge(Graphics g, Rectangle r, Color foreColor)
        {
            SolidBrush brush4 = new SolidBrush(Color.FromArgb(150, 50, 50, 120));
            g.FillRectangle(brush4, r);

            DrawPlus(g, r, foreColor);
        }

        /// <summary>
        /// Draws the insertion line and a small filled four-point arrowhead at each end, pointing
        /// inward. The left head grows rightward from p1 and the right head grows leftward from p2.
        /// </summary>
        static void DrawDropLine(Graphics g, Pen pen, Point p1, Point p2)
        {
            g.DrawLine(pen, p1, p2);

            Point[] p;

            Point pp11 = new Point(p1.X, p1.Y - 5);
            Point pp12 = new Point(p1.X + 4, p1.Y - 1);
            Point pp13 = new Point(p1.X + 4, p1.Y);
            Point pp14 = new Point(p1.X, p1.Y + 4);
            p = new Point[] { pp11, pp12, pp13, pp14 };
            Brush brush1 = new SolidBrush(pen.Color);
            g.FillPolygon(brush1, p);

            pp11 = new Point(p2.X, p2.Y - 5);
            pp12 = new Point(p2.X, p2.Y + 4);
            pp13 = new Point(p2.X - 4, p2.Y);
            pp14 = new Point(p2.X - 4, p2.Y - 1);
            p = new Point[] { pp11, pp12, pp13, pp14 };
            g.FillPolygon(brush1, p);

        }

        /// <summary>
        /// Swaps the system drag cursor for the row image only when the feature is on, a target
        /// exists, and a cursor was built when the drag started.
        /// </summary>
        void grid_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if (!UseRowImageCursor)
                return;
            if (_DragDropInfo.dropTargetView != null && _dragRowCursor != null)
            {
                e.UseDefaultCursors = false;
                Cursor.Current = _dragRowCursor;
            }
        }

        /// <summary>
        /// Drops the target when the pointer leaves the control, so Paint stops drawing the marker.
        /// </summary>
        void grid_DragLeave(object sender, EventArgs e)
        {
            GridControl control = sender as GridControl;
            _DragDropInfo.dropTargetView = null;
            _DragDropInfo.DropTargetRowHandle = int.MinValue;
            control.Invalidate();
        }

        /// <summary>
        /// Draws the drop marker for the current HowToDrop on top of the grid. All three merge-like
        /// modes share the shaded overlay, and the four insertion modes draw a line at the row's
        /// top or bottom edge.
        /// </summary>
        void grid_Paint(object sender, PaintEventArgs e)
        {
            if (_DragDropInfo.DropTargetRowHandle == int.MinValue || _DragDropInfo.dropTargetView == null)
                return;

            GridControl grid = (GridControl)sender;

            GridView view = _DragDropInfo.dropTargetView;

            GridViewInfo info = view.GetViewInfo() as GridViewInfo;

            if (info == null)
                return;

            GridRowInfo row = info.GetGridRowInfo(_DragDropInfo.DropTargetRowHandle);

            if (row == null)
                return;

            if (_DragDropInfo.HowToDrop == DragDropInfo.How.MoveLegToSpread || _DragDropInfo.HowToDrop == DragDropInfo.How.MergeLegToLeg || _DragDropInfo.HowToDrop == DragDropInfo.How.MergeSpreads)
            {
                DrawMerge(e.Graphics, row.Bounds, row.Appearance.ForeColor);
                return;
            }

            if (_DragDropInfo.HowToDrop == DragDropInfo.How.AboveLeg)
            {
                Point pnow = new Point(row.Bounds.Left, row.Bounds.Top);
                Point pend = new Point(row.Bounds.Right, row.Bounds.Top);
                DrawDropLine(e.Graphics, LegDropLinePen, pnow, pend);
                return;
            }

            if (_DragDropInfo.HowToDrop == DragDropInfo.How.BelowLeg)
            {
                Point pnow = new Point(row.Bounds.Left, row.Bounds.Bottom);
                Point pend = new Point(row.Bounds.Right, row.Bounds.Bottom);
                DrawDropLine(e.Graphics, LegDropLinePen, pnow, pend);
                return;
            }

            if (_DragDropInfo.HowToDrop == DragDropInfo.How.AboveSpread)
            {
                Point pnow = new Point(row.Bounds.Left, row.Bounds.Top);
                Point pend = new Point(row.Bounds.Right, row.Bounds.Top);
                DrawDropLine(e.Graphics, SpreadDropLinePen, pnow, pend);
                return;
            }

            // A spread dropped below a master row lands after that row's whole detail block, so
            // the line is pushed down past any expanded legs.
            if (_DragDropInfo.HowToDrop == DragDropInfo.How.BelowSpread)
            {
                int level = row.Bounds.Bottom;
                int left = row.Bounds.Left;
                int right = row.Bounds.Right;

                // In a detail view the line is drawn at the bottom of the detail area and spans
                // the parent view's full width, because the target is still the parent spread.
                if (view.IsDetailView)
                {
                    level = view.GetViewInfo().Bounds.Bottom;
                    left = view.ParentView.GetViewInfo().Bounds.Left;
                    right = view.ParentView.GetViewInfo().Bounds.Right;
                }
                else
                {
                    if (view.GetMasterRowExpanded(row.RowHandle))
                    {
                        DevExpress.XtraGrid.Views.Grid.GridView detail = view.GetDetailView(row.RowHandle, 0) as DevExpress.XtraGrid.Views.Grid.GridView;
                        if (detail != null)
                        {
                            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo detailInfo = detail.GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo;
                            // A zero bottom means the detail has not been laid out yet, so the
                            // line stays at the master row's bottom.
                            if (detailInfo != null)
                                if (detailInfo.Bounds.Bottom != 0)
                                    level = detailInfo.Bounds.Bottom;
                        }
                    }

                }

                Point pnow = new Point(left, level);
                Point pend = new Point(right, level);
                DrawDropLine(e.Graphics, SpreadDropLinePen, pnow, pend);
            }

        }

        /// <summary>
        /// Result of calculateDropTargetData: the resolved view, row handle, row layout, bound
        /// DataRow and pointer position in client coordinates.
        /// </summary>
        struct _DropTargetData
        {
            public GridView targetView;
            public int targetRowHandle;
            public GridRowInfo targetRowInfo;
            public DataRow targetDataRow;
            public Point mousePoint;
        }

        /// <summary>
        /// Converts the screen point of a drag event into a concrete target row. It returns false
        /// when the pointer is not over a row part, when no view or row info exists, or when the
        /// row has no DataRow. DragOver and DragDrop both call it, so they resolve the same row for
        /// the same point.
        /// </summary>
        bool calculateDropTargetData(object sender, DragEventArgs e, out _DropTargetData ret)
        {
            ret = new _DropTargetData();
            GridControl target = (GridControl)sender;
            Point dragPoint = target.PointToClient(new Point(e.X, e.Y));

            GridView targetView = (GridView)target.GetViewAt(dragPoint);
            if (targetView == null)
                return false;

            GridHitInfo targetInfo = targetView.CalcHitInfo(dragPoint);
            if (targetInfo == null)
                return false;

            if (targetInfo.HitTest != GridHitTest.Row
                && targetInfo.HitTest != GridHitTest.RowIndicator
                && targetInfo.HitTest != GridHitTest.RowCell
                && targetInfo.HitTest != GridHitTest.RowEdge
                && targetInfo.HitTest != GridHitTest.ColumnRowIndicator)
                return false;

            GridView realTargetView = null;
            int realTargetRowHandle = -1;

            // The row indicator in the column header area stands for the end of the list. In a
            // master view it maps to the last row, or to the last leg of that row when the row is
            // expanded. In a detail view it leaves realTargetView null, and the method returns
            // false.
            if (targetInfo.HitTest == GridHitTest.ColumnRowIndicator)
            {
                if (!targetView.IsDetailView)
                {
                    if (targetView.GetMasterRowExpanded(targetView.RowCount - 1))
                    {
                        realTargetView = targetView.GetDetailView(targetView.RowCount - 1, 0) as DevExpress.XtraGrid.Views.Grid.GridView;
                    }
                    else { realTargetView = targetView; }

                    // When the chosen view has no rows, RowCount - 1 is -1 and the check below
                    // rejects the target.
                    realTargetRowHandle = realTargetView.RowCount - 1;
                }
            }
            else
            {
                realTargetView = targetView;
                realTargetRowHandle = targetInfo.RowHandle;
            }

            if (realTargetView == null || realTargetRowHandle == -1)
                return false;

            GridViewInfo targetGridViewInfo = realTargetView.GetViewInfo() as GridViewInfo;

            if (targetGridViewInfo == null)
                return false;

            GridRowInfo targetRowInfo = targetGridViewInfo.GetGridRowInfo(realTargetRowHandle);

            DataRow targetDataRow = realTargetView.GetDataRow(realTargetRowHandle);

            if (targetRowInfo == null || targetDataRow == null)
                return false;

            ret.targetView = realTargetView;
            ret.targetRowInfo = targetRowInfo;
            ret.targetRowHandle = realTargetRowHandle;
            ret.targetDataRow = targetDataRow;
            ret.mousePoint = dragPoint;

            return true;
        }

        /// <summary>
        /// Runs repeatedly while dragging. It first clears the previous target, so any early return
        /// leaves effect None and no marker; target and mode are stored only once every check has
        /// passed.
        /// </summary>
        void grid_DragOver(object sender, DragEventArgs e)
        {
            // Only drags started by View_MouseMove carry a GridHitInfo. Other drag data is
            // ignored.
            if (!e.Data.GetDataPresent(typeof(GridHitInfo)))
                return;

            e.Effect = DragDropEffects.None;
            _DragDropInfo.dropTargetView = null;
            _DragDropInfo.DropTargetRowHandle = int.MinValue;

            // Scroll the grid if the mouse is near its edges.
            autoScrollHelper.ScrollIfNeeded();

            _DropTargetData targetData; // структура со всеми данными цели перетаскивания

            if (!calculateDropTargetData(sender, e, out targetData))
                return;

            GridHitInfo downHitInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;

            if (downHitInfo == null)
                return;

            GridView dropSourceView = _DragDropInfo.dropSourceView; // вид, с которого было начато перетаскивание

            if (dropSourceView == null)
                return;

            DataRow dragDataRow = dropSourceView.GetDataRow(downHitInfo.RowHandle); // перетаскиваемая строка

            // A row dropped on itself is ignored.
            if (targetData.targetDataRow == null || dragDataRow == null || dragDataRow == targetData.targetDataRow)
                return;

            if (CanDropOver != null && !CanDropOver(dropSourceView, dragDataRow, targetData.targetDataRow))
                return;

            // перетаскивание в зависимости от того, в какой вид (мастер-позиции или ноги) перетаскивается строка
            if (!dropSourceView.IsDetailView && !targetData.targetView.IsDetailView) // мастер --> мастер
            {
                // The target row is split into quarter bands. For a row with top 100 and height
                // 20, y1 = 105 and y2 = 115: above 115 means BelowSpread, 106 to 114 means
                // MergeSpreads, and below 105 means AboveSpread. Exactly 105 or 115 matches no
                // band and gives Nowere.
                int y1 = targetData.targetRowInfo.Bounds.Top + targetData.targetRowInfo.Bounds.Height / 4;
                int y2 = targetData.targetRowInfo.Bounds.Bottom - targetData.targetRowInfo.Bounds.Height / 4;
                if (targetData.mousePoint.Y > y2)
                    _DragDropInfo.HowToDrop = DragDropInfo.How.BelowSpread;
                else
                    if (targetData.mousePoint.Y > y1 && targetData.mousePoint.Y < y2)
                        _DragDropInfo.HowToDrop = DragDropInfo.How.MergeSpreads;
                    else
                        if (targetData.mousePoint.Y < y1)
                            _DragDropInfo.HowToDrop = DragDropInfo.How.AboveSpread;
                        else
                            _DragDropInfo.HowToDrop = DragDropInfo.How.Nowere;
            }
            else
                if (!dropSourceView.IsDetailView && targetData.targetView.IsDetailView) // мастер --> нога
                {
                        // Dropping a spread onto any leg always means placing it after that leg's
                        // parent spread. DragDrop uses the detail view's SourceRowHandle for this.
                        _DragDropInfo.HowToDrop = DragDropInfo.How.BelowSpread;
                }
                else
                    if (dropSourceView.IsDetailView && targetData.targetView.IsDetailView) // нога --> нога
                    {
                        // Legs with the same symbol use the three-band split, so the middle half
                        // of the row merges them. Legs with different symbols can only be inserted
                        // above or below.
                        if ((string)dragDataRow[_colLegSymbol] == (string)targetData.targetDataRow[_colLegSymbol])
                        {
                            int y1 = targetData.targetRowInfo.Bounds.Top + targetData.targetRowInfo.Bounds.Height / 4;
                            int y2 = targetData.targetRowInfo.Bounds.Bottom - targetData.targetRowInfo.Bounds.Height / 4;
                            if (targetData.mousePoint.Y > y2)
                                _DragDropInfo.HowToDrop = DragDropInfo.How.BelowLeg;
                            else
                                if (targetData.mousePoint.Y > y1 && targetData.mousePoint.Y < y2)
                                    _DragDropInfo.HowToDrop = DragDropInfo.How.MergeLegToLeg;
                                else
                                    if (targetData.mousePoint.Y < y1)
                                        _DragDropInfo.HowToDrop = DragDropInfo.How.AboveLeg;
                                    else
                                        _DragDropInfo.HowToDrop = DragDropInfo.How.Nowere;

                        }
                        else
                        {
                            // Midpoint split with no merge band. For top 100 and bottom 120, y =
                            // 110, and a pointer at 111 gives BelowLeg.
                            int y = (targetData.targetRowInfo.Bounds.Top + targetData.targetRowInfo.Bounds.Bottom) / 2;
                            _DragDropInfo.HowToDrop = targetData.mousePoint.Y > y ? DragDropInfo.How.BelowLeg : DragDropInfo.How.AboveLeg;
                        }
                    }
                    else
                        if (dropSourceView.IsDetailView && !targetData.targetView.IsDetailView) // нога --> мастер
                        {
                            DataRow row = targetData.targetView.GetDataRow(targetData.targetRowHandle);

                            // The dragged leg must belong to a real parent DataRow. Otherwise the
                            // drop is refused and the effect stays None.
                            DataRowView rowView = dropSourceView.SourceRow as DataRowView;

                            if (rowView == null)
                                return;

                            if (rowView.Row == null)
                                return;

                            _DragDropInfo.HowToDrop = DragDropInfo.How.MoveLegToSpread;
                        }

            _DragDropInfo.dropTargetView = targetData.targetView;
            _DragDropInfo.DropTargetRowHandle = targetData.targetRowHandle;

            // Merges and moving a leg into another spread show the Copy cursor; every other
            // accepted mode shows Move.
            if (_DragDropInfo.HowToDrop == DragDropInfo.How.MergeLegToLeg || _DragDropInfo.HowToDrop == DragDropInfo.How.MoveLegToSpread)
                e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Carries out the mode chosen by the last DragOver. Exceptions from the edit methods or
        /// event handlers are logged, not rethrown, and the finally block always resets the drag
        /// state.
        /// </summary>
        private void grid_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (!e.Data.GetDataPresent(typeof(GridHitInfo)))
                    return;

                _DropTargetData targetData; // структура со всеми данными цели перетаскивания

                if (!calculateDropTargetData(sender, e, out targetData))
                    return;

                GridHitInfo downHitInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;

                if (downHitInfo == null)
                    return;

                int dragRowHandle = downHitInfo.RowHandle;

                GridView dropSourceView = _DragDropInfo.dropSourceView;  // вид, с которого было начато перетаскивание

                if (dropSourceView == null)
                    return;

                // перетаскивание в зависимости от того, в какой вид (мастер-позиции или ноги) перетаскивается строка
                if (!dropSourceView.IsDetailView && !targetData.targetView.IsDetailView) // мастер --> мастер
                {
                    if (_DragDropInfo.HowToDrop == DragDropInfo.How.AboveSpread || _DragDropInfo.HowToDrop == DragDropInfo.How.BelowSpread)
                    {
                        // Below means the index after the target. Dropping below handle 2 asks
                        // MoveSpreadRow for position 3, and dropping above it asks for 2.
                        int posTo = _DragDropInfo.HowToDrop == DragDropInfo.How.BelowSpread ? targetData.targetRowHandle + 1 : targetData.targetRowHandle;
                        MoveSpreadRow(dropSourceView, dragRowHandle, posTo);
                    }
                    else
                        if (_DragDropInfo.HowToDrop == DragDropInfo.How.MergeSpreads)
                        {
                            int posTo = targetData.targetRowHandle;
                            MergeSpreads(dropSourceView, dragRowHandle, posTo);
                        }
                }
                else
                    if (!dropSourceView.IsDetailView && targetData.targetView.IsDetailView) // мастер --> ноги
                    {
                        // The target is a leg, so positions are taken from the parent spread's
                        // handle in the master view.
                        int posTo = _DragDropInfo.HowToDrop == DragDropInfo.How.BelowSpread ? targetData.targetView.SourceRowHandle + 1 : targetData.targetView.SourceRowHandle;
                        MoveSpreadRow(dropSourceView, dragRowHandle, posTo);
                    }
                    else
                        if (dropSourceView.IsDetailView && targetData.targetView.IsDetailView) // нога --> нога
                        {
                            GridView targetView = targetData.targetView;
                            if (_DragDropInfo.HowToDrop == DragDropInfo.How.AboveLeg || _DragDropInfo.HowToDrop == DragDropInfo.How.BelowLeg)
                            {
                                int posTo = _DragDropInfo.HowToDrop == DragDropInfo.How.BelowLeg ? targetData.targetRowHandle + 1 : targetData.targetRowHandle;
                                MoveLegRow(dropSourceView, dragRowHandle, targetView, posTo);
                            }
                            else
                                if (_DragDropInfo.HowToDrop == DragDropInfo.How.MergeLegToLeg)
                                {
                                    int posTo = targetData.targetRowHandle;
                                    MergeLegRows(dropSourceView, dragRowHandle, targetView, posTo);
                                }
                        }
                        else
                            if (dropSourceView.IsDetailView && !targetData.targetView.IsDetailView) // нога --> мастер
                            {
                                // The target spread is expanded first so its detail view exists.
                                // The leg is then placed at position 0 of that spread.
                                targetData.targetView.SetMasterRowExpanded(targetData.targetRowHandle, true);

                                DevExpress.XtraGrid.Views.Grid.GridView detail = targetData.targetView.GetDetailView(targetData.targetRowHandle, 0) as DevExpress.XtraGrid.Views.Grid.GridView;

                                int posTo = 0;

                                MoveLegRow(dropSourceView, dragRowHandle, detail, posTo);
                            }

                return;
            }
            catch (Exception exc)
            {
                LogHelper.For(this).Error("Exception", exc);
            }
            finally
            {
                _DragDropInfo.Clear();
            }
        }

        /// <summary>
        /// Shows a hand cursor over draggable rows and starts the drag once the pointer has left
        /// the press area. On master row cells the cursor is left unchanged.
        /// </summary>
        void View_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = (GridView)sender;
            if (view == null)
                return;

            GridHitInfo info = view.CalcHitInfo(e.Location);

            bool mouseOverDragingRow = ((info.RowHandle >= 0) && (CanDragFrom != null && CanDragFrom(view, info)));

            if (view.IsDetailView || info.HitTest != GridHitTest.RowCell)
                if (e.Button == MouseButtons.None & mouseOverDragingRow)
                    view.GridControl.Cursor = Cursors.Hand;
                else
                    view.GridControl.Cursor = Cursors.Default;

            if (e.Button == MouseButtons.Left && _DragDropInfo.downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                // The drag starts only outside a rectangle of SystemInformation.DragSize centred
                // on the press point. With a 4x4 drag size and a press at (100,50), the rectangle
                // spans 98–101 by 48–51, so a move to (101,51) does not start a drag.
                Rectangle r = new Rectangle(new Point(_DragDropInfo.downHitInfo.HitPoint.X - dragSize.Width / 2, _DragDropInfo.downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (r.Contains(e.Location))
                    return;

                // Recorded before DoDragDrop, because the drag events read the source view from
                // here and not from the drag data.
                _DragDropInfo.dropSourceView = view;

                if (UseRowImageCursor)
                    _dragRowCursor = imageHelper.GetDragCursor(view, _DragDropInfo.downHitInfo.RowHandle, e.Location);

                // DoDragDrop does not return until the drag ends. By then grid_DragDrop has
                // already cleared the shared state when the drop landed on this grid.
                view.GridControl.DoDragDrop(_DragDropInfo.downHitInfo, DragDropEffects.All);
                _DragDropInfo.downHitInfo = null;
            }
        }

        /// <summary>
        /// Every left press discards the previous pending drag. A press with Ctrl, Shift or Alt
        /// held never arms one, so modifier clicks keep their normal grid meaning.
        /// </summary>
        void View_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GridView view = (GridView)sender;
                _DragDropInfo.downHitInfo = null;
                GridHitInfo hitInfo = view.CalcHitInfo(e.X, e.Y);
                if (Control.ModifierKeys != Keys.None) return;
                if (hitInfo.InRow && (CanDragFrom != null && CanDragFrom(view, hitInfo)))
                    _DragDropInfo.downHitInfo = hitInfo;
            }
        }

        // Слить две позиции

        public void MergeSpreads(GridView posView, int SourceRowHandle, int TargetRowHandle)
        {
            // Merges the source spread into the target spread. Each source leg whose symbol
            // already exists in the target adds its quantity to the first matching target leg.
            // Every other leg is reparented to the target and numbered after the target's existing
            // legs. The emptied source position is then deleted.
            if (posView == null) return;

            if (posView.IsDetailView) return;

            DataRow SourceRow = posView.GetDataRow(SourceRowHandle);
            DataRow TargetRow = posView.GetDataRow(TargetRowHandle);
            if (SourceRow == null || TargetRow == null) return;

            int SourceSpreadID = (int)SourceRow[_colSpreadId];
            int TargetSpreadID = (int)TargetRow[_colSpreadId];

            // Expansion state is saved first and restored in finally, because reparenting and
            // deleting rows can collapse master rows.
            GridViewExpansionStateHelper helper = new GridViewExpansionStateHelper(posView);

            try
            {
                helper.SaveExpandedMasterRows();


                    if (BeginSpreadMerge != null)
                        BeginSpreadMerge(SourceSpreadID, TargetSpreadID);

                    DataRow[] SourceChildren = GetChildRows(posView, SourceRow);
                    DataRow[] TargetChildren = GetChildRows(posView, TargetRow);
                    // Numbering continues after the target's legs. If the target has 3 legs and
                    // the source has legs A (matching), B and C, then A's quantity is added to the
                    // target's A, B gets number 3 and C gets 4.
                    int i = TargetChildren.Length;

                    foreach (DataRow SourceRow2 in SourceChildren)
                    {
                        string sym = (string)SourceRow2[_colLegSymbol];
                        IEnumerable<DataRow> equalSymbols = TargetChildren.Where(r => (string)r[_colLegSymbol] == sym);
                        if (equalSymbols.Count() > 0)
                        {
                            DataRow TargetRow2 = equalSymbols.First();
                            int Qty = (int)SourceRow2[_colLegQty] + (int)TargetRow2[_colLegQty];
                            TargetRow2[_colLegQty] = Qty;
                        }
                        else
                        {
                            SourceRow2[_colParentId] = TargetSpreadID;
                            SourceRow2[_colLegNumber] = i++;
                        }
                    }

                    // Позиция освободилась. Удалить ее.
                    DeletePositionRow(posView, SourceRowHandle);

            }
            finally
            {
                helper.LoadExpandedMasterRows();

                if (EndSpreadMerge != null)
                    EndSpreadMerge(TargetSpreadID);

            }
        }


        // Операция - слить две ноги в одну

        public void MergeLegRows(GridView sourceView, int SourceRowHandle, GridView targetView, int TargetRowHandle)
        {
            // Overload taking row handles. It resolves both DataRows, and the row overload checks
            // them for null.
            if (sourceView == null || targetView == null) return;

            if (!sourceView.IsDetailView || !targetView.IsDetailView) return;

            DataRow SourceRow = sourceView.GetDataRow(SourceRowHandle);
            DataRow TargetRow = targetView.GetDataRow(TargetRowHandle);

            MergeLegRows(sourceView, SourceRow, targetView, TargetRow);
        }

        /// <summary>
        /// Adds the source leg's quantity to the target leg, removes the source leg, and renumbers
        /// the legs left in the source view. EndLegMove fires in finally, even when a step fails.
        /// </summary>
        public void MergeLegRows(GridView sourceView, DataRow sourceLr, GridView targetView, DataRow targetLr)
        {
            if (sourceView == null || targetView == null) return;

            if (!sourceView.IsDetailView || !targetView.IsDetailView) return;

            if (sourceLr == null || targetLr == null) return;

            int SourceIdFrom = (int)sourceLr[_colParentId];
            int SourceIdTo = (int)targetLr[_colParentId];

            try
            {
                if (BeginLegMove != null)
                    BeginLegMove(targetLr, SourceIdFrom, SourceIdTo);

                int Qty = (int)targetLr[_colLegQty] + (int)sourceLr[_colLegQty];
                targetLr[_colLegQty] = Qty;
                sourceLr.Table.Rows.Remove(sourceLr);

                MakeSequentialRowPositions(sourceView, _colLegNumber);
            }
            finally
            {
                if (EndLegMove != null)
                    EndLegMove(targetLr, SourceIdFrom, SourceIdTo);
            }
        }

        // Переместить ногу в заданную позицию

        public void MoveLegRow(GridView sourceView, int RowHandle, GridView targetView, int posTo)
        {
            if (sourceView == null || targetView == null) return;

            if (!sourceView.IsDetailView || !targetView.IsDetailView) return;

            DataRow dragDataRow = sourceView.GetDataRow(RowHandle);
            if (dragDataRow == null)
                return;
            int SourceFrom = (int)dragDataRow[_colParentId];

            DataRowView SpreadView = targetView.SourceRow as DataRowView;
            if (SpreadView == null) return;
            DataRow SpreadRow = SpreadView.Row;
            if (SpreadRow == null) return;

            int SourceTo = (int)SpreadRow[_colSpreadId];

            try
            {
                if (BeginLegMove != null)
                    BeginLegMove(dragDataRow, SourceFrom, SourceTo);

                sourceView.GridControl.BeginUpdate();

                // Frees index posTo in the target first. With target legs numbered 0, 1, 2 and
                // posTo 1, they become 0, 2, 3, and the dragged leg then takes 1.
                makeHoleInRowPositions(targetView, posTo, _colLegNumber);

                dragDataRow[_colParentId] = SourceTo;
                dragDataRow[_colLegNumber] = posTo;

                // Closes the gap left in the source spread, numbering its legs 0..n-1 in their
                // current view order.
                MakeSequentialRowPositions(sourceView, _colLegNumber);
            }
            finally
            {
                // The grid update is ended and the control refreshed in finally, so the grid is
                // not left locked when an edit throws.
                sourceView.GridControl.EndUpdate();
                sourceView.GridControl.Refresh();
                targetView.UpdateCurrentRow();
                sourceView.UpdateCurrentRow();

                if (EndLegMove != null)
                    EndLegMove(dragDataRow, SourceFrom, SourceTo);
            }
        }


        // Удалить ногу из позиции

        public void DeleteLegRow(GridView view, int RowHandle)
        {
            DataRow dragDataRow = view.GetDataRow(RowHandle);
            if (dragDataRow == null)
                return;

            int PositionID = (int)dragDataRow[_colParentId];
            try
            {
                if (BeginDeleteLeg != null)
                    BeginDeleteLeg(dragDataRow);

                view.BeginUpdate();

                dragDataRow.Table.Rows.Remove(dragDataRow);

                    MakeSequentialRowPositions(view, _colLegNumber);
            }
            finally
            {
                view.EndUpdate();

                if (EndDeleteLeg != null)
                    EndDeleteLeg(PositionID);
            }

        }


        // Сместить позицию

        public void MoveSpreadRow(GridView posView, int RowHandle, int posTo)
        {
            if (posView == null)
                return;

            if (posView.IsDetailView) return;

            DataRow dragDataRow = posView.GetDataRow(RowHandle);
            if (dragDataRow == null)
                return;
            try
            {
                if (BeginSpreadMove != null)
                    BeginSpreadMove(dragDataRow, RowHandle, posTo);

                posView.BeginUpdate();

                makeHoleInRowPositions(posView, posTo, _colSpreadPosition);

                dragDataRow[_colSpreadPosition] = posTo;

                MakeSequentialRowPositions(posView, _colSpreadPosition);
            }
            finally
            {
                posView.EndUpdate();

                if (EndSpreadMove != null)
                    EndSpreadMove(dragDataRow, RowHandle, posTo);
            }
        }


        // Удалить позицию

        public void DeletePositionRow(GridView view, int RowHandle)
        {
            DataRow dragDataRow = view.GetDataRow(RowHandle);
            if (dragDataRow == null)
                return;
            try
            {
                if (BeginDeletePosition != null)
                    BeginDeletePosition(dragDataRow);

                view.BeginUpdate();

                dragDataRow.Table.Rows.Remove(dragDataRow);

            }
            finally
            {
                view.EndUpdate();

                if (EndDeletePosition != null)
                    EndDeletePosition();
            }
        }


        // Вспомогательный внутренний метод
        private static void makeHoleInRowPositions(GridView view, int atPos, DataColumn colRowPosition)
        {
            view.BeginDataUpdate();
            int RowCount = view.DataRowCount;
            for (int i = 0; i < RowCount; i++)
            {
                DataRow trRow = view.GetDataRow(i);
                if (trRow != null)
                    if (i < atPos)
                        trRow[colRowPosition] = i;
                    else trRow[colRowPosition] = i + 1;

            }
            view.EndDataUpdate();
        }



        // Расставить столбец с позициями по порядку (не нарушая порядка строк)

        public static void MakeSequentialRowPositions(GridView view, DataColumn colRowPosition)
        {
            view.BeginDataUpdate();
            for (int i = 0; i < view.DataRowCount; i++)
            {
                DataRow trRow = view.GetDataRow(i);
                if (trRow != null)
                    trRow[colRowPosition] = i;
            }
            view.EndDataUpdate();
        }

        /// <summary>
        /// Follows the relation at the given index of the row's DataSet.
        /// </summary>
        public static DataRow[] GetChildRows(DataRow parentRow, int relationIndex)
        {
            return parentRow.GetChildRows(parentRow.Table.DataSet.Relations[relationIndex]);
        }

        /// <summary>
        /// Uses the relation named by the grid's first level-tree node, which is the master-detail
        /// link the grid displays.
        /// </summary>
        public static DataRow[] GetChildRows(GridView view, DataRow parentRow)
        {
            return parentRow.GetChildRows(view.GridControl.LevelTree.Nodes[0].RelationName);
        }


    }
}
