/*
 * Describes a temperature zone's configuration: inherited event publishing, calibration and
 * refresh, plus a readable zone type. Setters take the safety config, the heater config and the
 * zone type.
 */
using Belrador.MVVM.Models;
using Belrador.SL2.Enums;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;

namespace Belrador.SL2.Interfaces
{
    public interface ITemperatureZoneConfig : ICanPublishEvents, ICalibration<double>, ICalibrationItems, IRefreshable
    {
        TemperatureZoneTypes TemperatureZoneType { get; }
        void SetSafetyConfig(SafetyConfig value);
        void SetHeaterConfig(HeaterConfig value);
        void SetTemperatureZoneType(TemperatureZoneTypes value);
    }
}
