/*
 * Option wrapping a TimeUnitOfMeasure value. Its menu item name and display name both come from
 * GetDisplayName, for example "Hours" for Hour.
 */
using Belrador.Common.Extensions;

namespace Belrador.Common.Collections.TimeUnitOfMeasure
{
   public sealed class TimeUnitOfMeasureOption : OptionModels.OptionModelBase<Enums.TimeUnitOfMeasure>
   {
      public TimeUnitOfMeasureOption()
      {

      }

      public TimeUnitOfMeasureOption(Enums.TimeUnitOfMeasure timeUnitOfMeasure) : base(timeUnitOfMeasure.GetDisplayName(), timeUnitOfMeasure)
      {
      }
   }
}
