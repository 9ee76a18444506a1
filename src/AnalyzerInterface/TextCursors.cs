using System.Windows.Forms;

namespace AnalyzerInterface
{
    /// <summary>
    /// Cursors of the chart: hovering over the plot (Shift) or the X axis (Zoom), and dragging them.
    /// </summary>
    public static class TextCursors
    {
        public static Cursor Shift { get { return Cursors.NoMoveHoriz; } }
        public static Cursor PanHandShift { get { return Cursors.Hand; } }
        public static Cursor Zoom { get { return Cursors.SizeWE; } }
        public static Cursor PanHandZoom { get { return Cursors.SizeWE; } }
    }
}
