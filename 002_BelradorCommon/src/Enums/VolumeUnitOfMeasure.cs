/*
 * Volume units; the members after None are numbered 1 to 3 by declaration order.
 */
namespace Belrador.Common.Enums {
    public enum VolumeUnitOfMeasure {
        None = 0,
        Milliliters,
        Liters,
        CubicCentimeter
    }
}
