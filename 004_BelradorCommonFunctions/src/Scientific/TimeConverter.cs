/*
 * Converts between minutes and hours or days using the constant counts; for example, 90 minutes is
 * 1.5 hours and 2880 minutes is 2 days.
 */
using Belrador.Common.Functions.Constants;

namespace Belrador.Common.Functions.Scientific
{
    public static class TimeConverter
    {
        public static double ConvertToDaysFromMinutes(double minutes)
        {
            return minutes / TimeConstants.MINS_IN_DAY;
        }

        public static double ConvertToHoursFromMinutes(double minutes)
        {
            return minutes / TimeConstants.MINS_IN_HOUR;
        }

        public static double ConvertToMinutesFromDays(double days)
        {
            return days * TimeConstants.MINS_IN_DAY;
        }

        public static double ConvertToMinutesFromHours(double hours)
        { 
            // Fractional hours pass through, so 0.25 hours gives 15 minutes.
            return hours * TimeConstants.MINS_IN_HOUR;
        }
    }
}
