/*
 * Pairs a label with an OvenTypes value for a dropdown entry. Both fields are readonly and set
 * only in the constructors, so no change notification from BindableBase is ever raised.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Dropdowns {
    using Belrador.Instruments.AutoSamplers.E7650.Enums;
    using Prism.Mvvm;

    public class OvenTypeOption : BindableBase {
        //// dependancies

        private readonly OvenTypes _OvenTypeValue;
        private readonly string _DisplayName;

        /// <summary>
        /// The parameterless constructor yields the label "Default" with OvenTypes.Disabled.
        /// </summary>
        public OvenTypeOption() {
            this._DisplayName = "Default";
            this._OvenTypeValue = OvenTypes.Disabled;
        }

        public OvenTypeOption(string displayName, OvenTypes ovenTypeValue) {
            this._DisplayName = displayName;
            this._OvenTypeValue = ovenTypeValue;
        }

        public OvenTypes OvenTypeValue { get { return this._OvenTypeValue; } }

        public string DisplayName { get { return this._DisplayName; } }
    }
}
