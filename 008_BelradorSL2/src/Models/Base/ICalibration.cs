/*
 * Merges the component value, calibration items and refresh interfaces, adding no members of its
 * own.
 */
using Belrador.MVVM.Models;

namespace Belrador.SL2.Models.Base
{
    public interface ICalibration<TValue> : IComponentValue<TValue>, ICalibrationItems, IRefreshable
    {
    }
}
