/*
 * Declares a delegate type for handlers that take the sender and RollPositionEventArgs.
 */
namespace EvleLin
{
    public delegate void RollPositionEventHandler(object sender, RollPositionEventArgs e);
}
