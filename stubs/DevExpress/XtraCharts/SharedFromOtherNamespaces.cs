// Stand-in for DevExpress (DevExpress can't be had): types of other DevExpress namespaces the charts need, minimal;
// to be joined with the other parts of the stand-in at merge.
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }
}
