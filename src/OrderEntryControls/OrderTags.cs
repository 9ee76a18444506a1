using System;
using System.Collections.Generic;

namespace OrderEntryControls
{
    /// <summary>
    /// The display names of the order types the order server stores (MKT, LMT, STP, STL).
    /// </summary>
    public static class OrderTypeTag
    {
        private static readonly Dictionary<string, string> Displays = new Dictionary<string, string>
        {
            { "MKT", "Market" }, { "LMT", "Limit" }, { "STP", "Stop" }, { "STL", "Stop Limit" }
        };

        /// <summary>The display name of a type tag; an unknown tag is shown as it is.</summary>
        public static string GetDisplay(string tag)
        {
            string display;
            return tag != null && Displays.TryGetValue(tag, out display) ? display : tag;
        }
    }

    /// <summary>
    /// The display names of the order durations the order server stores (DAY, GTC...).
    /// </summary>
    public static class DurationTag
    {
        private static readonly Dictionary<string, string> Displays = new Dictionary<string, string>
        {
            { "DAY", "Day" }, { "GTC", "GTC" }, { "EXT", "Day+Ext" }, { "GTX", "GTC+Ext" }
        };

        /// <summary>The display name of a duration tag; an unknown tag is shown as it is.</summary>
        public static string GetDisplay(string tag)
        {
            string display;
            return tag != null && Displays.TryGetValue(tag, out display) ? display : tag;
        }
    }

    public static class AdvancedOrderOptionsHelper
    {
        /// <summary>
        /// The short text of an order's advanced options: its activation time and condition, or "" when it has none.
        /// </summary>
        public static string GetAdvancedOptionsShortDesc(DateTime? activationTime, string activationCondition)
        {
            var parts = new List<string>();
            if (activationTime.HasValue)
            {
                parts.Add("At " + activationTime.Value.ToString("g"));
            }
            if (!string.IsNullOrEmpty(activationCondition))
            {
                parts.Add(activationCondition);
            }
            return string.Join(", ", parts);
        }
    }

    /// <summary>
    /// Visible indexes of the order grids' columns.
    /// </summary>
    public enum OrderEntryColumnIndex
    {
        /// <summary>The first column, widened in the master view by the detail's indents.</summary>
        Id = 0
    }
}
