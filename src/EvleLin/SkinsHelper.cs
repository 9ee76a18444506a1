/*
 * Picks grid row and group row colors from the look-and-feel's skin. A skin named exactly "Dark"
 * gets fixed dark greys with Gainsboro text, and any other name gets the system window and control
 * colors.
 */
using System.Drawing;
using DevExpress.LookAndFeel;

namespace EvleLin
{
    /// <summary>
    /// Grid colors of the two skins the settings offer ("Dark", "Light").
    /// </summary>
    public static class SkinsHelper
    {
        private static bool IsDark(UserLookAndFeel lookAndFeel)
        {
            return lookAndFeel.SkinName == "Dark";
        }

        public static Color GetGridRowBackColor(UserLookAndFeel lookAndFeel)
        {
            return IsDark(lookAndFeel) ? Color.FromArgb(45, 45, 48) : SystemColors.Window;
        }

        public static Color GetGridRowForeColor(UserLookAndFeel lookAndFeel)
        {
            return IsDark(lookAndFeel) ? Color.Gainsboro : SystemColors.WindowText;
        }

        public static void GetGridGroupRowColors(UserLookAndFeel lookAndFeel, out Color foreColor, out Color backColor)
        {
            foreColor = GetGridRowForeColor(lookAndFeel);
            // Group rows share the row text color, but in the dark skin they take a lighter grey
            // than plain rows so that groups stand apart.
            backColor = IsDark(lookAndFeel) ? Color.FromArgb(62, 62, 66) : SystemColors.Control;
        }
    }
}
