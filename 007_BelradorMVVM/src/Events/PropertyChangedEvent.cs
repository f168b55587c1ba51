/*
 * Prism aggregator event whose payload is a PropertyChangedEventArgs.
 */
using Prism.Events;

namespace Belrador.MVVM.Events
{
    public class PropertyChangedEvent : PubSubEvent<PropertyChangedEventArgs>
    {
    }
}
