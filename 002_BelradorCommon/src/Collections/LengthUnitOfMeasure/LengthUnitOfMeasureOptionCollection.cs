/*
 * Provides one shared list of length-unit options, Foot then Meter. The list is built by
 * GetLengthUnitOfMeasureOptions when the class's static field is first initialised.
 */
using System.Collections.ObjectModel;

namespace Belrador.Common.Collections.LengthUnitOfMeasure
{
   public static class LengthUnitOfMeasureOptionCollection
   {
      /// <summary>
      /// The field is public and not readonly, so any code can replace the list or edit its items;
      /// bound views see item changes through ObservableCollection.
      /// </summary>
      public static ObservableCollection<LengthUnitOfMeasureOption> LengthUnitOfMeasureOptions = GetLengthUnitOfMeasureOptions();

      private static ObservableCollection<LengthUnitOfMeasureOption> GetLengthUnitOfMeasureOptions()
      {
         return new ObservableCollection<LengthUnitOfMeasureOption>
         {
            new LengthUnitOfMeasureOption(Enums.LengthUnitOfMeasure.Foot),
            new LengthUnitOfMeasureOption(Enums.LengthUnitOfMeasure.Meter)
         };
      }
   }
}
