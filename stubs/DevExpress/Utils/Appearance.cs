// Stand-in for DevExpress.Utils (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum WordWrap { Default, NoWrap }

    /// <summary>Colours, font and text options of a painted element.</summary>
    public class AppearanceObject
    {
        private static Font _defaultFont = new Font("Tahoma", 8.25f);
        private static readonly AppearanceObject _empty = new AppearanceObject();
        private Font _font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        /// <summary>The font every editor and control starts with.</summary>
        public static Font DefaultFont
        {
            get { return _defaultFont; }
            set { _defaultFont = value; }
        }

        public static AppearanceObject EmptyAppearance
        {
            get { return _empty; }
        }

        /// <summary>
        /// Setting BackColor, ForeColor or Font here leaves the matching Options.Use flag
        /// unchanged, unlike DevExpress, where assigning the property turns that flag on.
        /// </summary>
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        public Font Font
        {
            get { return _font ?? DefaultFont; }
            set { _font = value; }
        }

        public int FontHeight
        {
            get { return Font.Height; }
        }

        public SizeF CalcTextSize(Graphics g, string text, int width)
        {
            return g.MeasureString(text, Font, width);
        }

        public SizeF CalcTextSize(GraphicsCache cache, string text, int width)
        {
            return CalcTextSize(cache.Graphics, text, width);
        }

        public void DrawBackground(GraphicsCache cache, Rectangle bounds)
        {
            using (var brush = new SolidBrush(BackColor))
            {
                cache.Graphics.FillRectangle(brush, bounds);
            }
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush brush)
        {
            cache.Graphics.DrawString(text, Font, brush, bounds, GetStringFormat());
        }

        /// <summary>The horizontal alignment as a WinForms one.</summary>
        internal HorizontalAlignment GetHorizontalAlignment(HorizontalAlignment defaultAlignment)
        {
            switch (TextOptions.HAlignment)
            {
                case HorzAlignment.Near: return HorizontalAlignment.Left;
                case HorzAlignment.Center: return HorizontalAlignment.Center;
                case HorzAlignment.Far: return HorizontalAlignment.Right;
                default: return defaultAlignment;
            }
        }

        internal StringFormat GetStringFormat()
        {
            var format = new StringFormat { LineAlignment = StringAlignment.Center };
            if (TextOptions.WordWrap == WordWrap.NoWrap)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }
            switch (TextOptions.HAlignment)
            {
                case HorzAlignment.Center: format.Alignment = StringAlignment.Center; break;
                case HorzAlignment.Far: format.Alignment = StringAlignment.Far; break;
                default: format.Alignment = StringAlignment.Near; break;
            }
            return format;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }
}
