using Belrador.Common.Functions.Scientific;

namespace Belrador.Common.Extensions.Scientific
{
    public static class ScientificExtensions
    {
        /// <summary>
        /// Convert Celsius to Kelvins
        /// </summary>
        /// <param name="celsius"></param>
        public static double CelsiusToKelvins(this double celsius)
        {
            return Conversions.CelsiusToKelvins(celsius);
        }

        /// <summary>
        /// Convert Kelvin to Celsius
        /// </summary>
        /// <param name="kelvin"></param>
        /// <returns></returns>
        public static double KelvinsToCelsius(this double kelvin)
        {
            return Conversions.KelvinsToCelsius(kelvin);
        }
    }
}
