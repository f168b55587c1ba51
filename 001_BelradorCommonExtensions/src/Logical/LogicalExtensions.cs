
namespace Belrador.Common.Extensions.Logical
{
    public static class LogicalExtensions
    {
        /// <summary>
        /// Determine if an Item is between two others values, inclusive
        /// </summary>
        /// <param name="item">item in question</param>
        /// <param name="min">minimum value to compare with</param>
        /// <param name="max">maximum value to compare with</param>
        /// <returns>true when item is >= min && item is <=max; otherwise false</returns>
        public static bool IsBetweenInclusive<T>(this T item, T min, T max)
        {
            return Functions.Logical.IsBetweenInclusive(item, min, max);
        }

        /// <summary>
        /// Determine if an Item is between two others values, exclusive
        /// </summary>
        /// <param name="item">item in question</param>
        /// <param name="min">minimum value to compare with</param>
        /// <param name="max">maximum value to compare with</param>
        /// <returns>true when item is > min && item is < max; otherwise false</returns>
        public static bool IsBetweenExclusive<T>(this T item, T min, T max)
        {
            return Functions.Logical.IsBetweenExclusive(item, min, max);
        }

        /// <summary>
        /// Determine if an Item is outside of two others values, inclusive
        /// </summary>
        /// <param name="item">item in question</param>
        /// <param name="min">minimum value to compare with</param>
        /// <param name="max">maximum value to compare with</param>
        /// <returns>true when item is < min || item is > max; otherwise false</returns>
        public static bool IsOutsideInclusive<T>(this T item, T min, T max)
        {
            return Functions.Logical.IsOutsideInclusive(item, min, max);
        }

        /// <summary>
        /// Determine if an Item is outside of two others values, exclusive
        /// </summary>
        /// <param name="item">item in question</param>
        /// <param name="min">minimum value to compare with</param>
        /// <param name="max">maximum value to compare with</param>
        /// <returns>true when item is <= min || item is >= max; otherwise false</returns>
        public static bool IsOutsideExclusive<T>(this T item, T min, T max)
        {
            return Functions.Logical.IsOutsideExclusive(item, min, max);
        }

        /// <summary>
        /// Return the opposite boolean value
        /// </summary>
        /// <param name="item"></param>
        public static bool Invert(this bool item)
        {
            return Functions.Logical.Invert(item);
        }
    }
}
