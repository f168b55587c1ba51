/*
 * Double-valued Prism event for one board; through ComponentEventArgs its argument implements
 * IComponentEventArgs<double>, which exposes BoardNumber to code that ignores the concrete type.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class PressureSensorEvent : PubSubEvent<PressureSensorEventArgs> { }

    public class PressureSensorEventArgs : ComponentEventArgs<double>
    {
        public PressureSensorEventArgs() : base() { }
        public PressureSensorEventArgs(double value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
