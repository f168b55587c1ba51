/*
 * Exposes two pressure sensor channels as read-only properties. Each property returns a
 * calibration-capable double component.
 */
using Belrador.SL2.Models.Base;
namespace Belrador.SL2.Interfaces
{
    internal interface IPressureSensors
    {
        ICalibrationSetValue<double> PressureSensors1
        {
            get;
        }
        ICalibrationSetValue<double> PressureSensors2
        {
            get;
        }
    }
}
