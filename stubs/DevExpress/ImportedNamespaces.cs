// Stand-in for DevExpress (DevExpress can't be had): namespaces EvleLin imports without taking a type from them.
// Each holds one empty placeholder so that its using directive compiles.

namespace DevExpress.Export
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.XtraEditors.Popup
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.XtraGrid.Menu.Implementation
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.XtraGrid.Tab
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.XtraLayout.Converter
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.XtraLayout.Customization.Controls
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.XtraVerticalGrid.Drawing
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.XtraVerticalGrid.Views
{
    internal static class NamespacePlaceholder
    {
    }
}
