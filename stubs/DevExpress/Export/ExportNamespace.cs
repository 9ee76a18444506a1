// Stand-in for DevExpress.Export (DevExpress can't be had): EvleLin only imports the namespace and uses none of its
// types, so it holds just this placeholder for the using directives to resolve.
namespace DevExpress.Export
{
    internal static class ExportNamespace
    {
    }
}
