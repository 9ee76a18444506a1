/*
 * Returns the rest of source from its first element that differs from other at the same position;
 * for example, [1,2,3,4] against [1,2,5] gives [3,4].
 */
using System.Collections.Generic;
using System.Linq;

namespace EvleLin.Utils
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> OrderedMismatch<T>(this IEnumerable<T> source, IEnumerable<T> other)
        {
            using (var e = other.GetEnumerator())
                return source.SkipWhile(i =>
                {
                    if (!e.MoveNext()) return false;
                    return e.Current != null && e.Current.Equals(i);
                }).ToArray();
        }
    }
}
