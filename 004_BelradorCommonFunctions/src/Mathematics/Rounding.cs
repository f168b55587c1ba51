/*
 * Rounds nullable double or decimal values and passes null through unchanged.
 */
using System;

namespace Belrador.Common.Functions.Mathematics
{
    public static class Rounding
    {
        public static double? RoundNullables(double? value, int decimals)
        {
            if (value.HasValue)
                return Math.Round(value.Value, decimals);
            return value;
        }

        public static decimal? RoundNullables(decimal? value, int decimals)
        {
            // Math.Round rounds half to even by default, so 2.345m at two decimals gives 2.34.
            if (value.HasValue)
                return Math.Round(value.Value, decimals);
            return value;
        }
    }
}
