using AnalyzerInterface;

namespace EvleLin.Controls.SettingsControl
{
    /// <summary>
    /// One account of the order entry account combos (equity or futures).
    /// </summary>
    public class AccountData
    {
        public string Account { get; set; }

        public string Alias { get; set; }

        public bool ShowAlias { get; set; }

        public InstrumentType Type { get; set; }
    }
}
