// Stand-in for DevExpress.XtraEditors.Drawing (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs
    {
        /// <summary>
        /// This stub drops the bounds argument and keeps only the view info and cache, unlike
        /// DevExpress, whose arguments expose it as Bounds.
        /// </summary>
        public ControlGraphicsInfoArgs(BaseControlViewInfo viewInfo, GraphicsCache cache, Rectangle bounds)
        {
            ViewInfo = viewInfo;
            Cache = cache;
        }

        public BaseControlViewInfo ViewInfo { get; private set; }
        public GraphicsCache Cache { get; private set; }
    }

    public class EditorButtonObjectInfoArgs : StyleObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button, Rectangle bounds)
        {
            Button = button;
            Bounds = bounds;
        }

        public EditorButton Button { get; private set; }
    }

    /// <summary>Paints an editor button as a WinForms push button with its caption or image.</summary>
    public class EditorButtonPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            // This stub always draws a plain WinForms button in the normal state, unlike
            // DevExpress, which paints the hot and pressed states in the current skin.
            ControlPaint.DrawButton(e.Graphics, e.Bounds, ButtonState.Normal);
            DrawTextOnly((EditorButtonObjectInfoArgs)e);
        }

        public void DrawTextOnly(EditorButtonObjectInfoArgs e)
        {
            EditorButton button = e.Button;
            if (button.Kind == ButtonPredefines.Combo && button.Image == null && string.IsNullOrEmpty(button.Caption))
            {
                int x = e.Bounds.X + e.Bounds.Width / 2, y = e.Bounds.Y + e.Bounds.Height / 2;
                e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
                return;
            }
            if (button.Image != null)
            {
                e.Graphics.DrawImage(button.Image, e.Bounds.X + (e.Bounds.Width - button.Image.Width) / 2,
                    e.Bounds.Y + (e.Bounds.Height - button.Image.Height) / 2, button.Image.Width, button.Image.Height);
            }
            TextRenderer.DrawText(e.Graphics, button.GetText(), SystemFonts.DefaultFont, e.Bounds, SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
