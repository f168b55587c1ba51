/*
 * Tracks which navigation or settings tab is selected as a set of boolean properties and passes
 * each change on. It subscribes to the top and settings navigation bar events. Each event carries
 * a property name and a value, and reflection applies that value to the matching property. A
 * setter calls RaiseOnPropertyChanged only when SetProperty reports an actual change, so repeated
 * events with the same value pass nothing on.
 */
using Belrador.MVVM.Models.Base;
using FenbeTia.Infrastructure.Events;
using FenbeTia.Modules.LeftNavBar.Models;
using FenbeTia.Modules.TopNavBar.Models;
using Prism.Events;
using System.Reflection;


namespace FenbeTia.Modules.TabControls.Models
{
    public class TabControl : GenericPubBindableBase<TabItemSelectedEvent, TabItemSelectedEventArgs, bool>, 
        ISettingsNavBar, ITopNavBar, ITabControl
    {
        private bool _IsCalibrationSelected;
        private bool _IsConditionerSelected;
        private bool _IsConfigurationSelected;
        private bool _IsMethodSelected;
        private bool _IsSequenceSelected;
        private bool _IsTemperaturesSelected;
        private bool _IsOverrideSelected;
        private bool _IsSettingsSelected;
        private bool _IsViewSelected;
        private bool _IsFixedPositionsSelected;

        /// <summary>
        /// The subscriptions are made here, so events published before construction are not seen.
        /// The aggregator is read back through the base's EventAggregator property.
        /// </summary>
        internal TabControl(EventAggregator eventAggregator) : base(eventAggregator)
        {
            SubscribeToTopNavBarEvent();
            SubscribeToSettingsNavBarEvent();
        }

        /// <summary>
        /// The setters are private, so only the reflection handlers below change selection.
        /// GetProperty finds these public properties, and PropertyInfo.SetValue can still invoke a
        /// private setter.
        /// </summary>
        public bool IsCalibrationSelected
        {
            get { return _IsCalibrationSelected; }
            private set
            {
                // The value and the property's name go to RaiseOnPropertyChanged with a null third
                // argument. Nothing here clears the other flags when one becomes true; each flag
                // changes only through its own events.
                if (SetProperty(ref _IsCalibrationSelected, value))
                {
                    RaiseOnPropertyChanged(value, "IsCalibrationSelected", null);
                }
            }
        }

        public bool IsTemperaturesSelected
        {
            get { return _IsTemperaturesSelected; }
            private set
            {
                if (SetProperty(ref _IsTemperaturesSelected, value))
                {
                    RaiseOnPropertyChanged(value, "IsTemperaturesSelected", null);
                }
            }
        }

        public bool IsSequenceSelected
        {
            get { return _IsSequenceSelected; }
            private set
            {
                if (SetProperty(ref _IsSequenceSelected, value))
                {
                    RaiseOnPropertyChanged(value, "IsSequenceSelected", null);
                }
            }
        }

        public bool IsConditionerSelected
        {
            get { return _IsConditionerSelected; }
            private set
            {
                if (SetProperty(ref _IsConditionerSelected, value))
                {
                    RaiseOnPropertyChanged(value, "IsConditionerSelected", null);
                }
            }
        }

        public bool IsConfigurationSelected
        {
            get { return _IsConfigurationSelected; }
            private set
            {
                if (SetProperty(ref _IsConfigurationSelected, value))
                {
                    RaiseOnPropertyChanged(value, "IsConfigurationSelected", null);
                }
            }
        }

        public bool IsMethodSelected
        {
            get { return _IsMethodSelected; }
            private set
            {
                if (SetProperty(ref _IsMethodSelected, value))
                {
                    RaiseOnPropertyChanged(value, "IsMethodSelected", null);
                }
            }
        }

        public bool IsOverrideSelected
        {
            get { return _IsOverrideSelected; }
            private set
            {
                if (SetProperty(ref _IsOverrideSelected, value))
                {
                    RaiseOnPropertyChanged(value, "IsOverrideSelected", null);
                }
            }
        }

        public bool IsSettingsSelected
        {
            get { return _IsSettingsSelected; }
            private set
            {
                if (SetProperty(ref _IsSettingsSelected, value))
                {
                    RaiseOnPropertyChanged(value, "IsSettingsSelected", null);
                }
            }
        }

        public bool IsFixedPositionsSelected
        {
            get { return _IsFixedPositionsSelected; }
            private set
            {
                if(SetProperty(ref _IsFixedPositionsSelected, value))
                {
                    RaiseOnPropertyChanged(value, "IsFixedPositionsSelected", null);
                }
            }
        }

        public bool IsViewSelected
        {
            get { return _IsViewSelected; }
            private set
            {
                if(SetProperty(ref _IsViewSelected, value))
                {
                    RaiseOnPropertyChanged(value, "IsViewSelected", null);
                }
            }
        }

        #region Event Handlers
        /// <summary>
        /// The event's property name must match a public property of this type exactly, including
        /// case, and unknown names are ignored. Any exception from SetValue, such as one caused by
        /// a value of the wrong type, is swallowed, and the flag keeps its old value.
        /// </summary>
        private void OnSettingsNavBarChangedCallBack(SettingsNavBarEventArgs e)
        {
            try
            {
                PropertyInfo propertyInfo = GetType().GetProperty(e.PropertyName);
                if (propertyInfo != null)
                    propertyInfo.SetValue(this, e.Value);
            }
            catch (System.Exception)
            {
            }
        }
               
        /// <summary>
        /// Uses the same name-to-property mapping as the settings handler, so both bars can set the
        /// same flag.
        /// </summary>
        private void OnTopNavBarChangedCallBack(TopNavBarEventArgs e)
        {
            try
            {
                PropertyInfo propertyInfo = GetType().GetProperty(e.PropertyName);
                if (propertyInfo != null)
                    propertyInfo.SetValue(this, e.Value);
            }
            catch (System.Exception)
            {
            }
        }        
        #endregion Event Handlers

        #region Helpers
        /// <summary>
        /// With a null aggregator no subscription is made, and every flag stays at its default of
        /// false.
        /// </summary>
        private void SubscribeToSettingsNavBarEvent()
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<SettingsNavBarEvent>().Subscribe(OnSettingsNavBarChangedCallBack);
        }

        private void SubscribeToTopNavBarEvent()
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<TopNavBarEvent>().Subscribe(OnTopNavBarChangedCallBack);
        }
        #endregion Helpers
    }
}
