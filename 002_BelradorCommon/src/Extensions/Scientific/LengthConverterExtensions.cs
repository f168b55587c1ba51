/*
 * Converts lengths through feet as the common unit. ConvertToFeetFromOther turns a value in the
 * given unit into feet, and ConvertToOtherFromFeet does the reverse. Meters go through
 * LengthConverter; Foot returns the input.
 */
using Belrador.Common.Enums;
using Belrador.Common.Functions.Scientific;

namespace Belrador.Common.Extensions.Scientific
{
    public static class LengthConverterExtensions
    {
        public static double ConvertToFeetFromOther(this double length, LengthUnitOfMeasure unitOfMeasure)
        {
            switch (unitOfMeasure)
            {
                case LengthUnitOfMeasure.Foot:
                    return length;

                case LengthUnitOfMeasure.Meter:
                    return LengthConverter.ConvertToFeetFromMeters(length);

                // Unlisted units return the input unchanged, so such a value is treated as already
                // being in feet.
                default:
                    return length;
            }
        }

        public static double ConvertToOtherFromFeet(this double feet, LengthUnitOfMeasure unitOfMeasure)
        {
            switch (unitOfMeasure)
            {
                case LengthUnitOfMeasure.Foot:
                    return feet;

                case LengthUnitOfMeasure.Meter:
                    return LengthConverter.ConvertToMetersFromFeet(feet);

                // As with the other direction, unlisted units pass the value through as feet.
                default:
                    return feet;
            }
        }
    }
}
