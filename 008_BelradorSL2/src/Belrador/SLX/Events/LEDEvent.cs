/*
 * Prism event with a bool value and a board number, built through the shared ComponentEventArgs
 * constructor.
 */
using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class LEDEvent : PubSubEvent<LEDEventArgs> { }

    public class LEDEventArgs : ComponentEventArgs<bool>
    {
        public LEDEventArgs() : base() { }
        public LEDEventArgs(bool value, byte boardNumber, [CallerMemberName]string propertyName = null, object sender = null)
            : base(value, boardNumber, propertyName, sender) { }
    }
}
