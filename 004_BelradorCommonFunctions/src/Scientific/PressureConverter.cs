/*
 * Converts pressures between psi and other units, and between gauge and absolute readings. Each
 * unit factor is stored per psi, so a method leaving psi multiplies by the PressureConstants value
 * and a method entering psi divides by the same value. The gauge and absolute methods apply no
 * unit factor, so both of their arguments must already be in the same unit.
 */
using Belrador.Common.Functions.Constants;

namespace Belrador.Common.Functions.Scientific
{
    public static class PressureConverter
    {
        public const double SEA_LEVEL_PSIA = 14.7d;

        public static double ConvertToAbsoluteFromGauge(double gaugePressure, double atmosphericPressure)
        {
            // Absolute pressure is gauge plus ambient, so 10 psig at 14.7 psia ambient gives 24.7
            // psia.
            return atmosphericPressure + gaugePressure;
        }

        public static double ConvertToGaugeFromAbsoute(double absolutePressure, double atmosphericPressure)
        {
            // The inverse of ConvertToAbsoluteFromGauge; a negative result means the pressure is
            // below ambient.
            return absolutePressure - atmosphericPressure;
        }

        public static double ConvertToInchHgFromPsi(double psi)
        {
            return psi * PressureConstants.PSIA_TO_INCH_HG;
        }

        public static double ConvertToKiloPascalFromPsi(double psi)
        {
            return psi * PressureConstants.PSIA_TO_KILOPASCAL;
        }

        public static double ConvertToMillibarFromPsi(double psi)
        {
            return psi * PressureConstants.PSIA_TO_MILLIBAR;
        }

        public static double ConvertToMillimeterHgFromPsi(double psi)
        {
            return psi * PressureConstants.PSIA_TO_MILLIMETER_HG;
        }

        public static double ConvertToPsiFromInchHg(double inHg)
        {
            return inHg / PressureConstants.PSIA_TO_INCH_HG;
        }

        public static double ConvertToPsiFromKiloPascal(double kPa)
        {
            // For example, 101.325 kPa divided by 6.89475728 gives about 14.696 psi.
            return kPa / PressureConstants.PSIA_TO_KILOPASCAL;
        }

        public static double ConvertToPsiFromMillibar(double mbar)
        {
            return mbar / PressureConstants.PSIA_TO_MILLIBAR;
        }

        public static double ConvertToPsiFromMillimeterHg(double mmHg)
        {
            return mmHg / PressureConstants.PSIA_TO_MILLIMETER_HG;
        }

        public static double ConvertToPsiFromTorr(double torr)
        {
            // Torr uses its own factor, slightly different from the mmHg one, so torr and mmHg
            // figures for the same pressure differ in the last digits.
            return torr / PressureConstants.PSIA_TO_TORR;
        }

        public static double ConvertToTorrFromPsi(double psi)
        {
            return psi * PressureConstants.PSIA_TO_TORR;
        }
    }
}
