/*
 * Drop-down options for the default method extension: each option pairs an ExtensionTypes value
 * with its display name, and a static collection offers the choices, which hold only LX.
 */
using System.Collections.ObjectModel;
using Belrador.IMS.Models.DropDownOptions.OptionModels.Base;
using FenbeTia.Infrastructure.Enums;


namespace FenbeTia.Modules.Configuration.Models.DropDownOptions
{
    public sealed class ExtensionOption : OptionModelBase<ExtensionTypes>
    {
        #region Constructors

        internal ExtensionOption(ExtensionTypes value) : base(value.GetDisplayName(), value) { }

        #endregion
    }
    public static class ExtensionOptionCollection
    {
        #region Methods

        private static ExtensionOption GetExtensionOption(ExtensionTypes value) { return new ExtensionOption(value); }
        private static ObservableCollection<ExtensionOption> GetExtensionOptions() { return new ObservableCollection<ExtensionOption>() { GetExtensionOption(ExtensionTypes.LX) }; }
        #endregion
        #region Properties

        /// <summary>
        /// Built once when the class is first used; every caller shares this same collection
        /// instance.
        /// </summary>
        public static ObservableCollection<ExtensionOption> ExtensionOptions = GetExtensionOptions();
        #endregion
    }
}
