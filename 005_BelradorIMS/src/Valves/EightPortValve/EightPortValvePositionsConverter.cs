/*
 * Converts eight-port positions to and from integer codes and display strings, as extension
 * methods used by the eight-port controller. Whole positions map to their own digit, and half
 * positions map to two-digit codes, so OneDotFive is 15 rather than fifteen. All four methods
 * share the same sixteen named positions: Zero through Eight and the seven half positions. Reading
 * a code or string that matches none of them gives Unknown, while writing an unlisted enum value
 * gives -1 or throws, depending on the method.
 */
using Belrador.IMS.Enums;

using System;

namespace Belrador.IMS.Valves.EightPortValve
{
    public static class EightPortValvePositionsConverter
    {
        #region methods

        /// <summary>
        /// A half position's code is its whole number followed by 5, e.g. FourDotFive gives 45.
        /// GetPositionFromInt32 reverses every code produced here, and -1 also goes back to Unknown
        /// through its default.
        /// </summary>
        public static int ConvertToInt32(this EightPortValvePositions position)
        {
            switch (position)
            {
                case EightPortValvePositions.Zero:
                    return 0;

                case EightPortValvePositions.One:
                    return 1;

                case EightPortValvePositions.Two:
                    return 2;

                case EightPortValvePositions.Three:
                    return 3;

                case EightPortValvePositions.Four:
                    return 4;

                case EightPortValvePositions.Five:
                    return 5;

                case EightPortValvePositions.Six:
                    return 6;

                case EightPortValvePositions.Seven:
                    return 7;

                case EightPortValvePositions.Eight:
                    return 8;

                case EightPortValvePositions.OneDotFive:
                    return 15;

                case EightPortValvePositions.TwoDotFive:
                    return 25;

                case EightPortValvePositions.ThreeDotFive:
                    return 35;

                case EightPortValvePositions.FourDotFive:
                    return 45;

                case EightPortValvePositions.FiveDotFive:
                    return 55;

                case EightPortValvePositions.SixDotFive:
                    return 65;

                case EightPortValvePositions.SevenDotFive:
                    return 75;

                // Unknown and any other unlisted value fall here, so -1 marks a position that has
                // no code.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Produces decimal text with a period, e.g. SixDotFive gives "6.5", which is the exact
        /// form GetPositionFromString accepts back.
        /// </summary>
        public static string ConvertToString(this EightPortValvePositions position)
        {
            switch (position)
            {
                case EightPortValvePositions.Zero:
                    return "0";

                case EightPortValvePositions.One:
                    return "1";

                case EightPortValvePositions.Two:
                    return "2";

                case EightPortValvePositions.Three:
                    return "3";

                case EightPortValvePositions.Four:
                    return "4";

                case EightPortValvePositions.Five:
                    return "5";

                case EightPortValvePositions.Six:
                    return "6";

                case EightPortValvePositions.Seven:
                    return "7";

                case EightPortValvePositions.Eight:
                    return "8";

                case EightPortValvePositions.OneDotFive:
                    return "1.5";

                case EightPortValvePositions.TwoDotFive:
                    return "2.5";

                case EightPortValvePositions.ThreeDotFive:
                    return "3.5";

                case EightPortValvePositions.FourDotFive:
                    return "4.5";

                case EightPortValvePositions.FiveDotFive:
                    return "5.5";

                case EightPortValvePositions.SixDotFive:
                    return "6.5";

                case EightPortValvePositions.SevenDotFive:
                    return "7.5";

                // Unknown gets its own text. GetPositionFromString does not list that text, but it
                // still returns Unknown for it through its default.
                case EightPortValvePositions.Unknown:
                    return "Unknown";

                default:
                    // Only enum values outside the listed cases reach this, for example a number
                    // cast to the enum type. They raise ArgumentOutOfRangeException instead of
                    // yielding a placeholder string.
                    throw new ArgumentOutOfRangeException("GetPositionName: Invalid position");
            }
        }

        /// <summary>
        /// Each half position's code sits next to its whole neighbours, mirroring the order of the
        /// helper's position list. Case order has no effect on the result, since every case is
        /// distinct.
        /// </summary>
        public static EightPortValvePositions GetPositionFromInt32(int value)
        {
            switch (value)
            {
                case 0:
                    return EightPortValvePositions.Zero;

                case 1:
                    return EightPortValvePositions.One;

                case 15:
                    return EightPortValvePositions.OneDotFive;

                case 2:
                    return EightPortValvePositions.Two;

                case 25:
                    return EightPortValvePositions.TwoDotFive;

                case 3:
                    return EightPortValvePositions.Three;

                case 35:
                    return EightPortValvePositions.ThreeDotFive;

                case 4:
                    return EightPortValvePositions.Four;

                case 45:
                    return EightPortValvePositions.FourDotFive;

                case 5:
                    return EightPortValvePositions.Five;

                case 55:
                    return EightPortValvePositions.FiveDotFive;

                case 6:
                    return EightPortValvePositions.Six;

                case 65:
                    return EightPortValvePositions.SixDotFive;

                case 7:
                    return EightPortValvePositions.Seven;

                case 75:
                    return EightPortValvePositions.SevenDotFive;

                case 8:
                    return EightPortValvePositions.Eight;

                default:
                    // Codes such as 9, 16 or -1 end up here and become Unknown, so no input
                    // throws.
                    return EightPortValvePositions.Unknown;
            }
        }

        /// <summary>
        /// Matching is exact and ordinal, so "1.50", " 2" or "2,5" do not match and yield Unknown.
        /// </summary>
        public static EightPortValvePositions GetPositionFromString(string value)
        {
            // Null and empty input both give Unknown before the switch.
            if (string.IsNullOrEmpty(value))
            {
                return EightPortValvePositions.Unknown;
            }

            switch (value)
            {
                case "0":
                    return EightPortValvePositions.Zero;

                case "1":
                    return EightPortValvePositions.One;

                case "1.5":
                    return EightPortValvePositions.OneDotFive;

                case "2":
                    return EightPortValvePositions.Two;

                case "2.5":
                    return EightPortValvePositions.TwoDotFive;

                case "3":
                    return EightPortValvePositions.Three;

                case "3.5":
                    return EightPortValvePositions.ThreeDotFive;

                case "4":
                    return EightPortValvePositions.Four;

                case "4.5":
                    return EightPortValvePositions.FourDotFive;

                case "5":
                    return EightPortValvePositions.Five;

                case "5.5":
                    return EightPortValvePositions.FiveDotFive;

                case "6":
                    return EightPortValvePositions.Six;

                case "6.5":
                    return EightPortValvePositions.SixDotFive;

                case "7":
                    return EightPortValvePositions.Seven;

                case "7.5":
                    return EightPortValvePositions.SevenDotFive;

                case "8":
                    return EightPortValvePositions.Eight;

                default:
                    return EightPortValvePositions.Unknown;
            }
        }

        #endregion methods
    }
}
