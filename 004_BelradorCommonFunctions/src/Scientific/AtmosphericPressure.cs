using System;

namespace Belrador.Common.Functions.Scientific
{
    public static class AtmosphericPressure
    {
        /// <summary>Earth radius in km.</summary>
        const float EARTH_RADIUS_KM = 6356.766f;

        /// <summary>Gets the atmosphere pressure in pascals based on the given altitude.</summary>
        public static float GetStandardPressureInPascals(float altitudeMeters)
        {
            float altKM = altitudeMeters / 1000;
            float geopotheight = GetGeopotential(altKM);
            float temperature = GetStandardTemperature(geopotheight);

            // If less than 11, use the hydrostatic formula for the troposphere.
            if (geopotheight <= 11)
                return 101325 * (float)Math.Pow((288.15f / temperature), -5.255877f);

            // If less than 20, use the hydrostatic formula for the lowermost stratosphere.
            else if (geopotheight <= 20)
                return 22632.06f * (float)Math.Exp(-0.1577f * (geopotheight - 11));

            // If less than 32, use the hydrostatic formula for the upper stratosphere.
            else if (geopotheight <= 32)
                return 5474.889f * (float)Math.Pow((216.65f / temperature), 34.16319f);

            // If less than 47, use the hydrostatic equation for the stratopause.
            else if (geopotheight <= 47)
                return 868.0187f * (float)Math.Pow((228.65f / temperature), 12.2011f);

            // If less than 51, use the hydrostatic equation for the lower mesosphere.
            else if (geopotheight <= 51)
                return 110.9063f * (float)Math.Exp(-0.1262f * (geopotheight - 47));

            // If less than 71, use the hydrostatic equation for the upper mesosphere.
            else if (geopotheight <= 71)
                return 66.93887f * (float)Math.Pow((270.65f / temperature), -12.2011f);

            // If less than 84.85, use the hydrostatic equation for the mesopause.
            else if (geopotheight <= 84.85)
                return 3.95642f * (float)Math.Pow((214.65f / temperature), -17.0816f);
            else
                throw new Exception("Altitude must be less than 86 km.");
        }

        /// <summary>Gets the atmosphere pressure in Psia based on the given altitude.</summary>
        public static double GetStandardPressureInPsia(double altitudeFeet)
        {
            float feet = Convert.ToSingle(altitudeFeet);
            float meters = Convert.ToSingle(LengthConverter.ConvertToMetersFromFeet(feet));
            double pressureInPascal = Convert.ToDouble(GetStandardPressureInPascals(meters));
            double pressureInKPa = pressureInPascal / 1000;
            double pressureInPsiA = PressureConverter.ConvertToPsiFromKiloPascal(pressureInKPa);
            return pressureInPsiA;
        }

        /// <summary>Gets the geopotential, in kilometers, based on the given geometric altitude.</summary>
        /// <param name="altitudeKm">Altitude in km.</param>
        /// <returns>Geopotential height in km.</returns>
        static float GetGeopotential(float altitudeKm)
        {
            return EARTH_RADIUS_KM * altitudeKm / (EARTH_RADIUS_KM + altitudeKm);
        }

        /// <summary>http://en.wikipedia.org/wiki/International_Standard_Atmosphere
        /// http://en.wikipedia.org/wiki/US_Standard_Atmosphere </summary>
        /// <param name="geopotHeight">Geopotential height in km.</param>
        /// <returns>Standard temperature in Kelvins.</returns>
        static float GetStandardTemperature(float geopotHeight)
        {
            // If less than 11, use the temperature profile for the troposphere.
            if (geopotHeight <= 11)
                return 288.15f - 6.5f * geopotHeight;

            // If less than 20, use the temperature profile for the lowermost stratosphere.
            else if (geopotHeight <= 20)
                return 216.65f;

            // If less than 32, use the temperature profile for the upper stratosphere.
            else if (geopotHeight <= 32)
                return 196.65f + geopotHeight;

            // If less than 47, use the temperature profile for the stratopause.
            else if (geopotHeight <= 47)
                return 228.65f + 2.8f * (geopotHeight - 32);

            // If less than 51, use the temperature profile for the lower mesosphere.
            else if (geopotHeight <= 51)
                return 270.65f;

            // If less than 71, use the temperature profile for the upper mesosphere.
            else if (geopotHeight <= 71)
                return 270.65f - 2.8f * (geopotHeight - 51);

            // If less than 84.85, use the temperature profile for the mesopause.
            else if (geopotHeight <= 84.85)
                return 214.65f - 2f * (geopotHeight - 71);
            else
                throw new Exception("geopotential height must be less than 84.85 km.");
        }
    }
}
