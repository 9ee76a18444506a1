/*
 * Holds one instrument's description and quotes, each as a get-only Field that the host fills by
 * setting its Value. It also keeps integer aliases of InstrumentType for the legs' INSTRUMENT
 * column and named descriptors of the quote fields. The constructor sets the symbol and type, and
 * for anything that is not an option it copies the symbol into UnderlyingSymbol. An option finds
 * its underlying through Cache, which InstrumentsCache.Add sets, so before it is added
 * GetUnderlying returns null.
 */
using System;
using AnalyzerInterface;
using AnalyzerInterface.Utils;

namespace OptionsCache
{
    /// <summary>
    /// One instrument of the options cache. The host creates it, sets its fields
    /// (e.g. <c>instrument.Bid.Value = 1.2</c>) and adds it to an <see cref="InstrumentsCache"/>.
    /// </summary>
    public class Instrument : IInstrument
    {
        #region Values of the legs' INSTRUMENT column

        /// <summary>
        /// Each constant is the integer of an InstrumentType member, so a column value equals the
        /// cast enum; Equity and Option are aliases with the same values as STOCK and OPTION.
        /// </summary>
        public const int None = (int)InstrumentType.NotSet;
        public const int STOCK = (int)InstrumentType.Stock;
        public const int Equity = STOCK;
        public const int OPTION = (int)InstrumentType.Option;
        public const int Option = OPTION;
        public const int Future = (int)InstrumentType.Future;
        public const int FutureOption = (int)InstrumentType.FutureOption;

        #endregion

        /// <summary>
        /// Names of the quote fields, as calculators and grid columns know them.
        /// </summary>
        public static class Names
        {
            /// <summary>
            /// A descriptor carries only its name string; FieldDescriptor does not override
            /// equality, so two descriptors made with the same name are still different objects.
            /// </summary>
            public static readonly FieldDescriptor Bid = new FieldDescriptor("Bid");
            public static readonly FieldDescriptor Ask = new FieldDescriptor("Ask");
            public static readonly FieldDescriptor Last = new FieldDescriptor("Last");
            public static readonly FieldDescriptor NetChg = new FieldDescriptor("NetChg");
            public static readonly FieldDescriptor High = new FieldDescriptor("High");
            public static readonly FieldDescriptor Low = new FieldDescriptor("Low");
            public static readonly FieldDescriptor Volume = new FieldDescriptor("Volume");
            public static readonly FieldDescriptor HstVolatility = new FieldDescriptor("HstVolatility");
        }

        public class FieldDescriptor
        {
            public FieldDescriptor(string fieldName)
            {
                this.FieldName = fieldName;
            }

            public string FieldName { get; private set; }
        }

        /// <summary>
        /// InstrumentsCache.Add sets this; it is the only cache GetUnderlying searches, and it
        /// stays null for an instrument that no cache has added.
        /// </summary>
        internal InstrumentsCache Cache { get; set; }

        /// <summary>
        /// An underlying (stock, index, future) is its own underlying symbol.
        /// </summary>
        public Instrument(string symbol, InstrumentType type)
        {
            Symbol.Value = symbol;
            Type.Value = type;
            // For an option, UnderlyingSymbol is left for the host to set, and until then the
            // option neither finds its underlying nor matches any underlier in the Queries
            // helpers.
            if (!InstrumentHelper.IsOption(type))
                UnderlyingSymbol.Value = symbol;
        }

        #region Description

        /// <summary>
        /// Each Field is created once and never replaced, so a caller may keep a reference to it
        /// and set Value later.
        /// </summary>
        public Field<string> Symbol { get; } = new Field<string>();
        public Field<string> UnderlyingSymbol { get; } = new Field<string>();
        public Field<string> Root { get; } = new Field<string>();
        public Field<string> Description { get; } = new Field<string>();
        public Field<InstrumentType> Type { get; } = new Field<InstrumentType>();
        public Field<short> BaseCode { get; } = new Field<short>();
        public Field<int> ContractSize { get; } = new Field<int>();
        public Field<string> Deliverable { get; } = new Field<string>();

        /// <summary>
        /// The constructor leaves these option fields untouched for every type; the host fills
        /// them.
        /// </summary>
        public Field<OptionType> OptType { get; } = new Field<OptionType>();
        public Field<double> Strike { get; } = new Field<double>();
        public Field<DateTime> Expiration { get; } = new Field<DateTime>();
        public Field<ExpiryType> ExpirType { get; } = new Field<ExpiryType>();
        public Field<string> ExpirStyle { get; } = new Field<string>();
        public Field<DateTime> EndTradingTime { get; } = new Field<DateTime>();
        public Field<DateTime> Session1Close { get; } = new Field<DateTime>();

        #endregion

        #region Quotes (set by the host as they come)

        public Field<double> Bid { get; } = new Field<double>();
        public Field<double> Ask { get; } = new Field<double>();
        public Field<double> Last { get; } = new Field<double>();
        public Field<double> NetChg { get; } = new Field<double>();
        public Field<double> High { get; } = new Field<double>();
        public Field<double> Low { get; } = new Field<double>();
        public Field<long> Volume { get; } = new Field<long>();
        public Field<double> Intrinsic { get; } = new Field<double>();
        public Field<double> ApproximatedIV { get; } = new Field<double>();
        /// <summary>
        /// These volatility fields hold the value together with its IVStatus or CalcStatus in one
        /// DataWithStatus.
        /// </summary>
        public Field<DataWithStatus<double, IVStatus>> Volatility { get; } = new Field<DataWithStatus<double, IVStatus>>();
        public Field<DataWithStatus<double, IVStatus>> IVOnMid { get; } = new Field<DataWithStatus<double, IVStatus>>();
        public Field<DataWithStatus<double, CalcStatus>> HstVolatility { get; } = new Field<DataWithStatus<double, CalcStatus>>();
        public Field<DataWithStatus<double, CalcStatus>> VIXVolatility { get; } = new Field<DataWithStatus<double, CalcStatus>>();
        /// <summary>
        /// Unlike the fields above, this is a plain settable property.
        /// </summary>
        public DataStatusBit LiveDataStatus { get; set; }

        #endregion

        /// <summary>
        /// The underlying in the same cache; an underlying returns itself.
        /// </summary>
        public IInstrument GetUnderlying()
        {
            // A stock, index or future returns itself even when it is in no cache.
            if (!InstrumentHelper.IsOption(Type.Value))
                return this;
            // An option with UnderlyingSymbol "XYZ" gets whatever BySymbol returns for "XYZ" in
            // its owning cache; Add replaces an entry of the same symbol, so the latest instrument
            // added under "XYZ" is the one found.
            return Cache == null ? null : Cache.Instruments.BySymbol(UnderlyingSymbol.Value);
        }
    }
}
