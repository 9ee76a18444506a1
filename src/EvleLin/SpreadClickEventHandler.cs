/*
 * Takes the same parameters as SendOrderEventHandler, yet C# treats it as a separate delegate type
 * that cannot be swapped for it.
 */
namespace EvleLin
{
  public delegate void SpreadClickEventHandler(object sender, SpreadClickEventArgs e);
}
