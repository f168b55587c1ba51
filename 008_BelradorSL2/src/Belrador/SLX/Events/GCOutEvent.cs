/*
 * Bool-valued Prism event built the same way: a value, the board number, a property name taken
 * from the caller, and an optional sender.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class GCOutEvent : PubSubEvent<GCOutEventArgs> { }

    public class GCOutEventArgs : ComponentEventArgs<bool>
    {
        public GCOutEventArgs() : base() { }
        public GCOutEventArgs(bool value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
