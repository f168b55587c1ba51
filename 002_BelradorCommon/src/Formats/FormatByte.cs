/*
 * Clamps numbers into the 0..255 byte range. For serial output it also replaces the value 13 with
 * 12 after clamping.
 */
using System;

namespace Belrador.Common.Formats
{
    public static class FormatByte
    {
        public static byte ConvertByteValue(int value)
        {
            if (value > 255)
                return 255;
            else if (value < 0)
                return 0;
            else
                return Convert.ToByte(value);
        }

        /// <summary>
        /// Values inside the range go through Convert.ToByte, which rounds to the nearest integer
        /// with ties to even: 254.6 gives 255, 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static byte ConvertByteValue(double value)
        {
            if (value > 255)
                return 255;
            else if (value < 0)
                return 0;
            else
                return Convert.ToByte(value);
        }

        public static byte ConvertByteValue(byte value)
        {
            if (value > 255)
                return 255;
            else if (value < 0)
                return 0;
            else
                return Convert.ToByte(value);
        }

        /// <summary>
        /// Clamping happens first, so 300 becomes 255 and 13 becomes 12; 12 itself also stays 12,
        /// so both inputs map to the same byte.
        /// </summary>
        public static byte ConvertValueToByteForSerialCommunication(int value)
        {
            byte formatedValue = ConvertByteValue(value);

            if (formatedValue == 13)
                return 12;
            else
                return formatedValue;
        }

        /// <summary>
        /// For doubles, 12.7 rounds to 13 and is then sent as 12.
        /// </summary>
        public static byte ConvertValueToByteForSerialCommunication(double value)
        {
            byte formatedValue = ConvertByteValue(value);

            if (formatedValue == 13)
                return 12;
            else
                return formatedValue;
        }

        public static byte ConvertValueToByteForSerialCommunication(byte value)
        {
            byte formatedValue = ConvertByteValue(value);

            if (formatedValue == 13)
                return 12;
            else
                return formatedValue;
        }
    }
}
