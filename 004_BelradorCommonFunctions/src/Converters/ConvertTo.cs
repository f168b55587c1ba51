/*
 * Maps booleans to the extreme values of byte and double, and back.
 */
using System;

namespace Belrador.Common.Functions.Converters
{
    public static class ConvertTo
    {
        /// <summary>
        /// Only 255 reads as true; any other byte, such as 1, gives false.
        /// </summary>
        public static bool ByteToBool(byte b)
        {
            if (b == Byte.MaxValue)
                return true;
            return false;
        }

        public static byte BoolToByte(bool b)
        {
            if (b)
                return Byte.MaxValue;
            return Byte.MinValue;
        }

        public static bool DoubleToBool(double b)
        {
            // Only exactly Double.MaxValue is true, so the Double.MinValue that BoolToDouble gives
            // for false maps back to false.
            if (b == Double.MaxValue)
                return true;
            return false;
        }

        public static double BoolToDouble(bool b)
        {
            if (b)
                return Double.MaxValue;
            // False becomes the most negative double, not zero.
            return Double.MinValue;
        }
    }
}
