using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace AnalyzerInterface
{
    public static class Enums
    {
        /// <summary>The [Description] of the value, or its name.</summary>
        public static string GetDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }

        /// <summary>The values of an enum, each once (names with the same value count once).</summary>
        public static IEnumerable<T> EnumToList<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Distinct();
        }

        /// <summary>The value with this name (any case), or the default.</summary>
        public static T ParseEnum<T>(string name, T @default)
        {
            if (name == null || !Enum.GetNames(typeof(T)).Contains(name, StringComparer.OrdinalIgnoreCase))
                return @default;
            return (T)Enum.Parse(typeof(T), name, true);
        }

        /// <summary>The flags value with flag set or cleared.</summary>
        public static T SetFlag<T>(T value, T flag, bool set)
        {
            long v = Convert.ToInt64(value);
            long f = Convert.ToInt64(flag);
            return (T)Enum.ToObject(typeof(T), set ? v | f : v & ~f);
        }

        public static bool Has(this DataStatusBit status, DataStatusBit bit)
        {
            return (status & bit) == bit;
        }
    }
}
