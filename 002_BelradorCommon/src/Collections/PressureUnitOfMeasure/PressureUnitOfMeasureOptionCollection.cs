/*
 * Provides one shared list of the six pressure-unit options. The list is built by
 * GetPressureUnitOfMeasureOptions when the class's static field is first initialised.
 */
using System.Collections.ObjectModel;

namespace Belrador.Common.Collections.PressureUnitOfMeasure
{
   public static class PressureUnitOfMeasureOptionCollection
   {
      public static ObservableCollection<PressureUnitOfMeasureOption> PressureUnitOfMeasureOptions = GetPressureUnitOfMeasureOptions();

      private static ObservableCollection<PressureUnitOfMeasureOption> GetPressureUnitOfMeasureOptions()
      {
         // A bound list shows the items in this order: Psi, InHg, MmHg, Millibar, KPa, Torr. Each
         // label is the long name from GetDisplayName, for example "Inches Mercury (inHg)".
         return new ObservableCollection<PressureUnitOfMeasureOption>
         {
            new PressureUnitOfMeasureOption(Enums.PressureUnitOfMeasure.Psi),
            new PressureUnitOfMeasureOption(Enums.PressureUnitOfMeasure.InHg),
            new PressureUnitOfMeasureOption(Enums.PressureUnitOfMeasure.MmHg),
            new PressureUnitOfMeasureOption(Enums.PressureUnitOfMeasure.Millibar),
            new PressureUnitOfMeasureOption(Enums.PressureUnitOfMeasure.KPa),
            new PressureUnitOfMeasureOption(Enums.PressureUnitOfMeasure.Torr)
         };
      }
   }
}
