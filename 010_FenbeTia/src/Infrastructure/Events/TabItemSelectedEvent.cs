/*
 * Prism pub-sub event that delivers TabItemSelectedEventArgs to subscribers.
 */
using Prism.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class TabItemSelectedEvent : PubSubEvent<TabItemSelectedEventArgs> { }
}
