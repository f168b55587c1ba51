/*
 * Prism event carrying an int value and its board number; BoardNumber is set only by the
 * constructor, so the parameterless constructor leaves it at 0.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class MultiPositionValveEvent : PubSubEvent<MultiPositionValveEventArgs> { }

    public class MultiPositionValveEventArgs : ComponentEventArgs<int>
    {
        public MultiPositionValveEventArgs() : base() { }
        public MultiPositionValveEventArgs(int value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
