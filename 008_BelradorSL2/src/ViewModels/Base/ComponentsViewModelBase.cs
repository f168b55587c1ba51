/*
 * Base for view models that mirror every public property of one interface as a BindableItem and
 * keep each item's value in step with TEvent. The constructor builds the dictionary and subscribes
 * one handler. That handler applies an optional board filter, then finds the item by the event's
 * PropertyName. Each item's own change notifications are re-raised as this view model's, so
 * bindings see updates. Dispose detaches the handlers and empties the dictionary.
 */
using Belrador.Common.Functions;
using Belrador.MVVM.Events;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.Models;
using Belrador.SLX.Events.Base;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Belrador.SL2.ViewModels.Base
{
    public abstract partial class ComponentsViewModelBase<TEvent, TEventArgs, TValue> : BelradorViewModelBase, IDisposable
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : Belrador.MVVM.Events.PropertyChangedEventArgs, IGenericChangedEventArgs<TValue>, IComponentEventArgs<TValue>, new()
    {
        private Dictionary<string, BindableItem<TValue>> _Dictionary;
        private Type _InterfaceType;
        private bool _FilterByBoardNumber;
        private byte _BoardNumber;
        private bool _Disposed;

        public ComponentsViewModelBase() { }

        /// <summary>
        /// Returns at design time before creating the dictionary, so only GetComponent's
        /// design-time branch can serve the instance.
        /// </summary>
        public ComponentsViewModelBase(EventAggregator eventAggregator, Type interfaceType, bool filterByBoardNumber = false, byte boardNumber = 0) : base(eventAggregator)
        {
            if (this.IsDesignTime)
                return;

            Information.IsTypeInterface(interfaceType);
            _InterfaceType = interfaceType;
            _Dictionary = new Dictionary<string, BindableItem<TValue>>();
            _FilterByBoardNumber = filterByBoardNumber;
            _BoardNumber = boardNumber;
            SubscribeToEvents();
        }

        /// <summary>
        /// Not virtual, unlike the calibration base. The calling property's name selects the item,
        /// and a missing name throws KeyNotFoundException.
        /// </summary>
        protected BindableItem<TValue> GetComponent([CallerMemberName]string name = "")
        {
            string localName = name;
            if (this.IsDesignTime)
                return new BindableItem<TValue>(localName);
            return _Dictionary[localName];
        }

        private void SubscribeToEvents()
        {
            if (EventAggregator != null)
            {
                var evnt = EventAggregator.GetEvent<TEvent>();
                evnt.Subscribe(OnChangeCallBack);
            }

            GenerateDictionary();
        }

        /// <summary>
        /// Filter example: built with board 4 and filtering on, only events with BoardNumber 4
        /// reach the lookup. Names outside the interface are ignored.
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
        /// Unlike the calibration base, every public property gets an entry whatever its type. Each
        /// entry's PropertyChanged is hooked before the entry is stored.
        /// </summary>
        private void GenerateDictionary()
        {
            foreach (var item in Information.GetPublicProperties(_InterfaceType))
            {
                BindableItem<TValue> tempItem = new BindableItem<TValue>(item.Name);
                tempItem.PropertyChanged += t_PropertyChanged;
                _Dictionary.Add(item.Name, tempItem);
            }
        }

        /// <summary>
        /// Raises PropertyChanged on this view model with the name the item reported.
        /// </summary>
        private void t_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Handlers are detached before Clear so the items no longer hold references back to this
        /// view model.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<TEvent>().Unsubscribe(OnChangeCallBack);
            foreach (var item in _Dictionary)
                item.Value.PropertyChanged -= t_PropertyChanged;
            _Dictionary.Clear();
        }

        ~ComponentsViewModelBase()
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
            // Later calls return at once; only the disposing path unsubscribes.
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
