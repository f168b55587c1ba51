/*
 * Exposes whether a component is currently communicating, as a read-only flag.
 */
namespace Belrador.IMS.Interfaces {
    public interface IIMSCommunication {
        bool IsCommunicating { get; }
    }
}
