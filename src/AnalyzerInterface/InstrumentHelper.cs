/*
 * Sorts instruments of the options cache into kinds by their Type field, and reads a few of their
 * other fields. Each overload taking an instrument reads Type.Value and passes it to the overload
 * taking an InstrumentType, so the two forms always agree. IsUnderlying combines IsStockOrIndex
 * and IsFuture. A type of NotSet passes none of the type tests.
 */
using System;

namespace AnalyzerInterface
{
    public static class InstrumentHelper
    {
        /// <summary>Contract size of mini options.</summary>
        private const int MiniContractSize = 10;

        public static IInstrument GetUnderlying(IInstrument instrument)
        {
            return instrument.GetUnderlying();
        }

        public static bool IsOption(this IInstrument instrument)
        {
            return IsOption(instrument.Type.Value);
        }

        public static bool IsOption(InstrumentType type)
        {
            // Four types count as options, FutureOption among them. Stock, Index and Future do
            // not.
            return type == InstrumentType.Option || type == InstrumentType.OptionOnEquity
                || type == InstrumentType.IndexOption || type == InstrumentType.FutureOption;
        }

        public static bool IsFuture(IInstrument instrument)
        {
            return IsFuture(instrument.Type.Value);
        }

        public static bool IsFuture(InstrumentType type)
        {
            // Only Future matches. A FutureOption is not a future here, so IsUnderlying is false
            // for it.
            return type == InstrumentType.Future;
        }

        public static bool IsFutureOption(InstrumentType type)
        {
            return type == InstrumentType.FutureOption;
        }

        public static bool IsStockOrIndex(IInstrument instrument)
        {
            return IsStockOrIndex(instrument.Type.Value);
        }

        public static bool IsStockOrIndex(InstrumentType type)
        {
            // Equity has the same value as Stock, so an instrument typed Equity passes too.
            return type == InstrumentType.Stock || type == InstrumentType.Index;
        }

        /// <summary>A stock, index or future: something options are written on.</summary>
        public static bool IsUnderlying(IInstrument instrument)
        {
            return IsStockOrIndex(instrument) || IsFuture(instrument);
        }

        /// <summary>An option delivering the plain underlying (not an adjusted one).</summary>
        public static bool IsStandardOption(IInstrument instrument)
        {
            // An Empty field and a null or empty string both mean the option delivers the plain
            // underlying.
            return instrument.Deliverable.Empty || string.IsNullOrEmpty(instrument.Deliverable.Value);
        }

        public static bool IsMini(IInstrument instrument)
        {
            // Only a contract size of exactly 10 counts as mini. Any other size, for example 100,
            // gives false.
            return instrument.ContractSize.Value == MiniContractSize;
        }

        /// <summary>Calendar days from today to the expiration.</summary>
        public static int DaysLeft(IInstrument instrument)
        {
            // Both dates are cut to midnight, so the time of day is ignored. Expiring tomorrow at
            // any hour gives 1, expiring today gives 0, and past expirations give negative counts.
            return (instrument.Expiration.Value.Date - DateTime.Today).Days;
        }

        public static string DisplaySymbol(IInstrument instrument)
        {
            return instrument.Symbol.Value;
        }

        public static string DisplayDescription(IInstrument instrument)
        {
            return instrument.Description.Value;
        }
    }
}
