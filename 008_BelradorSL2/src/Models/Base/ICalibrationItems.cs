/*
 * Pairs integer gain and zero calibration items, each with its own setpoint.
 */
namespace Belrador.SL2.Models.Base
{
    public interface ICalibrationItems
    {
        ICalibrationItem<int> Gain { get; }
        ICalibrationItem<int> Zero { get; }
    }
}
