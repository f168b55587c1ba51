/*
 * Ties one heater and its thermocouple into a temperature zone and runs a power controller and a
 * safety controller that both hold a reference back to it. The sub-controllers read the setpoint,
 * current value, rise and window size through this class. The power controller writes its offset
 * back through SetHeaterConfig. Control fetches one readings queue and runs the power adjustment
 * before the safety checks. The double setpoint and heater-maximum setters first consult the
 * safety trip: when safety is enabled and tripped, they shut the heater down instead and report
 * failure.
 */
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;
using Prism.Events;

namespace Belrador.SL2.Controllers.TemperatureZones
{
    internal class TemperatureZoneController : EventAggregatorBase, ITemperatureZoneController<double>, ITemperatureZoneController<bool>, IRefreshable
    {        
        #region Fields

        /// <summary>
        /// Setpoint written by ShutDownHeater together with a heater maximum of 0.
        /// </summary>
        private const double SHUTDOWN_TEMP = -220;
        
        private Heater _Heater;
        
        private PowerController _PowerController;
        
        private SafetyController _SafetyController;
        
        private ThermoCouple _ThermoCouple;

        #endregion Fields

        #region Constructors

        public TemperatureZoneController(EventAggregator eventAggregator, 
                                  byte boardNumber, 
                                  string name,
                                  Heater heater, 
                                  ThermoCouple thermocouple) : base(eventAggregator) 
        {
            Name = name;
            BoardNumber = boardNumber;
            _Heater = heater;
            _ThermoCouple = thermocouple;

            _SafetyController = new SafetyController(eventAggregator, this);
            _PowerController = new PowerController(eventAggregator, this);

            // Stays true until SetSetpoint moves the setpoint off 0; PowerController makes no
            // adjustments while it is set.
            IsDefaultSetpointValue = true;
        }           

        #endregion Constructors

        #region Properties
        
        public byte BoardNumber { get; private set; }

        public string DebugStatus
        {
            get
            {
                return string.Format("{0}: {1} ({2}) M:{3} C1:{4} C2:{5} C3:{6}",
                                      Name, Value.ToString("N0"), Setpoint.ToString("N0"), HeaterMax.ToString("N0"),
                                      _Heater.C1.ToString("N0"), _Heater.C2.ToString("N0"), _Heater.C3.ToString("N0"));
            }
        }

        public bool IsSafetyEnabled
        {
            get { return _SafetyController.IsSafetyEnabled; }
        }

        public bool IsSafetyTripped { get { return _SafetyController.IsSafetyTripped; } }

        public string Name { get; private set; }

        internal IHeaterConfig HeaterConfig
        {
            get { return _Heater.HeaterConfig; }
        }

        internal byte HeaterMax
        {
            get { return _Heater.HeaterMax.Value; }
        }

        internal bool IsDefaultSetpointValue { get; private set; } 

        internal double? Rise
        {
            get { return _ThermoCouple.Rise; }
        }

        internal double Setpoint
        {
            get { return _Heater.Value; }
        }

        internal int TemperatureReadingsSize
        {
            get { return _ThermoCouple.TemperatureReadingsSize; }
        }

        internal double Value
        {
            get { return _ThermoCouple.Value; }
        }        

        #endregion Properties

        #region Methods

        public void Refresh()
        {
            _Heater.Refresh();
            _ThermoCouple.Refresh();
        }

        public void ResetSafety()
        {
            _SafetyController.ResetSafety();
        }

        public bool SetHeaterMax(byte value)
        {
            // When tripped, the requested value is ignored and the heater is forced off; callers
            // see false.
            if (IsSafetyEnabled && IsSafetyTripped)
            {
                ShutDownHeater();
                return false;
            }

            var result = _Heater.HeaterMax.SetValue(value);
            // A new maximum restarts the learned offset from zero while the power controller is
            // enabled.
            if (result && _Heater.IsControllerEnabled) _PowerController.ClearOffset();
            return result;
        }

        internal void SetHeaterConfig(HeaterConfig value)
        {
            _Heater.SetHeaterConfig(value);
        }

        internal void SetSafetyConfig(SafetyConfig value)
        {
            _SafetyController.SetSafetyConfig(value);
            // The thermocouple window follows the safety config's size; that size also sets the
            // power countdown length and the rise-rate fault limit.
            _ThermoCouple.SetTemperatureReadingsSize(value.TemperatureReadingsSize);
        }

        public bool SetSetpoint(double value)
        {
            if (IsSafetyEnabled && IsSafetyTripped)
            {
                ShutDownHeater();
                return false;
            }

            // Checked before the write, so it sees the old setpoint: only a change from 0 to a
            // nonzero value clears the flag, and the flag never returns to true.
            if (IsDefaultSetpointValue && Setpoint == 0 && value != 0) IsDefaultSetpointValue = false;
            
            var result = _Heater.SetValue(value);
            if (result && _Heater.IsControllerEnabled) _PowerController.ClearOffset();
            return result;
        }

        public bool SetSetpoint(bool value)
        {
            // Writes the heater's bool value directly, without the safety check or offset reset.
            return ((IComponentSetValue<bool>)_Heater).SetValue(value);
        }      

        public void ShutDownHeater()
        {
            // Writes both components directly rather than through SetHeaterMax and SetSetpoint, so
            // it works while tripped and leaves the power offset as it is.
            _Heater.HeaterMax.SetValue(0);
            _Heater.SetValue(SHUTDOWN_TEMP);
        }

        public void TurnOffHeater(double setpoint = 0)
        {
            // Uses the guarded setters: while tripped, each call shuts the heater down and the
            // requested setpoint is not applied.
            SetHeaterMax(0);
            SetSetpoint(setpoint);
        }

        internal void Control()
        {
            var readings = _ThermoCouple.TemperatureReadings();
            // Power runs first on the same queue, so one call can both step the offset and trip
            // safety.
            _PowerController.Control(readings);
            _SafetyController.Control(readings);
        }           

        public bool IsHeating(double offset = 0)
        {
            // Example: with setpoint 200 and reading 195 the zone is heating; with offset -10 it
            // compares 190 > 195 and is not.
            return _Heater.Value + offset > _ThermoCouple.Value;
        }

        public string GetStatus()
        {
            return string.Format("{0} {1} ({2})", Name, _ThermoCouple.Value.ToString("N0"), _Heater.Value.ToString("N0"));
        }

        public string GetStatus(string prefix)
        {
            return string.Format("{0} {1} ({2})", prefix, _ThermoCouple.Value.ToString("N0"), _Heater.Value.ToString("N0"));
        }

        #endregion Methods        
    }
}
