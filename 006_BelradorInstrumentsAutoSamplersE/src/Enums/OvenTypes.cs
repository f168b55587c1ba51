/*
 * Selects the oven mode, with Disabled as the zero default.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Enums {
    public enum OvenTypes {
        Disabled = 0,
        Standard,
        Mixing
    }
}
