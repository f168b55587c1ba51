/*
 * Prism event with a double value and its board number; the property name comes from the caller
 * unless one is passed in.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class VoltageSensorEvent : PubSubEvent<VoltageSensorEventArgs> { }

    public class VoltageSensorEventArgs : ComponentEventArgs<double>
    {
        public VoltageSensorEventArgs() : base() { }
        public VoltageSensorEventArgs(double value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
