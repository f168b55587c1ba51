/*
 * Holds one typed value for a board component and raises property-change notifications when it
 * changes. It can also publish a typed event on each change. SetValue stores the value, notifies
 * and publishes, while Refresh republishes the current value unchanged. Publishing stays off until
 * SetCanPublishEvents(true). The event arguments are built by reflection from the value and the
 * component's identity.
 */
using Belrador.MVVM.Events;
using Belrador.MVVM.Models;
using Belrador.SL2.Interfaces;
using Prism.Events;
using Prism.Mvvm;
using System;

namespace Belrador.SL2.Models.Base
{    
    internal abstract class ComponentValue<TEvent, TEventArgs, TValue> : ComponentBase<TEvent, TEventArgs, TValue>, 
                                                                         IEquatable<ComponentValue<TEvent, TEventArgs, TValue>>, 
                                                                         IComponentSetValue<TValue>, 
                                                                         IRefreshable, 
                                                                         ICanPublishEvents
                                                                         where TEvent : PubSubEvent<TEventArgs>, new()
                                                                         where TEventArgs : GenericChangedEventArgs<TValue>, IPropertyChangedEventArgs, new()
    {               
        private readonly string _ValuePropertyName;

        private TValue _Value;

        public ComponentValue()
        {
            // Takes the Value property's name from the lambda for the second change notification
            // in SetValue.
            _ValuePropertyName = PropertySupport.ExtractPropertyName<TValue>(() => Value);
        }

        public ComponentValue(EventAggregator eventAggregator, 
                              byte boardNumber,
                              string key,
                              string name) : base(eventAggregator, boardNumber, key, name)
        {
            _ValuePropertyName = PropertySupport.ExtractPropertyName<TValue>(() => Value);
        }

        /// <summary>
        /// Starts false, so nothing is published until SetCanPublishEvents(true).
        /// </summary>
        public bool CanPublishEvents { get; private set; }

        public virtual TValue Value
        {
            get { return _Value; }
        }

        public virtual bool Equals(ComponentValue<TEvent, TEventArgs, TValue> other)
        {
            // Also compares Value; for a reference TValue, a null Value throws here.
            if (Name == other.Name && BoardNumber == other.BoardNumber && Value.Equals(other.Value)) return true;
            return false;
        }

        public virtual void Refresh()
        {
            // Publishes whatever is stored, even if it never changed, so listeners can resync.
            PublishEvent(Value);
        }

        public virtual void SetCanPublishEvents(bool value)
        {
            CanPublishEvents = value;
        }

        public virtual bool SetValue(TValue value)
        {
            // The change is raised under the component's Name and then under the Value property
            // name; when SetProperty reports no change, nothing is raised and false is returned.
            if (this.SetProperty<TValue>(ref this._Value, value, Name))
            {
                this.OnPropertyChanged(_ValuePropertyName);
                PublishEvent(value);
                return true;
            }
            return false;
        }

        private void PublishEvent(TValue value)
        {
            if (!CanPublishEvents) return;
            var args = new object[] { value, BoardNumber, Name, Key };
            // TEventArgs needs a public constructor taking value, board number, name and key in
            // this order; otherwise Activator throws.
            var eventArgs = (TEventArgs)Activator.CreateInstance(typeof(TEventArgs), args);
            RaiseEvent(eventArgs);
            args = null;
            eventArgs = default(TEventArgs);
        }
    }
}
