using Belrador.MVVM.Events;
using Prism.Events;
using System.Collections.Generic;

namespace Belrador.SLX.Events
{
    public class MultiUnicardCommunicationEvent : PubSubEvent<MultiUnicardCommunicationEventArgs> { }

    /// <summary>
    /// The combined value of all boards, with each board's own arguments.
    /// </summary>
    public class MultiUnicardCommunicationEventArgs : GenericChangedEventArgs<bool>
    {
        public MultiUnicardCommunicationEventArgs(bool value, List<UnicardCommunicationEventArgs> items)
            : base(value)
        {
            Items = items;
        }

        public List<UnicardCommunicationEventArgs> Items { get; private set; }
    }
}
