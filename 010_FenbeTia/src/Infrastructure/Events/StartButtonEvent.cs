/*
 * Prism pub-sub event that delivers StartButtonEventArgs to subscribers.
 */
using Prism.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class StartButtonEvent : PubSubEvent<StartButtonEventArgs> { }
}
