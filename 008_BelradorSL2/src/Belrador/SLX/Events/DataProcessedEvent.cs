/*
 * Prism event for one board's bool processed flag; MultiUnicardDataProcessedEventArgs holds a list
 * of these together with one combined value for all boards.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class DataProcessedEvent : PubSubEvent<DataProcessedEventArgs> { }

    public class DataProcessedEventArgs : ComponentEventArgs<bool>
    {
        public DataProcessedEventArgs() : base() { }
        public DataProcessedEventArgs(bool value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
