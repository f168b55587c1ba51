/*
 * Builds the back-fill choices for drop-down lists, each pairing a BackFillPressurize value with
 * its label from BackFillPressurizeConverter.GetDisplayName. The list always holds None, N2 and
 * InternalStandards in that order, labelled None, Nitrogen and Int. Standard; Error is never
 * offered.
 */
using System.Collections.ObjectModel;
using FenbeTia.Infrastructure.Enums;

namespace FenbeTia.Infrastructure.DropDownOptions
{
    public class BackFillOption
    {
        private readonly BackFillPressurize _BackFillValue;
        private readonly string _DisplayName;

        /// <summary>
        /// The parameterless option is labelled Default and carries Error, a value the converter
        /// treats as invalid.
        /// </summary>
        public BackFillOption()
        {
            _DisplayName = "Default";
            _BackFillValue = BackFillPressurize.Error;
        }

        public BackFillOption(string displayName, BackFillPressurize backFillValue)
        {
            _DisplayName = displayName;
            _BackFillValue = backFillValue;
        }

        
        public BackFillPressurize BackFillValue => _BackFillValue;
        public string DisplayName => _DisplayName;
    }

    public static class BackFillOptionCollection
    {
        public static ObservableCollection<BackFillOption> GetBackFillOptions()
        {

            return new ObservableCollection<BackFillOption>
            {
                GetBackFillOption(BackFillPressurize.None),
                GetBackFillOption(BackFillPressurize.N2),
                GetBackFillOption(BackFillPressurize.InternalStandards),
            };

        }

        private static BackFillOption GetBackFillOption(BackFillPressurize backFillValue)
        {
            return new BackFillOption(BackFillPressurizeConverter.GetDisplayName(backFillValue), backFillValue);
        }

        /// <summary>
        /// Built once when the class is first used; GetBackFillOptions returns a fresh collection
        /// on every call instead.
        /// </summary>
        public static ObservableCollection<BackFillOption> BackFillOptions = GetBackFillOptions();
    }
}
