// Stand-in for DevExpress.XtraGrid.Drawing (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Drawing
{
    /// <summary>A column header to paint: caption, where it goes, and inner elements (the sort glyph).</summary>
    public class GridColumnInfoArgs : StyleObjectInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column)
        {
            Column = column;
            Caption = "";
            InnerElements = new DrawElementInfoCollection();
            Appearance = new AppearanceObject();
        }

        public GridColumn Column { get; private set; }
        public string Caption { get; set; }
        public Rectangle CaptionRect { get; set; }
        public DrawElementInfoCollection InnerElements { get; private set; }
        internal AppearanceObject Appearance { get; set; }
        internal bool SortDescending { get; set; }
    }

    /// <summary>A row indicator cell to paint; ImageIndex 0 draws the focused-row arrow, -1 nothing.</summary>
    public class IndicatorObjectInfoArgs : StyleObjectInfoArgs
    {
        public int ImageIndex { get; set; }
        public bool IsRowIndicator { get; set; }

        /// <summary>0: not a master row; 1: collapsed; 2: expanded.</summary>
        internal int MasterState { get; set; }
    }

    /// <summary>A footer cell to paint: the summary value and its text.</summary>
    public class FooterCellInfoArgs : StyleObjectInfoArgs
    {
        public object Value { get; internal set; }
        public string DisplayText { get; internal set; }
        internal AppearanceObject Appearance { get; set; }
    }

    /// <summary>Paints a group row: its background, then its elements (ElementsPainter).</summary>
    public class GridGroupRowPainter : ObjectPainter
    {
        public GridGroupRowElementsPainter ElementsPainter { get; } = new GridGroupRowElementsPainter();

        public override void DrawObject(ObjectInfoArgs e)
        {
            var info = (GridGroupRowInfo)e;
            info.Appearance.DrawBackground(info.Cache, info.Bounds);
            ElementsPainter.GroupRow.DrawObject(info);
        }
    }

    public class GridGroupRowElementsPainter
    {
        public ObjectPainter GroupRow { get; } = new GroupRowElementsPainter();

        /// <summary>The expand button and the GroupText (without its HTML tags) after it, and a line under the row.</summary>
        private class GroupRowElementsPainter : ObjectPainter
        {
            public override void DrawObject(ObjectInfoArgs e)
            {
                var info = (GridGroupRowInfo)e;
                Rectangle box = info.ButtonBounds;
                int y = box.Top + box.Height / 2;
                e.Graphics.FillRectangle(SystemBrushes.Window, box);
                e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, box);
                e.Graphics.DrawLine(SystemPens.ControlText, box.Left + 2, y, box.Right - 2, y);
                if (!info.Expanded)
                {
                    e.Graphics.DrawLine(SystemPens.ControlText, box.Left + box.Width / 2, box.Top + 2, box.Left + box.Width / 2, box.Bottom - 2);
                }
                var text = new Rectangle(box.Right + 6, e.Bounds.Top, e.Bounds.Right - box.Right - 6, e.Bounds.Height);
                GridPainters.DrawText(e.Graphics, GridPainters.StripHtml(info.GroupText).Replace('\t', ' '), info.Appearance, text, HorzAlignment.Near);
                e.Graphics.DrawLine(SystemPens.ControlDark, e.Bounds.Left, e.Bounds.Bottom - 1, e.Bounds.Right - 1, e.Bounds.Bottom - 1);
            }
        }
    }

    /// <summary>The default painting of the grid's parts.</summary>
    internal static class GridPainters
    {
        public static readonly ObjectPainter Header = new HeaderPainter();
        public static readonly ObjectPainter Indicator = new IndicatorPainter();
        public static readonly ObjectPainter Footer = new FooterPainter();
        public static readonly ObjectPainter FooterCell = new FooterCellPainter();
        public static readonly GridGroupRowPainter GroupRow = new GridGroupRowPainter();
        public static readonly ObjectPainter None = new ObjectPainter();

        /// <summary>The text of HTML-formatted text, without its tags.</summary>
        public static string StripHtml(string text)
        {
            return Regex.Replace(text ?? "", "<[^>]*>", "");
        }

        public static void DrawText(Graphics g, string text, AppearanceObject appearance, Rectangle bounds, HorzAlignment defaultAlignment)
        {
            HorzAlignment alignment = appearance.TextOptions.HAlignment == HorzAlignment.Default ? defaultAlignment : appearance.TextOptions.HAlignment;
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
            flags |= alignment == HorzAlignment.Far ? TextFormatFlags.Right : alignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
            Color color = appearance.ForeColor.IsEmpty ? SystemColors.ControlText : appearance.ForeColor;
            TextRenderer.DrawText(g, text, appearance.Font, bounds, color, flags);
        }

        private static void DrawBackground(Graphics g, Rectangle bounds, AppearanceObject appearance)
        {
            using (var brush = new SolidBrush(appearance == null || appearance.BackColor.IsEmpty ? SystemColors.Control : appearance.BackColor))
            {
                g.FillRectangle(brush, bounds);
            }
            g.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
            g.DrawLine(SystemPens.ControlDark, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
        }

        private class HeaderPainter : ObjectPainter
        {
            public override void DrawObject(ObjectInfoArgs e)
            {
                var info = (GridColumnInfoArgs)e;
                DrawBackground(e.Graphics, e.Bounds, info.Appearance);
                Rectangle text = info.CaptionRect;
                foreach (DrawElementInfo element in info.InnerElements)
                {
                    if (element.ElementPainter is SortedShapeObjectPainter)
                    {
                        int x = e.Bounds.Right - 12, y = e.Bounds.Top + e.Bounds.Height / 2;
                        Point[] glyph = info.SortDescending
                            ? new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) }
                            : new[] { new Point(x - 4, y + 2), new Point(x + 4, y + 2), new Point(x, y - 2) };
                        e.Graphics.FillPolygon(SystemBrushes.ControlDark, glyph);
                        text.Width -= 14;
                    }
                }
                DrawText(e.Graphics, info.Caption, info.Appearance, text, HorzAlignment.Near);
            }
        }

        private class IndicatorPainter : ObjectPainter
        {
            public override void DrawObject(ObjectInfoArgs e)
            {
                var info = (IndicatorObjectInfoArgs)e;
                DrawBackground(e.Graphics, e.Bounds, null);
                int y = e.Bounds.Top + e.Bounds.Height / 2;
                // Only ImageIndex 0 draws a glyph in this stub, so any other index paints just the
                // background, whereas DevExpress's row indicator images include further glyphs,
                // such as the one for a row being edited.
                if (info.ImageIndex == 0)
                {
                    int x = e.Bounds.Right - 9;
                    e.Graphics.FillPolygon(Brushes.Black, new[] { new Point(x, y - 4), new Point(x + 4, y), new Point(x, y + 4) });
                }
                if (info.MasterState != 0)
                {
                    var box = new Rectangle(e.Bounds.Left + 2, y - 4, 8, 8);
                    e.Graphics.FillRectangle(SystemBrushes.Window, box);
                    e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, box);
                    e.Graphics.DrawLine(SystemPens.ControlText, box.Left + 2, y, box.Right - 2, y);
                    if (info.MasterState == 1)
                    {
                        e.Graphics.DrawLine(SystemPens.ControlText, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
                    }
                }
            }
        }

        private class FooterPainter : ObjectPainter
        {
            public override void DrawObject(ObjectInfoArgs e)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
                e.Graphics.DrawLine(SystemPens.ControlDark, e.Bounds.Left, e.Bounds.Top, e.Bounds.Right, e.Bounds.Top);
            }
        }

        private class FooterCellPainter : ObjectPainter
        {
            public override void DrawObject(ObjectInfoArgs e)
            {
                var info = (FooterCellInfoArgs)e;
                ControlPaint.DrawBorder3D(e.Graphics, e.Bounds, Border3DStyle.SunkenOuter);
                Rectangle text = e.Bounds;
                text.Inflate(-3, 0);
                DrawText(e.Graphics, info.DisplayText, info.Appearance, text, HorzAlignment.Far);
            }
        }
    }
}
