using Belrador.MVVM.Events;
using Prism.Events;
using System.Collections.Generic;

namespace Belrador.SLX.Events
{
    public class MultiUnicardDataProcessedEvent : PubSubEvent<MultiUnicardDataProcessedEventArgs> { }

    /// <summary>
    /// The combined value of all boards, with each board's own arguments.
    /// </summary>
    public class MultiUnicardDataProcessedEventArgs : GenericChangedEventArgs<bool>
    {
        public MultiUnicardDataProcessedEventArgs(bool value, List<DataProcessedEventArgs> items)
            : base(value)
        {
            Items = items;
        }

        public List<DataProcessedEventArgs> Items { get; private set; }
    }
}
