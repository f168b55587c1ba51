/*
 * Prism event for one board's bool received flag; MultiUnicardDataReceivedEventArgs gathers
 * several of these along with a single combined value.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class DataReceivedEvent : PubSubEvent<DataReceivedEventArgs> { }

    public class DataReceivedEventArgs : ComponentEventArgs<bool>
    {
        public DataReceivedEventArgs() : base() { }
        public DataReceivedEventArgs(bool value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
