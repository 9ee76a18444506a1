/*
 * Extension queries over an InstrumentCollection that list and find the options of a chain. Every
 * query starts from the private Options helpers. The basic helper selects options by exact
 * UnderlyingSymbol, and the narrower one also matches option type, contract size and
 * standard-ness. QueryOptionsInExpirationsGroups builds groups of strikes that have both a put and
 * a call, one group per series. GetStrikes, GetOptionsExpirations and FindOption compare
 * expirations by calendar date only, ignoring the time of day. ExpirationContainer pairs an
 * expiration with its expiry type and converts to its date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;

namespace OptionsCache
{
    /// <summary>
    /// Queries over the options cache (IInstrumentsDataSet.Instruments).
    /// </summary>
    public static class Queries
    {
        /// <summary>
        /// One expiration of a chain, as the expiration editors list it.
        /// </summary>
        public class ExpirationContainer : IConvertible
        {
            public ExpirationContainer(DateTime expirationDate, ExpiryType expirType)
            {
                ExpirationDate = expirationDate;
                ExpirType = expirType;
            }

            public DateTime ExpirationDate { get; private set; }
            public ExpiryType ExpirType { get; private set; }

            #region IConvertible: an edited container is written into a DateTime column as its date
            /// <summary>
            /// Converting to DateTime yields the stored date, which is how a container picked in an
            /// editor lands in a DateTime column.
            /// </summary>
            DateTime IConvertible.ToDateTime(IFormatProvider provider) { return ExpirationDate; }
            TypeCode IConvertible.GetTypeCode() { return TypeCode.Object; }
            string IConvertible.ToString(IFormatProvider provider) { return ExpirationDate.ToString(provider); }
            /// <summary>
            /// Goes through Convert.ChangeType on the date, so a request for DateTime or string
            /// succeeds and one for a numeric type throws, as DateTime itself does.
            /// </summary>
            object IConvertible.ToType(Type conversionType, IFormatProvider provider) { return Convert.ChangeType(ExpirationDate, conversionType, provider); }
            /// <summary>
            /// All the remaining primitive conversions throw InvalidCastException.
            /// </summary>
            bool IConvertible.ToBoolean(IFormatProvider provider) { throw new InvalidCastException(); }
            byte IConvertible.ToByte(IFormatProvider provider) { throw new InvalidCastException(); }
            char IConvertible.ToChar(IFormatProvider provider) { throw new InvalidCastException(); }
            decimal IConvertible.ToDecimal(IFormatProvider provider) { throw new InvalidCastException(); }
            double IConvertible.ToDouble(IFormatProvider provider) { throw new InvalidCastException(); }
            short IConvertible.ToInt16(IFormatProvider provider) { throw new InvalidCastException(); }
            int IConvertible.ToInt32(IFormatProvider provider) { throw new InvalidCastException(); }
            long IConvertible.ToInt64(IFormatProvider provider) { throw new InvalidCastException(); }
            sbyte IConvertible.ToSByte(IFormatProvider provider) { throw new InvalidCastException(); }
            float IConvertible.ToSingle(IFormatProvider provider) { throw new InvalidCastException(); }
            ushort IConvertible.ToUInt16(IFormatProvider provider) { throw new InvalidCastException(); }
            uint IConvertible.ToUInt32(IFormatProvider provider) { throw new InvalidCastException(); }
            ulong IConvertible.ToUInt64(IFormatProvider provider) { throw new InvalidCastException(); }
            #endregion
        }

        /// <summary>
        /// The options of an underlier that pass the filter, one group per expiration, contract size, root,
        /// expiry type, expiry style and deliverable (earliest first). In a group the options are sorted by
        /// strike, put then call: even index = put, odd = call. Strikes lacking the put or the call are left out.
        /// </summary>
        public static IEnumerable<IEnumerable<IInstrument>> QueryOptionsInExpirationsGroups(this InstrumentCollection instruments, string underlier, IInstrumentFilter filter)
        {
            // The options are grouped by a six-part key but sorted only by expiration, then larger
            // contract size first, then root; groups equal on those three keep GroupBy's
            // first-seen order, because OrderBy is stable. Inside a group, a strike is kept only
            // with exactly one put and one call. For example, 100 with a put and a call gives two
            // entries ordered by the OptType value, while 105 with only a call, or with two calls,
            // is dropped. Groups left empty are removed.
            return Options(instruments, underlier)
                .Where(filter.Accept)
                .GroupBy(o => new
                {
                    Expiration = o.Expiration.Value,
                    ContractSize = o.ContractSize.Value,
                    Root = o.Root.Value,
                    ExpirType = o.ExpirType.Value,
                    ExpirStyle = o.ExpirStyle.Value,
                    Deliverable = o.Deliverable.Value
                })
                .OrderBy(g => g.Key.Expiration)
                .ThenByDescending(g => g.Key.ContractSize)
                .ThenBy(g => g.Key.Root)
                .Select(g => g.GroupBy(o => o.Strike.Value)
                    .Where(s => s.Count(o => o.OptType.Value == OptionType.Put) == 1 && s.Count(o => o.OptType.Value == OptionType.Call) == 1)
                    .OrderBy(s => s.Key)
                    .SelectMany(s => s.OrderBy(o => o.OptType.Value))
                    .ToArray())
                .Where(g => g.Length > 0)
                .ToArray();
        }

        /// <summary>
        /// The strikes (double) of one expiration of a chain, ascending.
        /// </summary>
        public static List<object> GetStrikes(this InstrumentCollection instruments, string usymbol, OptionType type, DateTime expiration, int cntrSize, ExpiryType expType, bool standard)
        {
            // Expiry type must match and the expiration matches by date only. Equal strikes from
            // different roots collapse into one through Distinct, and the doubles are boxed as
            // objects for the caller's list.
            return Options(instruments, usymbol, type, cntrSize, standard)
                .Where(o => o.Expiration.Value.Date == expiration.Date && o.ExpirType.Value == expType)
                .Select(o => o.Strike.Value)
                .Distinct()
                .OrderBy(s => s)
                .Cast<object>()
                .ToList();
        }

        /// <summary>
        /// The expirations of a chain, earliest first; a null root takes every root.
        /// </summary>
        public static List<ExpirationContainer> GetOptionsExpirations(this InstrumentCollection instruments, string usymbol, OptionType type, int cntrSize, string root, bool standard)
        {
            // Distinct works on the pair of date and expiry type, so a date carrying both a Weekly
            // and an EOM series appears twice, and the two are ordered by date alone.
            return Options(instruments, usymbol, type, cntrSize, standard)
                .Where(o => root == null || o.Root.Value == root)
                .Select(o => new { o.Expiration.Value.Date, Type = o.ExpirType.Value })
                .Distinct()
                .OrderBy(e => e.Date)
                .Select(e => new ExpirationContainer(e.Date, e.Type))
                .ToList();
        }

        /// <summary>
        /// The option of a leg, or null.
        /// </summary>
        public static IInstrument FindOption(this InstrumentCollection instruments, string usymbol, OptionType type, DateTime expiration, double strike, int cntrSize, ExpiryType expType, bool standard)
        {
            // Returns the first match in Values order; the strike is compared by exact double
            // equality, so 100.0 matches only a stored 100.0.
            return Options(instruments, usymbol, type, cntrSize, standard)
                .FirstOrDefault(o => o.Expiration.Value.Date == expiration.Date && o.Strike.Value == strike && o.ExpirType.Value == expType);
        }

        private static IEnumerable<IInstrument> Options(InstrumentCollection instruments, string underlier)
        {
            // UnderlyingSymbol uses string ==, which is ordinal and case-sensitive, so "xyz" does
            // not match "XYZ"; a null underlier matches options whose UnderlyingSymbol is null.
            return instruments.Values.Where(i => i.IsOption() && i.UnderlyingSymbol.Value == underlier);
        }

        private static IEnumerable<IInstrument> Options(InstrumentCollection instruments, string underlier, OptionType type, int cntrSize, bool standard)
        {
            // standard must equal IsStandardOption exactly: true gives only standard options and
            // false only non-standard ones, never both.
            return Options(instruments, underlier).Where(o => o.OptType.Value == type && o.ContractSize.Value == cntrSize
                && InstrumentHelper.IsStandardOption(o) == standard);
        }
    }
}
