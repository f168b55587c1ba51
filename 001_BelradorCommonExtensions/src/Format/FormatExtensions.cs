/*
 * Exposes Bytes.LimitToByte as extension methods on int, double and byte, and each overload
 * returns the result of Bytes.LimitToByte.
 */
using Belrador.Common.Functions.Format.Numerics;

namespace Belrador.Common.Extensions.Format
{
    public static class FormatExtensions
    {
        #region Bytes

        public static byte LimitToByte(this int value)
        {
            return Bytes.LimitToByte(value);
        }

        public static byte LimitToByte(this double value)
        {
            return Bytes.LimitToByte(value);
        }

        /// <summary>
        /// Even a byte argument is handed to Bytes rather than returned directly.
        /// </summary>
        public static byte LimitToByte(this byte value)
        {
            return Bytes.LimitToByte(value);
        }
        #endregion
    }
}
