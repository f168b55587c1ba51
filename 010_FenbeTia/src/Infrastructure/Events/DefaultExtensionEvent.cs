/*
 * Prism pub-sub event that delivers DefaultExtensionEventArgs to subscribers.
 */
using Prism.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class DefaultExtensionEvent : PubSubEvent<DefaultExtensionEventArgs> { }
}
