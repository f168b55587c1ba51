/*
 * Prism pub-sub event that delivers ConfigViewModelChangedEventArgs to subscribers.
 */
using Prism.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class ConfigViewModelChangedEvent : PubSubEvent<ConfigViewModelChangedEventArgs> { }
}
