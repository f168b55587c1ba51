/*
 * Exposes read-only autosampler settings: valve and fixed-position switches, the oven type, X and
 * Y run currents, the tray options for A and B, and a set of integer Z-axis values.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Interfaces {
    using Belrador.Instruments.AutoSamplers.E7650.Enums;
    using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;

    /// <summary>
    /// Only getters are declared, so consumers cannot change settings through this interface.
    /// </summary>
    public interface IConfiguration {
        bool DontTurnOff4way2wayValves { get; }
        bool IsFixedCEnabled { get; }
        bool IsFixedDEnabled { get; }
        bool IsGC6890or7890 { get; }
        /// <summary>
        /// Disabled is the OvenTypes zero value, so a default-initialised field reads as Disabled.
        /// </summary>
        OvenTypes OvenType { get; }
        int RunCurrentX { get; }
        int RunCurrentY { get; }
        TrayOptions TrayA { get; }
        TrayOptions TrayB { get; }
        int ZAxis125ml { get; }
        int ZAxis1400ml { get; }
        int ZAxis1400mlTov { get; }
        int ZAxis1400mlTovOven { get; }
        int ZAxis20ml { get; }
        int ZAxis250ml { get; }
        int ZAxis40ml { get; }
        int ZAxis500ml { get; }
        int ZAxis50mlHDS { get; }
        int ZAxis60ml { get; }
        int ZAxisF1 { get; }
        int ZAxisFixedCD { get; }
        int ZAxisNoSample { get; }
        int ZAxisOven { get; }
    }
}
