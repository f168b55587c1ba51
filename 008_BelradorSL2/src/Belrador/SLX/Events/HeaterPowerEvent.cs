/*
 * Byte-valued Prism event with a board number; if propertyName is omitted, the compiler supplies
 * the name of the member that builds the argument.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class HeaterPowerEvent : PubSubEvent<HeaterPowerEventArgs> { }

    public class HeaterPowerEventArgs : ComponentEventArgs<byte>
    {
        public HeaterPowerEventArgs() : base() { }
        public HeaterPowerEventArgs(byte value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
