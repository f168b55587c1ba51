using Belrador.Common.Functions.Scientific;

namespace Belrador.Common.Extensions.Scientific
{
    public static class TimeConverterExtensions
    {
        /// <summary>
        /// Convert Hours to Minutes
        /// </summary>
        /// <param name="hours"></param>
        /// <returns></returns>
        public static double ConvertToMinutesFromHours(this double hours)
        {
            return TimeConverter.ConvertToMinutesFromHours(hours);
        }

        /// <summary>
        /// Convert Minutes to Hours
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        public static double ConvertToHoursFromMinutes(this double minutes)
        {
            return TimeConverter.ConvertToHoursFromMinutes(minutes);
        }

        /// <summary>
        /// Convert Days to Minutes
        /// </summary>
        /// <param name="days"></param>
        /// <returns></returns>
        public static double ConvertToMinutesFromDays(this double days)
        {
            return TimeConverter.ConvertToMinutesFromDays(days);
        }

        /// <summary>
        /// Convert Minutes to Days
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        public static double ConvertToDaysFromMinutes(this double minutes)
        {
            return TimeConverter.ConvertToDaysFromMinutes(minutes);
        }
    }
}
