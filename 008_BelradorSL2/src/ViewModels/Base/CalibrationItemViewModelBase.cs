/*
 * Base for view models that mirror the calibration items of one interface and keep them in step
 * with published events. The constructor stores the board filter, subscribes handlers for value
 * (TEvent), gain and zero changes, then builds one BindableCalibrationItem per interface property
 * typed ICalibration<TValue>. Each handler finds the item by the event's PropertyName and updates
 * its value, gain or zero. Derived properties fetch their item through GetComponent. Dispose
 * unsubscribes the handlers and empties the dictionary.
 */
using Belrador.Common.Functions;
using Belrador.MVVM.Events;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using Belrador.SLX.Events.Base;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Belrador.SL2.ViewModels.Base
{
    public abstract partial class CalibrationItemViewModelBase<TEvent, TEventArgs, TValue> : BelradorViewModelBase, IDisposable
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : Belrador.MVVM.Events.PropertyChangedEventArgs, IGenericChangedEventArgs<TValue>, IComponentEventArgs<TValue>, new()
    {
        /// <summary>
        /// Keyed by interface property name; filled once at construction and emptied on dispose.
        /// </summary>
        private Dictionary<string, BindableCalibrationItem<TValue>> _Dictionary;
        private Type _InterfaceType;
        private bool _FilterByBoardNumber;
        private byte _BoardNumber;
        private bool _Disposed;
        public CalibrationItemViewModelBase() { }

        /// <summary>
        /// At design time this returns before anything is set, leaving the dictionary null.
        /// GetComponent then never touches it.
        /// </summary>
        public CalibrationItemViewModelBase(EventAggregator eventAggregator, Type interfaceType, string id = null, bool filterByBoardNumber = false, byte boardNumber = 0) : base(eventAggregator)
        {
            if (this.IsDesignTime)
                return;
            ID = id;
            Information.IsTypeInterface(interfaceType);
            _InterfaceType = interfaceType;
            _FilterByBoardNumber = filterByBoardNumber;
            _BoardNumber = boardNumber;
            _Dictionary = new Dictionary<string, BindableCalibrationItem<TValue>>();
            SubscribeToEvents();
        }

        protected string ID
        {
            get;
            private set;
        }

        /// <summary>
        /// CallerMemberName fills name with the calling property's name, so a property Sensor1
        /// calling GetComponent() gets entry Sensor1. A name missing from the dictionary throws
        /// KeyNotFoundException, which also happens after Dispose has cleared it.
        /// </summary>
        protected virtual ICalibration<TValue> GetComponent([CallerMemberName]string name = "")
        {
            string localName = name;
            if (this.IsDesignTime)
                return new BindableCalibrationItem<TValue>(localName);
            return _Dictionary[localName];
        }

        /// <summary>
        /// Only properties typed exactly ICalibration&lt;TValue&gt; get an entry, so other
        /// properties of the interface have no item. A repeated name makes Add throw.
        /// </summary>
        private void GenerateDictionary()
        {
            foreach (var item in Information.GetPublicProperties(_InterfaceType))
            {
                if (item.PropertyType == typeof(ICalibration<TValue>))
                {
                    BindableCalibrationItem<TValue> tempItem = new BindableCalibrationItem<TValue>(item.Name);
                    _Dictionary.Add(item.Name, tempItem);
                }
            }
        }

        /// <summary>
        /// Example with filtering on and board 2: an event from board 3 is dropped. An event from
        /// board 2 naming a known property sets that item's Value, and unknown names are ignored.
        /// </summary>
        private void OnChangeCallBack(TEventArgs obj)
        {
            if (_FilterByBoardNumber)
                if (_BoardNumber != obj.BoardNumber)
                    return;
            if (_Dictionary.ContainsKey(obj.PropertyName))
                _Dictionary[obj.PropertyName].Value = obj.Value;
        }

        /// <summary>
        /// Routes gain updates to the matching item's Gain, using the same board filter and name
        /// lookup as value changes; zero updates follow the same path below.
        /// </summary>
        private void OnGainChangeCallBack(GainEventArgs obj)
        {
            if (_FilterByBoardNumber)
                if (_BoardNumber != obj.BoardNumber)
                    return;
            if (_Dictionary.ContainsKey(obj.PropertyName))
                _Dictionary[obj.PropertyName].Gain.SetValue(obj.Value);
        }

        private void OnZeroChangeCallBack(ZeroEventArgs obj)
        {
            if (_FilterByBoardNumber)
                if (_BoardNumber != obj.BoardNumber)
                    return;
            if (_Dictionary.ContainsKey(obj.PropertyName))
                _Dictionary[obj.PropertyName].Zero.SetValue(obj.Value);
        }

        /// <summary>
        /// Handlers are attached before the dictionary is filled. They test ContainsKey, so an
        /// event arriving in between is ignored rather than throwing.
        /// </summary>
        private void SubscribeToEvents()
        {
            if (EventAggregator != null)
            {
                var evnt = EventAggregator.GetEvent<TEvent>();
                evnt.Subscribe(OnChangeCallBack);
                EventAggregator.GetEvent<GainEvent>().Subscribe(OnGainChangeCallBack);
                EventAggregator.GetEvent<ZeroEvent>().Subscribe(OnZeroChangeCallBack);
            }

            GenerateDictionary();
        }

        /// <summary>
        /// Detaches the same three handlers. The null check covers the design-time path, where no
        /// dictionary was built.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<TEvent>().Unsubscribe(OnChangeCallBack);
                EventAggregator.GetEvent<GainEvent>().Unsubscribe(OnGainChangeCallBack);
                EventAggregator.GetEvent<ZeroEvent>().Unsubscribe(OnZeroChangeCallBack);
            }
            if (_Dictionary != null)
                _Dictionary.Clear();
        }

        ~CalibrationItemViewModelBase()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing. The finalizer path only marks the object disposed and
            // leaves the subscriptions in place.
            if (_Disposed)
                return;

            if (disposing)
            {
                UnsubscribeFromEvents();
            }
            _Disposed = true;
        }
    }
}
