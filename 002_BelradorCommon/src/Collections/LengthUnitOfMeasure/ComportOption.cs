/*
 * Option whose value is a comport byte. The two-argument constructor reuses menuItemName as the
 * display name, while the three-argument one sets the two names separately.
 */
namespace Belrador.Common.Collections.LengthUnitOfMeasure
{
   public sealed class ComportOption : OptionModels.OptionModelBase<byte>
   {
      public ComportOption()
      {
      }

      public ComportOption(byte comport, string menuItemName) : base(menuItemName, comport)
      {
      }

      public ComportOption(byte comport, string displayName, string menuItemName) : base(menuItemName, displayName, comport)
      {
      }
   }
}
