/*
 * Range tests built on Comparer<T>.Default, so T must be IComparable<T> or IComparable, or the
 * comparison throws. If min is greater than max, no item lies between the bounds.
 */
using System.Collections.Generic;

namespace Belrador.Common.Functions
{
    public static class Logical
    {
        public static bool IsBetweenInclusive<T>(T item, T min, T max)
        {
            return Comparer<T>.Default.Compare(item, min) >= 0 &&
                Comparer<T>.Default.Compare(item, max) <= 0;
        }

        public static bool IsBetweenExclusive<T>(T item, T min, T max)
        {
            return Comparer<T>.Default.Compare(item, min) > 0 &&
                Comparer<T>.Default.Compare(item, max) < 0;
        }

        public static bool IsOutsideInclusive<T>(T item, T min, T max)
        {
            // The Outside methods are not the complements of the Between methods: this one counts
            // the bounds as outside, so 5 with bounds 5 and 10 is both between-inclusive and
            // outside-inclusive.
            return Comparer<T>.Default.Compare(item, min) <= 0 ||
                Comparer<T>.Default.Compare(item, max) >= 0;
        }

        public static bool IsOutsideExclusive<T>(T item, T min, T max)
        {
            // The bounds count as inside here: 5 with bounds 5 and 10 gives false, and 4 gives
            // true.
            return Comparer<T>.Default.Compare(item, min) < 0 ||
                Comparer<T>.Default.Compare(item, max) > 0;
        }

        public static bool Invert(bool item)
        {
            if (item)
                return false;
            return true;
        }
    }
}
