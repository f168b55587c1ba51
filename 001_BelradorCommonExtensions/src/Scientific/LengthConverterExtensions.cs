using Belrador.Common.Functions.Scientific;

namespace Belrador.Common.Extensions.Scientific
{
    public static class LengthConverterExtensions
    {
        /// <summary>
        /// Convert Meters to Feet
        /// </summary>
        /// <param name="meters"></param>
        /// <returns></returns>
        public static double ConvertToFeetFromMeters(this double meters)
        {
            return LengthConverter.ConvertToFeetFromMeters(meters);
        }

        /// <summary>
        /// Converts feet to meters
        /// </summary>
        /// <param name="feet"></param>
        /// <returns>value in meters</returns>
        public static double ConvertToMetersFromFeet(this double feet)
        {
            return LengthConverter.ConvertToMetersFromFeet(feet);
        }
    }
}
