/*
 * Maps each TimeUnitOfMeasure to text. GetDisplayName gives the title-case label the option lists
 * show, and GetUnitAbbreviation gives the short lower-case unit. Values other than Minute, Hour or
 * Day yield "None" from both methods.
 */
namespace Belrador.Common.Extensions
{
   public static class TimeUnitOfMeasureExtensions
   {
      public static string GetDisplayName(this Enums.TimeUnitOfMeasure value)
      {
         switch (value)
         {
            case Enums.TimeUnitOfMeasure.Minute:
               return "Minutes";

            case Enums.TimeUnitOfMeasure.Hour:
               return "Hours";

            case Enums.TimeUnitOfMeasure.Day:
               return "Days";

            default:
               return "None";
         }
      }

      /// <summary>
      /// Only Minute is shortened, to "mins"; Hour and Day give "hours" and "days".
      /// </summary>
      public static string GetUnitAbbreviation(this Enums.TimeUnitOfMeasure value)
      {
         switch (value)
         {
            case Enums.TimeUnitOfMeasure.Minute:
               return "mins";

            case Enums.TimeUnitOfMeasure.Hour:
               return "hours";

            case Enums.TimeUnitOfMeasure.Day:
               return "days";

            default:
               return "None";
         }
      }
   }
}
