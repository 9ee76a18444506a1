/*
 * Fake position and spread source for the quote grids, built over a table of signed quantities
 * keyed by symbol. Lookups by symbol or by expiration group sum that table into long and short
 * totals. CreateRealSpread turns the legs of an order that are held into a position spread, and
 * setting Spread raises SpreadChanged.
 */
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;

namespace EvleLin.Tests
{
    // What the host hands the quote grids: the account's positions (one each, none aggregate) and the order being built.
    internal class TestPositions : IPositionInformationProvider, ISpreadProvider
    {
        private readonly IInstrumentsDataSet _cache;
        /// <summary>
        /// ToDictionary throws ArgumentException if the same symbol is passed twice.
        /// </summary>
        private readonly Dictionary<string, int> _quantities;
        private ISpread _spread;

        public TestPositions(IInstrumentsDataSet cache, params (string Symbol, int Qty)[] positions)
        {
            _cache = cache;
            _quantities = positions.ToDictionary(p => p.Symbol, p => p.Qty);
        }

        private static PositionQuantity Quantity(IEnumerable<int> quantities)
        {
            List<int> q = quantities.ToList();
            // No quantities give a default PositionQuantity. Otherwise longs and shorts are summed
            // separately: 100, -30 and 20 give 120 and -30.
            return q.Count == 0 ? new PositionQuantity() : new PositionQuantity(q.Where(x => x > 0).Sum(), q.Where(x => x < 0).Sum(), false);
        }

        public PositionQuantity GetPositionQuantity(string symbol)
        {
            return Quantity(_quantities.Where(p => p.Key == symbol).Select(p => p.Value));
        }

        public PositionQuantity GetGroupPositionQuantity(IInstrument option)
        {
            // Sums every held symbol whose cached instrument has the same expiration value as the
            // given option.
            return Quantity(_quantities.Where(p => _cache.Instruments.BySymbol(p.Key).Expiration.Value == option.Expiration.Value).Select(p => p.Value));
        }

        public RealPositionSpread CreateRealSpread(ISpread s)
        {
            if (s == null)
                return null;
            var rps = new RealPositionSpread(s.Name) { SpreadID = s.SpreadID, Account = "A1" };
            // Legs that are not held are dropped. Each kept leg carries the held quantity rather
            // than the leg ratio, so closing 100 XYZ shows as XYZ:100.
            foreach (ISpreadLeg leg in s.Legs.Where(l => _quantities.ContainsKey(l.DataRow.Symbol.Value)))
                rps.Legs.Add(new RealPositionLeg(leg.DataRow, _quantities[leg.DataRow.Symbol.Value]));
            return rps;
        }

        public ISpread Spread
        {
            get { return _spread; }
            set
            {
                _spread = value;
                // Raised on every set, even when the same spread or null is assigned again.
                SpreadChanged?.Invoke(this, value);
            }
        }

        public event SpreadChangedEventHandler SpreadChanged;
    }
}
