/*
 * Prism pub-sub event that delivers SettingsNavBarEventArgs to subscribers.
 */
using Prism.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class SettingsNavBarEvent : PubSubEvent<SettingsNavBarEventArgs> { }
}
