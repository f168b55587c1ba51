/*
 * Exposes the System and Reservoir pressure sensors as double-valued calibrations.
 */
using Belrador.SL2.Models.Base;

namespace FenbeTia.Infrastructure.Interfaces
{
    internal interface IPressureSensors
    {
        ICalibration<double> System { get; }

        ICalibration<double> Reservoir { get; }

    }
}
