/*
 * Describes a double-valued calibrated voltage sensor that can refresh, notify, publish events and
 * hold a settable multiple.
 */
using Belrador.MVVM.Models;
using Belrador.SL2.Models.Base;
using System.ComponentModel;

namespace Belrador.SL2.Interfaces
{
    public interface IVoltageSensorConfig : ICalibration<double>, IRefreshable, INotifyPropertyChanged, ICanPublishEvents
    {
        double ValueMultiple { get; }
        void SetValueMultiple(double value);
    }
}
