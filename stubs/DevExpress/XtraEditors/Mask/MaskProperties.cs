// Stand-in for DevExpress.XtraEditors.Mask (DevExpress can't be had): plain WinForms, only what EvleLin uses.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx }

    /// <summary>An editor's input mask; a Numeric mask doubles as a .NET format string for display.</summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool BeepOnError { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
