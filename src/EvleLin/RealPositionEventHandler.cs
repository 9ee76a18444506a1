/*
 * Declares a delegate type for handlers that take the sender and RealPositionEventArgs.
 */
namespace EvleLin
{
    public delegate void RealPositionEventHandler(object sender, RealPositionEventArgs e);
}
