/*
 * Prism pub-sub event that delivers TopNavBarEventArgs to subscribers.
 */
using Prism.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class TopNavBarEvent : PubSubEvent<TopNavBarEventArgs> { }
}
