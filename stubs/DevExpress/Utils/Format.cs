// Stand-in for DevExpress.Utils (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Globalization;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>How a value turns into display text: a .NET format string and/or a format provider.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }

        public string GetDisplayText(object val)
        {
            if (val == null || val is DBNull)
            {
                return "";
            }
            if (FormatType == FormatType.None && Format == null)
            {
                return val.ToString();
            }
            string pattern = FormatString ?? "";
            if (pattern.Length == 0)
            {
                pattern = "{0}";
            }
            else if (!pattern.Contains("{0"))
            {
                pattern = "{0:" + pattern + "}";
            }
            return string.Format(Format ?? CultureInfo.CurrentCulture, pattern, val);
        }
    }
}
