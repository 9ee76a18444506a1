/*
 * Spreads are modelled here as a list of legs, each an instrument with a signed ratio. Spread
 * keeps the legs in one private list and hands that same list out through Legs, so callers build
 * or edit a spread by changing the list directly. The copy constructor gives a new spread its own
 * list of new Leg objects. Subclasses add account data (RealPositionSpread), a user price
 * (UserPricedSpread) or a user volatility per leg (UserPricedLeg). PutCallSpreads pairs two
 * spreads that start empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace AnalyzerInterface
{
    /// <summary>
    /// A spread: a named set of legs (instrument + signed ratio).
    /// </summary>
    public interface ISpread
    {
        int SpreadID { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        Side Side { get; set; }
        List<ISpreadLeg> Legs { get; }

        IInstrument GetUnderlying();
        bool HasCall();
        bool HasPut();
    }

    public interface ISpreadLeg
    {
        int Id { get; set; }
        IInstrument DataRow { get; }
        /// <summary>signed quantity: positive long, negative short</summary>
        int Ratio { get; set; }
    }

    public class Spread : ISpread
    {
        public class Leg : ISpreadLeg
        {
            public Leg(IInstrument instrument, int ratio)
            {
                DataRow = instrument;
                Ratio = ratio;
            }

            public int Id { get; set; }
            public IInstrument DataRow { get; private set; }
            public int Ratio { get; set; }
        }

        /// <summary>
        /// The list is created once and never replaced, so any reference taken from Legs stays in
        /// step with the spread.
        /// </summary>
        private readonly List<ISpreadLeg> _legs = new List<ISpreadLeg>();

        /// <summary>
        /// Name and Description start as empty strings, not null; SpreadID and Side keep their
        /// default values.
        /// </summary>
        public Spread()
        {
            Name = "";
            Description = "";
        }

        public Spread(int spreadId) : this()
        {
            SpreadID = spreadId;
        }

        public Spread(string name) : this()
        {
            Name = name;
        }

        /// <summary>
        /// Copy: same id, name, side and description, legs copied one by one.
        /// </summary>
        public Spread(ISpread copyFrom) : this()
        {
            SpreadID = copyFrom.SpreadID;
            Name = copyFrom.Name;
            Description = copyFrom.Description;
            Side = copyFrom.Side;
            // Each leg is rebuilt as a new Leg, so adding or removing legs on the copy leaves the
            // source's list unchanged.
            foreach (ISpreadLeg leg in copyFrom.Legs)
            {
                // Id is set separately because the Leg constructor takes only the instrument and
                // the ratio.
                _legs.Add(new Leg(leg.DataRow, leg.Ratio) { Id = leg.Id });
            }
        }

        public int SpreadID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Side Side { get; set; }
        public List<ISpreadLeg> Legs { get { return _legs; } }

        public IInstrument GetUnderlying()
        {
            // Only the first leg is asked for the underlying. With no legs the result is null, and
            // with legs [call, put] the call's underlying is returned.
            return _legs.Count == 0 ? null : _legs[0].DataRow.GetUnderlying();
        }

        public bool HasCall()
        {
            return HasOption(OptionType.Call);
        }

        public bool HasPut()
        {
            return HasOption(OptionType.Put);
        }

        private bool HasOption(OptionType type)
        {
            // The && short-circuits, so OptType.Value is read only for legs whose instrument
            // IsOption. An empty spread returns false.
            return _legs.Any(l => l.DataRow.IsOption() && l.DataRow.OptType.Value == type);
        }
    }

    /// <summary>
    /// A spread held in an account.
    /// </summary>
    public class RealPositionSpread : Spread
    {
        public RealPositionSpread() { }

        public RealPositionSpread(string spreadName) : base(spreadName) { }

        public string Account { get; set; }
        public double TradeCost { get; set; }
        public double TradeOpenPL { get; set; }
    }

    public class RealPositionLeg : Spread.Leg
    {
        public RealPositionLeg(IInstrument instrument, int quantity) : base(instrument, quantity) { }
    }

    /// <summary>
    /// A spread priced by the user instead of the market.
    /// </summary>
    public class UserPricedSpread : Spread
    {
        public UserPricedSpread(string spreadName, double userPrice) : base(spreadName)
        {
            UserPrice = userPrice;
        }

        public double UserPrice { get; private set; }
    }

    /// <summary>
    /// A leg with a user value (e.g. volatility) replacing the market one.
    /// </summary>
    public class UserPricedLeg : Spread.Leg
    {
        public enum UserValue
        {
            Volatility,
            /// <summary>
            /// The lower-case member has the same value, so IsSet(volatility) and IsSet(Volatility)
            /// give the same answer.
            /// </summary>
            volatility = Volatility
        }

        private readonly UserValue _which;

        public UserPricedLeg(IInstrument instrument, int quantity, UserValue which, double value) : base(instrument, quantity)
        {
            _which = which;
            // UserVolatility is set only for the Volatility choice; otherwise it stays 0.
            if (which == UserValue.Volatility)
                UserVolatility = value;
        }

        public double UserVolatility { get; private set; }

        public bool IsSet(UserValue value)
        {
            // This checks against the single choice fixed in the constructor.
            return _which == value;
        }
    }

    /// <summary>
    /// The put and the call spread of one matrix row.
    /// </summary>
    public interface IPutCallSpreads
    {
        ISpread Put { get; }
        ISpread Call { get; }
    }

    public class PutCallSpreads : IPutCallSpreads
    {
        /// <summary>
        /// Both spreads start with no legs and are filled through their Legs lists, since the
        /// properties have no setters.
        /// </summary>
        private readonly ISpread _put = new Spread();
        private readonly ISpread _call = new Spread();

        public ISpread Put { get { return _put; } }
        public ISpread Call { get { return _call; } }
    }
}
