/*
 * Lists valve positions from Zero to Eight in half steps.
 */
namespace Belrador.IMS.Enums {
    public enum EightPortValvePositions : int {
        /// <summary>
        /// Unknown takes the default 0, so Zero is stored as 1 and OneDotFive as 3.
        /// </summary>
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
        Eight
    }
}
