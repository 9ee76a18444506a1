using System;
using System.Collections.Generic;
using AnalyzerInterface.Utils;

namespace AnalyzerInterface
{
    /// <summary>
    /// One instrument of the options cache (stock, index, future or option).
    /// Each property is a named field: Empty until the data is known.
    /// </summary>
    public interface IInstrument
    {
        Field<string> Symbol { get; }
        Field<string> UnderlyingSymbol { get; }
        Field<string> Root { get; }
        Field<string> Description { get; }
        Field<InstrumentType> Type { get; }
        /// <summary>exchange price-format code</summary>
        Field<short> BaseCode { get; }
        Field<int> ContractSize { get; }
        Field<string> Deliverable { get; }

        Field<OptionType> OptType { get; }
        Field<double> Strike { get; }
        Field<DateTime> Expiration { get; }
        Field<ExpiryType> ExpirType { get; }
        Field<string> ExpirStyle { get; }
        Field<DateTime> EndTradingTime { get; }
        Field<DateTime> Session1Close { get; }

        Field<double> Last { get; }
        Field<double> Bid { get; }
        Field<double> Ask { get; }
        Field<double> NetChg { get; }
        Field<double> High { get; }
        Field<double> Low { get; }
        Field<long> Volume { get; }
        Field<double> Intrinsic { get; }
        Field<double> ApproximatedIV { get; }
        Field<DataWithStatus<double, IVStatus>> Volatility { get; }
        Field<DataWithStatus<double, IVStatus>> IVOnMid { get; }
        Field<DataWithStatus<double, CalcStatus>> HstVolatility { get; }
        Field<DataWithStatus<double, CalcStatus>> VIXVolatility { get; }
        DataStatusBit LiveDataStatus { get; }

        /// <summary>the underlying instrument of an option; an underlying returns itself</summary>
        IInstrument GetUnderlying();
    }

    /// <summary>
    /// A calculated value with the status of its calculation.
    /// </summary>
    public class DataWithStatus<TData, TStatus>
    {
        public DataWithStatus(TData data, TStatus status)
        {
            Data = data;
            Status = status;
        }

        public TData Data { get; private set; }
        public TStatus Status { get; private set; }
    }

    /// <summary>
    /// The instruments of the options cache, by symbol.
    /// </summary>
    public class InstrumentCollection : Dictionary<string, IInstrument>
    {
        /// <summary>the instrument with this symbol, or null</summary>
        public IInstrument BySymbol(string symbol)
        {
            IInstrument instrument;
            return symbol != null && TryGetValue(symbol, out instrument) ? instrument : null;
        }
    }

    public interface IInstrumentsDataSet
    {
        InstrumentCollection Instruments { get; }
    }

    /// <summary>
    /// Selects the instruments a query returns.
    /// </summary>
    public interface IInstrumentFilter
    {
        /// <summary>true when the query takes the instrument</summary>
        bool Accept(IInstrument instrument);
    }
}
