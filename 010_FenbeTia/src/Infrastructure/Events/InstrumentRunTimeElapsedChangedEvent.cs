/*
 * Prism pub-sub event that delivers InstrumentRunTimeElapsedChangedEventArgs to subscribers.
 */
using Prism.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class InstrumentRunTimeElapsedChangedEvent : PubSubEvent<InstrumentRunTimeElapsedChangedEventArgs> { }
}
