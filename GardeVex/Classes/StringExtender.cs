using System.Collections.Generic;

namespace GardeVex.Classes
{
    public static class StringExtender
    {
        /// <summary>
        /// Extension forms, so they can be called on a null string without throwing.
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string value) { return string.IsNullOrWhiteSpace(value); }
        public static bool IsNotNullOrWhiteSpace(this string value) { return !string.IsNullOrWhiteSpace(value); }
        public static bool IsNullOrEmpty(this string value) { return string.IsNullOrEmpty(value); }
        /// <summary>
        /// The values come first, the reverse of string.Join.
        /// </summary>
        public static string Join(this IEnumerable<string> values, string separator) { return string.Join(separator, values); }
    }
}
