using System.Drawing;
using System.Globalization;

namespace AnalyzerInterface
{
    public static class Constants
    {
        public static readonly Color BuyColor = Color.FromArgb(0, 122, 204);
        public static readonly Color SellColor = Color.FromArgb(214, 48, 49);
        public static readonly Color UpColor = Color.FromArgb(0, 160, 70);
        public static readonly Color DownColor = Color.FromArgb(214, 48, 49);

        /// <summary>Display format of expiration dates.</summary>
        public const string ExpirationFormat = "MMM dd, yy";

        /// <summary>Countries whose symbols can be searched.</summary>
        public static readonly RegionInfo[] Countries = { new RegionInfo("US"), new RegionInfo("CA") };

        /// <summary>Set by the host: whether expiring positions can be exercised.</summary>
        public static bool IsExerciseOptionEnabled { get; set; }

        /// <summary>Set by the host: whether only single options may be traded.</summary>
        public static bool DisableSpreadsTrading { get; set; }

        /// <summary>Named by the spreads matrix; no member is used.</summary>
        public static class OptionTypes
        {
        }
    }
}
