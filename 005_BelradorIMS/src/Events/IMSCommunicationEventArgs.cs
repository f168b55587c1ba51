/*
 * Declares the Prism pub/sub event for the instrument's communicating state; its args carry that
 * flag and a filter string that subscribers can compare.
 */
using Belrador.MVVM.Events;

namespace Belrador.IMS.Events
{
    public class IMSCommunicationEvent : Prism.Events.PubSubEvent<IMSCommunicationEventArgs>
    {
        public IMSCommunicationEvent()
            : base()
        { }
    }

    public class IMSCommunicationEventArgs : GenericChangedEventArgs<bool>
    {
        public IMSCommunicationEventArgs()
            : base()
        { }

        public IMSCommunicationEventArgs(bool value, string filter, string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
            Filter = filter;
        }

        /// <summary>
        /// Only the constructor with arguments sets Filter; the parameterless one leaves it null.
        /// </summary>
        public string Filter { get; private set; }
    }
}
