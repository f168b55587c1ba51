/*
 * Provides one shared list of time-unit options, built by GetTimeUnitOfMeasureOptions when the
 * class's static field is first initialised.
 */
using System.Collections.ObjectModel;

namespace Belrador.Common.Collections.TimeUnitOfMeasure
{
   public static class TimeUnitOfMeasureOptionCollection
   {
      public static ObservableCollection<TimeUnitOfMeasureOption> TimeUnitOfMeasureOptions = GetTimeUnitOfMeasureOptions();

      private static ObservableCollection<TimeUnitOfMeasureOption> GetTimeUnitOfMeasureOptions()
      {
         // Items are in ascending length, Minute, Hour, Day, and are labelled "Minutes", "Hours"
         // and "Days".
         return new ObservableCollection<TimeUnitOfMeasureOption>
         {
            new TimeUnitOfMeasureOption(Enums.TimeUnitOfMeasure.Minute),
            new TimeUnitOfMeasureOption(Enums.TimeUnitOfMeasure.Hour),
            new TimeUnitOfMeasureOption(Enums.TimeUnitOfMeasure.Day)
         };
      }
   }
}
