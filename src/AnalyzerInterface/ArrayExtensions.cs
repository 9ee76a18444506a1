/*
 * Extension helpers: FindIndex passes straight to Array.FindIndex, and IsValidIndex accepts an
 * index only from zero to Count minus one.
 */
using System;
using System.Collections.Generic;

namespace AnalyzerInterface
{
    public static class ArrayExtensions
    {
        /// <summary>Index of the first element that matches, or -1.</summary>
        public static int FindIndex<T>(this T[] array, Predicate<T> match)
        {
            return Array.FindIndex(array, match);
        }

        public static bool IsValidIndex<T>(this IList<T> list, int index)
        {
            return index >= 0 && index < list.Count;
        }
    }
}
