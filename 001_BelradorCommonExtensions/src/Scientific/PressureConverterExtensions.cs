using Belrador.Common.Functions.Scientific;

namespace Belrador.Common.Extensions.Scientific
{
    public static class PressureConverterExtensions
    {
        // Sea Level
        public const double SEA_LEVEL_PSIA = 14.7;

        /// <summary>
        /// Convert PSI to InHg
        /// </summary>
        /// <param name="psi">Options are between 0 and 40</param>
        /// <returns></returns>
        public static double ConvertToInchHgFromPsi(this double psi)
        {
            return PressureConverter.ConvertToInchHgFromPsi(psi);
        }

        /// <summary>
        /// Convert PSI to KPa
        /// </summary>
        /// <param name="psi"></param>
        /// <returns></returns>
        public static double ConvertToKiloPascalFromPsi(this double psi)
        {
            return PressureConverter.ConvertToKiloPascalFromPsi(psi);
        }

        /// <summary>
        /// Convert Psi to Millibar
        /// </summary>
        /// <param name="psi">PSI can be a value from about 0 - 40 psi.</param>
        /// <returns></returns>
        public static double ConvertToMillibarFromPsi(this double psi)
        {
            return PressureConverter.ConvertToMillibarFromPsi(psi);
        }

        /// <summary>
        /// Convert Psi to Millimeter Hg
        /// </summary>
        /// <param name="psi">PSI can be a value from about 0 - 40 psi.</param>
        /// <returns></returns>
        public static double ConvertToMillimeterHgFromPsi(this double psi)
        {
            return PressureConverter.ConvertToMillimeterHgFromPsi(psi);
        }

        /// <summary>
        /// Convert InchHg to Psi
        /// </summary>
        /// <param name="inHg"></param>
        /// <returns></returns>
        public static double ConvertToPsiFromInchHg(this double inHg)
        {
            return PressureConverter.ConvertToPsiFromInchHg(inHg);
        }

        /// <summary>
        /// Convert KPa to PSI, PSI being psi gauge
        /// </summary>
        /// <param name="kPa"></param>
        /// <returns></returns>
        public static double ConvertToPsiFromKiloPascal(this double kPa)
        {
            return PressureConverter.ConvertToPsiFromKiloPascal(kPa);
        }

        /// <summary>
        /// Convert Millibars to PSI, PSI being psi gauge
        /// </summary>
        /// <param name="mbar"></param>
        /// <returns></returns>
        public static double ConvertToPsiFromMillibar(this double mbar)
        {
            return PressureConverter.ConvertToPsiFromMillibar(mbar);
        }

        /// <summary>
        /// Convert Millimeter Hg to PSI, PSI being psi gauge
        /// </summary>
        /// <param name="mmHg"></param>
        /// <returns></returns>
        public static double ConvertToPsiFromMillimeterHg(this double mmHg)
        {
            return PressureConverter.ConvertToPsiFromMillimeterHg(mmHg);
        }

        /// <summary>
        /// Convert Torr to PSI Gauge
        /// </summary>
        /// <param name="torr">Absolute pressure to convert</param>
        /// <returns></returns>
        public static double ConvertToPsiFromTorr(this double torr)
        {
            return PressureConverter.ConvertToPsiFromTorr(torr);
        }

        /// <summary>
        /// Convert PSI to Torr
        /// </summary>
        /// <param name="psi">PSI can be a value from about 0 - 40 psi.</param>
        /// <returns></returns>
        public static double ConvertToTorrFromPsi(this double psi)
        {
            return PressureConverter.ConvertToTorrFromPsi(psi);
        }

        /// <summary>
        /// Convert Absolute pressure to Gauge Pressure
        /// </summary>
        /// <param name="absolutePressure">Absolute Pressure</param>
        /// <param name="atmosphericPressure">Baro Pressure</param>
        public static double ConvertToGaugeFromAbsoute(this double absolutePressure, double atmosphericPressure)
        {
            return PressureConverter.ConvertToGaugeFromAbsoute(absolutePressure, atmosphericPressure);
        }

        /// <summary>
        /// Convert Gauge Pressure to Absolute Pressure
        /// </summary>
        /// <param name="gaugePressure">Gauge Pressure</param>
        /// <param name="atmosphericPressure">Baro Pressure</param>
        public static double ConvertToAbsoluteFromGauge(this double gaugePressure, double atmosphericPressure)
        {
            return PressureConverter.ConvertToAbsoluteFromGauge(gaugePressure, atmosphericPressure);
        }
    }
}
