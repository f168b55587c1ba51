/*
 * Declares Prism events for X, Y and Z position changes, which carry an integer. A further event
 * for the shared valve position carries a CommonValvePosition and a filter string. Only the valve
 * args have a Filter, and only the integer args fill propertyName from the caller.
 */
using Belrador.MVVM.Events;

using System.Runtime.CompilerServices;

namespace Belrador.IMS.Events
{
    public class XPositionChangedEvent : Prism.Events.PubSubEvent<PositionChangedEventArgs>
    {
        public XPositionChangedEvent() : base()
        { }
    }

    public class YPositionChangedEvent : Prism.Events.PubSubEvent<PositionChangedEventArgs>
    {
        public YPositionChangedEvent() : base()
        { }
    }

    public class ZPositionChangedEvent : Prism.Events.PubSubEvent<PositionChangedEventArgs>
    {
        public ZPositionChangedEvent() : base()
        { }
    }

    public class CommonValvePositionChangedEvent : Prism.Events.PubSubEvent<CommonValvePositionChangedEventArgs>
    {
        public CommonValvePositionChangedEvent() : base()
        { }
    }

    public class CommonValvePositionChangedEventArgs : GenericChangedEventArgs<Enums.CommonValvePosition>
    {
        public CommonValvePositionChangedEventArgs()
            : base()
        { }

        /// <summary>
        /// Unlike PositionChangedEventArgs, propertyName stays null here unless it is passed.
        /// Filter is set only by this constructor, so the parameterless one leaves it null.
        /// </summary>
        public CommonValvePositionChangedEventArgs(Enums.CommonValvePosition value, string filter, string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
            Filter = filter;
        }

        public string Filter { get; private set; }
    }

    public class PositionChangedEventArgs : GenericChangedEventArgs<int>
    {
        public PositionChangedEventArgs() : base()
        { }
        public PositionChangedEventArgs(int value, [CallerMemberName] string propertyName = null, object sender = null) : base(value, propertyName, sender)
        { }
    }
}
