/*
 * Base for board components identified by board number, key and name, adding equality and a
 * display string to the event-publishing bindable base. ComponentValue builds on it to hold and
 * publish a typed value.
 */
using Belrador.MVVM.Events;
using Belrador.MVVM.Models.Base;
using Prism.Events;
using System;

namespace Belrador.SL2.Models.Base
{    
    internal abstract class ComponentBase<TEvent, TEventArgs, TValue> : GenericPubBindableBase<TEvent, TEventArgs, TValue>, 
                                                                         IEquatable<ComponentBase<TEvent, TEventArgs, TValue>>, 
                                                                         IComponentBase
                                                                         where TEvent : PubSubEvent<TEventArgs>, new()
                                                                         where TEventArgs : GenericChangedEventArgs<TValue>, IPropertyChangedEventArgs, new()
    {               
        /// <summary>
        /// Builds without an event aggregator; board number, key and name keep their default
        /// values.
        /// </summary>
        public ComponentBase() : base(null) { }

        public ComponentBase(EventAggregator eventAggregator, 
                      byte boardNumber,
                      string key,
                      string name) : base(eventAggregator)
        {
            Key = key;
            Name = name;
            BoardNumber = boardNumber;
        }

        public byte BoardNumber {
            get;
            private set;
        }

        public string Key {
            get;
            private set;
        }

        public string Name {
            get;
            private set;
        }

        public virtual bool Equals(ComponentBase<TEvent, TEventArgs, TValue> other)
        {
            // Identity is name and board number only; Key is ignored, and a null other throws.
            if (Name == other.Name && BoardNumber == other.BoardNumber) return true;
            return false;
        }
        public override string ToString()
        {
            return string.Format("{0} {1}", BoardNumber.ToString(), Name);
        }

        internal void SetName(string name)
        {
            // Renaming changes the identity that Equals compares.
            Name = name;
        }      
    }
}
