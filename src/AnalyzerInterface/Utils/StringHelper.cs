using System.Text.RegularExpressions;

namespace AnalyzerInterface.Utils
{
    /// <summary>
    /// Texts with the HTML-like tags of the grids (&lt;b&gt;, &lt;color=...&gt;).
    /// </summary>
    public static class StringHelper
    {
        private static readonly Regex Tag = new Regex("<[^<>]*>");

        public static string StripHtml(string text)
        {
            return Tag.Replace(text, "");
        }

        public static bool ContainsHtml(string text)
        {
            return Tag.IsMatch(text);
        }
    }
}
