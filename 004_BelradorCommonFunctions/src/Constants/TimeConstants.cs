/*
 * Minute and second counts for time conversions; TimeConverter uses the day and hour ones.
 */
namespace Belrador.Common.Functions.Constants
{
    public static class TimeConstants
    {
        public const double MINS_IN_DAY = 1440;
        public const double MINS_IN_HOUR = 60;
        public const double SECS_IN_MIN = 60;  
    }
}
