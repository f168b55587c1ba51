/*
 * Base for view models that show the temperature zones of one interface, with one
 * TemperatureZoneItem per property typed ITemperatureZone<double>. Seven published events feed
 * each item. Thermocouple readings set Value and heater events set Setpoint; heater max, heater
 * power, safety, gain and zero events set the matching members. Every handler applies the same
 * optional board filter and looks up the item by the event's PropertyName, ignoring unknown names.
 * Derived properties read their zone through GetComponent, and Dispose clears the dictionary and
 * detaches all seven handlers.
 */
using Belrador.Common.Functions;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models;
using Belrador.SLX.Events;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Belrador.SL2.ViewModels.Base
{
    public abstract class TemperatureZoneViewModelBase : BelradorViewModelBase, IDisposable
    {
        /// <summary>
        /// Keyed by interface property name; duplicate names are skipped when it is built.
        /// </summary>
        private Dictionary<string, TemperatureZoneItem> _Dictionary;
        private Type _InterfaceType;
        private bool _FilterByBoardNumber;
        private byte _BoardNumber;
        private bool _Disposed;

        /// <summary>
        /// Creates no dictionary and no subscriptions, so only the design-time branch of
        /// GetComponent can serve this instance.
        /// </summary>
        public TemperatureZoneViewModelBase()
        {
            if (this.IsDesignTime)
                return;
        }

        /// <summary>
        /// Stores the board filter before calling SubscribeToEvents, which builds the dictionary
        /// and attaches handlers that read it.
        /// </summary>
        public TemperatureZoneViewModelBase(EventAggregator eventAggregator, Type interfaceType, bool filterByBoardNumber = false, byte boardNumber = 0) : base(eventAggregator)
        {
            if (this.IsDesignTime)
                return;
            Information.IsTypeInterface(interfaceType);
            _InterfaceType = interfaceType;
            _FilterByBoardNumber = filterByBoardNumber;
            _BoardNumber = boardNumber;
            _Dictionary = new Dictionary<string, TemperatureZoneItem>();
            SubscribeToEvents();
        }

        /// <summary>
        /// The calling property's name picks the zone. At design time a new, unconnected item is
        /// returned on every call; otherwise an unknown name throws KeyNotFoundException.
        /// </summary>
        protected ITemperatureZone<double> GetComponent([CallerMemberName]string name = "")
        {
            string localName = name;
            if (this.IsDesignTime)
                return new TemperatureZoneItem(localName);
            return _Dictionary[localName];
        }

        /// <summary>
        /// Properties of any other type are skipped. The ContainsKey check means a repeated name
        /// keeps the first item instead of throwing.
        /// </summary>
        private void GenerateDictionary()
        {
            foreach (var item in Information.GetPublicProperties(_InterfaceType))
            {
                if (item.PropertyType == typeof(ITemperatureZone<double>))
                {
                    TemperatureZoneItem tempItem = new TemperatureZoneItem(item.Name);
                    if (!_Dictionary.ContainsKey(item.Name))
                        _Dictionary.Add(item.Name, tempItem);
                }
            }
        }

        /// <summary>
        /// Writes the published gain into the zone's Gain through SetValue; zero updates below do
        /// the same for Zero.
        /// </summary>
        private void OnGainChangeCallBack(GainEventArgs e)
        {
            if (_FilterByBoardNumber)
                if (_BoardNumber != e.BoardNumber)
                    return;
            if (_Dictionary.ContainsKey(e.PropertyName))
                _Dictionary[e.PropertyName].Gain.SetValue(e.Value);
        }

        private void OnZeroChangeCallBack(ZeroEventArgs e)
        {
            if (_FilterByBoardNumber)
                if (_BoardNumber != e.BoardNumber)
                    return;
            if (_Dictionary.ContainsKey(e.PropertyName))
                _Dictionary[e.PropertyName].Zero.SetValue(e.Value);
        }

        /// <summary>
        /// The dictionary is built before the aggregator check, so it is filled even when there is
        /// no aggregator and no handler is attached.
        /// </summary>
        private void SubscribeToEvents()
        {
            GenerateDictionary();
            if (EventAggregator == null)
                return;

            EventAggregator.GetEvent<ThermoCoupleEvent>().Subscribe(OnThermoCoupleChangeCallBack);
            EventAggregator.GetEvent<HeaterEvent>().Subscribe(OnHeaterChangeCallBack);
            EventAggregator.GetEvent<GainEvent>().Subscribe(OnGainChangeCallBack);
            EventAggregator.GetEvent<ZeroEvent>().Subscribe(OnZeroChangeCallBack);
            EventAggregator.GetEvent<HeaterMaxEvent>().Subscribe(OnHeaterMaxChangeCallBack);
            EventAggregator.GetEvent<HeaterPowerEvent>().Subscribe(OnHeaterPowerChangeCallBack);
            EventAggregator.GetEvent<SafetyEvent>().Subscribe(OnSafetyCallBack);
        }

        /// <summary>
        /// Board filter example: built with board 1 and filtering on, HeaterPower events from board
        /// 2 are dropped. Events from board 1 set the named zone's HeaterPower.
        /// </summary>
        private void OnHeaterPowerChangeCallBack(HeaterPowerEventArgs e)
        {
            if (_FilterByBoardNumber)
                if (_BoardNumber != e.BoardNumber)
                    return;
            if (_Dictionary.ContainsKey(e.PropertyName))
                _Dictionary[e.PropertyName].HeaterPower = e.Value;
        }

        /// <summary>
        /// Copies the published safety flag into IsSafetyTripped of the named zone.
        /// </summary>
        private void OnSafetyCallBack(SafetyEventArgs e)
        {
            if (_FilterByBoardNumber)
                if (_BoardNumber != e.BoardNumber)
                    return;
            if (_Dictionary.ContainsKey(e.PropertyName))
                _Dictionary[e.PropertyName].IsSafetyTripped = e.Value;
        }

        /// <summary>
        /// Thermocouple readings become the zone's Value.
        /// </summary>
        private void OnThermoCoupleChangeCallBack(ThermoCoupleEventArgs e)
        {
            if (_FilterByBoardNumber)
                if (_BoardNumber != e.BoardNumber)
                    return;
            if (_Dictionary.ContainsKey(e.PropertyName))
                _Dictionary[e.PropertyName].Value = e.Value;
        }

        /// <summary>
        /// The only overridable handler. An override that skips base loses both the board filter
        /// and the Setpoint update unless it repeats them.
        /// </summary>
        protected virtual void OnHeaterChangeCallBack(HeaterEventArgs e)
        {
            if (_FilterByBoardNumber)
                if (_BoardNumber != e.BoardNumber)
                    return;
            if (_Dictionary.ContainsKey(e.PropertyName))
                _Dictionary[e.PropertyName].Setpoint = e.Value;
        }

        /// <summary>
        /// Sets the named zone's HeaterMax from the event.
        /// </summary>
        private void OnHeaterMaxChangeCallBack(HeaterMaxEventArgs e)
        {
            if (_FilterByBoardNumber)
                if (_BoardNumber != e.BoardNumber)
                    return;
            if (_Dictionary.ContainsKey(e.PropertyName))
                _Dictionary[e.PropertyName].HeaterMax = e.Value;
        }

        /// <summary>
        /// Clears first, so the dictionary is emptied even when there is no aggregator to
        /// unsubscribe from. Afterwards GetComponent throws for every name.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            _Dictionary.Clear();
            if (EventAggregator == null)
                return;

            EventAggregator.GetEvent<ThermoCoupleEvent>().Unsubscribe(OnThermoCoupleChangeCallBack);
            EventAggregator.GetEvent<HeaterEvent>().Unsubscribe(OnHeaterChangeCallBack);
            EventAggregator.GetEvent<GainEvent>().Unsubscribe(OnGainChangeCallBack);
            EventAggregator.GetEvent<ZeroEvent>().Unsubscribe(OnZeroChangeCallBack);
            EventAggregator.GetEvent<HeaterMaxEvent>().Unsubscribe(OnHeaterMaxChangeCallBack);
            EventAggregator.GetEvent<HeaterPowerEvent>().Unsubscribe(OnHeaterPowerChangeCallBack);
            EventAggregator.GetEvent<SafetyEvent>().Unsubscribe(OnSafetyCallBack);
        }

        ~TemperatureZoneViewModelBase()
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
            // A second call returns at once. The finalizer path only sets the flag and leaves the
            // handlers attached.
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
