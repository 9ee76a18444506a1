using AnalyzerInterface;

namespace OptionsCache
{
    /// <summary>
    /// The options cache: the instruments the host loaded, by symbol.
    /// </summary>
    public class InstrumentsCache : IInstrumentsDataSet
    {
        private readonly InstrumentCollection _instruments = new InstrumentCollection();

        public InstrumentCollection Instruments { get { return _instruments; } }

        /// <summary>
        /// Adds or replaces the instrument of that symbol.
        /// </summary>
        public void Add(Instrument instrument)
        {
            instrument.Cache = this;
            _instruments[instrument.Symbol.Value] = instrument;
        }
    }
}
