/*
 * Turns fonts into strings and back with the Font type converter, and reads or replaces the static
 * AppearanceObject.DefaultFont that DevExpress appearances use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using Microsoft.Win32;

namespace EvleLin.Utils
{
    public class FontsHelper
    {
        public static string FontToString(System.Drawing.Font font)
        {
            return TypeDescriptor.GetConverter(typeof(System.Drawing.Font)).ConvertToString(font);
        }

        public static System.Drawing.Font FontFromString(string fontString)
        {
            try
            {
                return (System.Drawing.Font)TypeDescriptor.GetConverter(typeof(System.Drawing.Font)).ConvertFromString(fontString);
            }
            catch (Exception)
            {
                // Any converter failure, such as malformed text, yields null rather than an
                // exception.
                return null;
            }
        }

        public static string FontToDisplayString(System.Drawing.Font font)
        {
            // Gives the name and size only, such as "Arial, 8"; the style is left out.
            return String.Format("{0}, {1}", font.Name, font.Size);
        }

        public static System.Drawing.Font GetCurrentFont()
        {
            return AppearanceObject.DefaultFont;
        }

        public static void SetCurrentFont(System.Drawing.Font font)
        {
            AppearanceObject.DefaultFont = font;
        }

        public static void SetCurrentFont(float size)
        {
            // Keeps the current family but builds a new font in the default style, so bold or
            // italic is dropped.
            AppearanceObject.DefaultFont = new Font(GetCurrentFont().FontFamily, size);
        }

        public static void ResetCurrentFont()
        {
            AppearanceObject.DefaultFont = new Font("Arial", 8);
        }

        public static System.Drawing.Font DefaultFont
        {
            // Reads the empty appearance's font, not the value that SetCurrentFont stores.
            get { return DevExpress.Utils.AppearanceObject.EmptyAppearance.Font; }
        }
    }
}
