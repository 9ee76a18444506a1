/*
 * Declares a delegate type for handlers that take the sender and SpreadClickEventArgs, passed as
 * orderEvent.
 */
namespace EvleLin
{
    public delegate void SendOrderEventHandler(object sender, SpreadClickEventArgs orderEvent);
}
