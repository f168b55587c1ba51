/*
 * Converts between feet and meters with one factor: dividing by it gives meters and multiplying
 * gives feet, so 3.2808 ft is 1 m.
 */
using Belrador.Common.Functions.Constants;

namespace Belrador.Common.Functions.Scientific
{
    public static class LengthConverter
    {
        public static double ConvertToMetersFromFeet(double feet)
        {
            return feet / LengthConstants.METER_TO_FOOT;
        }

        public static double ConvertToFeetFromMeters(double meters)
        {
            return meters * LengthConstants.METER_TO_FOOT;
        }
    }
}
