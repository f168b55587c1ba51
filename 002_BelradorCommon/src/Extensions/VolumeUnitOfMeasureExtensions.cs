/*
 * Turns each VolumeUnitOfMeasure value into a long label and a short abbreviation. Both switches
 * cover the same three units and return "None" for any other value, including an undefined cast
 * integer.
 */
using Belrador.Common.Enums;

namespace Belrador.Common.Extensions
{
    public static class VolumeUnitOfMeasureExtensions
    {
        public static string GetDisplayName(this VolumeUnitOfMeasure value)
        {
            switch(value)
            {
                case VolumeUnitOfMeasure.Milliliters:
                    return "Milliliter (mL)";
                case VolumeUnitOfMeasure.Liters:
                    return "Liter (L)";
                case VolumeUnitOfMeasure.CubicCentimeter:
                    return "Cubic Centimeter (cc)";
                default:
                    return "None";
            }
        }

        /// <summary>
        /// Each abbreviation matches the part in parentheses of the GetDisplayName label; for
        /// example, Liters gives "L" and "Liter (L)".
        /// </summary>
        public static string GetUnitAbbreviation(this VolumeUnitOfMeasure value)
        {
            switch (value)
            {
                case VolumeUnitOfMeasure.Milliliters:
                    return "mL";
                case VolumeUnitOfMeasure.Liters:
                    return "L";
                case VolumeUnitOfMeasure.CubicCentimeter:
                    return "cc";
                default:
                    return "None";
            }

        }
    }
}
