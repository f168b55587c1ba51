/*
 * Converts sixteen-port positions to and from integer codes and text, as extension methods used by
 * the sixteen-port controller. Positions Zero through Sixteen map to their own number, written in
 * decimal without padding. Unlike the eight-port converter, nothing here throws: unlisted enum
 * values become "Unknown" text, and the integer code is read back from that text. Codes and
 * strings outside 0 to 16 read back as Unknown.
 */
using Belrador.IMS.Enums;

using System;

namespace Belrador.IMS.Valves.SixteenPortValve
{
    public static class SixteenPortValvePositionsConverter
    {
        #region methods

        /// <summary>
        /// Builds on ConvertToString instead of keeping a separate table, so the two stay in step.
        /// Because "Unknown" fails to parse, Unknown and Zero both give 0, and
        /// GetPositionFromInt32(0) then yields Zero rather than Unknown.
        /// </summary>
        public static int ConvertToInt32(this SixteenPortValvePositions position)
        {
            Int32 retval;

            // Every listed string is plain digits and parses; only the fallback text fails.
            if (Int32.TryParse(ConvertToString(position), out retval))
            {
                return retval;
            }
            else
            {
                // Reached only for text that is not a number, which here means the "Unknown"
                // fallback.
                return 0;
            }
        }

        public static string ConvertToString(this SixteenPortValvePositions position)
        {
            switch (position)
            {
                case SixteenPortValvePositions.Zero:
                    return "0";

                case SixteenPortValvePositions.One:
                    return "1";

                case SixteenPortValvePositions.Two:
                    return "2";

                case SixteenPortValvePositions.Three:
                    return "3";

                case SixteenPortValvePositions.Four:
                    return "4";

                case SixteenPortValvePositions.Five:
                    return "5";

                case SixteenPortValvePositions.Six:
                    return "6";

                case SixteenPortValvePositions.Seven:
                    return "7";

                case SixteenPortValvePositions.Eight:
                    return "8";

                case SixteenPortValvePositions.Nine:
                    return "9";

                case SixteenPortValvePositions.Ten:
                    return "10";

                case SixteenPortValvePositions.Eleven:
                    return "11";

                case SixteenPortValvePositions.Twelve:
                    return "12";

                case SixteenPortValvePositions.Thirteen:
                    return "13";

                case SixteenPortValvePositions.Fourteen:
                    return "14";

                case SixteenPortValvePositions.Fifteen:
                    return "15";

                case SixteenPortValvePositions.Sixteen:
                    return "16";

                // Unknown and any other unlisted value land here instead of throwing.
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// The reverse of ConvertToInt32 for 0 to 16, e.g. 12 gives Twelve.
        /// </summary>
        public static SixteenPortValvePositions GetPositionFromInt32(int value)
        {
            switch (value)
            {
                case 0:
                    return SixteenPortValvePositions.Zero;

                case 1:
                    return SixteenPortValvePositions.One;

                case 2:
                    return SixteenPortValvePositions.Two;

                case 3:
                    return SixteenPortValvePositions.Three;

                case 4:
                    return SixteenPortValvePositions.Four;

                case 5:
                    return SixteenPortValvePositions.Five;

                case 6:
                    return SixteenPortValvePositions.Six;

                case 7:
                    return SixteenPortValvePositions.Seven;

                case 8:
                    return SixteenPortValvePositions.Eight;

                case 9:
                    return SixteenPortValvePositions.Nine;

                case 10:
                    return SixteenPortValvePositions.Ten;

                case 11:
                    return SixteenPortValvePositions.Eleven;

                case 12:
                    return SixteenPortValvePositions.Twelve;

                case 13:
                    return SixteenPortValvePositions.Thirteen;

                case 14:
                    return SixteenPortValvePositions.Fourteen;

                case 15:
                    return SixteenPortValvePositions.Fifteen;

                case 16:
                    return SixteenPortValvePositions.Sixteen;

                // 17, -1 and every other code outside 0 to 16 give Unknown.
                default:
                    return SixteenPortValvePositions.Unknown;
            }
        }

        /// <summary>
        /// Expects exactly the text ConvertToString writes. Inputs such as "07", "+7" or " 7" do
        /// not match and give Unknown, as does "Unknown" itself through the default.
        /// </summary>
        public static SixteenPortValvePositions GetPositionFromString(string value)
        {
            // Null and empty input give Unknown before the switch.
            if (string.IsNullOrEmpty(value))
            {
                return SixteenPortValvePositions.Unknown;
            }

            switch (value)
            {
                case "0":
                    return SixteenPortValvePositions.Zero;

                case "1":
                    return SixteenPortValvePositions.One;

                case "2":
                    return SixteenPortValvePositions.Two;

                case "3":
                    return SixteenPortValvePositions.Three;

                case "4":
                    return SixteenPortValvePositions.Four;

                case "5":
                    return SixteenPortValvePositions.Five;

                case "6":
                    return SixteenPortValvePositions.Six;

                case "7":
                    return SixteenPortValvePositions.Seven;

                case "8":
                    return SixteenPortValvePositions.Eight;

                case "9":
                    return SixteenPortValvePositions.Nine;

                case "10":
                    return SixteenPortValvePositions.Ten;

                case "11":
                    return SixteenPortValvePositions.Eleven;

                case "12":
                    return SixteenPortValvePositions.Twelve;

                case "13":
                    return SixteenPortValvePositions.Thirteen;

                case "14":
                    return SixteenPortValvePositions.Fourteen;

                case "15":
                    return SixteenPortValvePositions.Fifteen;

                case "16":
                    return SixteenPortValvePositions.Sixteen;

                default:
                    return SixteenPortValvePositions.Unknown;
            }
        }
        #endregion methods
    }
}
