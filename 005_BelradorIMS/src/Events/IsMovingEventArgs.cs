/*
 * Declares Prism events for the moving state on X, Y and Z. All three carry the same boolean args,
 * so only the event type identifies the axis.
 */
using Belrador.MVVM.Events;
using Prism.Events;

namespace Belrador.IMS.Events
{
    public class IsXMovingEvent : PubSubEvent<IsMovingEventArgs>
    {
        public IsXMovingEvent() 
            : base()
        { }
    }

    public class IsYMovingEvent : PubSubEvent<IsMovingEventArgs>
    {
        public IsYMovingEvent()
            : base()
        { }
    }

    public class IsZMovingEvent : PubSubEvent<IsMovingEventArgs>
    {
        public IsZMovingEvent() 
            : base()
        { }
    }

    public class IsMovingEventArgs : GenericChangedEventArgs<bool>
    { 
        public IsMovingEventArgs() 
            : base()
        { }
        /// <summary>
        /// When propertyName is omitted, CallerMemberName fills it with the caller's member name.
        /// </summary>
        public IsMovingEventArgs(bool value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null, object sender = null) 
            : base(value, propertyName, sender)
        { }    
    } 
}
