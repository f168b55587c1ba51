/*
 * Base for navigation bars whose items are TValue properties on the derived class, tracked by name
 * in a dictionary. The code treats them as bool, comparing them with true and false and setting
 * them to false. This gives radio-button behaviour: selecting one item sets all other registered
 * items to false through reflection, and the only selected item normally cannot be cleared.
 * Derived classes register names with AddInterfacePropertiesToDictionary and route setters through
 * SetPropertyAndEnforceRadioButtonLogic, which also records the last selection and calls the base
 * RaiseOnPropertyChanged. DeselectAllItems lifts the one-item rule for its duration, and
 * SelectLastSelected restores a stored choice.
 */
using Belrador.MVVM.Events;
using Belrador.MVVM.Models.Base;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Belrador.Common.Modules.TopNavBar.Models.Base
{
    public abstract class NavBarBase<TEvent, TEventArgs, TValue> : GenericPubBindableBase<TEvent, TEventArgs, TValue>
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue>, IPropertyChangedEventArgs, new()
        where TValue : struct
    {
        #region Fields

        /// <summary>
        /// Temporary override that is set only while DeselectAllItems runs.
        /// _AlwaysAllowAllItemsToDeselect is the lasting switch controlled by the public methods.
        /// </summary>
        private bool _AllowAllItemsToDeselect;
        private bool _AlwaysAllowAllItemsToDeselect;
        private string _LastSelection;
        private bool _RememberLastSelectedItem;
        /// <summary>
        /// Current value of each registered item, keyed by property name. Only names in this
        /// dictionary take part in the selection logic.
        /// </summary>
        private Dictionary<string, TValue> _ValuesByPropertyName = new Dictionary<string, TValue>();
        private Object _DictLock = new Object();

        #endregion Fields

        #region Constructors

        public NavBarBase(EventAggregator eventAggregator) : base(eventAggregator)
        {
            // All three modes start disabled.
            DisableRememberLastSelectedItem();
            DisableAllowAllItemsToDeselect();
            DisableAlwaysAllowAllItemsToDeselect();
        }

        #endregion Constructors

        #region Properties

        private Dictionary<string, TValue> _SafeValuesByPropertyName
        {
            get
            {
                lock (_DictLock)
                {
                    return _ValuesByPropertyName;
                }
            }
        }

        #endregion Properties

        #region Methods

        public void EnableAlwaysAllowAllItemsToDeselect()
        {
            _AlwaysAllowAllItemsToDeselect = true;
        }

        public void DisableAlwaysAllowAllItemsToDeselect()
        {
            _AlwaysAllowAllItemsToDeselect = false;
        }

        /// <summary>
        /// Registers each property of the given interface whose type is exactly TValue, with its
        /// default value (false for bool). Names already present keep their value, so repeated
        /// calls do not reset the selection.
        /// </summary>
        protected void AddInterfacePropertiesToDictionary(Type navInterface)
        {
            var properties = navInterface.GetProperties();

            if (properties == null) return;
            if (properties.Length <= 0) return;

            foreach (var property in properties)
            {
                if (property.PropertyType != typeof(TValue))
                    continue;

                if (!_SafeValuesByPropertyName.ContainsKey(property.Name))
                {
                    _SafeValuesByPropertyName.Add(property.Name, default(TValue));
                }
            }
        }

        /// <summary>
        /// Raises the temporary override so that even the only selected item may be cleared. It
        /// then sets each registered property found on the runtime type to false through its
        /// setter, and finally lowers the override.
        /// </summary>
        protected void DeselectAllItems()
        {
            EnableAllowAllItemsToDeselect();

            var allPropertyNames = new List<string>();
            foreach (var item in _SafeValuesByPropertyName)
            {
                allPropertyNames.Add(item.Key);
            }

            var type = GetType();
            foreach (var propertyName in allPropertyNames)
            {
                var property = type.GetProperty(propertyName);
                if (property != null)
                    property.SetValue(this, false);
            }

            DisableAllowAllItemsToDeselect();
        }

        protected void DisableRememberLastSelectedItem()
        {
            _RememberLastSelectedItem = false;
        }

        protected void EnableRememberLastSelectedItem()
        {
            _RememberLastSelectedItem = true;
        }

        /// <summary>
        /// Needs a stored name from SetInitialLastSelection or a remembered selection; with none,
        /// GetProperty receives null and throws ArgumentNullException. Setting the property to true
        /// runs the radio logic, which deselects the rest.
        /// </summary>
        protected void SelectLastSelected()
        {
            var property = GetType().GetProperty(_LastSelection);
            property.SetValue(this, true);
        }

        protected void SetInitialLastSelection(string propertyName)
        {
            _LastSelection = propertyName;
        }

        /// <summary>
        /// Writes only when remembering is enabled, whereas SetInitialLastSelection always writes.
        /// </summary>
        protected void SetLastSelected(string propertyName)
        {
            if (_RememberLastSelectedItem)
                _LastSelection = propertyName;
        }

        protected virtual void SetPropertyAndEnforceRadioButtonLogic(ref TValue storageField, TValue value, [CallerMemberName] string propertyName = null)
        {
            // Clearing the only selected item is ignored unless one of the deselect flags is set,
            // so one item stays selected. Example: if A is true and B and C are false, setting A
            // to false does nothing.
            if (GetIsOnlySelectedItem(propertyName) && value.Equals(false) && !_AllowAllItemsToDeselect && !_AlwaysAllowAllItemsToDeselect)
                return;

            var setProperty = base.SetProperty(ref storageField, value, propertyName);

            if (setProperty)
            {
                // The dictionary must be updated before the others are deselected. Otherwise the
                // previously selected item would still look like the only one and would refuse to
                // clear.
                UpdateValuesByPropertyNameDictionary(value, propertyName);
                RaiseOnPropertyChanged(value, propertyName);
            }

            // This runs even when the value was already true, so re-selecting an item still clears
            // the others. Example: selecting B records B, and clearing A is then allowed because B
            // is already true.
            if (value.Equals(true))
            {
                SetLastSelected(propertyName);
                DeselectAllOtherItems(propertyName);
            }
        }

        /// <summary>
        /// Replaces the dictionary as a whole, and the new instance is used from then on.
        /// </summary>
        protected void SetValuesByPropertyNameDictionary(Dictionary<string, TValue> dictionary)
        {
            _ValuesByPropertyName = dictionary;
        }

        private void DeselectAllOtherItems(string propertyName)
        {
            // Names are copied to a list first, because each setter writes back into the
            // dictionary and the dictionary must not change while it is being enumerated.
            var allPropertyNames = new List<string>();
            foreach (var item in _SafeValuesByPropertyName)
            {
                if (item.Key == propertyName)
                    continue;

                allPropertyNames.Add(item.Key);
            }

            var type = GetType();
            foreach (var name in allPropertyNames)
            {
                var property = type.GetProperty(name);
                // Values are set through the setters, so each cleared item goes through the radio
                // logic and raises its own change notice.
                property.SetValue(this, false);
            }
        }

        private void DisableAllowAllItemsToDeselect()
        {
            _AllowAllItemsToDeselect = false;
        }

        private void EnableAllowAllItemsToDeselect()
        {
            _AllowAllItemsToDeselect = true;
        }

        /// <summary>
        /// Returns true only when this item is selected and no other item is. The name must already
        /// be registered, or the indexer throws KeyNotFoundException.
        /// </summary>
        private bool GetIsOnlySelectedItem(string propertyName)
        {
            var checkForFalse = _SafeValuesByPropertyName[propertyName];
            if (checkForFalse.Equals(false))
                return false;

            var anyTrue = _SafeValuesByPropertyName.Any(q => q.Key != propertyName && q.Value.Equals(true));

            if (anyTrue)
                return false;

            return true;
        }

        /// <summary>
        /// Keeps the dictionary in step with the backing field. In this class it is called only
        /// after SetProperty has reported a change.
        /// </summary>
        private void UpdateValuesByPropertyNameDictionary(TValue value, string propertyName = null)
        {
            _SafeValuesByPropertyName[propertyName] = value;
        }

        #endregion Methods
    }
}
