/*
 * Prism event carrying an int value and a board number, passed unchanged to ComponentEventArgs,
 * which stores the board number and forwards the rest.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class GainEvent : PubSubEvent<GainEventArgs> { }

    public class GainEventArgs : ComponentEventArgs<int>
    {
        public GainEventArgs() : base() { }
        public GainEventArgs(int value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
