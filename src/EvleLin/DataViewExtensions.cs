using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace EvleLin
{
    /// <summary>
    /// AsDataView for the lists' filtered views. Mono's System.Data.DataSetExtensions has no LinqDataView (its
    /// AsDataView throws PlatformNotSupportedException); this one, in a namespace enclosing its callers, is found
    /// before System.Data's. It gives the same live view: the table's rows that pass the query's Where clauses.
    /// </summary>
    internal static class DataViewExtensions
    {
        private const BindingFlags NonPublic = BindingFlags.Instance | BindingFlags.NonPublic;

        public static DataView AsDataView<T>(this EnumerableRowCollection<T> source) where T : DataRow
        {
            var table = (DataTable)typeof(EnumerableRowCollection).GetProperty("Table", NonPublic).GetValue(source, null);
            var predicates = (IEnumerable<Func<T, bool>>)typeof(EnumerableRowCollection<T>).GetField("_listOfPredicates", NonPublic).GetValue(source);
            var view = new DataView(table);
            // DataView's row predicate: the filter LinqDataView sets
            typeof(DataView).GetProperty("RowPredicate", NonPublic).SetValue(view, new Predicate<DataRow>(row => predicates.All(p => p((T)row))), null);
            return view;
        }
    }
}
