/*
 * Milliliters per liter, which VolumeConverter uses to scale liters against cubic centimeters.
 */
namespace Belrador.Common.Functions.Constants
{
    public static class VolumeConstants
    {
        public const double LITER_TO_MILLILITER = 1000d;
    }
}
