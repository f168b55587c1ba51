/*
 * Divides a step count by 4000, rounded to three decimals; 5000 steps gives 1.25.
 */
using System;

namespace Belrador.Instruments.AutoSamplers.E7650.ViewModels
{
    public static class IntExtensions
    {
        internal static double StepsToInches(this int steps)
        {
            return Math.Round((double)(steps) / 4000, 3);
        }
    }
}
