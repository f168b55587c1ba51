/*
 * Exposes read-only flow state: a DAC byte, current and target flow rate, a flowing flag, and
 * volume values.
 */
namespace Belrador.Common.Modules.FlowControl.Interfaces {
    public interface IFlowRateViewModel {
        byte DAC { get; }

        double FlowRate { get; }

        bool IsFlowing { get; }

        double FlowRateSetpoint { get; }

        double VolumeSetpoint { get; }

        double Volume { get; }
    }
}
