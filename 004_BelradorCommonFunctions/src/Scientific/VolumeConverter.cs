/*
 * Converts between liters, milliliters and cubic centimeters. A milliliter equals a cubic
 * centimeter, so those methods return their input unchanged, and only the liter methods scale by
 * 1000.
 */
using Belrador.Common.Functions.Constants;

namespace Belrador.Common.Functions.Scientific
{
    public static class VolumeConverter
    {
        public static double ConvertToCubicCentimeterFromLiters(double liters)
        {
            return liters * VolumeConstants.LITER_TO_MILLILITER;
        }

        public static double ConvertToCubicCentimeterFromMilliliters(double milliliters)
        {
            return milliliters;
        }

        public static double ConvertToLitersFromCubicCentimeters(double cubicCentimeters)
        {
            // For example, 250 cm³ gives 0.25 L.
            return cubicCentimeters / VolumeConstants.LITER_TO_MILLILITER;
        }

        public static double ConvertToMillilitersFromCubicCentimeters(double cubicCentimeters)
        {
            return cubicCentimeters;
        }
    }
}
