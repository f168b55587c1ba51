/*
 * Option wrapping a VolumeUnitOfMeasure value. Its menu item name and display name both come from
 * GetDisplayName.
 */
using Belrador.Common.Extensions;

namespace Belrador.Common.Collections.VolumeUnitOfMeasure
{
   public sealed class VolumeUnitOfMeasureOption : OptionModels.OptionModelBase<Enums.VolumeUnitOfMeasure>
   {
      public VolumeUnitOfMeasureOption()
      {
      }

      public VolumeUnitOfMeasureOption(Enums.VolumeUnitOfMeasure volumeUnitOfMeasure) : base(volumeUnitOfMeasure.GetDisplayName(), volumeUnitOfMeasure)
      {
      }
   }
}
