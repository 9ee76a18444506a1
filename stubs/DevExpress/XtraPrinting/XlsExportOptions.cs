// Stand-in for DevExpress.XtraPrinting (DevExpress can't be had): plain, only what EvleLin uses.
namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Options of an export to an Excel file (the callers pass the defaults).
    /// </summary>
    public class XlsExportOptions
    {
    }
}
