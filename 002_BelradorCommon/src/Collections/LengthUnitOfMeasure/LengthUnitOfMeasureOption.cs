/*
 * Option wrapping a LengthUnitOfMeasure value. Its menu item name and display name both come from
 * GetDisplayName, for example "Foot (ft)" for Foot.
 */
using Belrador.Common.Extensions;

namespace Belrador.Common.Collections.LengthUnitOfMeasure
{
   public sealed class LengthUnitOfMeasureOption : OptionModels.OptionModelBase<Enums.LengthUnitOfMeasure>
   {
      public LengthUnitOfMeasureOption()
      {
      }

      public LengthUnitOfMeasureOption(Enums.LengthUnitOfMeasure unitOfMeasure) : base(unitOfMeasure.GetDisplayName(), unitOfMeasure)
      {
      }
   }
}
