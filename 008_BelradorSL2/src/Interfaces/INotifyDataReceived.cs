/*
 * Declares an event raised when data has been received, using a shared handler delegate.
 */
using Belrador.SLX.Events.Handlers;

namespace Belrador.SL2.Interfaces
{
    internal interface INotifyDataReceived
    {
        event DataReceivedEventHandler DataReceived;
    }
}
