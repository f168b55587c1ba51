/*
 * Builds, once at type initialization, the choices offered for a sixteen-port valve: positions 1
 * to 16, one entry each, labelled by GetDisplayName. There is no Unknown placeholder and no zero
 * or half step. The list matches the members that ConvertToSixteenPortPosition turns into a
 * defined sixteen-port value.
 */
using Belrador.IMS.Enums;
using Belrador.IMS.Models.DropDownOptions.OptionModels;
using System.Collections.ObjectModel;

namespace Belrador.IMS.Models.DropDownOptions.OptionCollections
{
    public static class SixteenPortValveOptionCollection
    {
        private static ObservableCollection<ValvePositionOption> GetSixteenPortValveOptions()
        {
            return new ObservableCollection<ValvePositionOption>()
            {
                new ValvePositionOption(CommonValvePosition.One),
                new ValvePositionOption(CommonValvePosition.Two),
                new ValvePositionOption(CommonValvePosition.Three),
                new ValvePositionOption(CommonValvePosition.Four),
                new ValvePositionOption(CommonValvePosition.Five),
                new ValvePositionOption(CommonValvePosition.Six),
                new ValvePositionOption(CommonValvePosition.Seven),
                new ValvePositionOption(CommonValvePosition.Eight),
                new ValvePositionOption(CommonValvePosition.Nine),
                new ValvePositionOption(CommonValvePosition.Ten),
                new ValvePositionOption(CommonValvePosition.Eleven),
                new ValvePositionOption(CommonValvePosition.Twelve),
                new ValvePositionOption(CommonValvePosition.Thirteen),
                new ValvePositionOption(CommonValvePosition.Fourteen),
                new ValvePositionOption(CommonValvePosition.Fifteen),
                new ValvePositionOption(CommonValvePosition.Sixteen)
            };
        }

        /// <summary>
        /// The static initializer runs once, so every reader shares this one mutable collection and
        /// sees any edit made to it.
        /// </summary>
        public static ObservableCollection<ValvePositionOption> SixteenPortValveOptions = GetSixteenPortValveOptions();
    }
}
