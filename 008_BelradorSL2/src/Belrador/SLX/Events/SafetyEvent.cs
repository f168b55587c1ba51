using Belrador.SLX.Events.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace Belrador.SLX.Events
{
    public class SafetyEvent : PubSubEvent<SafetyEventArgs> { }

    /// <summary>
    /// A temperature zone's safety tripped (true) or reset (false), with the reason.
    /// </summary>
    public class SafetyEventArgs : ComponentEventArgs<bool>
    {
        public SafetyEventArgs() : base() { }
        public SafetyEventArgs(bool value, string message, byte boardNumber, [CallerMemberName]string propertyName = null)
            : base(value, boardNumber, propertyName)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
