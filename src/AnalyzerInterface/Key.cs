/*
 * Wraps a value so that two keys holding equal values are equal and hash alike, using the type's
 * default comparer. A key never equals null or an object of another type.
 */
using System.Collections.Generic;

namespace AnalyzerInterface
{
    /// <summary>
    /// A grouping key compared by value.
    /// </summary>
    public class Key<T>
    {
        private readonly T _value;

        public Key(T value)
        {
            _value = value;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Key<T>;
            return other != null && EqualityComparer<T>.Default.Equals(_value, other._value);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<T>.Default.GetHashCode(_value);
        }
    }
}
