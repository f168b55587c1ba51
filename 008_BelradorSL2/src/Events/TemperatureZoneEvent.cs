/*
 * Prism event and its payload for temperature-zone values: a double plus board number, property
 * name and optional sender, with the name defaulting to the calling member.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SL2.Events
{
    public class TemperatureZoneEvent : PubSubEvent<TemperatureZoneEventArgs> { }

    public class TemperatureZoneEventArgs : ComponentEventArgs<double>
    {
        public TemperatureZoneEventArgs() : base() { }
        public TemperatureZoneEventArgs(double value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }    
}
