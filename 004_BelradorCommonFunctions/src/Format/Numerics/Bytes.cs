/*
 * Clamps numbers into the byte range 0 to 255, and swaps one byte value for another.
 */
using System;

namespace Belrador.Common.Functions.Format.Numerics
{
    public static class Bytes
    {
        public static byte LimitToByte(int value)
        {
            if (value > Byte.MaxValue)
                return Byte.MaxValue;

            if (value < Byte.MinValue)
                return Byte.MinValue;

            // The value is in range here, so Convert.ToByte cannot overflow.
            return Convert.ToByte(value);
        }

        public static byte LimitToByte(double value)
        {
            if (value > Byte.MaxValue)
                return Byte.MaxValue;

            if (value < Byte.MinValue)
                return Byte.MinValue;

            // Convert.ToByte rounds to the nearest value with ties to even, so 2.5 gives 2 and
            // 254.6 gives 255.
            return Convert.ToByte(value);
        }

        public static byte LimitToByte(byte value)
        {
            if (value > Byte.MaxValue)
                return Byte.MaxValue;

            if (value < Byte.MinValue)
                return Byte.MinValue;

            return Convert.ToByte(value);
        }

        /// <summary>
        /// Returns newValue only when value equals oldValue; with the defaults, 13 becomes 12 and
        /// every other byte is returned unchanged.
        /// </summary>
        public static byte Replace(byte value, byte oldValue = 13, byte newValue = 12)
        {
            if (value == oldValue)
                return newValue;
            return value;
        }
    }
}
