/*
 * Builds, once at type initialization, the choices offered for an eight-port valve. A "--Select--"
 * entry for Unknown comes first, followed by sixteen positions from 0 to 8 including half steps,
 * 17 entries in all. Every entry except the placeholder is labelled by GetDisplayName. The
 * positions are exactly those that ConvertToEightPortPosition maps to a defined eight-port value.
 */
using Belrador.IMS.Enums;
using Belrador.IMS.Models.DropDownOptions.OptionModels;
using System.Collections.ObjectModel;

namespace Belrador.IMS.Models.DropDownOptions.OptionCollections
{
    public static class EightPortValveOptionCollection
    {
        const string POSITION_PREFIX = "Position ";

        private static ObservableCollection<ValvePositionOption> GetEightPortValveOptions()
        {
            return new ObservableCollection<ValvePositionOption>()
            {
                new ValvePositionOption(CommonValvePosition.Unknown, $"--Select--"),
                new ValvePositionOption(CommonValvePosition.Zero),
                new ValvePositionOption(CommonValvePosition.One),
                new ValvePositionOption(CommonValvePosition.OneDotFive),
                new ValvePositionOption(CommonValvePosition.Two),
                new ValvePositionOption(CommonValvePosition.TwoDotFive),
                new ValvePositionOption(CommonValvePosition.Three),
                new ValvePositionOption(CommonValvePosition.ThreeDotFive),
                new ValvePositionOption(CommonValvePosition.Four),
                new ValvePositionOption(CommonValvePosition.FourDotFive),
                new ValvePositionOption(CommonValvePosition.Five),
                new ValvePositionOption(CommonValvePosition.FiveDotFive),
                new ValvePositionOption(CommonValvePosition.Six),
                new ValvePositionOption(CommonValvePosition.SixDotFive),
                new ValvePositionOption(CommonValvePosition.Seven),
                new ValvePositionOption(CommonValvePosition.SevenDotFive),
                new ValvePositionOption(CommonValvePosition.Eight)
            };
        }

        /// <summary>
        /// The static initializer runs once, so every reader shares this one mutable collection and
        /// sees any item added or removed.
        /// </summary>
        public static ObservableCollection<ValvePositionOption> EightPortValveOptions = GetEightPortValveOptions();
    }
}
