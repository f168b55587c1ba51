/*
 * Shortens strings to a maximum length.
 */
using System;

namespace Belrador.Common.Functions
{
    public static class Text
    {
        public static string Truncate(string value, int maxLength)
        {
            // Null and empty strings come back as they are, shorter strings come back whole, and a
            // negative maxLength makes Substring throw.
            if (String.IsNullOrEmpty(value)) return value;
            return value.Substring(0, Math.Min(value.Length, maxLength));
        }
    }
}
