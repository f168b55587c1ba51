/*
 * Provides one shared list of volume-unit options, built by GetVolumeUnitOfMeasureOptions when the
 * class's static field is first initialised.
 */
using System.Collections.ObjectModel;

namespace Belrador.Common.Collections.VolumeUnitOfMeasure
{
   public static class VolumeUnitOfMeasureOptionCollection
   {
      public static ObservableCollection<VolumeUnitOfMeasureOption> VolumeUnitOfMeasureOptions = GetVolumeUnitOfMeasureOptions();

      private static ObservableCollection<VolumeUnitOfMeasureOption> GetVolumeUnitOfMeasureOptions()
      {
         // Order in any bound list: CubicCentimeter, Milliliters, Liters. Each label comes from
         // GetDisplayName.
         return new ObservableCollection<VolumeUnitOfMeasureOption>
         {
            new VolumeUnitOfMeasureOption(Enums.VolumeUnitOfMeasure.CubicCentimeter),
            new VolumeUnitOfMeasureOption(Enums.VolumeUnitOfMeasure.Milliliters),
            new VolumeUnitOfMeasureOption(Enums.VolumeUnitOfMeasure.Liters)
         };
      }
   }
}
