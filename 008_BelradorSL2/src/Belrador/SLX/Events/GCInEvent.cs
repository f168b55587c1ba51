/*
 * Prism event with a bool value and a board number; when propertyName is left unset,
 * CallerMemberName fills in the name of the calling member.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class GCInEvent : PubSubEvent<GCInEventArgs> { }

    public class GCInEventArgs : ComponentEventArgs<bool>
    {
        public GCInEventArgs() : base() { }
        public GCInEventArgs(bool value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
