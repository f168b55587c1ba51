/*
 * Prism event whose value is a byte, which limits it to 0 to 255; it is tagged with the board
 * number and the caller's member name.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class HeaterMaxEvent : PubSubEvent<HeaterMaxEventArgs> { }

    public class HeaterMaxEventArgs : ComponentEventArgs<byte>
    {
        public HeaterMaxEventArgs() : base() { }
        public HeaterMaxEventArgs(byte value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
