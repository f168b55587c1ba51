/*
 * Prism event with an int value and a board number; unless a property name is given, the calling
 * member's name is used.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class SetpointOutEvent : PubSubEvent<SetpointOutEventArgs> { }

    public class SetpointOutEventArgs : ComponentEventArgs<int>
    {
        public SetpointOutEventArgs() : base() { }
        public SetpointOutEventArgs(int value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
