/*
 * Declares three Prism events, for up, sample and gripper detection, that share one boolean args
 * type.
 */
using Belrador.MVVM.Events;

using System.Runtime.CompilerServices;

namespace Belrador.IMS.Events
{
    public class IsUpDetectedEvent : Prism.Events.PubSubEvent<IsDetectedEventArgs>
    {
        public IsUpDetectedEvent() : base()
        { }
    }

    public class IsSampleDetectedEvent : Prism.Events.PubSubEvent<IsDetectedEventArgs>
    {
        public IsSampleDetectedEvent() : base()
        { }
    }

    public class IsGripperDetectedEvent : Prism.Events.PubSubEvent<IsDetectedEventArgs>
    {
        public IsGripperDetectedEvent() : base()
        { }
    }

    public class IsDetectedEventArgs : GenericChangedEventArgs<bool>
    {
        public IsDetectedEventArgs() : base()
        { }
        /// <summary>
        /// When propertyName is omitted, CallerMemberName fills it with the calling member's name.
        /// A call from inside a property setter passes that property's name.
        /// </summary>
        public IsDetectedEventArgs(bool value, [CallerMemberName] string propertyName = null, object sender = null) : base(value, propertyName, sender)
        { }
    }
}
