// Stand-in for DevExpress.Utils.Controls (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Drawing;

namespace DevExpress.Utils.Controls
{
    public enum SnapMode { None }

    /// <summary>A control that tells its layout container its size limits.</summary>
    public interface IXtraResizableControl
    {
        event EventHandler Changed;
        bool IsCaptionVisible { get; }
        Size MinSize { get; }
        Size MaxSize { get; }
    }
}
