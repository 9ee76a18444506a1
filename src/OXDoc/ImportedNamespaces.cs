// Namespaces of the order server's document that EvleLin imports without taking a type from them.
// Each holds one empty placeholder so that its using directive compiles.

namespace OXDoc.Controls.SpreadBook
{
    internal static class NamespacePlaceholder
    {
    }
}
