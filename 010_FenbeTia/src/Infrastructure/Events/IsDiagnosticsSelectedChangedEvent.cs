/*
 * Prism pub-sub event that delivers IsDiagnosticsSelectedChangedEventArgs to subscribers.
 */
using Prism.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class IsDiagnosticsSelectedChangedEvent : PubSubEvent<IsDiagnosticsSelectedChangedEventArgs> { }
}
