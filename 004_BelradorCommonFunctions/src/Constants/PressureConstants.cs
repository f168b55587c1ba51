/*
 * Holds psi-to-unit multipliers: PressureConverter multiplies by them to leave psi and divides by
 * them to return to psi.
 */
namespace Belrador.Common.Functions.Constants
{
    public static class PressureConstants
    {
        public const double PSIA_TO_INCH_HG =  2.0360206576d;   
        public const double PSIA_TO_KILOPASCAL = 6.89475728d;
        public const double PSIA_TO_MILLIBAR = 68.9475728d;
        public const double PSIA_TO_MILLIMETER_HG = 51.714924102d;
        public const double PSIA_TO_TORR = 51.71493186d;
        /// <summary>
        /// Same 14.7 as PressureConverter.SEA_LEVEL_PSIA; changing one does not change the other.
        /// </summary>
        public const double SEA_LEVEL_PSIA = 14.7d;
    }
}
