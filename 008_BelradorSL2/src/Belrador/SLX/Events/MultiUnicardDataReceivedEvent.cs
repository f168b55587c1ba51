using Belrador.MVVM.Events;
using Prism.Events;
using System.Collections.Generic;

namespace Belrador.SLX.Events
{
    public class MultiUnicardDataReceivedEvent : PubSubEvent<MultiUnicardDataReceivedEventArgs> { }

    /// <summary>
    /// The combined value of all boards, with each board's own arguments.
    /// </summary>
    public class MultiUnicardDataReceivedEventArgs : GenericChangedEventArgs<bool>
    {
        public MultiUnicardDataReceivedEventArgs(bool value, List<DataReceivedEventArgs> items)
            : base(value)
        {
            Items = items;
        }

        public List<DataReceivedEventArgs> Items { get; private set; }
    }
}
