/*
 * Exposes six analog input channels as read-only properties. Each property returns a
 * calibration-capable double component, so callers get the component object rather than a bare
 * number.
 */
using Belrador.SL2.Models.Base;

namespace Belrador.SL2.Interfaces
{
    internal interface IAnalogIns
    {
        ICalibrationSetValue<double> AnalogIn1
        {
            get;
        }
        ICalibrationSetValue<double> AnalogIn2
        {
            get;
        }
        ICalibrationSetValue<double> AnalogIn3
        {
            get;
        }
        ICalibrationSetValue<double> AnalogIn4
        {
            get;
        }
        ICalibrationSetValue<double> AnalogIn5
        {
            get;
        }
        ICalibrationSetValue<double> AnalogIn6
        {
            get;
        }
    }
}
