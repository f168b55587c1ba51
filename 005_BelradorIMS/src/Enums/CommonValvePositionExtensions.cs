/*
 * Translates valve positions between the port-specific enums, a shared CommonValvePosition, and
 * text. Eight- and sixteen-port values reach the common enum by member name. The reverse
 * directions and the text mappings are explicit switches, so each one must be kept in step with
 * the enum members by hand. Eight-port valves use 0 to 8 including half steps, and sixteen-port
 * valves use whole positions 1 to 16. Anything outside a target's range maps to that target's
 * Unknown.
 */
using System;

namespace Belrador.IMS.Enums
{
    public static class CommonValvePositionExtensions
    {
        /// <summary>
        /// Relies on EightPortValvePositions sharing member names with CommonValvePosition. A
        /// member without a matching name gives Unknown, and so does an undefined numeric value,
        /// whose ToString is digits.
        /// </summary>
        public static CommonValvePosition ConvertToCommonValvePosition(this EightPortValvePositions position)
        {
            return position.ToString().MatchValvePositionName();
        }

        /// <summary>
        /// Same by-name lookup as the eight-port overload: SixteenPortValvePositions.Twelve becomes
        /// "Twelve" and then CommonValvePosition.Twelve.
        /// </summary>
        public static CommonValvePosition ConvertToCommonValvePosition(this SixteenPortValvePositions position)
        {
            return position.ToString().MatchValvePositionName();
        }

        /// <summary>
        /// True for Unknown, Zero and each half step from 1.5 to 7.5. Each whole position from One
        /// to Sixteen, and any other member, gives false.
        /// </summary>
        public static bool IsOffPosition(this CommonValvePosition position)
        {
            switch (position)
            {
                case CommonValvePosition.Unknown:
                case CommonValvePosition.Zero:
                case CommonValvePosition.OneDotFive:
                case CommonValvePosition.TwoDotFive:
                case CommonValvePosition.ThreeDotFive:
                case CommonValvePosition.FourDotFive:
                case CommonValvePosition.FiveDotFive:
                case CommonValvePosition.SixDotFive:
                case CommonValvePosition.SevenDotFive:
                    return true;
                default:
                    return false;
            }
        }

        public static CommonValvePosition ConvertToCommonValvePosition(this string positionName)
        {
            // The input is trimmed, so " 2.5 " matches, but it must not be null. Matching is exact
            // text, so "2.50" or "two" give Unknown.
            switch (positionName.Trim())
            {
                case "0":
                case "00":
                    return CommonValvePosition.Zero;
                // Single digits accept a leading zero, so "01" through "09" equal "1" through "9".
                case "1":
                case "01":
                    return CommonValvePosition.One;
                // "1.5" has no two-digit short form because "15" already means Fifteen below.
                case "1.5":
                    return CommonValvePosition.OneDotFive;
                case "2":
                case "02":
                    return CommonValvePosition.Two;
                case "2.5":
                // Half steps from 2.5 to 7.5 also accept the digits without the dot: "25" gives
                // TwoDotFive and "75" gives SevenDotFive. These short forms do not clash with the
                // whole positions, which stop at "16".
                case "25":
                    return CommonValvePosition.TwoDotFive;
                case "3":
                case "03":
                    return CommonValvePosition.Three;
                case "3.5":
                case "35":
                    return CommonValvePosition.ThreeDotFive;
                case "4":
                case "04":
                    return CommonValvePosition.Four;
                case "4.5":
                case "45":
                    return CommonValvePosition.FourDotFive;
                case "5":
                case "05":
                    return CommonValvePosition.Five;
                case "5.5":
                case "55":
                    return CommonValvePosition.FiveDotFive;
                case "6":
                case "06":
                    return CommonValvePosition.Six;
                case "6.5":
                case "65":
                    return CommonValvePosition.SixDotFive;
                case "7":
                case "07":
                    return CommonValvePosition.Seven;
                case "7.5":
                case "75":
                    return CommonValvePosition.SevenDotFive;
                case "8":
                case "08":
                    return CommonValvePosition.Eight;
                case "9":
                case "09":
                    return CommonValvePosition.Nine;
                // From 10 upward only the plain number is accepted.
                case "10":
                    return CommonValvePosition.Ten;
                case "11":
                    return CommonValvePosition.Eleven;
                case "12":
                    return CommonValvePosition.Twelve;
                case "13":
                    return CommonValvePosition.Thirteen;
                case "14":
                    return CommonValvePosition.Fourteen;
                case "15":
                    return CommonValvePosition.Fifteen;
                case "16":
                    return CommonValvePosition.Sixteen;
                // Every string GetDisplayName produces maps back to the same member here, and its
                // "Unknown" text reaches Unknown through this branch.
                default:
                    return CommonValvePosition.Unknown;
            }
        }

        /// <summary>
        /// Covers Zero through Eight with half steps. Nine to Sixteen, Unknown and any other member
        /// fall through to EightPortValvePositions.Unknown.
        /// </summary>
        public static EightPortValvePositions ConvertToEightPortPosition(this CommonValvePosition position)
        {
            switch (position)
            {
                case CommonValvePosition.Zero:
                    return EightPortValvePositions.Zero;
                case CommonValvePosition.One:
                    return EightPortValvePositions.One;
                case CommonValvePosition.OneDotFive:
                    return EightPortValvePositions.OneDotFive;
                case CommonValvePosition.Two:
                    return EightPortValvePositions.Two;
                case CommonValvePosition.TwoDotFive:
                    return EightPortValvePositions.TwoDotFive;
                case CommonValvePosition.Three:
                    return EightPortValvePositions.Three;
                case CommonValvePosition.ThreeDotFive:
                    return EightPortValvePositions.ThreeDotFive;
                case CommonValvePosition.Four:
                    return EightPortValvePositions.Four;
                case CommonValvePosition.FourDotFive:
                    return EightPortValvePositions.FourDotFive;
                case CommonValvePosition.Five:
                    return EightPortValvePositions.Five;
                case CommonValvePosition.FiveDotFive:
                    return EightPortValvePositions.FiveDotFive;
                case CommonValvePosition.Six:
                    return EightPortValvePositions.Six;
                case CommonValvePosition.SixDotFive:
                    return EightPortValvePositions.SixDotFive;
                case CommonValvePosition.Seven:
                    return EightPortValvePositions.Seven;
                case CommonValvePosition.SevenDotFive:
                    return EightPortValvePositions.SevenDotFive;
                case CommonValvePosition.Eight:
                    return EightPortValvePositions.Eight;
                default:
                    return EightPortValvePositions.Unknown;
            }
        }

        /// <summary>
        /// Covers only One through Sixteen. Zero, every half step and Unknown give
        /// SixteenPortValvePositions.Unknown; for example, TwoDotFive gives Unknown.
        /// </summary>
        public static SixteenPortValvePositions ConvertToSixteenPortPosition(this CommonValvePosition position)
        {
            switch (position)
            {
                case CommonValvePosition.One:
                    return SixteenPortValvePositions.One;
                case CommonValvePosition.Two:
                    return SixteenPortValvePositions.Two;
                case CommonValvePosition.Three:
                    return SixteenPortValvePositions.Three;
                case CommonValvePosition.Four:
                    return SixteenPortValvePositions.Four;
                case CommonValvePosition.Five:
                    return SixteenPortValvePositions.Five;
                case CommonValvePosition.Six:
                    return SixteenPortValvePositions.Six;
                case CommonValvePosition.Seven:
                    return SixteenPortValvePositions.Seven;
                case CommonValvePosition.Eight:
                    return SixteenPortValvePositions.Eight;
                case CommonValvePosition.Nine:
                    return SixteenPortValvePositions.Nine;
                case CommonValvePosition.Ten:
                    return SixteenPortValvePositions.Ten;
                case CommonValvePosition.Eleven:
                    return SixteenPortValvePositions.Eleven;
                case CommonValvePosition.Twelve:
                    return SixteenPortValvePositions.Twelve;
                case CommonValvePosition.Thirteen:
                    return SixteenPortValvePositions.Thirteen;
                case CommonValvePosition.Fourteen:
                    return SixteenPortValvePositions.Fourteen;
                case CommonValvePosition.Fifteen:
                    return SixteenPortValvePositions.Fifteen;
                case CommonValvePosition.Sixteen:
                    return SixteenPortValvePositions.Sixteen;
                default:
                    return SixteenPortValvePositions.Unknown;
            }
        }

        /// <summary>
        /// Produces the decimal form with a dot for half steps, so FourDotFive gives "4.5".
        /// ValvePositionOption uses this text as its label when none is passed.
        /// </summary>
        public static string GetDisplayName(this CommonValvePosition position)
        {
            switch (position)
            {
                case CommonValvePosition.Zero:
                    return "0";
                case CommonValvePosition.One:
                    return "1";
                case CommonValvePosition.OneDotFive:
                    return "1.5";
                case CommonValvePosition.Two:
                    return "2";
                case CommonValvePosition.TwoDotFive:
                    return "2.5";
                case CommonValvePosition.Three:
                    return "3";
                case CommonValvePosition.ThreeDotFive:
                    return "3.5";
                case CommonValvePosition.Four:
                    return "4";
                case CommonValvePosition.FourDotFive:
                    return "4.5";
                case CommonValvePosition.Five:
                    return "5";
                case CommonValvePosition.FiveDotFive:
                    return "5.5";
                case CommonValvePosition.Six:
                    return "6";
                case CommonValvePosition.SixDotFive:
                    return "6.5";
                case CommonValvePosition.Seven:
                    return "7";
                case CommonValvePosition.SevenDotFive:
                    return "7.5";
                case CommonValvePosition.Eight:
                    return "8";
                case CommonValvePosition.Nine:
                    return "9";
                case CommonValvePosition.Ten:
                    return "10";
                case CommonValvePosition.Eleven:
                    return "11";
                case CommonValvePosition.Twelve:
                    return "12";
                case CommonValvePosition.Thirteen:
                    return "13";
                case CommonValvePosition.Fourteen:
                    return "14";
                case CommonValvePosition.Fifteen:
                    return "15";
                case CommonValvePosition.Sixteen:
                    return "16";
                // Unknown and any member not listed fall back to the literal "Unknown".
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Walks every CommonValvePosition member and returns the first whose name equals the text
        /// exactly, case included. With no match it returns Unknown. The search is linear in the
        /// number of members on every call.
        /// </summary>
        private static CommonValvePosition MatchValvePositionName(this string positionName)
        {
            foreach (CommonValvePosition value in Enum.GetValues(typeof(CommonValvePosition)))
            {
                if (positionName == value.ToString())
                    return value;
            }

            return CommonValvePosition.Unknown;
        }
    }
}
