/*
 * Declares an event raised when data has been processed, using a shared handler delegate.
 */
using Belrador.SLX.Events.Handlers;

namespace Belrador.SL2.Interfaces
{
    internal interface INotifyDataProcessed
    {
        event DataProcessedEventHandler DataProcessed;
    }
}
