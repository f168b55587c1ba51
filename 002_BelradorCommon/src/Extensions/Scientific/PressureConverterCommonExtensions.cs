/*
 * Converts pressures through psi as the common unit. ConvertToOtherFromPsi turns psi into the
 * chosen unit, and ConvertToPsiFromOther does the reverse; each delegates to the matching
 * PressureConverter method. Psi and any unlisted unit return the input unchanged. To go between
 * two non-psi units, call both in turn, for example ConvertToPsiFromOther(value, InHg) and then
 * ConvertToOtherFromPsi(result, KPa).
 */
using Belrador.Common.Enums;
using Belrador.Common.Functions.Scientific;

namespace Belrador.Common.Extensions.Scientific
{
    public static class PressureConverterCommonExtensions
    {
        /// <summary>
        /// Mirrors ConvertToPsiFromOther case by case. A unit added to the enum needs a case in
        /// both switches, or it passes through unconverted in that direction.
        /// </summary>
        public static double ConvertToOtherFromPsi(this double psi, PressureUnitOfMeasure unitOfMeasure)
        {
            switch (unitOfMeasure)
            {
                case PressureUnitOfMeasure.Psi:
                    return psi;

                case PressureUnitOfMeasure.InHg:
                    return PressureConverter.ConvertToInchHgFromPsi(psi);

                case PressureUnitOfMeasure.MmHg:
                    return PressureConverter.ConvertToMillimeterHgFromPsi(psi);

                case PressureUnitOfMeasure.KPa:
                    return PressureConverter.ConvertToKiloPascalFromPsi(psi);

                case PressureUnitOfMeasure.Millibar:
                    return PressureConverter.ConvertToMillibarFromPsi(psi);

                case PressureUnitOfMeasure.Torr:
                    return PressureConverter.ConvertToTorrFromPsi(psi);

                default:
                    return psi;
            }
        }

        /// <summary>
        /// pressure must be expressed in unitOfMeasure; the result is in psi.
        /// </summary>
        public static double ConvertToPsiFromOther(this double pressure, PressureUnitOfMeasure unitOfMeasure)
        {
            switch (unitOfMeasure)
            {
                case PressureUnitOfMeasure.Psi:
                    return pressure;

                case PressureUnitOfMeasure.InHg:
                    return PressureConverter.ConvertToPsiFromInchHg(pressure);

                case PressureUnitOfMeasure.MmHg:
                    return PressureConverter.ConvertToPsiFromMillimeterHg(pressure);

                case PressureUnitOfMeasure.KPa:
                    return PressureConverter.ConvertToPsiFromKiloPascal(pressure);

                case PressureUnitOfMeasure.Millibar:
                    return PressureConverter.ConvertToPsiFromMillibar(pressure);

                case PressureUnitOfMeasure.Torr:
                    return PressureConverter.ConvertToPsiFromTorr(pressure);

                default:
                    return pressure;
            }
        }
    }
}
