/*
 * Prism pub-sub event that delivers MethodChangedEventArgs to subscribers.
 */
using Prism.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class MethodChangedEvent : PubSubEvent<MethodChangedEventArgs> { }
}
