/*
 * Valve positions shared across valve types, with half steps up to 7.5 and Unknown as the default.
 * The underlying ints run one ahead of the names, so Zero is 1 and One is 2.
 */
namespace Belrador.IMS.Enums {
    public enum CommonValvePosition : int {
        Unknown = 0,
        Zero,
        One,
        OneDotFive,
        Two,
        TwoDotFive,
        Three,
        ThreeDotFive,
        Four,
        FourDotFive,
        Five,
        FiveDotFive,
        Six,
        SixDotFive,
        Seven,
        SevenDotFive,
        Eight,
        Nine,
        Ten,
        Eleven,
        Twelve,
        Thirteen,
        Fourteen,
        Fifteen,
        Sixteen
    }
}
