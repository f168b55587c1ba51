using Prism.Mvvm;

namespace Belrador.IMS.Models.DropDownOptions.OptionModels.Base
{
    public abstract class OptionModelBase<TValue> : BindableBase
    {
        private readonly string _DisplayName;
        private readonly TValue _Value;

        #region Ctors

        public OptionModelBase()
        {
            this._DisplayName = "Default";
            this._Value = default(TValue);
        }

        public OptionModelBase(string displayName, TValue value)
        {
            this._DisplayName = displayName;
            this._Value = value;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Contains the name that will be shown in the UI
        /// </summary>
        public string DisplayName => _DisplayName;

        /// <summary>
        /// Contains the internal value of this object
        /// </summary>
        public TValue Value => _Value;
        #endregion

    }
}
