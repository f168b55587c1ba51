/*
 * Watches a heater zone for unsafe conditions and latches a trip, which it publishes on the event
 * aggregator as a SafetyEvent. Control takes the same readings queue as the power controller and
 * runs three checks. Each check keeps a counter of consecutive Control calls: Value at or above
 * the maximum, Value at or below the minimum, and a slow rise while the heater is driving hard. A
 * counter reaching its limit trips safety. The checks never clear a trip, so only ResetSafety
 * does. The checks do nothing while the safety config is disabled, which is the constructor's
 * default.
 */
using Belrador.MVVM.Models.Base;
using Belrador.SL2.Models;
using Belrador.SLX.Events;
using Prism.Events;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Belrador.SL2.Controllers.TemperatureZones
{
    internal class SafetyController : EventAggregatorBase
    {        
        private TemperatureZoneController _Controller;

        private double _FirstReading;

        private bool _IsHeaterOn;

        private bool _IsSafetyTripped;

        private double _LastReading;

        private int _MaxTempFaultCount;

        private int _MinTempFaultCount;

        private int _RiseFaultCount;

        private SafetyConfig _SafetyConfig;

        public SafetyController(EventAggregator eventAggregator,
            TemperatureZoneController controller) : base(eventAggregator)
        {
            _Controller = controller;
            // The default config is disabled, with a fault limit of 5 and a minimum rise rate of
            // 2, until SetSafetyConfig replaces it.
            _SafetyConfig = new SafetyConfig(false);
            _SafetyConfig.SetMaxFaultCount(5);
            _SafetyConfig.SetMinRiseRate(2);
            _MaxTempFaultCount = 0;
            _MinTempFaultCount = 0;
            _RiseFaultCount = 0;
            _IsSafetyTripped = false;
        }

        public bool IsSafetyEnabled
        {
            get { return _SafetyConfig.IsSafetyEnabled; }
        }

        public bool IsSafetyTripped { get { return _IsSafetyTripped; } }

        public int MaxFaultCount
        {
            get { return _SafetyConfig.MaxFaultCount; }
        }

        public double MaxTemperature
        {
            get { return _SafetyConfig.MaxTemperature; }
        }

        public double MinRiseRate
        {
            get { return _SafetyConfig.MinRiseRate; }
        }

        public double MinTemperature
        {
            get { return _SafetyConfig.MinTemperature; }
        }

        public int TemperatureReadingsSize
        {
            get { return _SafetyConfig.TemperatureReadingsSize; }
        }

        public void ResetSafety()
        {
            _MaxTempFaultCount = 0;
            _MinTempFaultCount = 0;
            _RiseFaultCount = 0;
            SetIsSafetyTripped(false, string.Empty);
        }

        public bool SetIsSafetyTripped(bool value, string message)
        {
            Debug.WriteLine(string.Format("{0} {1}", _Controller.Name, message));            
            // An event goes out only on change, so successive tripping checks raise a single
            // event, and ResetSafety publishes a cleared event only after a trip; the debug line
            // is written every time.
            var isChanged = !Equals(_IsSafetyTripped, value);
            if (isChanged)
            {
                _IsSafetyTripped = value;
                EventAggregator
                                    .GetEvent<SafetyEvent>()
                    .Publish(new SafetyEventArgs(value, message, _Controller.BoardNumber, _Controller.Name));
            }
            return isChanged;
        }

        internal void Control(Queue<double> readings)
        {
            // First and Last throw on an empty queue.
            _FirstReading = readings.First();
            _LastReading = readings.Last();

            _IsHeaterOn = GetIsHeaterOn(readings);
            
            CheckMaxTemperature();
            CheckMinTemperature();
            CheckRiseRate(); 
        }

        internal void SetSafetyConfig(SafetyConfig value)
        {
            // Replaces the config without resetting the counters or an existing trip.
            _SafetyConfig = value;
        }

        private void CheckMaxTemperature()
        {
            if (!IsSafetyEnabled) return; 
            
            // A reading below the maximum restarts the count, so the limit must be reached on
            // consecutive calls; with the default 5, five calls in a row at or above
            // MaxTemperature trip.
            if (_Controller.Value >= MaxTemperature)
                _MaxTempFaultCount++;
            else
                _MaxTempFaultCount = 0;
            
            // Clamping keeps the counter at the limit, so the trip test stays true on each later
            // call without the counter growing.
            if (_MaxTempFaultCount > MaxFaultCount)
                _MaxTempFaultCount = MaxFaultCount;

            if (_MaxTempFaultCount >= MaxFaultCount)
                SetIsSafetyTripped(true, string.Format("Max Temp Exceeded: {0} ({1})", _Controller.Value.ToString("N0"), MaxTemperature.ToString("N0")));
        }

        private void CheckMinTemperature()
        {
            if (!IsSafetyEnabled) return; 
            
            if (_Controller.Value <= MinTemperature)
                _MinTempFaultCount++;
            else
                _MinTempFaultCount = 0;

            if (_MinTempFaultCount > MaxFaultCount)
                _MinTempFaultCount = MaxFaultCount;

            if (_MinTempFaultCount >= MaxFaultCount)
                SetIsSafetyTripped(true, string.Format("Min Temp Exceeded: {0} ({1})", _Controller.Value.ToString("N0"), MinTemperature.ToString("N0")));
        }

        private void CheckRiseRate()
        {
            if (!IsSafetyEnabled)
                return;

            // Counts only when Rise is known and the heater is judged on; a missing Rise resets
            // the count like a normal rise.
            var isRiseRateTooSlow = _IsHeaterOn && _Controller.Rise.HasValue && _Controller.Rise.Value < MinRiseRate;
            if (isRiseRateTooSlow)
                _RiseFaultCount++;
            else
                _RiseFaultCount = 0;

            // The limit here is the thermocouple's readings window size, not MaxFaultCount as in
            // the temperature checks.
            if (_RiseFaultCount > _Controller.TemperatureReadingsSize)
                _RiseFaultCount = _Controller.TemperatureReadingsSize;

            if (_RiseFaultCount >= _Controller.TemperatureReadingsSize)
                SetIsSafetyTripped(true, string.Format("Rise Rate to slow: {0} ({1})", _FirstReading.ToString("N0"), _LastReading.ToString("N0")));
        }

        private bool GetIsHeaterOn(Queue<double> value)
        {
            // Same test as the power controller's: at least 75% of readings more than 10 below the
            // setpoint.
            var count = 0;
            foreach (var reading in value)
            {
                if (reading < _Controller.Setpoint - 10) count++;
            }

            var pecentage = (double)count / value.Count();
            if (pecentage >= .75) return true;
            return false;
        }
    }
}
