using System;
using System.Windows.Forms;
using AnalyzerInterface;

namespace EvleLin
{
    /// <summary>
    /// A spread the user picked to trade or analyze, with the modifier keys held.
    /// </summary>
    public class SpreadClickEventArgs : EventArgs
    {
        public SpreadClickEventArgs(ISpread spread, Keys keys, bool flag)
        {
            Spread = spread;
            Keys = keys;
            Flag = flag;
        }

        public ISpread Spread { get; private set; }
        public Keys Keys { get; private set; }

        /// <summary>The raiser's flag: true for a spread taken as clicked, false for one made from a position or an order.</summary>
        public bool Flag { get; private set; }
    }

    /// <summary>
    /// A real position to close.
    /// </summary>
    public class RealPositionEventArgs : EventArgs
    {
        public RealPositionEventArgs(RealPositionSpread spread, Keys keys)
        {
            Spread = spread;
            Keys = keys;
        }

        public RealPositionSpread Spread { get; private set; }
        public Keys Keys { get; private set; }
    }

    /// <summary>
    /// A real position to roll, into the destination spread when the user chose one (null: the host asks).
    /// </summary>
    public class RollPositionEventArgs : EventArgs
    {
        public RollPositionEventArgs(RealPositionSpread source, ISpread destination, Keys keys)
        {
            Source = source;
            Destination = destination;
            Keys = keys;
        }

        public RealPositionSpread Source { get; private set; }
        public ISpread Destination { get; private set; }
        public Keys Keys { get; private set; }
    }
}
