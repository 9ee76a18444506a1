using System.Drawing;

namespace AnalyzerInterface
{
    public static class ColorHelper
    {
        /// <summary>A copy of the image where the colour of its top-left pixel is transparent.</summary>
        public static Image MakeTransparentByTopLeft(this Image image)
        {
            var bitmap = new Bitmap(image);
            bitmap.MakeTransparent(bitmap.GetPixel(0, 0));
            return bitmap;
        }

        /// <summary>The colour at t (0 = a, 1 = b) on the way from a to b.</summary>
        public static Color Lerp(Color a, Color b, float t)
        {
            return Color.FromArgb(
                Lerp(a.A, b.A, t),
                Lerp(a.R, b.R, t),
                Lerp(a.G, b.G, t),
                Lerp(a.B, b.B, t));
        }

        /// <summary>The colour moved by amount towards black when it is light, towards white when it is dark.</summary>
        public static Color Shade(this Color color, float amount)
        {
            return Lerp(color, color.GetBrightness() > 0.5 ? Color.Black : Color.White, amount);
        }

        private static int Lerp(int a, int b, float t)
        {
            return (int)System.Math.Round(a + (b - a) * t);
        }
    }
}
