/*
 * Error categories; Unspecified is 0, the default for an uninitialized value.
 */
namespace Belrador.Common.Globalization.Dictionaries {
    public enum BelradorErrorTypes {
        Unspecified = 0,
        HeaterSetpoint,
        ValueOutOfRange,
        Communication,
        Configuration,
        Step
    }
}
