/*
 * Length units; None is 0, so an unset value means no unit.
 */
namespace Belrador.Common.Enums {
    public enum LengthUnitOfMeasure {
        None = 0,
        Foot = 1,
        Meter = 2
    }
}
