/*
 * Splits eight temperature zones into two interfaces of four read-only zones each, with the
 * suffixes 16 and 17. ITemperatureZones inherits both, so one implementer exposes all eight.
 * UnicardCalibrationViewModel implements all three.
 */
using Belrador.SL2.Interfaces;

namespace FenbeTia.Infrastructure.Interfaces
{
    public interface ITemperatureZones : ITemperatureZones16, ITemperatureZones17
    {
    }
    public interface ITemperatureZones16
    {
        ITemperatureZone<double> Gripper { get; }

        ITemperatureZone<double> TransferLine { get; }

        ITemperatureZone<double> Oven { get; }

        ITemperatureZone<double> Aux1 { get; }

    }
    public interface ITemperatureZones17
    {
        ITemperatureZone<double> Loop { get; }

        ITemperatureZone<double> Junction { get; }

        ITemperatureZone<double> TransferLineToGC { get; }

        ITemperatureZone<double> Aux2 { get; }

    }
}
