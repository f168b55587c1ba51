/*
 * Builds a message line that shows actual and setpoint minutes with two decimals.
 */
using System;

namespace Belrador.Common.Functions.Format.DateTimes
{
    public static class Minutes
    {
        public static string Format(string message, double actual, double setpoint)
        {
            return $"{message} {actual:N2} ({setpoint:N2}) min";
        }

        public static string Format(string message, TimeSpan actual, TimeSpan setpoint)
        {
            // TimeSpans print as total minutes, so 90 seconds shows as 1.50.
            return $"{message} {actual.TotalMinutes:N2} ({setpoint.TotalMinutes:N2}) min";
        }
    }
}
