/*
 * A settable component extended with an integer setpoint that can be loaded and applied.
 */
namespace Belrador.SL2.Models.Base
{
    public interface ICalibrationItem<TValue> : IComponentSetValue<TValue>
    {
        int Setpoint { get; set; }

        void ApplySetpoint();

        void LoadSetpoint();
    }
}
