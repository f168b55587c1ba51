/*
 * Converts volumes through cubic centimetres as the common unit.
 * ConvertToCubicCentimetersFromOther turns milliliters or liters into cm³, and
 * ConvertToOtherFromCubicCentimeters does the reverse, both using VolumeConverter. CubicCentimeter
 * and any unlisted unit return the input unchanged.
 */
using Belrador.Common.Enums;
using Belrador.Common.Functions.Scientific;

namespace Belrador.Common.Extensions.Scientific
{
    public static class VolumeConverterExtensions
    {
        /// <summary>
        /// volume must be expressed in unitOfMeasure. Milliliters is converted through
        /// VolumeConverter rather than returned directly.
        /// </summary>
        public static double ConvertToCubicCentimetersFromOther(this double volume, VolumeUnitOfMeasure unitOfMeasure)
        {
            switch (unitOfMeasure)
            {
                case VolumeUnitOfMeasure.Milliliters:
                    return VolumeConverter.ConvertToCubicCentimeterFromMilliliters(volume);

                case VolumeUnitOfMeasure.Liters:
                    return VolumeConverter.ConvertToCubicCentimeterFromLiters(volume);

                case VolumeUnitOfMeasure.CubicCentimeter:
                    return volume;

                default:
                    return volume;
            }
        }
        /// <summary>
        /// Expects a value in cm³, such as the result of ConvertToCubicCentimetersFromOther.
        /// Passing the same unit to both methods applies that unit's two VolumeConverter calls in
        /// turn.
        /// </summary>
        public static double ConvertToOtherFromCubicCentimeters(this double cubicCentimeters, VolumeUnitOfMeasure unitOfMeasure)
        {
            switch (unitOfMeasure)
            {
                case VolumeUnitOfMeasure.Milliliters:
                    return VolumeConverter.ConvertToMillilitersFromCubicCentimeters(cubicCentimeters);

                case VolumeUnitOfMeasure.Liters:
                    return VolumeConverter.ConvertToLitersFromCubicCentimeters(cubicCentimeters);

                case VolumeUnitOfMeasure.CubicCentimeter:
                    return cubicCentimeters;

                default:
                    return cubicCentimeters;
            }
        }
    }
}
