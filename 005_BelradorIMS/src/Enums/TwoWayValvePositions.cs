/*
 * States of a two-way valve, with Unknown as the default value.
 */
namespace Belrador.IMS.Enums {
    public enum TwoWayValvePositions : int {
        Unknown,
        UpperVoltage,
        Off,
        LowerVoltage
    }
}
