// Namespaces of the options cache that EvleLin imports without taking a type from them.
// Each holds one empty placeholder so that its using directive compiles.

namespace OptionsCache.ProcessMonitor
{
    internal static class NamespacePlaceholder
    {
    }
}
