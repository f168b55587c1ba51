using Belrador.Common.Functions.Scientific;

namespace Belrador.Common.Extensions.Scientific
{
    public static class VolumeConverterExtensions
    {
        /// <summary>
        /// The base system unit for volumes is cubic centimeters.  This function converts liters
        /// to Cubic Centimeters
        /// </summary>
        /// <param name="liters"></param>
        /// <returns></returns>
        public static double ConvertToCubicCentimeterFromLiters(this double liters)
        {
            return VolumeConverter.ConvertToCubicCentimeterFromLiters(liters);
        }

        /// <summary>
        /// The base system unit for volumes is cubic centimeters.  This function converts Milliliters
        /// to Cubic Centimeters
        /// </summary>
        /// <param name="milliliters"></param>
        /// <returns></returns>
        public static double ConvertToCubicCentimeterFromMilliliters(this double milliliters)
        {
            return VolumeConverter.ConvertToCubicCentimeterFromMilliliters(milliliters);
        }

        /// <summary>
        /// Converts Cubic Centimeters to Liters with calculations adjusted for floating
        /// point math precision.
        /// </summary>
        /// <remarks>
        /// Converts Cubic Centimeters to liters.  Standard conversions for liters is 1000 cubic
        /// centimeters
        /// </remarks>
        /// <param name="cubicCentimeters"></param>
        /// <returns></returns>
        public static double ConvertToLitersFromCubicCentimeters(this double cubicCentimeters)
        {
            return VolumeConverter.ConvertToLitersFromCubicCentimeters(cubicCentimeters);
        }

        /// <summary>
        /// Converts Cubic Centimeters to Millilters with calculations adjusted for
        /// floating point math imprecision.
        /// </summary>
        /// <param name="cubicCentimeters"></param>
        /// <returns></returns>
        public static double ConvertToMillilitersFromCubicCentimeters(this double cubicCentimeters)
        {
            return VolumeConverter.ConvertToMillilitersFromCubicCentimeters(cubicCentimeters);
        }
    }
}
