// Stand-in for DevExpress.XtraBars.Ribbon.Gallery (DevExpress can't be had): plain WinForms, only what EvleLin uses.
namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum ItemCheckMode { None, SingleRadio }

    public enum ShowScrollBar { Auto, Hide }
}
