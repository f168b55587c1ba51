/*
 * Declares an interface with no members, so implementing it requires nothing.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Interfaces {
    public interface IPosition {
    }
}
