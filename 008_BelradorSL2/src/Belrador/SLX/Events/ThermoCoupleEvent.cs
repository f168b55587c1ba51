/*
 * Prism event with a double value and a board number; its parameterless constructor leaves the
 * value at 0 and the board number at 0.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class ThermoCoupleEvent : PubSubEvent<ThermoCoupleEventArgs> { }

    public class ThermoCoupleEventArgs : ComponentEventArgs<double>
    {
        public ThermoCoupleEventArgs() : base() { }
        public ThermoCoupleEventArgs(double value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
