/*
 * Holds the feet-per-meter factor that LengthConverter divides or multiplies by.
 */
namespace Belrador.Common.Functions.Constants
{
    public static class LengthConstants
    {
        public const double METER_TO_FOOT = 3.2808d;
    }
}
