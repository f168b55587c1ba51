/*
 * Per-board bool Prism event; MultiUnicardCommunicationEventArgs collects a list of these
 * arguments under one value for all boards together.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class UnicardCommunicationEvent : PubSubEvent<UnicardCommunicationEventArgs> { }

    public class UnicardCommunicationEventArgs : ComponentEventArgs<bool>
    {
        public UnicardCommunicationEventArgs() : base() { }
        public UnicardCommunicationEventArgs(bool value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
