/*
 * Publishes a double value through Prism together with the board number it came from; the property
 * name defaults to the calling member's name and the sender to null.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class AnalogInEvent : PubSubEvent<AnalogInEventArgs> { }

    public class AnalogInEventArgs : ComponentEventArgs<double>
    {
        public AnalogInEventArgs() : base() { }
        public AnalogInEventArgs(double value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
