/*
 * Adds rounding of nullable double and decimal values as extension methods. Both overloads pass
 * the value and decimal count to Rounding.RoundNullables and return its result.
 */
using Belrador.Common.Functions.Mathematics;

namespace Belrador.Common.Extensions.Mathematics
{
    public static class MathematicsExtensions
    {
        public static double? RoundNullables(this double? value, int decimals)
        {
            return Rounding.RoundNullables(value, decimals);
        }

        public static decimal? RoundNullables(this decimal? value, int decimals)
        {
            return Rounding.RoundNullables(value, decimals);
        }
    }
}
