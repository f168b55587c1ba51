/*
 * Describes an analog input's configuration: inherited calibration, event publishing and refresh,
 * plus a readable sensor range and setters for range and sensor kind.
 */
using Belrador.MVVM.Models;
using Belrador.SL2.Models.Base;

namespace Belrador.SL2.Interfaces
{
    public interface IAnalogInConfig : ICalibration<double>, ICanPublishEvents, ICalibrationItems, IRefreshable
    {
        double SensorRange { get; }
        void SetSensorRange(double value);
        void SetIsPressureSensor(bool value);
        void SetIsVoltageSensor(bool value);
    }
}
