/*
 * Internal double-or-other calibration that can refresh, notify property changes and accept a new
 * value.
 */
using Belrador.MVVM.Models;
using System.ComponentModel;

namespace Belrador.SL2.Models.Base
{
    internal interface ICalibrationSetValue<TValue> : ICalibration<TValue>, IRefreshable, INotifyPropertyChanged
    {
        bool SetValue(TValue value);
    }
}
