/*
 * Declares a delegate type for handlers that take the sender and the ISpreadLeg concerned.
 */
using AnalyzerInterface;

namespace EvleLin
{
    public delegate void RemoveOrderLegEventHandler(object sender, ISpreadLeg leg);
}
