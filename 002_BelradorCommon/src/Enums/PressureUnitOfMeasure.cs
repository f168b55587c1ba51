/*
 * Pressure units with explicit values; None at 0 is the unset default.
 */
namespace Belrador.Common.Enums {
    public enum PressureUnitOfMeasure {
        None = 0,
        Psi = 1,
        InHg = 2,
        MmHg = 3,
        KPa = 4,
        Millibar = 5,
        Torr = 6
    }
}
