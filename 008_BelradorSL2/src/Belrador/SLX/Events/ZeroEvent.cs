/*
 * Prism event with an int value and a board number, forwarded unchanged to the shared
 * ComponentEventArgs constructor.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class ZeroEvent : PubSubEvent<ZeroEventArgs> { }

    public class ZeroEventArgs : ComponentEventArgs<int>
    {
        public ZeroEventArgs() : base() { }
        public ZeroEventArgs(int value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
