/*
 * Gives text for each PressureUnitOfMeasure. GetDisplayName returns a long label, and
 * GetUnitAbbreviation returns a short unit with an absolute or gauge marker. Values outside the
 * six listed units give "None" from both methods.
 */
namespace Belrador.Common.Extensions
{
   public static class PressureUnitOfMeasureExtensions
   {
      public static string GetDisplayName(this Enums.PressureUnitOfMeasure value)
      {
         switch (value)
         {
            case Enums.PressureUnitOfMeasure.Psi:
               return "Pounds/Square Inch (psi)";

            case Enums.PressureUnitOfMeasure.InHg:
               return "Inches Mercury (inHg)";

            case Enums.PressureUnitOfMeasure.MmHg:
               return "mm Mercury (mmHg)";

            case Enums.PressureUnitOfMeasure.KPa:
               return "KiloPascal (kPa)";

            case Enums.PressureUnitOfMeasure.Millibar:
               return "Millibar (mbar)";

            case Enums.PressureUnitOfMeasure.Torr:
               return "Torr (torr)";

            default:
               return "None";
         }
      }

      /// <summary>
      /// The markers default to absolute, and isGauge swaps them for gauge. Psi takes a bare
      /// letter, giving "psia" or "psig". Every other unit takes a bracketed one, for example
      /// "kPa(a)" or "kPa(g)". The "None" result carries no marker.
      /// </summary>
      public static string GetUnitAbbreviation(this Enums.PressureUnitOfMeasure value, bool isGauge = false)
      {
         var absolute = "(a)";
         var absoluteAcronym = "a";
         if (isGauge)
         {
            absolute = "(g)";
            absoluteAcronym = "g";
         }

         switch (value)
         {
            case Enums.PressureUnitOfMeasure.Psi:
               return "psi" + absoluteAcronym;

            case Enums.PressureUnitOfMeasure.InHg:
               return "inHg" + absolute;

            case Enums.PressureUnitOfMeasure.MmHg:
               return "mmHg" + absolute;

            case Enums.PressureUnitOfMeasure.KPa:
               return "kPa" + absolute;

            case Enums.PressureUnitOfMeasure.Millibar:
               return "mbar" + absolute;

            case Enums.PressureUnitOfMeasure.Torr:
               return "torr" + absolute;

            default:
               return "None";
         }
      }
   }
}
