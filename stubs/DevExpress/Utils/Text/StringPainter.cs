// Stand-in for DevExpress.Utils.Text (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Text
{
    public class StringInfo
    {
        public Rectangle Bounds { get; set; }
    }

    /// <summary>Measures and draws HTML-formatted text with an appearance (the tags are left out).</summary>
    public class StringPainter
    {
        private static readonly StringPainter _default = new StringPainter();

        public static StringPainter Default
        {
            get { return _default; }
        }

        /// <summary>
        /// Unlike DevExpress, which applies the HTML tags' formatting, this measures and draws the
        /// stripped plain text in one solid color.
        /// </summary>
        public StringInfo Calculate(Graphics g, AppearanceObject appearance, string text, int maxWidth)
        {
            SizeF size = appearance.CalcTextSize(g, XtraGrid.Drawing.GridPainters.StripHtml(text), maxWidth);
            return new StringInfo { Bounds = new Rectangle(Point.Empty, Size.Ceiling(size)) };
        }

        public void DrawString(GraphicsCache cache, AppearanceObject appearance, string text, Rectangle bounds)
        {
            using (var brush = new SolidBrush(appearance.ForeColor.IsEmpty ? SystemColors.ControlText : appearance.ForeColor))
            {
                appearance.DrawString(cache, XtraGrid.Drawing.GridPainters.StripHtml(text), bounds, brush);
            }
        }
    }

    public static class TextUtils
    {
        public static Size GetStringSize(Graphics g, string text, Font font)
        {
            return Size.Ceiling(g.MeasureString(text, font));
        }
    }
}
