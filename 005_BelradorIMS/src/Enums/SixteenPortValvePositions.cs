/*
 * Lists valve positions Zero through Sixteen in whole steps.
 */
namespace Belrador.IMS.Enums {
    public enum SixteenPortValvePositions : int {
        /// <summary>
        /// Unknown takes 0, so each position's integer is one above its number; for example,
        /// Sixteen is 17.
        /// </summary>
        Unknown = 0,
        Zero,
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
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
