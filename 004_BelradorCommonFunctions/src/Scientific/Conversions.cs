/*
 * Shifts temperatures between Celsius and Kelvin by 273.15; 25 °C becomes 298.15 K.
 */
namespace Belrador.Common.Functions.Scientific
{
    public static class Conversions
    {
        public static double CelsiusToKelvins(double celsius)
        {
            return celsius + 273.15; 
        }

        public static double KelvinsToCelsius(double kelvin)
        {
            return kelvin - 273.15;
        }
    }
}
