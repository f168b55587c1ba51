/*
 * Describes a temperature zone's readable state: heater limit and power, safety trip, setpoint and
 * status. It also gives the controller that drives the zone.
 */
using Belrador.SL2.Models.Base;

namespace Belrador.SL2.Interfaces
{
    public interface ITemperatureZone<TValue> : IComponentValue<TValue>, ICalibrationItems
    {
        byte HeaterMax { get; }
        byte HeaterPower { get; }
        bool IsSafetyTripped { get; }
        TValue Setpoint { get; }
        string Status { get; }
        ITemperatureZoneController<TValue> Controller { get; }
    }
}
