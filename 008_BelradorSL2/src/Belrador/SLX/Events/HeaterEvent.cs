/*
 * Prism event with a double value and its board number; subscribers get the whole argument object,
 * not just the number.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class HeaterEvent : PubSubEvent<HeaterEventArgs> { }

    public class HeaterEventArgs : ComponentEventArgs<double>
    {
        public HeaterEventArgs() : base() { }
        public HeaterEventArgs(double value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
