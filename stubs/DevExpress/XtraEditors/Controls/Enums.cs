// Stand-in for DevExpress.XtraEditors.Controls (DevExpress can't be had): plain WinForms, only what EvleLin uses.
namespace DevExpress.XtraEditors.Controls
{
    public enum BestFitMode { None, BestFitResizePopup }

    public enum BorderStyles { Default, NoBorder, Simple, Flat }

    public enum ButtonPredefines { Ellipsis, Glyph, Combo, Delete, OK, Clear }

    public enum CheckStyles { Standard, UserDefined }

    public enum EditValueChangedFiringMode { Default }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
}
