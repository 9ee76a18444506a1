/*
 * Static helpers for grid custom-draw handlers. Some paint small filled triangles at a cell's
 * right edge, in its fore colour, to stand in for spin or combo buttons. Others build a
 * ButtonEditViewInfo for the cell bounds and let the DevExpress painter draw one of its right-hand
 * buttons. The rest centre a bitmap, make an inverted copy of one, draw a check box sized to its
 * bounds, and repaint a header caption in another colour.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DevExpress.Utils.Drawing.Animation;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace EvleLin.Utils
{
    public static class GridCellDrawHelper
    {
        public static void DrawFocusRect(RowCellCustomDrawEventArgs e)
        {
            System.Drawing.Pen dash = new System.Drawing.Pen(e.Appearance.ForeColor);
            dash.DashStyle = DashStyle.Dot;
            System.Drawing.Rectangle rc = e.Bounds;
            e.Graphics.DrawRectangle(dash, rc);
        }

        public static void DrawEditorButton(RowCellCustomDrawEventArgs e)
        {
            RepositoryItem edit = e.Column.ColumnEdit;

            if (edit == null)
                return;

            SolidBrush b = new SolidBrush(e.Appearance.ForeColor);
            // Spin editors are tested first; any other editor type draws nothing.
            if (edit is RepositoryItemSpinEdit)
            {
                DrawSpinButtons(e.Graphics, b, e.Bounds);
            }
            else if (edit is RepositoryItemComboBox)
            {
                DrawTriangle(e.Graphics, b, e.Bounds);
            }
        }

        public static void DrawTriangle(Graphics g, System.Drawing.Brush b, System.Drawing.Rectangle rc)
        {
            // Draws a down-pointing triangle whose base runs from Right−11 to Right−4, two pixels
            // above the middle, with its tip at Right−8. With Top 0 and Height 20, the base is at
            // y 8 and the tip at y 12.
            Point p1 = new Point(rc.Right - 11, rc.Top + rc.Height / 2 - 2);
            Point p2 = new Point(rc.Right - 4, rc.Top + rc.Height / 2 - 2);
            Point p3 = new Point(rc.Right - 8, rc.Top + rc.Height / 2 + 2);
            Point[] p = { p1, p2, p3 };
            g.FillPolygon(b, p);
        }

        public static void DrawSpinButtons(Graphics g, System.Drawing.Brush b, System.Drawing.Rectangle rc)
        {
            // Draws two triangles meeting at the middle. With Top 0 and Height 20, the lower one
            // runs from y 11 down to its tip at 15, and the upper one from y 10 up to its tip at
            // 5.
            Point p1 = new Point(rc.Right - 11, rc.Top + rc.Height / 2 + 1);
            Point p2 = new Point(rc.Right - 4, rc.Top + rc.Height / 2 + 1);
            Point p3 = new Point(rc.Right - 8, rc.Top + rc.Height / 2 + 5);
            Point[] p = { p1, p2, p3 };
            g.FillPolygon(b, p);

            Point p4 = new Point(rc.Right - 12, rc.Top + rc.Height / 2 - 0);
            Point p5 = new Point(rc.Right - 4, rc.Top + rc.Height / 2 - 0);
            Point p6 = new Point(rc.Right - 8, rc.Top + rc.Height / 2 - 5);
            Point[] p7 = { p4, p5, p6 };
            g.FillPolygon(b, p7);
        }

        public static void DrawBitmap(Bitmap bmp, Graphics g, Rectangle bounds)
        {
            if (bmp == null)
                return;

            // A 16-pixel bitmap in 20-pixel bounds starts 2 pixels in. A bitmap larger than the
            // bounds gets a negative offset and spills over both sides, unscaled.
            int x = bounds.X + (bounds.Width - bmp.Width) / 2;
            int y = bounds.Y + (bounds.Height - bmp.Height) / 2;
            g.DrawImageUnscaled(bmp, x, y);
        }

        public static ControlGraphicsInfoArgs CreateInfoArgs(ButtonEditViewInfo info, Graphics g, Rectangle r)
        {
            return new ControlGraphicsInfoArgs(info, new DevExpress.Utils.Drawing.GraphicsCache(g), r);
        }

        public static ButtonEditViewInfo GetViewInfo(RepositoryItemButtonEdit be, Graphics g, Rectangle r)
        {
            ButtonEditViewInfo viewInfo = be.CreateViewInfo() as ButtonEditViewInfo;
            viewInfo.Bounds = r;
            // The border style is set on the repository item itself before layout is calculated,
            // so the buttons are laid out without a border; it stays set afterwards.
            be.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            viewInfo.CalcViewInfo(g);

            return viewInfo;
        }

        public static void DrawButton(ControlGraphicsInfoArgs args, int index)
        {
            ButtonEditViewInfo vi = args.ViewInfo as ButtonEditViewInfo;
            // index counts right-hand buttons only and must be in range.
            EditorButtonObjectInfoArgs info = vi.RightButtons[index];
            // The cache is lent to the button info only for this draw.
            info.Cache = args.Cache;
            DrawButton(vi, info);
            info.Cache = null;
        }

        public static void DrawButton(ButtonEditViewInfo viewInfo, EditorButtonObjectInfoArgs info)
        {
            // When the animator draws a frame for this button, only its text is painted over it;
            // otherwise the button painter draws the whole button.
            if (XtraAnimator.Current.DrawFrame(info.Cache, viewInfo.OwnerEdit, info.Button.Index))
            {
                EditorButtonPainter painter = viewInfo.GetButtonPainter(info) as EditorButtonPainter;
                if (painter != null)
                    painter.DrawTextOnly(info);
            }
            else
                viewInfo.GetButtonPainter(info).DrawObject(info);
        }

        public static void DrawButton(RowCellCustomDrawEventArgs e, int index)
        {
            RepositoryItemButtonEdit r = e.Column.ColumnEdit as RepositoryItemButtonEdit;

            if (r == null)
                return;

            ButtonEditViewInfo viewInfo = GetViewInfo(r, e.Graphics, e.Bounds);
            ControlGraphicsInfoArgs args = CreateInfoArgs(viewInfo, e.Graphics, e.Bounds);
            DrawButton(args, index);
        }

        /// <summary>
        /// Returns a new bitmap of the same size, owned by the caller. The colour matrix maps each
        /// channel c to 1 − c and keeps alpha, so (0.2, 0.5, 1.0) becomes (0.8, 0.5, 0.0).
        /// </summary>
        public static Bitmap Invert(System.Drawing.Bitmap source)
        {
        //create a blank bitmap the same size as original
            Bitmap newBitmap = new Bitmap(source.Width,
            source.Height);

        //get a graphics object from the new image
            Graphics g = Graphics.FromImage(newBitmap);

        //create the negative color matrix
            ColorMatrix colorMatrix = new ColorMatrix(new float[][]
            {new float[]{-1, 0, 0, 0, 0},
             new float[]{0, -1, 0, 0, 0},
             new float[]{0, 0, -1, 0, 0},
             new float[]{0, 0, 0, 1, 0},
             new float[]{1, 1, 1, 0, 1}
            });
            
            //create some image attributes
            ImageAttributes attributes = new ImageAttributes();

        //set the color matrix attribute
            attributes.SetColorMatrix(colorMatrix);

        //draw the original image on the new image
        //using the image attributes
            g.DrawImage(source, new Rectangle(0, 0, source.Width,
            source.Height), 0, 0, source.Width, source.Height,
            GraphicsUnit.Pixel, attributes);

        //dispose the Graphics object
            g.Dispose();
            return newBitmap;
        }

        /// <summary>A check box centred in the bounds: checked, unchecked or, for null, grayed.</summary>
        public static void DrawCheckBox(Graphics g, Rectangle r, RepositoryItemCheckEdit edit, bool? check)
        {
            // The box is at most 13 pixels and never larger than the shorter side. In 20×30 bounds
            // it is 13 pixels square, placed 3 pixels from the left and 8 from the top.
            int size = System.Math.Min(13, System.Math.Min(r.Width, r.Height));
            // True and null both draw a tick; null adds Inactive on top.
            System.Windows.Forms.ButtonState state = check == false ? System.Windows.Forms.ButtonState.Normal : System.Windows.Forms.ButtonState.Checked;
            if (check == null)
                state |= System.Windows.Forms.ButtonState.Inactive;
            System.Windows.Forms.ControlPaint.DrawCheckBox(g, r.X + (r.Width - size) / 2, r.Y + (r.Height - size) / 2, size, size, state);
        }

        public static void DrawColumnHeaderCaptionInDifferentColor(DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e, Color captionColor)
        {
            string s = e.Info.Caption;
            // The header is painted with an empty caption, then the caption is restored and drawn
            // alone in captionColor inside CaptionRect.
            e.Info.Caption = "";
            e.Painter.DrawObject(e.Info);
            e.Info.Caption = s;
            e.Appearance.DrawString(e.Cache, e.Info.Caption, e.Info.CaptionRect, new SolidBrush(captionColor));
        }

    }
}
