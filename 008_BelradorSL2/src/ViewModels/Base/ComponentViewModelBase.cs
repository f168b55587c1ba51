using Belrador.MVVM.Events;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SLX.Events.Base;
using Prism.Events;
using System;

namespace Belrador.SL2.ViewModels.Base
{
    /// <summary>
    /// Base class for the all of the component viewmodels
    /// </summary>
    /// <typeparam name="TEvent">Event unique to the component</typeparam>
    /// <typeparam name="TEventArgs">Event Argument unique to the component</typeparam>
    /// <typeparam name="TValue">Value of the component</typeparam>
    public class ComponentViewModelBase<TEvent, TEventArgs, TValue> : SubViewModelBase<TEvent, TEventArgs>
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : EventArgs, IGenericChangedEventArgs<TValue>, IComponentEventArgs<TValue>, new()
    {
        /// <summary>
        /// Implementation of ComponentViewModelBase. No Filter
        /// </summary>
        /// <param name="eventAggregator">Global event aggregator</param>
        /// <param name="boardNumber">Board number of the component</param>
        /// <param name="key">Channel key</param>
        /// <param name="name">Display name</param>
        public ComponentViewModelBase(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, true)
        {
            Key = key;
            Name = name;
            BoardNumber = boardNumber;
        }

        #region ***** Private Fields *****
        private byte _BoardNumber;
        private string _Key;
        private string _Name;
        private TValue _Value;

        #endregion

        #region ***** Properties *****
        public byte BoardNumber
        {
            get { return _BoardNumber; }
            private set { _BoardNumber = value; }
        }

        /// <summary>
        /// Channel key
        /// </summary>
        public string Key
        {
            get { return _Key; }
            private set { _Key = value; }
        }

        /// <summary>
        /// Display name
        /// </summary>
        public string Name
        {
            get { return _Name; }
            private set { _Name = value; }
        }

        /// <summary>
        /// Display value
        /// </summary>
        protected TValue Value
        {
            get { return _Value; }
            private set { SetProperty(ref _Value, value); }
        }

        #endregion
    }
}
