/*
 * Converts durations through minutes as the common unit. ConvertToMinutesFromOther turns hours or
 * days into minutes, and ConvertToOtherFromMinutes does the reverse, both using TimeConverter.
 * Minute and any unlisted unit return the input unchanged.
 */
using Belrador.Common.Enums;
using Belrador.Common.Functions.Scientific;

namespace Belrador.Common.Extensions.Scientific
{
   public static class TimeConverterExtensions
   {
      /// <summary>
      /// duration must be expressed in unitOfMeasure. To go from hours to days, call this method
      /// with Hour and then ConvertToOtherFromMinutes with Day.
      /// </summary>
      public static double ConvertToMinutesFromOther(this double duration, TimeUnitOfMeasure unitOfMeasure)
      {
         switch (unitOfMeasure)
         {
            case TimeUnitOfMeasure.Minute:
               return duration;

            case TimeUnitOfMeasure.Hour:
               return TimeConverter.ConvertToMinutesFromHours(duration);

            case TimeUnitOfMeasure.Day:
               return TimeConverter.ConvertToMinutesFromDays(duration);

            default:
               return duration;
         }
      }

      public static double ConvertToOtherFromMinutes(this double minutes, TimeUnitOfMeasure unitOfMeasure)
      {
         switch (unitOfMeasure)
         {
            case TimeUnitOfMeasure.Minute:
               return minutes;

            case TimeUnitOfMeasure.Hour:
               return TimeConverter.ConvertToHoursFromMinutes(minutes);

            case TimeUnitOfMeasure.Day:
               return TimeConverter.ConvertToDaysFromMinutes(minutes);

            default:
               return minutes;
         }
      }
   }
}
