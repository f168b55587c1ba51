/*
 * Combines a ThermoCouple, a Heater and a TemperatureZoneController built from both into one
 * temperature zone. The measured Value comes from the thermocouple and the Setpoint from the
 * heater's value. Gain and Zero are the thermocouple's calibration items. Each new reading goes
 * through SetValue, which stores it and then runs the controller, so control happens once per
 * sample. The publish switch is set on both parts together and counts as on only when both are on.
 */
using Belrador.SL2.Controllers.TemperatureZones;
using Belrador.SL2.Enums;
using Belrador.SL2.Events;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;

using Prism.Events;
using Prism.Mvvm;

using System;

namespace Belrador.SL2.Models
{
    internal class TemperatureZone : ComponentBase<TemperatureZoneEvent, TemperatureZoneEventArgs, double>, ITemperatureZone<double>, ITemperatureZone<bool>, IComponentValue<bool>, IComponentSetValue<double>, ITemperatureZoneConfig, ICanPublishEvents
    {
        #region Members

        private readonly string _ThermoCoupleValuePropertyName;
        private Heater _Heater;
        private ThermoCouple _ThermoCouple;
        private TemperatureZoneController _Controller;

        #endregion Members
        #region Constructors

        public TemperatureZone(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        {
            _ThermoCouple = new ThermoCouple(eventAggregator, boardNumber, key, name);
            _Heater = new Heater(eventAggregator, boardNumber, key, name);
            _Controller = new TemperatureZoneController(eventAggregator, this.BoardNumber, this.Name, _Heater, _ThermoCouple);
            // Prism extracts the member name from the lambda, giving "Value", so SetValue notifies
            // under the same name as this class's Value property.
            _ThermoCoupleValuePropertyName = PropertySupport.ExtractPropertyName(() => _ThermoCouple.Value);
        }

        #endregion Constructors

        #region Methods

        public bool CanPublishEvents
        {
            // Both parts must be on; if only one was switched elsewhere, this reports false.
            get { return _ThermoCouple.CanPublishEvents && _Heater.CanPublishEvents; }
        }
        internal IHeaterConfig HeaterConfig
        {
            get { return _Heater.HeaterConfig; }
        }

        public byte HeaterMax
        {
            get { return _Heater.HeaterMax.Value; }
        }

        public byte HeaterPower
        {
            get { return _Heater.HeaterPower.Value; }
        }

        bool IComponentValue<bool>.Value
        {
            get { return ((IComponentValue<bool>)_Heater).Value; }
        }

        public double Setpoint
        {
            get { return _Heater.Value; }
        }

        public string Status
        {
            get
            {
                // N0 rounds to whole numbers and adds culture group separators: Value 182.6 and
                // Setpoint 200 give "183 (200)".
                return string.Format("{0} ({1})", Value.ToString("N0"), Setpoint.ToString("N0"));
            }
        }

        /// <summary>
        /// Only set by SetTemperatureZoneType; until then it holds the enum's default value.
        /// </summary>
        public TemperatureZoneTypes TemperatureZoneType { get; private set; }

        public double Value
        {
            get { return _ThermoCouple.Value; }
        }

        internal double HeaterVT1
        {
            get { return _Heater.HeaterVT1; }
            set { _Heater.HeaterVT1 = value; }
        }

        internal double HeaterVT2
        {
            get { return _Heater.HeaterVT2; }
            set { _Heater.HeaterVT2 = value; }
        }
        #endregion Methods

        #region Methods

        public void SetHeaterConfig(HeaterConfig value)
        {
            _Heater.SetHeaterConfig(value);
        }

        public void SetSafetyConfig(SafetyConfig value)
        {
            _Controller.SetSafetyConfig(value);
        }

        public void SetCanPublishEvents(bool value)
        {
            _ThermoCouple.SetCanPublishEvents(value);
            _Heater.SetCanPublishEvents(value);
        }

        public void SetTemperatureZoneType(TemperatureZoneTypes value)
        {
            TemperatureZoneType = value;
        }

        public bool SetValue(double value)
        {
            // The reading is stored before Control runs, and the controller was given this same
            // thermocouple instance.
            var result = _ThermoCouple.SetValue(value);
            // Control runs even when the thermocouple reports no change; only the notification
            // below depends on the result.
            _Controller.Control();
            if (result)
                OnPropertyChanged(_ThermoCoupleValuePropertyName);
            return result;
        }
        /// <summary>
        /// Snapshot of the key, the board and the thermocouple's current gain and zero values.
        /// </summary>
        internal Serializable.CalibrationItem GetCalibrationItem()
        {
            return new Serializable.CalibrationItem()
            {
                Key = this.Key,
                BoardNumber = this.BoardNumber,
                Gain = this.Gain.Value,
                Zero = this.Zero.Value,
            };
        }

        internal bool SetHeaterPower(byte value)
        {
            // Writes straight to the heater's power sub-component and returns its SetValue result.
            return _Heater.HeaterPower.SetValue(value);
        }
        #endregion Methods

        #region ITemperatureZone<double> Members

        public Base.ICalibrationItem<int> Gain
        {
            get { return _ThermoCouple.Gain; }
        }

        public Base.ICalibrationItem<int> Zero
        {
            get { return _ThermoCouple.Zero; }
        }

        /// <summary>
        /// The bool view of the setpoint is the heater's on/off state, the same value as
        /// IComponentValue&lt;bool&gt;.Value.
        /// </summary>
        bool ITemperatureZone<bool>.Setpoint
        {
            get { return ((IComponentValue<bool>)_Heater).Value; }
        }

        ITemperatureZoneController<bool> ITemperatureZone<bool>.Controller
        {
            get { return _Controller; }
        }

        #endregion ITemperatureZone<double> Members

        #region Controller
        /// <summary>
        /// Both controller properties return the same controller instance.
        /// </summary>
        public ITemperatureZoneController<Double> Controller
        {
            get { return _Controller; }
        }

        public bool IsSafetyTripped
        {
            get { return _Controller.IsSafetyTripped; }
        }

        #endregion Controller

        #region Refreshable

        /// <summary>
        /// Delegates to the controller.
        /// </summary>
        public void Refresh()
        {
            _Controller.Refresh();
        }

        #endregion Refreshable
    }
}
