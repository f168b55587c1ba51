/*
 * Option wrapping a PressureUnitOfMeasure value. Its menu item name and display name both come
 * from GetDisplayName, for example "Torr (torr)" for Torr.
 */
using Belrador.Common.Extensions;

namespace Belrador.Common.Collections.PressureUnitOfMeasure
{
   public sealed class PressureUnitOfMeasureOption : OptionModels.OptionModelBase<Enums.PressureUnitOfMeasure>
   {
      public PressureUnitOfMeasureOption()
      {
      }

      public PressureUnitOfMeasureOption(Enums.PressureUnitOfMeasure unitOfMeasure) : base(unitOfMeasure.GetDisplayName(), unitOfMeasure)
      {
      }
   }
}
