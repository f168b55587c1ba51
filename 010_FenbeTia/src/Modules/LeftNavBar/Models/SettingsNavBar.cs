/*
 * Settings menu in the left navigation bar, with one selectable flag per settings page. All flags
 * are set through the base class's radio-button helper. The whole group is shown or cleared when
 * the top navigation bar switches the settings area on or off. Configuration is the first entry
 * remembered for restoring the selection.
 */
using Belrador.MVVM.Models;
using Prism.Events;
using FenbeTia.Infrastructure.Events;
using Prism.Mvvm;
using Belrador.Common.Modules.TopNavBar.Models.Base;

namespace FenbeTia.Modules.LeftNavBar.Models
{
    public sealed class SettingsNavBar : NavBarBase<SettingsNavBarEvent, SettingsNavBarEventArgs, bool>, ISettingsNavBar, IRefreshable
    {
        #region Members

        private bool _IsCalibrationSelected;
        private bool _IsConfigurationSelected;
        private bool _IsOverrideSelected;
        private bool _IsSettingsSelected;
        private bool _IsTemperaturesSelected;
        private bool _IsFixedPositionsSelected;
        #endregion

        #region Constructors

        internal SettingsNavBar(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
            // The constructor registers the ISettingsNavBar properties, seeds the remembered
            // selection with IsConfigurationSelected, and turns on remembering. It then subscribes
            // to the top navigation bar and caches the interface.
            this.AddInterfacePropertiesToDictionary(typeof(ISettingsNavBar));

            SetInitialLastSelection(PropertySupport.ExtractPropertyName(() => IsConfigurationSelected));

            EnableRememberLastSelectedItem();

            SubscribeToTopNavBarEvent();

            CacheInterface(typeof(ISettingsNavBar));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every page flag goes through SetPropertyAndEnforceRadioButtonLogic rather than a plain
        /// SetProperty.
        /// </summary>
        public bool IsCalibrationSelected
        {
            get { return this._IsCalibrationSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref this._IsCalibrationSelected, value); }
        }
        public bool IsTemperaturesSelected
        {
            get { return this._IsTemperaturesSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref this._IsTemperaturesSelected, value); }
        }
        public bool IsConfigurationSelected
        {
            get { return this._IsConfigurationSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref this._IsConfigurationSelected, value); }
        }
        public bool IsOverrideSelected
        {
            get { return this._IsOverrideSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref this._IsOverrideSelected, value); }
        }
        public bool IsFixedPositionsSelected
        {
            get { return this._IsFixedPositionsSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref this._IsFixedPositionsSelected, value); }
        }
        
        /// <summary>
        /// Set only from TopNavBarEvent. SetProperty's result is ignored, so true always reselects
        /// the last remembered page and false always deselects all pages, even when the value is
        /// unchanged.
        /// </summary>
        internal bool IsSettingsSelected
        {
            get { return this._IsSettingsSelected; }
            private set
            {
                this.SetProperty(ref this._IsSettingsSelected, value);

                if (value == true)
                    SelectLastSelected();
                else
                    DeselectAllItems();
            }
        }
        #endregion

        #region Methods

        public void Refresh()
        {
            RefreshInterface();
        }

        /// <summary>
        /// Reacts only to events whose PropertyName equals this property's name and copies the
        /// event value into it.
        /// </summary>
        private void OnTopNavBarChanged(TopNavBarEventArgs e)
        {
            string name = e.PropertyName;

            if (name == PropertySupport.ExtractPropertyName(() => IsSettingsSelected))
                IsSettingsSelected = e.Value;
        }

        private void SubscribeToTopNavBarEvent()
        {
            // Without an event aggregator there is no subscription, so IsSettingsSelected keeps
            // its default.
            if (EventAggregator == null)
                return;

            EventAggregator.GetEvent<TopNavBarEvent>()
                .Subscribe(OnTopNavBarChanged);
        }

        #endregion


    }
}
