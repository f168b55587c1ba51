/*
 * Same shape as the analog input event, but the value is a byte, so a publisher must fit it into 0
 * to 255 before building the argument.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class AnalogOutEvent : PubSubEvent<AnalogOutEventArgs> { }

    public class AnalogOutEventArgs : ComponentEventArgs<byte>
    {
        public AnalogOutEventArgs() : base() { }
        public AnalogOutEventArgs(byte value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
