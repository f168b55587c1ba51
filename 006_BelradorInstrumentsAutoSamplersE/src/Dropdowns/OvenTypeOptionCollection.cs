/*
 * Supplies dropdown entries for three oven types, each labelled with its enum member name.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Dropdowns {
    using System.Collections.ObjectModel;
    using Belrador.Instruments.AutoSamplers.E7650.Enums;

    public static class OvenTypeOptionCollection {
        /// <summary>
        /// Initialized once when the type is first used and shared by every caller, whereas
        /// GetOvenTypeOptions returns a fresh collection on each call.
        /// </summary>
        public static ObservableCollection<OvenTypeOption> OvenTypeOptions = GetOvenTypeOptions();

        public static ObservableCollection<OvenTypeOption> GetOvenTypeOptions() {
            return new ObservableCollection<OvenTypeOption>() {
                GetOvenTypeOption(OvenTypes.Disabled),
                GetOvenTypeOption(OvenTypes.Mixing),
                GetOvenTypeOption(OvenTypes.Standard)
            };
        }

        private static OvenTypeOption GetOvenTypeOption(Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes ovenType) {
            // The label comes from the enum's ToString, so OvenTypes.Mixing shows as "Mixing".
            return new OvenTypeOption(ovenType.ToString(), ovenType);
        }
    }
}
