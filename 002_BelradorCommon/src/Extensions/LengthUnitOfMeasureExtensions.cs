/*
 * Maps each LengthUnitOfMeasure to text. GetDisplayName gives the long label that
 * LengthUnitOfMeasureOption shows, and GetUnitAbbreviation gives the short unit. Any value other
 * than Foot or Meter yields "None" from both methods.
 */
namespace Belrador.Common.Extensions
{
   public static class LengthUnitOfMeasureExtensions
   {
      public static string GetDisplayName(this Enums.LengthUnitOfMeasure value)
      {
         switch (value)
         {
            case Enums.LengthUnitOfMeasure.Foot:
               return "Foot (ft)";

            case Enums.LengthUnitOfMeasure.Meter:
               return "Meter (m)";

            default:
               return "None";
         }
      }

      public static string GetUnitAbbreviation(this Enums.LengthUnitOfMeasure value)
      {
         switch (value)
         {
            case Enums.LengthUnitOfMeasure.Foot:
               return "ft";

            case Enums.LengthUnitOfMeasure.Meter:
               return "m";

            default:
               return "None";
         }
      }
   }
}
