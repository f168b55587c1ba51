/*
 * Prism event with a bool value and a board number, passed through ComponentEventArgs with an
 * optional sender that defaults to null.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class SolenoidEvent : PubSubEvent<SolenoidEventArgs> { }

    public class SolenoidEventArgs : ComponentEventArgs<bool>
    {
        public SolenoidEventArgs() : base() { }
        public SolenoidEventArgs(bool value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
